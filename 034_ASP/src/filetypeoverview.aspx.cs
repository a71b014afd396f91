/*
 * Renders an HTML widget listing each domain with a collapsible tree of its OU and CN entries,
 * plus the jQuery that expands and collapses the tree. For each domain row it loads that domain's
 * entries, splits each distinguished name into its components from right to left, and merges them
 * into a tree of OU nodes under a per-domain root. The tree is then turned into markup by
 * General.GenerateComputerOU. Element IDs carry TabControlID, which keeps the script's selectors
 * distinct per instance.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.Enums;

public partial class widgets_compouoverview : GARTATRO.BaseControl
{
    /// <summary>
    /// Sets HTML/UTF-8 output and turns off view state and event validation before the base PreInit
    /// runs.
    /// </summary>
    protected override void OnPreInit(EventArgs e)
    {
        ContentType = "text/html";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        base.OnPreInit(e);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // These three settings stop the browser and proxies from caching the widget's output.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        // The role check runs before any output is written.
        GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
        DataTable dtdom;
        DataTable dt = new DataTable();
        string strret = "";
        OU ouCur;
        OU ouRoot = null;
        OU ouNew = null;
        string OUThreadString = "";
        string strStart;
        dtdom = GARTATRO.DB.ExecuteObject("web50getdomains", true);
        int n;
        int l;
        int idx;
        int lvl;

        // Handlers are bound with delegated document events, so they also apply to rows written
        // after the script. This one toggles the child divs beside an ouexpander image, using
        // data-collapsed ('0' means open) and swapping the expand and collapse icons.
        Response.Write("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(document).on('click', '#compouoverviewwidget");
        Response.Write(TabControlID);
        Response.Write(" .ouexpander', function () {\r\n            if ($(this).attr('data-collapsed') != '0') {\r\n                $(this).attr('data-collapsed', '0');\r\n                $(this).parent().find('> div').show();\r\n                $(this).attr('src', '");
        Response.Write(GARTATRO.General.PathPrefix());
        Response.Write("images/collapse.gif');\r\n            }\r\n            else {\r\n                $(this).attr('data-collapsed', '1');\r\n                $(this).parent().find('> div').hide();\r\n                $(this).attr('src', '");
        Response.Write(GARTATRO.General.PathPrefix());
        Response.Write("images/expand.gif');\r\n            }\r\n        });\r\n\r\n        $(document).on('click', '#compouoverviewwidget");
        Response.Write(TabControlID);
        // Handles the first image in a row's first cell, which is the domain expander. It toggles
        // the divs in the row's second cell, and the state is kept on the image's parent cell.
        Response.Write(" tr td:nth-child(1) img:first-child', function () {\r\n            if ($(this).parent().attr('data-collapsed') != '0') {\r\n                $(this).parent().attr('data-collapsed', '0');\r\n                $(this).attr('src', '");
        Response.Write(GARTATRO.General.PathPrefix());
        Response.Write("images/collapse.gif');\r\n                $(this).parent().parent().find('td:nth-child(2) > div').show();\r\n            }\r\n            else {\r\n                $(this).parent().attr('data-collapsed', '1');\r\n                $(this).attr('src', '");
        Response.Write(GARTATRO.General.PathPrefix());
        // Toggles the link between "Show all" and "Show top level". It clicks only the ouexpander
        // images whose state differs from the target, so the domain-row expanders are left as they
        // are.
        Response.Write("images/expand.gif');\r\n                $(this).parent().parent().find('td:nth-child(2) > div').hide();\r\n            }\r\n        });\r\n\r\n        $(document).on('click', '#compouoverviewshow");
        Response.Write(TabControlID);
        Response.Write("', function (e) {\r\n            e.preventDefault();\r\n            if ($(this).html() == 'Show all') {\r\n                $('#compouoverviewwidget");
        Response.Write(TabControlID);
        Response.Write(" .ouexpander').each(function () {\r\n                    if ($(this).attr('data-collapsed') != '0') $(this).trigger('click');\r\n                });\r\n                $('#compouoverviewwidget");
        Response.Write(TabControlID);
        Response.Write("').toggle().toggle();\r\n                $(this).html('Show top level');\r\n            }\r\n            else {\r\n                $('#compouoverviewwidget");
        Response.Write(TabControlID);
        Response.Write(" .ouexpander').each(function () {\r\n                    if ($(this).attr('data-collapsed') == '0') $(this).trigger('click');\r\n                });\r\n                $('#compouoverviewwidget");
        Response.Write(TabControlID);
        Response.Write("').toggle().toggle();\r\n                $(this).html('Show all');\r\n            }\r\n        });\r\n    });\r\n</script>\r\n<div>\r\n    <a href=\"#\" id=\"compouoverviewshow");
        Response.Write(TabControlID);
        Response.Write("\" style=\"float: right; margin-right: 5px;\">Show all</a>\r\n    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"1\" id=\"compouoverviewwidget");
        Response.Write(TabControlID);
        Response.Write("\" style=\"margin-top: 5px;\">\r\n        ");

        // Each domain produces one row: an expander when the domain has entries, the domain icon
        // and link, and its tree.
        foreach (DataRow row in dtdom.Rows)
        {
            dt.Reset();
            dt = GARTATRO.DB.ExecuteObject("web50GetOUsbydomain", true, GARTATRO.DB.NewDBParameter("@domain", row["domain"].ToString()));

            Response.Write("\r\n        <tr>\r\n            <td width=\"30\" align=\"left\" valign=\"top\">\r\n                ");
            if (dt.Rows.Count > 0)
            {
                Response.Write("\r\n                    <img height=\"9\" width=\"9\" style=\"padding-top:4px\" src=\"");
                Response.Write(GARTATRO.General.PathPrefix());
                Response.Write("images/expand.gif\" align=\"top\"> \r\n                ");
            }
            else
            {
                Response.Write("\r\n                    <span style=\"margin-left: 6px;\">&nbsp;</span>\r\n                ");
            }
            Response.Write("\r\n                <img src=\"");
            Response.Write(GARTATRO.General.PathPrefix());
            Response.Write("images/domain.gif\" width=\"16\" height=\"16\" />\r\n            </td>\r\n            <td align=\"left\" valign=\"top\">\r\n                <span class=\"bigt\"><a href=\"report.aspx?det=Web50getdomain&amp;title=Domain ");
            // The domain is URL-encoded for the link query and HTML-encoded for the visible text.
            Response.Write(HttpUtility.UrlEncode(row["domain"].ToString()));
            Response.Write("&amp;@domain=");
            Response.Write(HttpUtility.UrlEncode(row["domain"].ToString()));
            Response.Write("\">\r\n                                       ");
            // An empty domain value is shown as "Blank domain" instead of an empty link.
            if (row["domain"].ToString() == "")
            {
                Response.Write("\r\n                                           Blank domain\r\n                                       ");
            }
            else
            {
                Response.Write(HttpUtility.HtmlEncode(GARTATRO.General.MakeTextok(row["domain"])));
                Response.Write("\r\n                                       ");
            }
            Response.Write("\r\n                                   </a><span class=\"lg\">(");
            Response.Write(HttpUtility.HtmlEncode(row["Total"]));
            Response.Write(")</span></span><br />\r\n                ");

            if (dt.Rows.Count > 0)
            {
                // The root is created once per domain and named from the first entry's domain
                // column.
                ouRoot = new GARTATRO.OU();
                ouRoot.Displayname = dt.Rows[0]["domain"].ToString();
                foreach (DataRow ourow in dt.Rows)
                {
                    GARTATRO.Strings.Replace(ourow["ou"].ToString(), "\\,", ",");
                    if (ourow["ou"].ToString() != "")
                    {
                        // Level 1 is the outermost component under the domain root, and each loop
                        // pass adds one level.
                        lvl = 1;
                        ouCur = ouRoot;
                        try
                        {
                            // Keeps only the part before the first "DC=", without its separating
                            // comma. For example, "CN=PC1,OU=Sales,DC=corp,DC=local" gives
                            // "CN=PC1,OU=Sales". If the substring call throws, the row adds no
                            // nodes.
                            strret = GARTATRO.Strings.Mid(ourow["ou"].ToString(), 0, GARTATRO.Strings.InStr(ourow["ou"].ToString(), "DC=") - 1);
                        }
                        catch
                        {
                            strret = "";
                        }
                        while (strret != "")
                        {
                            // The rightmost "CN=" or "OU=" marks the outermost remaining
                            // component. In the example, n is 0 and l is 7, so idx is 7.
                            n = GARTATRO.Strings.InStrRev(strret, "CN=");
                            l = GARTATRO.Strings.InStrRev(strret, "OU=");
                            if (n > l)
                            {
                                idx = n;
                            }
                            else
                            {
                                idx = l;
                            }
                            ouNew = new GARTATRO.OU();
                            // The sum is -1 when one marker sits at position 0 and the other
                            // search returns -1. That means this is the last, leftmost component,
                            // such as "CN=PC1", which becomes the leaf.
                            if (n + l == -1)
                            {
                                ouNew.Displayname = GARTATRO.Strings.Mid(strret, idx + 3);
                                // Only the leaf node gets the row's total and full path.
                                ouNew.Total = ourow["total"].ToString();
                                ouNew.Fullpath = ourow["ou"].ToString();
                                ouNew.Level = lvl;
                                ouNew.Domain = ourow["domain"].ToString();
                                try
                                {
                                    // Add is keyed by the node itself. When it throws, the child
                                    // already stored under that key is reused, so rows that share
                                    // a path merge into one branch.
                                    ouCur.Children.Add(ouNew, ouNew);
                                    ouCur = ouNew;
                                }
                                catch
                                {
                                    ouCur = (OU)ouCur.Children[ouNew];
                                    // An existing node that is reached as a leaf takes this row's
                                    // total and path, even if it was first created as an
                                    // intermediate node.
                                    ouCur.Total = ourow["total"].ToString();
                                    ouCur.Fullpath = ourow["ou"].ToString();
                                }
                                strret = "";
                            }
                            else
                            {
                                // Intermediate component, taken from idx+3 to the end. In the
                                // example this is "Sales" from "OU=Sales", and it gets no total.
                                ouNew.Displayname = GARTATRO.Strings.Mid(strret, idx + 3);
                                ouNew.Level = lvl;
                                ouNew.Domain = ourow["domain"].ToString();
                                try
                                {
                                    ouCur.Children.Add(ouNew, ouNew);
                                    ouCur = ouNew;
                                }
                                catch
                                {
                                    ouCur = (OU)ouCur.Children[ouNew];
                                }
                                // Drops the component just handled and the comma before it, so
                                // "CN=PC1,OU=Sales" becomes "CN=PC1" for the next pass.
                                strret = GARTATRO.Strings.Left(strret, idx - 1);
                            }
                            lvl++;
                        }
                    }
                }
            }
            if (ouRoot != null)
            {
                OUThreadString = "";
                GARTATRO.General.GenerateComputerOU(ouRoot, ref OUThreadString);
                // Finds the last "images/ar1.gif" in the generated markup. The text before it is
                // kept as is, and only that one occurrence is replaced with "images/ar3.gif".
                idx = GARTATRO.Strings.InStrRev(OUThreadString, "images/ar1.gif");
                if (idx != -1)
                {
                    strStart = GARTATRO.Strings.Mid(OUThreadString, 0, idx);
                    OUThreadString = GARTATRO.Strings.Mid(OUThreadString, idx);
                    OUThreadString = strStart + GARTATRO.Strings.ReplaceFirst(OUThreadString, "images/ar1.gif", "images/ar3.gif");
                }
                Response.Write(OUThreadString);
            }
            // The root is reset because it is assigned only when a domain has entries. Otherwise a
            // later domain with no entries would print the previous domain's tree again.
            ouRoot = null;
            OUThreadString = "";

            Response.Write("\r\n                <br />\r\n            </td>\r\n            ");
        }

        // Closes the table and wrapper after all domains are written.
        Response.Write("\r\n        </tr>\r\n            </table>\r\n</div>\r\n");
        dt = null;
    }
}
