/*
 * Renders a permission-checked, collapsible overview of domains and the organisational units under
 * each, as an HTML table plus a jQuery script that expands and collapses it. Render writes the
 * script and a show-all link, then for each domain row queries that domain's OU rows and prints a
 * domain line with its total. It rebuilds each row's LDAP-style path as a chain of GARTATRO.OU
 * nodes under one root per domain, then passes that tree to GenerateComputerOU for its HTML. The
 * locals objOu, currentOu, ou and childCount are reused across iterations and reset per domain or
 * per row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;

/// <summary>
/// Widget control whose element ids and script selectors are all suffixed with TabControlID, so
/// several instances on one page keep separate state.
/// </summary>
public class widgets_compouoverview_aspx : GARTATRO.BaseControl
{

    /// <summary>
    /// Sets the response to UTF-8 HTML and turns off view state and event validation before the
    /// control tree is built.
    /// </summary>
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

         // These three headers make the browser refetch the widget on each request rather than
         // reuse a cached copy.
         Response.CacheControl = "no-cache";
         Response.AddHeader("Pragma", "no-cache");
         Response.Expires = -1;

         // The role check runs before any query or output, so a user without asset-management
         // access gets no data.
         GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

         DataTable dbDomain = GARTATRO.DB.ExecuteObject("web50getdomains", true);
         DataTable dbOu = new DataTable();
         String ou = "";
         int childCount, parentCount;
         GARTATRO.OU objOu = null;
         GARTATRO.OU currentOu = new GARTATRO.OU();
         string menu = "";

         // Handlers are delegated from document, so they also bind to rows inserted after load. In
         // data-collapsed, '0' means expanded and any other value, including a missing attribute,
         // counts as collapsed.
         writer.Write("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(document).on('click', '#compouoverviewwidget");
         writer.Write(TabControlID);
         writer.Write(" .ouexpander', function () {\r\n            if ($(this).attr('data-collapsed') != '0') {\r\n                $(this).attr('data-collapsed', '0');\r\n                $(this).parent().find('> div').show();\r\n                $(this).attr('src', '");
         writer.Write(GARTATRO.General.PathPrefix());
         writer.Write("images/collapse.gif');\r\n            }\r\n            else {\r\n                $(this).attr('data-collapsed', '1');\r\n                $(this).parent().find('> div').hide();\r\n                $(this).attr('src', '");
         writer.Write(GARTATRO.General.PathPrefix());
         writer.Write("images/expand.gif');\r\n            }\r\n        });\r\n\r\n        $(document).on('click', '#compouoverviewwidget");
         writer.Write(TabControlID);
         // The domain expander is the first image in a row's first cell; its state sits on the
         // parent cell and it toggles the divs in the second cell.
         writer.Write(" tr td:nth-child(1) img:first-child', function () {\r\n            if ($(this).parent().attr('data-collapsed') != '0') {\r\n                $(this).parent().attr('data-collapsed', '0');\r\n                $(this).attr('src', '");
         writer.Write(GARTATRO.General.PathPrefix());
         writer.Write("images/collapse.gif');\r\n                $(this).parent().parent().find('td:nth-child(2) > div').show();\r\n            }\r\n            else {\r\n                $(this).parent().attr('data-collapsed', '1');\r\n                $(this).attr('src', '");
         writer.Write(GARTATRO.General.PathPrefix());
         writer.Write("images/expand.gif');\r\n                $(this).parent().parent().find('td:nth-child(2) > div').hide();\r\n            }\r\n        });\r\n\r\n        $(document).on('click', '#compouoverviewshow");
         writer.Write(TabControlID);
         // The link text holds the show-all state. Each branch clicks only the expanders in the
         // opposite state, so every toggle ends in the wanted state.
         writer.Write("', function (e) {\r\n            e.preventDefault();\r\n            if ($(this).html() == 'Show all') {\r\n                $('#compouoverviewwidget");
         writer.Write(TabControlID);
         writer.Write(" .ouexpander').each(function () {\r\n                    if ($(this).attr('data-collapsed') != '0') $(this).trigger('click');\r\n                });\r\n                $('#compouoverviewwidget");
         writer.Write(TabControlID);
         // Domain rows are clicked only when they are collapsed and the show-all branch is used,
         // which expands them. This matches the unit expanders above.
         writer.Write(" tr td:nth-child(1) img:first-child')\r\n" +
                      "                    .each(function () {\r\n" +
                      "                        if ($(this).parent().attr('data-collapsed') != '0')\r\n" +
                      "                            $(this).trigger('click');\r\n" +
                      "                    });\r\n" +
                      "                $(this).html('Hide all');\r\n" +
                      "            }\r\n" +
                      "            else {\r\n" +
                      "                $('#compouoverviewwidget");
         writer.Write(TabControlID);
         // Hiding clicks only the expanded ones ('0'), leaving already-collapsed nodes as they
         // are.
         writer.Write(" .ouexpander').each(function () {\r\n                    if ($(this).attr('data-collapsed') == '0') $(this).trigger('click');\r\n                });\r\n                $('#compouoverviewwidget");
         writer.Write(TabControlID);
         writer.Write(" tr td:nth-child(1) img:first-child')\r\n" +
                      "                    .each(function () {\r\n" +
                      "                        if ($(this).parent().attr('data-collapsed') == '0') \r\n" +
                      "                            $(this).trigger('click');\r\n" +
                      "                    });\r\n" +
                      "                $(this).html('Show all');\r\n" +
                      "            }\r\n" +
                      "        });\r\n" +
                      "    });\r\n" +
                      "</script>\r\n" +
                      "<a id=\"compouoverviewshow");
         writer.Write(TabControlID);
         writer.Write("\" style=\"float: right; margin-right: 5px;\">Show all</a>\r\n    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"1\" id=\"compouoverviewwidget");
         writer.Write(TabControlID);
         writer.Write("\" style=\"margin-top: 5px;\">\r\n        ");

         foreach (DataRow drDomain in dbDomain.Rows)
         {
                // The previous domain's table is cleared before the next domain's OU rows replace
                // it.
                dbOu.Reset();
                dbOu = GARTATRO.DB.ExecuteObject("web50GetOUsbydomain", true, GARTATRO.DB.NewDBParameter("@domain", drDomain["domain"].ToString()));

                writer.Write("\r\n        <tr>\r\n            <td width=\"30\" align=\"left\" valign=\"top\">\r\n                ");
                // The expander image is drawn only when the domain has OU rows; otherwise a spacer
                // keeps the domain icon aligned.
                if (dbOu.Rows.Count > 0) {
                    writer.Write("\r\n                    <img height=\"9\" width=\"9\" style=\"padding-top:4px\" src=\"");
                    writer.Write(GARTATRO.General.PathPrefix());
                    writer.Write("images/expand.gif\" align=\"top\"> \r\n                ");
                } else {
                    writer.Write("\r\n                    <span style=\"margin-left: 6px;\">&nbsp;</span>\r\n                ");
                }
                writer.Write("\r\n                <img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/domain.gif\" width=\"16\" height=\"16\" />\r\n            </td>\r\n            <td align=\"left\" valign=\"top\">\r\n                <span class=\"bigt\"><a href=\"report.aspx?det=Web50getdomain&amp;title=Domain ");
                // The domain is URL-encoded twice, once into the report title and once as the
                // @domain parameter. The visible text below is HTML-encoded instead.
                writer.Write(HttpUtility.UrlEncode(drDomain["domain"].ToString()));
                writer.Write("&amp;@domain=");
                writer.Write(HttpUtility.UrlEncode(drDomain["domain"].ToString()));
                writer.Write("\">\r\n                                       ");
                // An empty domain name is shown as the literal text Blank domain, so the link
                // still has a label.
                if (drDomain["domain"].ToString() == "") {
                    writer.Write("\r\n                                           Blank domain\r\n                                       ");
                } else {
                    writer.Write(HttpUtility.HtmlEncode(GARTATRO.General.MakeTextok(drDomain["domain"])));
                    writer.Write("\r\n                                       ");
                }
                writer.Write("\r\n                                   </a><span class=\"lg\">(");
                writer.Write(HttpUtility.HtmlEncode(drDomain["Total"]));
                writer.Write(")</span></span><br />\r\n                ");

                if (dbOu.Rows.Count > 0) {
                    objOu = new GARTATRO.OU();
                    // The root node takes its name from the first OU row's domain column and
                    // collects every path of this domain.
                    objOu.Displayname = dbOu.Rows[0]["domain"].ToString();
                    for (int i = 0; i < dbOu.Rows.Count; i++) {
                        DataRow drOU = dbOu.Rows[i];
                        // Rows with an empty ou value add nothing. Each other row starts again at
                        // the root with depth 1.
                        if (drOU["ou"].ToString() != "") {
                            ou = drOU["ou"].ToString();
                            childCount = 1;
                            currentOu = objOu;
                            try {
                                // The path is cut just before "DC=", dropping the domain part and
                                // the comma before it. If Mid throws, ou is cleared and the row
                                // adds no node. Example, with zero-based positions:
                                // "OU=Sales,OU=HQ,DC=corp" has DC= at 15, so Mid(ou, 0, 14) gives
                                // "OU=Sales,OU=HQ".
                                ou = GARTATRO.Strings.Mid(ou, 0, GARTATRO.Strings.InStr(ou, "DC=") - 1);
                            } catch (Exception ex) {
                                ou = "";
                            }
                            while (ou != "")
                            {
                                // The rightmost CN= or OU= marker is the component closest to the
                                // domain, so the walk goes from the root outward.
                                if (GARTATRO.Strings.InStrRev(ou, "CN=") > GARTATRO.Strings.InStrRev(ou, "OU="))
                                    parentCount = GARTATRO.Strings.InStrRev(ou, "CN=");
                                else
                                    parentCount = GARTATRO.Strings.InStrRev(ou, "OU=");
                                GARTATRO.OU objSubOU = new GARTATRO.OU();
                                // The sum is -1 when one marker is at position 0 and the other is
                                // absent, so only the leftmost component remains. Example: for
                                // "OU=Sales,OU=HQ", OU= is last at 9 and the sum is 8, so "HQ" is
                                // added here with "OU=Sales" left over. On the next pass the sum
                                // is -1 and "Sales" becomes the leaf.
                                if (GARTATRO.Strings.InStrRev(ou, "CN=") + GARTATRO.Strings.InStrRev(ou, "OU=") == -1) {
                                    // The leaf alone gets this row's total and full path, because
                                    // the row's count belongs to the deepest unit.
                                    objSubOU.Displayname = GARTATRO.Strings.Mid(ou, parentCount + 3);
                                    objSubOU.Total = drOU["total"].ToString();
                                    objSubOU.Fullpath = drOU["ou"].ToString();
                                    objSubOU.Level = childCount;
                                    objSubOU.Domain = drOU["domain"].ToString();
                                    try {
                                        currentOu.Children.Add(objSubOU, objSubOU);
                                        currentOu = objSubOU;
                                    } catch (Exception ex) {
                                        // When Add throws, the child stored under the same key is
                                        // reused. A node first made as an intermediate step for
                                        // another row then takes its own total and path here.
                                        currentOu = (GARTATRO.OU)currentOu.Children[objSubOU];
                                        currentOu.Total = drOU["total"].ToString();
                                        currentOu.Fullpath = drOU["ou"].ToString();
                                    }
                                    ou = "";
                                } else {
                                    objSubOU.Displayname = GARTATRO.Strings.Mid(ou, parentCount + 3);
                                    objSubOU.Level = childCount;
                                    objSubOU.Domain = drOU["domain"].ToString();
                                    try {
                                        currentOu.Children.Add(objSubOU, objSubOU);
                                        currentOu = objSubOU;
                                    } catch (Exception ex) {
                                       // Intermediate components that already exist are reused, so
                                       // rows sharing a path prefix merge into one branch.
                                       currentOu = (GARTATRO.OU)currentOu.Children[objSubOU];
                                    }
                                    // Left keeps the text before the comma preceding the component
                                    // just handled.
                                    ou = GARTATRO.Strings.Left(ou, parentCount - 1);
                                }
                                // Level grows by one per component, so it records depth below the
                                // domain root.
                                childCount++;
                            }
                        }
                    }
                }
                if (objOu != null) {
                   menu = "";
                   GARTATRO.General.GenerateComputerOU(objOu, ref menu);
                   // Only the last "images/ar1.gif" in the generated HTML is swapped for
                   // "ar3.gif". The text is split at that position and ReplaceFirst acts on the
                   // tail alone, leaving earlier occurrences unchanged.
                   parentCount = GARTATRO.Strings.InStrRev(menu, "images/ar1.gif");
                    if (parentCount != -1) {
                        string temp = GARTATRO.Strings.Mid(menu, 0, parentCount);
                        menu = GARTATRO.Strings.Mid(menu, parentCount);
                        menu = temp + GARTATRO.Strings.ReplaceFirst(menu, "images/ar1.gif", "images/ar3.gif");
                    }
                    Response.Write(menu);
                }
                // Clearing objOu stops a following domain with no OU rows from rendering the
                // previous domain's tree again, since the block above runs only when objOu is set.
                objOu = null;
                menu = "";
                writer.Write("\r\n                <br />\r\n            </td>\r\n            ");
         }
         writer.Write("\r\n        </tr>\r\n            </table>\r\n</div>\r\n");
         dbOu = null;
    }
}
