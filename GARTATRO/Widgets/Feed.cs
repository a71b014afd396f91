using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    /// <summary>
    /// Reads an RSS 2.0 feed for the news and security advisory widgets: the channel's title and its first items (title,
    /// link). The address is a URL or a file; a relative file path is under the site's root (e.g. App_Data/feeds/x.xml).
    /// </summary>
    public static class Feed
    {
        public static DataTable Read(string address, int count, out string title)
        {
            string source = Uri.IsWellFormedUriString(address, UriKind.Absolute) ? address : HttpContext.Current.Server.MapPath("~/" + address.TrimStart('~', '/'));
            XElement channel = XDocument.Load(source).Root.Element("channel");
            title = (string)channel.Element("title") ?? "";
            DataTable items = new DataTable();
            items.Columns.Add("title");
            items.Columns.Add("link");
            foreach (XElement item in channel.Elements("item").Take(count))
                items.Rows.Add((string)item.Element("title") ?? "", (string)item.Element("link") ?? "");
            return items;
        }

        /// <summary>The feed address a setting (appSettings) holds, or the file the site ships when it is not set.</summary>
        public static string Address(string setting, string shipped)
        {
            return System.Configuration.ConfigurationManager.AppSettings[setting] ?? shipped;
        }
    }
}
