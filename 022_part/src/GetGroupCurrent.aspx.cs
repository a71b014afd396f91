/*
 * Builds an HTML fragment of three asset tables, drawn from the DataTables result, excluded and
 * freeAssets, each with a select-all checkbox, per-column filter inputs and one checkbox row per
 * asset. Render first writes the HTML-encoded free and GID request values and the grouptitle
 * heading. For each table it then calls RenderHead, then RenderRows, then writes the closing
 * markup itself. RenderRows passes every shown cell through FormatCell, which turns known column
 * names into links, images or reshaped text. The heading is created during FrameworkInitialize, so
 * it exists before Render runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;

using GARTATRO;

public partial class configuration_Assetgroups_GetGroupCurrent : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Encoding, view state and event validation are set before base initialization runs; the h3
    /// heading is created afterwards and added to the page's controls.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;

        base.FrameworkInitialize();

        grouptitle = new HtmlGenericControl("h3");
        grouptitle.ID = "grouptitle";
        Controls.Add(grouptitle);
    }

    /// <summary>
    /// Base Render is never called, so no child controls are written by it; grouptitle appears only
    /// through its explicit RenderControl call.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        // Both values are encoded and written back to back with no separator, ahead of any markup.
        writer.Write(HttpUtility.HtmlEncode(Request["free"]));
        writer.Write(HttpUtility.HtmlEncode(Request["GID"]));

        grouptitle.RenderControl(writer);

        // The three tables differ only in select-all id, filter class, tbody attributes, row
        // checkbox id prefix and class, and link prefix; only the first and third tbody get an id.
        RenderHead(writer, result, "selectAllInGroup", "filtercol", " id=\"grouptablebody\"");
        // Only this table passes "../../", so its user, publisher, vendor, IP location, model and
        // report links point two folders up; the others resolve relative to this page.
        RenderRows(writer, result, "Checkbox", "removeCheckbox", "../../");
        writer.Write("\r\n                </tbody>\r\n            </table>\r\n        </div>\r\n    </div> \r\n</div>");

        RenderHead(writer, excluded, "selectAllAssets", "filtercol2", "");
        RenderRows(writer, excluded, "rCheckbox", "addCheckbox", "");
        writer.Write("\r\n                </tbody>\r\n            </table>\r\n        </div>\r\n    </div> \r\n</div>");

        RenderHead(writer, freeAssets, "selectAllFree", "filtercol3", " id=\"freeassetstablebody\"");
        RenderRows(writer, freeAssets, "rCheckbox2", "addFreeCheckbox", "");

        // Each table is closed after its rows, as RenderHead opens it before its header.
        writer.Write("\r\n                </tbody>\r\n            </table>\r\n        </div>\r\n    </div> \r\n</div>");
    }

    /// <summary>
    /// Opens the wrapper divs and table and writes two header rows: column titles, then select-all
    /// plus filter inputs, leaving tbody open for RenderRows.
    /// </summary>
    private void RenderHead(HtmlTextWriter writer, DataTable table, string selectAllId, string filterClass, string bodyAttributes)
    {
        writer.Write("\r\n<div>\r\n    <div>\r\n        <div>\r\n            <table>\r\n                <thead>\r\n                    <tr>\r\n                        ");

        // With no icon column, a narrow empty header is added here and again in the filter row.
        if (!table.Columns.Contains("icon"))
        {
            writer.Write("<th width=\"10\" style=\"padding:2px;\"></th>");
        }

        writer.Write("\r\n                        <th></th>\r\n                        ");

        foreach (DataColumn column in table.Columns)
        {
            // Names are lowercased, so case is ignored; the icon column gets an empty header and
            // assetid gets none, matching RenderRows, which also omits assetid.
            if (column.ColumnName.ToLower() == "icon")
            {
                
                writer.Write("\r\n                                <th></th>\r\n                                ");
                
            }
            else if(column.ColumnName.ToLower() != "assetid")
            {
                // Strips every "Name", then every "name", so "AssetName" becomes "Asset" and
                // "Displayname" becomes "Display".
                writer.Write("<th>" +  Regex.Replace(Regex.Replace(column.ColumnName.ToString(), "Name", ""), "name","") + "</th>");

             
            }

        }

        writer.Write("\r\n                        <th></th>\r\n                        <th width=\"100%\"></th>\r\n                    </tr>\r\n                    <tr>\r\n                        ");

        if (!table.Columns.Contains("icon"))
        {
            writer.Write("<th width=\"10\" style=\"padding:2px;margin-top:2px\"></th>");
        }

        writer.Write("\r\n                        <th><input id=\"" + selectAllId + "\" class=\"headerCheckbox\" type=\"checkbox\" /></th>\r\n                        <th></th>\r\n                        ");

        // Writes one filter input per column after the first two, based on the column count alone:
        // a table with 5 columns gets 3 inputs, each tagged with filterClass.
        for (int i_f = 2; i_f < table.Columns.Count; i_f++)
        {
            writer.Write("\r\n                            <th><input class=\"reportsearchfield " + filterClass + "\" type=\"text\"/></th>\r\n                        ");
        }

        // tbody is left open; Render closes it together with the table and divs after the rows.
        writer.Write("\r\n                        <th></th>\r\n                        <th width=\"100%\"></th>\r\n                    </tr>\r\n                </thead>\r\n   \r\n                <tbody" + bodyAttributes + ">\r\n                    ");
    }

    /// <summary>
    /// An empty table writes no rows, leaving the tbody open by RenderHead empty.
    /// </summary>
    private void RenderRows(HtmlTextWriter writer, DataTable table, string checkboxId, string checkboxClass, string linkPrefix)
    {
        if (table.Rows.Count > 0)
        {


            // Counts from 0, so the first, third and later odd-numbered rows get class even.
            int gray = 0;
            foreach (DataRow row in table.Rows)
            {

                // Checkbox id is checkboxId plus the row's AssetID, for example "Checkbox" and 42
                // give "Checkbox42"; the row indexer throws if the table has no AssetID column.
                writer.Write("\r\n\r\n                            <tr " + ((gray++ % 2 == 0) ? "class=\"even\" " : "") + " >\r\n                    \r\n                                <td><input id=\"" + checkboxId + row["AssetID"] + "\" class=\"" + checkboxClass + "\" type=\"checkbox\" /></td>\r\n\r\n                                ");

                foreach (DataColumn column in table.Columns)
                {
                    if (column.ColumnName.ToLower() != "assetid")
                    {
                        // Every cell, icon included, goes into the same top-aligned td of width
                        // 10.
                        string cell = FormatCell(row, column, linkPrefix);

                        writer.Write("\r\n                                    <td width=\"10\" valign=\"top\">" + cell + "</td>\r\n\r\n                              ");

                    }
                }

                writer.Write("\r\n                          \r\n                              <td></td>\r\n                              <td width=\"100%\"></td>\r\n                          </tr>\r\n        \r\n\r\n                        ");
                
            }

        }
    }

    /// <summary>
    /// Chooses markup by lowercased column name, URL-encoding query values and HTML-encoding
    /// visible text; any exception, such as a missing username, Manufacturer or reportquery column,
    /// falls back to the plain encoded value.
    /// </summary>
    private string FormatCell(DataRow row, DataColumn column, string linkPrefix)
    {
        string cell = "";

        try
        {

            switch (column.ColumnName.ToLower())
            {
                case "icon":
                    // The cell value is used as a file name under ../../images/.
                    cell = "<img style=\"margin-top:2px;width:10px;height:10px;valign:top\" src=\"../../images/" + HttpUtility.HtmlAttributeEncode(row[column.ColumnName].ToString()) + "\" />";
                    break;
                case "assetname":
                case "assetunique":
                    // Both columns link to the asset page by AssetID at a fixed ../../ path,
                    // ignoring linkPrefix, and repeat the id in rel for the popup class.
                    cell = "<a href=\"../../asset.aspx?AssetID=" + HttpUtility.UrlEncode(row["AssetID"].ToString()) + "\" class=\"popup\" rel=\"" + HttpUtility.UrlEncode(row["AssetID"].ToString()) + "\">" + General.GetAssetID(row[column.ColumnName].ToString()) + "</a>";
                    break;
                case "not scanned":
                    // Shows a fixed label whatever the cell holds.
                    cell = "<span class=\"lred\">Not scanned</span>";
                    break;
                case "domain":
                    // The domain value fills both the title and @domain parameters at a fixed
                    // ../../ path.
                    cell = "<a href=../../report.aspx?det=Web50getdomain&amp;title=Computers%20in%20domain%20" + HttpUtility.UrlEncode(row[column.ColumnName].ToString()) + "&amp;@domain=" + HttpUtility.UrlEncode(row[column.ColumnName].ToString()) + "> " + HttpUtility.HtmlEncode(row[column.ColumnName].ToString()) + "</a>";
                    break;
                case "username":
                case "userdomain":
                case "displayname":
                    // All three columns link by username and userdomain, so the row needs both
                    // even when only displayname is shown.
                    cell = "<a href=\"" + linkPrefix + "user.aspx?username=" + HttpUtility.UrlEncode(row["username"].ToString()) + "&amp;userdomain=" + HttpUtility.UrlEncode(row["userdomain"].ToString()) + "\"> " + HttpUtility.HtmlEncode(row[column.ColumnName].ToString()) + "</a>";
                    break;
                case "publisher":
                    cell = "<a href=\"" + linkPrefix + "report.aspx?det=Web50FindSoftwareByPublisher&amp;@publisher=" + HttpUtility.UrlEncode(row["publisher"].ToString()) + "&amp;title=Software by publisher " + HttpUtility.UrlEncode(row["publisher"].ToString()) + "\"> " + HttpUtility.HtmlEncode(row[column.ColumnName].ToString()) + "</a>";
                    break;
                case "message":
                    // Encoding comes first so the inserted br tags stay markup; "a\r\n\r\nb\nc"
                    // becomes "a<br>b<br>c".
                    cell = Strings.Replace(Strings.Replace(HttpUtility.HtmlEncode(row[column.ColumnName].ToString()), "\r\n\r\n", "<br>"), "\n", "<br>");
                    break;
                case "source":
                    // "Microsoft-Windows-Kernel-Power" shows as "Kernel-Power".
                    cell = HttpUtility.HtmlEncode(Strings.Replace(row[column.ColumnName].ToString(), "Microsoft-Windows-", ""));
                    break;
                case "ou":
                    // "OU=A,DC=b" shows as "OU=A, DC=b".
                    cell = HttpUtility.HtmlEncode(Strings.Replace(row[column.ColumnName].ToString(), ",", ", "));
                    break;
                case "vendor":
                    // The query uses the Manufacturer column while the link text shows the vendor
                    // value.
                    cell = "<a href=\"" + linkPrefix + "report.aspx?det=Web50findbyvendor&amp;@vendor=" + HttpUtility.UrlEncode(row["Manufacturer"].ToString()) + "&amp;title=Computer vendor " + HttpUtility.UrlEncode(row["Manufacturer"].ToString()) + "\">" + HttpUtility.HtmlEncode(row[column.ColumnName].ToString()) + "</a>";
                    break;
                case "iplocation":
                    cell = "<a href=\"" + linkPrefix + "report.aspx?det=web50get1iplocation&amp;@iplocation=" + HttpUtility.UrlEncode(row["iplocation"].ToString()) + "&amp;title=IP Location " + HttpUtility.UrlEncode(row["iplocation"].ToString()) + "\"> " + HttpUtility.HtmlEncode(row[column.ColumnName].ToString()) + "</a>";
                    break;
                case "model":
                    // Vendor and model both feed the query, and the title joins them with a space.
                    cell = "<a href=\"" + linkPrefix + "report.aspx?det=Web50findbyvendorandmodel&amp;@vendor=" + HttpUtility.UrlEncode(row["Manufacturer"].ToString()) + "&amp;@model=" + HttpUtility.UrlEncode(row["model"].ToString()) + "&amp;title=Computer model " + HttpUtility.UrlEncode(row["Manufacturer"].ToString()) + " " + HttpUtility.UrlEncode(row["model"].ToString()) + "\">" + HttpUtility.HtmlEncode(row[column.ColumnName].ToString()) + "</a>";
                    break;
                case "reporttitle":
                    // An empty reportquery gives plain text; otherwise the link id is "name" plus
                    // the attribute-encoded query.
                    if (row["reportquery"].ToString() != "")
                    {
                        cell = "<a class=\"replink\" href=\"" + linkPrefix + "report.aspx?det=" + HttpUtility.UrlEncode(row["reportquery"].ToString()) + "&amp;title=" + HttpUtility.UrlEncode(row["Reporttitle"].ToString()) + "\" id=\"name" + HttpUtility.HtmlAttributeEncode(row["reportquery"].ToString()) + "\" >" + HttpUtility.HtmlEncode(row["Reporttitle"]) + "</a>";
                    }
                    else
                    {
                        cell = HttpUtility.HtmlEncode(row[column.ColumnName].ToString());
                    }
                    break;
                case "total":
                    // Only when the det request value is "all" does a total of -1 show as error;
                    // the inner break leaves the switch.
                    if (Request["det"] == "all" && row["total"].ToString() == "-1")
                    {
                        cell = "error";
                        break;
                    }
                    cell = HttpUtility.HtmlEncode(row["total"].ToString());
                    break;
                default:
                    cell = HttpUtility.HtmlEncode(row[column.ColumnName].ToString());
                    break;
            }
        }
        catch (Exception)
        {
            // The column belongs to the row's table, so this reads its own value without the other
            // columns the cases need.
            cell = HttpUtility.HtmlEncode(row[column.ColumnName].ToString());
        }

        // For DateTime columns the cell is replaced with the current user's date-time format; if
        // the cast fails, for example on DBNull, or the user lookup throws, the switch result
        // stays.
        if (column.DataType == typeof(System.DateTime))
        {
            try
            {
                cell = ((DateTime)row[column.ColumnName]).ToString(GARTATRO.User.Current().DateFormatTime);
            }
            catch
            {

            }

        }

        return cell;
    }
}
