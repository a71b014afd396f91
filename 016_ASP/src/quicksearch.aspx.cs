/*
 * Searches for the query-string value q and writes the matches as an HTML table inside the main
 * master page. FrameworkInitialize registers two content templates. Their builders only attach
 * render delegates, so all markup is written straight to the HtmlTextWriter at render time. The
 * main render checks the asset-management permission, then queries with prefix and substring
 * patterns. It redirects when exactly one row matches and otherwise lists every row.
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

public partial class quicksearch : GARTATRO.NoViewStatePage
{
    private const String ResultsHeaderHtml = "";

    /// <summary>
    /// Runs base.FrameworkInitialize first, then sets page properties and registers templates
    /// before the control tree is built.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        Title = "";
        MasterPageFile = "~/main.master";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        // Each template name must match a ContentPlaceHolder in the master page; the builder adds
        // no child controls.
        AddContentTemplate("HeadContent", new CompiledTemplateBuilder(BuildHeadContent));
        AddContentTemplate("MainContent", new CompiledTemplateBuilder(BuildMainContent));
    }

    private void BuildHeadContent(Control container)
    {
        container.SetRenderMethodDelegate(RenderHeadContent);
    }

    private void RenderHeadContent(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n    <script src=\"");
        // The web version string is appended to the script URL as a query string.
        writer.Write(ResolveUrl("~/js/JSON2.js?" + GARTATRO.General.GetWebversion(false)));
        writer.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n");
    }

    private void BuildMainContent(Control container)
    {
        container.SetRenderMethodDelegate(RenderMainContent);
    }

    private void RenderMainContent(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n    ");

        // The permission check comes before the query, so it runs before any database call.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

        DataTable results;
        // A missing or empty q gives an empty table, so no query runs and the page reports zero
        // items.
        if (Request["q"] != null && Request["q"] != "")
        {
            // For q = "pump", @q gets "pump%" (starts with) and @qf gets "%pump%" (contains).
            String startsWith = Request["q"] + "%";
            String contains = "%" + Request["q"] + "%";
            IDbDataParameter[] sqlparams = new IDbDataParameter[]{
                DB.NewDBParameter("@q", startsWith),
                DB.NewDBParameter("@qf", contains)
            };
            results = DB.ExecuteObject("web50fullsearch", true, sqlparams);
        }
        else
        {
            results = new DataTable();
        }

        // A single match skips the listing and redirects to its goto.aspx target. Zero or several
        // matches fall through to the table.
        if (results.Rows.Count == 1)
        {
            DataRow single = results.Rows[0];
            Response.Redirect("goto.aspx?s=" + HttpUtility.UrlEncode(single["searchfield"].ToString()) + "&t=" + single["type"] + "&l=" + HttpUtility.UrlEncode(single["line1"].ToString()));
        }

        writer.Write(ResultsHeaderHtml);
        writer.Write(HttpUtility.HtmlEncode(Request["q"]));
        writer.Write("&quot; -\r\n                    ");
        writer.Write(results.Rows.Count);
        writer.Write("\r\n                    items found</td>\r\n          </tr>\r\n          <tr>\r\n            <td><table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n              ");

        // Starting at 1 means the second, fourth and later even rows get the ne class.
        int line = 1;
        foreach (DataRow row in results.Rows)
        {
            // The link goes inside href attributes, so separators are written as &amp;.
            // Searchfield and line1 are URL-encoded and type is HTML-encoded.
            String link = "goto.aspx?s=" + HttpUtility.UrlEncode(row["searchfield"].ToString())
                + "&amp;t=" + HttpUtility.HtmlEncode(row["type"].ToString())
                + "&amp;l=" + HttpUtility.UrlEncode(row["line1"].ToString());

            writer.Write("\r\n              <tr ");
            if (line % 2 == 0)
                writer.Write("class=\"ne\" ");
            writer.Write(">\r\n                <td width=\"24\" height=\"24\" align=\"right\" valign=\"top\" class=\"lijntje\"><a href=\"");
            writer.Write(link);
            writer.Write("\"> <img src=\"");
            // The type column must hold an integer value here, because Convert.ToInt32 throws on
            // non-numeric text.
            writer.Write(GARTATRO.General.MakeSearchImageOK(row["thumbnail"].ToString(), Convert.ToInt32(row["type"])));
            writer.Write("\" border=\"0\" /></a></td>\r\n                <td valign=\"top\" class=\"lijntje\"><a href=\"");
            writer.Write(link);
            writer.Write("\" class=\"clicklink\"> ");
            writer.Write(GARTATRO.General.MakeLineok(row["line1"].ToString(), Request["q"]));
            // For type 4 rows whose Thumbnail differs from line1, the Thumbnail text is added in
            // small print after the label.
            if (row["Type"].ToString() == "4" && row["line1"].ToString() != row["Thumbnail"].ToString())
            {
                writer.Write("&nbsp;<span class=\"sml\">(");
                writer.Write(HttpUtility.HtmlEncode(row["Thumbnail"].ToString()));
                writer.Write(")</span>");
            }
            writer.Write("</a>&nbsp;<br />\r\n                  <span class=\"sml\"><a href=\"");
            writer.Write(link);
            writer.Write("\"> ");
            writer.Write(HttpUtility.HtmlEncode(row["line2"]));
            writer.Write("</a>&nbsp;</span></td>\r\n              </tr>\r\n              ");
            line++;
        }

        writer.Write("\r\n            </table></td>\r\n          </tr>\r\n        </table></td>\r\n      </tr>\r\n    </table>\r\n");
    }
}
