/*
 * Renders a scan-status widget as raw HTML written straight to the response, with no server
 * controls. Render writes one table row per row of DsScanqueue, showing an availability or
 * activity icon, the server name and in-process/queued counts for the two count columns. It then
 * adds a usage bar when Used is nonzero, license expiry details or a free-version notice for users
 * allowed to access scanning targets, and two optional warnings. It ends with the markup from
 * AutoRefresh. OnPreInit fixes the encoding and turns off view state and event validation before
 * base pre-initialization runs.
 */
using System;
using System.Web;
using System.Data;

public partial class Widgets_scanstatus : GARTATRO.BaseControl
{
    protected override void OnPreInit(EventArgs e)
    {
        // These page settings are made before base.OnPreInit so they are already in place when the
        // base pre-initialization runs.
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        base.OnPreInit(e);
    }

    protected override void Render(System.Web.UI.HtmlTextWriter writer)
    {
        // The no-cache headers and an already-expired Expires value make each reload fetch fresh
        // counts instead of showing a cached copy.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        // The outer div and first table open here; the table is closed later by whichever branch
        // of the Used check runs.
        writer.Write("<div>\r\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n");

        foreach (DataRow DrList in DsScanqueue.Rows)
        {
            // Serverdown is a field overwritten on each row, and the check that picks the status
            // cell below reads this same row's value.
            Serverdown = GARTATRO.General.ServiceDown(DrList["servername"].ToString());
            writer.Write("\r\n        <tr>\r\n            <td width=\"18\" align=\"center\">\r\n                ");
            // The down state takes precedence over activity, so a down server whose cpuInprocess
            // is "5" still gets the nok icon. The counts are compared as text, so only the exact
            // string "0" in both columns gives the idle icon.
            if (Serverdown)
            {
                writer.Write("\r\n                <img src=\"images/nok.png\" width=\"10\" height=\"10\" />\r\n                ");
            }
            else if (DrList["cpuInprocess"].ToString() != "0" || DrList["IPInprocess"].ToString() != "0")
            {
                writer.Write("\r\n                <img src=\"images/scanning.gif\" alt=\"\" width=\"16\" height=\"11\" align=\"absbottom\" />\r\n                ");
            }
            else
            {
                writer.Write("<img src=\"images/idle.png\" alt=\"\" width=\"16\" height=\"11\" align=\"absbottom\" />\r\n                ");
            }
            writer.Write("\r\n            </td>\r\n            <td>\r\n                ");
            writer.Write(HttpUtility.HtmlEncode(DrList["servername"].ToString()));
            writer.Write("&nbsp;\r\n            </td>\r\n            ");
            if (Serverdown)
            {
                // A colspan of 2 covers both count columns, so a down row has as many cells as a
                // normal row.
                writer.Write("<td class=\"lef2\" colspan=\"2\">\r\n                  <span class=\"rred\">Unavailable</span>\r\n              </td>\r\n            ");
            }
            else
            {
                // Each count cell shows in-process work followed by the queue length in
                // parentheses; cpuInprocess 2 with cpuinqueue 5 renders as "2 (5)".
                writer.Write("\r\n            <td class=\"lef2\">\r\n                &nbsp;");
                writer.Write(HttpUtility.HtmlEncode(DrList["cpuInprocess"].ToString()));
                writer.Write("\r\n                <span class=\"lgr\">(");
                writer.Write(HttpUtility.HtmlEncode(DrList["cpuinqueue"].ToString()));
                writer.Write(")</span>&nbsp;\r\n            </td>\r\n            <td class=\"lef2\">\r\n                &nbsp;");
                writer.Write(HttpUtility.HtmlEncode(DrList["IPInprocess"].ToString()));
                writer.Write("\r\n                <span class=\"lgr\">(");
                writer.Write(HttpUtility.HtmlEncode(DrList["IPInqueue"].ToString()));
                writer.Write(")</span>&nbsp;\r\n            </td>\r\n            ");
            }
            writer.Write("\r\n        </tr>\r\n        ");
        }

        // When Used is nonzero, the status table is closed and a usage bar with a free-space line
        // follows; otherwise only the table is closed.
        if (Used != 0)
        {
            writer.Write("\r\n        </table>\r\n        <div>\r\n            <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"font-size: 10px;\">\r\n                <tr>\r\n                    <td align=\"right\" background=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/bar.gif\">\r\n                        <img width=\"");
            // Barsize becomes the width of the coloured image drawn over the bar.gif background,
            // and Barcolor picks the image file name.
            writer.Write(HttpUtility.HtmlEncode(Barsize));
            writer.Write("\" src=\"images/");
            writer.Write(Barcolor);
            writer.Write(".gif\" height=\"6\" alt=\"\" />\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td align=\"right\">\r\n                        ");
            // Free and Totalsize form the line "Free MB free of Totalsize MB".
            writer.Write(HttpUtility.HtmlEncode(Free));
            writer.Write("\r\n                        MB free of\r\n                        ");
            writer.Write(HttpUtility.HtmlEncode(Totalsize));
            writer.Write("\r\n                        MB\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        </div>\r\n        ");
        }
        else
        {
            writer.Write("\r\n            </table>\r\n        ");
        }

        writer.Write("\r\n    <div style=\"float: left;\">\r\n        ");
        // The license block is written only for users holding the AccessScanningTargets
        // permission.
        if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessScanningTargets))
        {
            if (GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.ValidKey)
            {
                // Details appear only when Validto falls within the next 7 days or has already
                // passed; a key valid for 30 more days writes nothing here.
                if (GARTATRO.User.Current().License.Validto <= System.DateTime.Now.AddDays(7))
                {
                    writer.Write("<br />\r\n        ");
                    writer.Write(GARTATRO.User.Current().License.DisplayName);
                    writer.Write("\r\n        Version.<br />\r\n        License expires:\r\n        ");
                    if (GARTATRO.User.Current().License.Validto <= System.DateTime.Now.AddDays(7))
                    {
                        writer.Write("\r\n        <span class=\"rred\">\r\n            ");
                        writer.Write(GARTATRO.User.Current().License.Validto.ToString(GARTATRO.User.Current().DateFormat));
                        writer.Write("\r\n        </span><br />\r\n        ");
                        // After Validto there is a 10-day window: 12 days past Validto shows
                        // "License disabled", while 3 days past shows "Working till" with Validto
                        // plus 10 days.
                        if (GARTATRO.User.Current().License.Validto.AddDays(10) < System.DateTime.Now)
                        {
                            writer.Write("\r\n        <span class=\"rred\"><b>License disabled<br /></b></span>\r\n        ");
                        }
                        else
                        {
                            writer.Write("\r\n        Working till:\r\n        ");
                            writer.Write(GARTATRO.User.Current().License.Validto.AddDays(10).ToString(GARTATRO.User.Current().DateFormat));
                            writer.Write("\r\n        ");
                        }
                    }
                    else
                    {
                        writer.Write(GARTATRO.User.Current().License.Validto.ToString(GARTATRO.User.Current().DateFormat));
                        writer.Write("\r\n        ");
                    }
                }
            }
            else
            {
                // Any status other than ValidKey gets the free-version notice and upgrade link.
                writer.Write("\r\n        <span class=\"rred\">Free version: </span>\r\n        <img src=\"images/hand.png\" align=\"absbottom\" />\r\n        <a href=\"http://www.product.example/purchase.aspx\" target=\"_blank\">Upgrade now</a>   \r\n        ");
            }
        }
        // This warning and the one below do not depend on the permission check, so they can appear
        // for any user, alone or together.
        if (ShowSizeWarning)
        {
            writer.Write("\r\n        <!-- startoverride -->\r\n        <br />\r\n        <span class = \"rred\">You currently have more assets than the current limit.</span>\r\n        <a href = \"https://www.product.example/link/learnmore-issue={4}.aspx\">Need more seats?</a>\r\n        <!-- endoverride -->\r\n        ");
        }
        if (AssetRecommedation)
        {
            writer.Write("\r\n        <!-- startoverride -->\r\n        <br />\r\n       <b> WARNING: </b> Not scanning all your assets can cause\r\n        <br />\r\n        Ralvorix filling up the free asset seats \r\n        <br />\r\n        Increase asset seats, by merging your scanning/database/webs server\r\n        <br />\r\n       See: <a href = \"https://www.product.example/ActiveDirectory.Info/14/dataflow-tips-for-infrastructure-resources-ou.aspx\">https://www.product.example/ActiveDirectory.Info/14/dataflow-tips-for-infrastructure-resources-ou.aspx</a>  \r\n        <br />\r\n        skip, if already used. (or if your Not a customer and your not using ANY asset scanning settings. [f.e. not scan servers))  \r\n        <br />            \r\n        <!-- endoverride -->\r\n        ");
        }
        writer.Write("\r\n    </div>\r\n    ");
        // The AutoRefresh markup, built with an argument of 10, goes inside the outer div just
        // before it closes.
        writer.Write(AutoRefresh(10));
        writer.Write("\r\n</div>\r\n");
    }
}
