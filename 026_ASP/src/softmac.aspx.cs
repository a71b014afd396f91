/*
 * Renders the software list for one asset, chosen by the AssetID request value, into two content
 * regions of a master page. FrameworkInitialize sets up each instance: it loads a shared resource
 * block, picks the master page and registers builders for the head and detail regions. The head
 * builder adds a fixed style block. The detail builder only attaches RenderDetail, so the table is
 * written straight to the output at render time. RenderDetail checks the user's role and runs the
 * query with the asset id, then writes either a notice or one table row per result row, with
 * export, report and search links.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class softmac : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Cached across requests so that later page instances skip reading the resource block again.
    /// </summary>
    private static object stringResource;

    /// <summary>
    /// Returning false means handlers such as Page_Load are not wired up by name.
    /// </summary>
    protected override bool SupportAutoEvents
    {
        get { return false; }
    }

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        if (stringResource == null)
        {
            stringResource = ReadStringResource();
        }
        // The pointer must be set before RenderDetail calls WriteUTF8ResourceString, which reads
        // from this block.
        SetStringResourcePointer(stringResource, 0);
        MasterPageFile = "~/asset.master";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        InitializeCulture();
        // Each name must match a content placeholder in the master page, and the builder runs when
        // that region is built.
        AddContentTemplate("assethead", new CompiledTemplateBuilder(BuildHeadContent));
        AddContentTemplate("assetdetail", new CompiledTemplateBuilder(BuildDetailContent));
        Request.ValidateInput();
    }

    private void BuildHeadContent(Control container)
    {
        LiteralControl style = new LiteralControl("\r\n    <style>\r\n        #softtbl a \r\n        {\r\n            color: #0084b4;\r\n        }\r\n        #softtbl a:hover \r\n        {\r\n            color: #ff6600;   \r\n        }\r\n    </style>\r\n");
        style.TemplateControl = this;
        ((IParserAccessor)container).AddParsedSubObject(style);
    }

    private void BuildDetailContent(Control container)
    {
        // No child controls are created here; everything this region outputs comes from
        // RenderDetail.
        container.SetRenderMethodDelegate(RenderDetail);
    }

    private void RenderDetail(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n    ");
        // The role check comes before the query, so no data is read ahead of it.
        GARTATRO.User.Current().CheckRoleRedirect((GARTATRO.Enums.Permission)1);
        // The request value goes in as the @assetid parameter, not as part of the command text.
        DataTable software = GARTATRO.DB.ExecuteObject("web50softwaremac", true, new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@assetid", Request["AssetID"]) });
        // With no rows only a notice is written, without the header or export links.
        if (software.Rows.Count == 0)
        {
            writer.Write("\r\n <div style=\"padding:8px\">No information found</div>\r\n ");
            return;
        }

        // Writes 554 bytes from offset 0 of the resource block; the asset id and closing quote
        // written next complete the href it leaves open.
        WriteUTF8ResourceString(writer, 0, 554, true);
        // HTML-encoded because it lands inside an attribute value.
        writer.Write(HttpUtility.HtmlEncode(Request["assetid"]));
        writer.Write("\"><img src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/excel.png\" border=\"0\" align=\"absbottom\" title=\"Export to Excel\" /></a>&nbsp;<a href=\"export.aspx?export=csv&amp;det=web50softwaremac&amp;@assetid=");
        writer.Write(HttpUtility.HtmlEncode(Request["assetid"]));
        writer.Write("\"><img src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/csv.png\" border=\"0\" align=\"absbottom\" title=\"Export to CSV\" /></a>&nbsp;<a href=\"export.aspx?export=xml&amp;det=web50softwaremac&amp;@assetid=");
        writer.Write(HttpUtility.HtmlEncode(Request["assetid"]));
        writer.Write("\" ><img src=\"");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/xml.png\" border=\"0\" align=\"absbottom\" title=\"Export to XML\" /></a>&nbsp;&nbsp;</td>\r\n    </tr>\r\n      ");

        // Counting from 1 gives every even row the "ne" class: row 1 plain, row 2 "ne", row 3
        // plain.
        int rowNumber = 1;
        foreach (DataRow row in software.Rows)
        {
            writer.Write("\r\n      <tr ");
            if (rowNumber % 2 == 0)
            {
                writer.Write("class=\"ne\"");
            }
            writer.Write(">\r\n        <td width=\"10\" align=\"center\" valign=\"middle\" class=\"stippel\">");
            // Compared as text: "0" shows the unrated icon and "1" the approved icon. Any other
            // value, including DBNull (whose ToString is ""), shows not approved.
            if (row["approved"].ToString() == "0")
            {
                writer.Write("\r\n          <img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/neutral.png\" title=\"Unrated\" hspace=\"1\" vspace=\"2\" />\r\n          ");
            }
            else if (row["approved"].ToString() == "1")
            {
                writer.Write("\r\n          <img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/ok.png\" title=\"Approved\" hspace=\"1\" vspace=\"2\" />\r\n          ");
            }
            else
            {
                writer.Write("\r\n          <img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/nok.png\" title=\"Not approved\"  hspace=\"1\" vspace=\"2\"/>\r\n          ");
            }
            writer.Write("\r\n        </td>\r\n        <td width=\"10\" align=\"center\" valign=\"middle\" class=\"stippel\"><img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/disc-blue.png\" hspace=\"1\" /></td>\r\n        <td class=\"stippel\" style=\"white-space: nowrap\"><a href=\"report.aspx?det=Web50FindsoftwareFullMac&amp;@soft=");
            // URL-encoded for use in the query string, while the visible link text below is
            // HTML-encoded.
            writer.Write(HttpUtility.UrlEncode(row["software"].ToString()));
            writer.Write("&amp;title=Software report for ");
            writer.Write(HttpUtility.UrlEncode(row["software"].ToString()));
            writer.Write("\" class=\"clicklink\">");
            writer.Write(HttpUtility.HtmlEncode(row["Software"]));
            writer.Write("</a></td>\r\n        <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"report.aspx?det=Web50FindsoftwareFullMacVersion&amp;@soft=");
            writer.Write(HttpUtility.UrlEncode(row["software"].ToString()));
            writer.Write("&amp;@v=");
            writer.Write(HttpUtility.UrlEncode(row["version"].ToString()));
            writer.Write("&amp;title=Software report for ");
            writer.Write(HttpUtility.UrlEncode(row["software"].ToString()));
            writer.Write(" ");
            writer.Write(HttpUtility.UrlEncode(row["Version"].ToString()));
            writer.Write("\" class=\"clicklink\">");
            writer.Write(HttpUtility.HtmlEncode(row["Version"]));
            writer.Write("</a></td>\r\n        <td class=\"lef\" style=\"white-space: nowrap\">");
            // A missing date leaves the cell empty, and so does any failure while casting or
            // formatting, so rendering goes on.
            try
            {
                if (row["installdate"] != DBNull.Value)
                {
                    writer.Write(((DateTime)row["installdate"]).ToString(GARTATRO.User.Current().DateFormat));
                }
            }
            catch
            {
            }
            // The search link uses the same URL-encoded software name as the report links.
            writer.Write("</td>\r\n        <td width=\"10\" align=\"center\" valign=\"middle\" class=\"stippel\"><a href=\"http://www.google.com/search?q=");
            writer.Write(HttpUtility.UrlEncode(row["software"].ToString()));
            writer.Write("\" target=\"_blank\"><img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/google10.png\" title=\"Google software\" border=\"0\" /></a></td>\r\n        <td class=\"lef\" width=\"100%\">&nbsp;</td>\r\n      </tr>\r\n      ");
            // Advanced after each row so the next row's parity flips.
            rowNumber++;
        }
        // Reached only when at least one row exists, because the empty case returned earlier.
        writer.Write("\r\n  </table>");
    }
}
