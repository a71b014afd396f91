using System.Collections.Generic;
using System.IO;
using System.Web;
using Newtonsoft.Json;

namespace GARTATRO.CF
{
    /// <summary>
    /// ~/configuration/GetIcons.aspx: the icons an asset type or relation type can take (the files of ~/images),
    /// as a JSON list of file names for the icon pickers of the configuration pages.
    /// </summary>
    public static class GetIcons
    {
        public static void Load()
        {
            var context = HttpContext.Current;
            var icons = new List<string>();
            var di = new DirectoryInfo(context.Server.MapPath("~/images"));
            if (di.Exists)
            {
                foreach (var fi in di.GetFiles())
                {
                    if (fi.Extension == ".png" || fi.Extension == ".gif")
                    {
                        icons.Add(fi.Name);
                    }
                }
            }
            icons.Sort();

            context.Response.ContentType = "application/json";
            context.Response.Write(JsonConvert.SerializeObject(icons));
        }
    }
}
