using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    /// <summary>
    /// Loader of the site widget (~/Widgets/Iframe.aspx, code-behind Widgets_Site): a web page shown in a frame. Its
    /// settings are the page's address, the frame's height, the box title and, when "Daily URL" is ticked, an address
    /// for each day of the week (URLs is indexed by DayOfWeek: 0 = Sunday).
    /// </summary>
    public static class Iframe
    {
        static readonly string[] Days = { "sunURL", "monURL", "tueURL", "wedURL", "thuURL", "friURL", "satURL" };

        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref string url, ref int height, ref string title, ref string[] URLs, ref bool dailyURL)
        {
            HttpRequest request = HttpContext.Current.Request;
            BaseControl me = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = me.FormAction;

            if (me.IsSaveState())
            {
                // A height that is no number throws here, before anything is saved.
                me.State = new XElement("bc.State",
                    new XElement("url", request["url"]),
                    new XElement("height", int.Parse(request["height"])),
                    new XElement("title", request["title"]),
                    new XElement("dailyURL", request["dailyURL" + me.TabControlID] != null));
                for (int i = 0; i < Days.Length; i++)
                    me.State.Add(new XElement(Days[i], request[Days[i]] ?? ""));
                me.SaveState();
            }
            else
            {
                me.LoadState();
            }

            for (int i = 0; i < Days.Length; i++)
                URLs[i] = me.State != null && me.State.Element(Days[i]) != null ? me.State.Element(Days[i]).Value : "";
            if (me.State == null)
                return;
            url = me.State.Element("url").Value;
            height = int.Parse(me.State.Element("height").Value);
            title = me.State.Element("title").Value;
            dailyURL = bool.Parse(me.State.Element("dailyURL").Value);
        }
    }
}
