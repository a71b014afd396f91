/*
 * Renders an HTML table that counts assets per scan server, with each server name linking to a
 * report of that server's assets. FrameworkInitialize prepares a UTF-8 HTML response without view
 * state. Render turns off caching, checks the asset-management permission, runs an inline SQL
 * query and writes one table row per result row.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using GARTATRO;
using GARTATRO.Enums;

public class Widgets_scanserverassetsoverview : Page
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
        // Only assets whose tblAssetCustom.State equals 1 are counted. State is also a grouping
        // column, but the HAVING clause keeps only the State 1 group, so each scan server yields a
        // single row.
        DataTable results = DB.ExecuteDataset( "SELECT tblAssets.Scanserver, COUNT(tblAssets.AssetID) AS Total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID GROUP BY tblAssets.Scanserver, tblAssetCustom.State HAVING (tblAssetCustom.State = 1)");

        writer.Write("\r\n<div class=\"dragbox-content\">\r\n    <table class=\"serverstable\" width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\r\n        ");
        foreach (DataRow row in results.Rows)
        {
            writer.Write("\r\n            <tr>\r\n                <td align=\"left\" >");
            // A row with an empty Scanserver gets neither the link nor the count cell.
            if (row["Scanserver"].ToString() != "")
            {
                string scanserver = HttpUtility.UrlEncode(row["Scanserver"].ToString());
                writer.Write("\r\n                        <a href=\"");
                // The link starts with whatever PathPrefix() returns, followed by report.aspx. The
                // server name is URL-encoded in the title and @scanserver values and HTML-encoded
                // in the visible text.
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("report.aspx?det=web50serverassets&amp;title=Assets linked to Scanserver ");
                writer.Write(scanserver);
                writer.Write("&amp;@scanserver=");
                writer.Write(scanserver);
                writer.Write("\">");
                writer.Write(HttpUtility.HtmlEncode(row["Scanserver"]));
                writer.Write("</a>\r\n                </td>\r\n                <td align=\"right\" width=\"50\" >");
                writer.Write(HttpUtility.HtmlEncode(row["Total"]));
                writer.Write(" </td>\r\n                ");
            }
            writer.Write("\r\n            </tr>\r\n        ");
        }
        writer.Write("\r\n    </table>\r\n</div>");
    }
}
