using System;
using System.IO;
using System.Web;

namespace GARTATRO.WS
{
    /// <summary>
    /// Loader of ~/Thumbnail.aspx, the picture links General.GetThumbnail and the helpdesk make:
    /// ?user=&amp;domain=&amp;size= (&amp;uid=&amp;name=&amp;half=) gives the stored picture userpictures/domain/user.jpg (as
    /// UserActions imgupload saves it) scaled by MetroPicture, or the user's coloured initials when none is stored;
    /// ?assetid=&amp;size= gives the asset's picture assetpictures/id.jpg (AssetActions imgupload), 404 when it has none.
    /// </summary>
    public class Thumbnailaspx
    {
        static bool SafeName(string value)
        {
            return !string.IsNullOrEmpty(value) && value != "." && value != ".." && value.IndexOfAny(Path.GetInvalidFileNameChars()) == -1;
        }

        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            int size, uid, assetid;
            int.TryParse(context.Request["size"], out size);
            if (size < 0 || size > 500)
                size = 50;
            int.TryParse(context.Request["uid"], out uid);
            bool half = context.Request["half"] == "1";
            context.Response.Clear();
            context.Response.ContentType = "image/jpeg";
            if (int.TryParse(context.Request["assetid"], out assetid))
            {
                User.Current().CheckUserWebsiteAccess();
                string picture = context.Server.MapPath("~/" + General.CombinePath("assetpictures", assetid + ".jpg"));
                if (!File.Exists(picture))
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                MetroPicture.GetAssetPicture(picture, picture, size, new byte[] { }, "asset" + assetid);
                return;
            }
            string user = context.Request["user"] ?? "";
            string domain = context.Request["domain"] ?? "";
            string file = SafeName(user) && SafeName(domain) ? context.Server.MapPath("~/" + General.CombinePath("userpictures", domain, user)) + ".jpg" : "";
            if (file != "" && File.Exists(file))
                MetroPicture.GetMetroPicture(file, file, size, new byte[] { }, user, half, false);
            else
                MetroPicture.GetMetroPicture(user, domain, size, half, uid, context.Request["name"] ?? "");
        }
    }
}
