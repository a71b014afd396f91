/*
 * Renders an HTML fragment listing each row of the web50manufactureroverview result with its
 * total, each vendor name linking to a per-manufacturer report. FrameworkInitialize sets up a
 * UTF-8 HTML response without view state, and Render does the rest. Render turns off caching,
 * checks the current user against the asset-management permission, runs the query, then writes one
 * table row per data row.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using GARTATRO;
using GARTATRO.Enums;

public class Widgets_manufactureroverview : Page
{
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ContentType = "text/html";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected override void Render(HtmlTextWriter writer)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
        DataTable results = DB.ExecuteObject("web50manufactureroverview", true);

        writer.Write("\r\n<div class=\"dragbox-content\">\r\n    <table class=\"widget2table\" width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n        ");
        foreach (DataRow row in results.Rows)
        {
            // The URL-encoded vendor fills both the report title and the @manufacturer value, so
            // "A&B" becomes "A%26B" and its ampersand cannot split the query string.
            string vendor = HttpUtility.UrlEncode(row["Vendor"].ToString());
            writer.Write("\r\n            <tr>\r\n               <td width=\"20\" align=\"left\" ><img src=\"images/vendor.png\" width=\"16\" height=\"16\" hspace=\"2\" /></td>\r\n              <td align=\"left\" ><a href=\"report.aspx?det=web50getbymanufacturer&amp;title=Assets from ");
            writer.Write(vendor);
            writer.Write("&amp;@manufacturer=");
            writer.Write(vendor);
            writer.Write("\">");
            // An empty vendor still gets a link, with an empty manufacturer value, but shows
            // "Unknown" as its text.
            if (row["Vendor"].ToString() != "")
            {
                writer.Write(HttpUtility.HtmlEncode(row["Vendor"]));
            }
            else
            {
                writer.Write("Unknown");
            }
            writer.Write("</a></td>\r\n                <td align=\"right\" width=\"50\" >");
            writer.Write(HttpUtility.HtmlEncode(row["Total"]));
            writer.Write("</td>\r\n            </tr>\r\n        ");
        }
        writer.Write("\r\n    </table>\r\n</div>");
    }
}
