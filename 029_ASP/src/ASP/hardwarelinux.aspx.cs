/*
 * Renders the hardware detail tab of a Linux asset page inside the asset master page, as an HTML
 * table written straight to the response. FrameworkInitialize hooks RenderAssetDetail into the
 * "assetdetail" content placeholder. RenderAssetDetail checks the user's permission, then reads
 * the "subdet", "assetid" and "long" request values to pick a stored procedure, load its rows and
 * choose a layout. It always writes a fixed menu of section links that point back to this page.
 * Below the menu it writes one of three things: a vertical label/value block per row, a grid with
 * one row per record, or a message when there are no rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using GARTATRO;

namespace ASP
{
    public class hardwarelinux_aspx : System.Web.UI.Page
    {
        /// <summary>
        /// Runs at page construction, so the master page and content templates are set before the
        /// page tree is built. The "assethead" placeholder gets an empty template. The
        /// "assetdetail" placeholder is drawn by RenderAssetDetail at render time.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            // The base call must come first so the settings below are applied on top of the
            // framework defaults and not replaced by them.
            base.FrameworkInitialize();
            MasterPageFile = "~/asset.master";
            ResponseEncoding = "utf-8";
            EnableViewState = false;
            EnableEventValidation = false;
            AddContentTemplate("assethead", new CompiledTemplateBuilder(container => { }));
            AddContentTemplate("assetdetail", new CompiledTemplateBuilder(container => container.SetRenderMethodDelegate(RenderAssetDetail)));
        }

        /// <summary>
        /// Returns true for null or for a string made only of ASCII letters and digits. Any other
        /// character, including a space, underscore or non-ASCII letter, gives false. An empty
        /// string passes because the loop never runs.
        /// </summary>
        private static bool IsSafeName(string value)
        {
            if (value == null)
            {
                return true;
            }
            foreach (char c in value)
            {
                if (!((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the whole tab body, so every query and permission check here happens while the
        /// page renders. The caption lists of skipped columns appear three times below, and they
        /// must stay in step for the grid header and data cells to line up.
        /// </summary>
        private void RenderAssetDetail(HtmlTextWriter w, Control container)
        {
            Enums.Permission TabPermission = Enums.Permission.AccessAssetManagement;

            GARTATRO.User CurUser = GARTATRO.User.Current();
            // The role check for asset management runs before any query or output is written.
            CurUser.CheckRoleRedirect(TabPermission);
            string typename = "";
            DataTable DT;
            // The subdet value becomes part of a stored procedure name: "Processor" calls
            // "Web50hwlinuxProcessor". A value that fails IsSafeName gives an empty table and the
            // "no data" branch. A missing subdet passes the check, and the name is then the prefix
            // alone.
            if (IsSafeName(Request["subdet"]))
                DT = DB.ExecuteObject("Web50hwlinux" + Request["subdet"], true, DB.NewDBParameter("@AssetID", Request["assetid"]));
            else
                DT = new DataTable();
            bool dmidecodeerror;
            // Reads the dmidecode error flag from tblassetcustom for this asset. It takes row 0
            // without checking, so an asset with no row there throws here. The cast assumes a
            // non-null boolean value.
            dmidecodeerror = (bool)DB.ExecuteDataset("Select dmidecodeerror from tblassetcustom WHERE AssetID=@AssetID", true, DB.NewDBParameter("@AssetID", Request["assetid"])).Rows[0]["dmidecodeerror"];
            int i;

            w.Write("\r\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n        <tr >\r\n          <td><table border=\"0\" cellpadding=\"2\" cellspacing=\"2\">\r\n            <tr>\r\n");
            // Each menu link carries the URL-encoded asset ID, the section name as subdet, and a
            // long flag. A long value of 1 gives the vertical layout and 0 gives the grid. The
            // class for each link comes from General.getSubclass for that section name.
            w.Write("              <td><span class=\"small\"><img src=\"" + GARTATRO.General.PathPrefix() + "images/systemproduct.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwarelinux.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&amp;subdet=System&amp;long=1\" class=\"" + GARTATRO.General.getSubclass("System") + "\">System</a></span></td>\r\n");
            w.Write("              <td><img src=\"" + GARTATRO.General.PathPrefix() + "images/processor.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwarelinux.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&amp;subdet=Processor&amp;long=0\" class=\"" + GARTATRO.General.getSubclass("Processor") + "\">Processor</a></td>\r\n");
            w.Write("              <td><img src=\"" + GARTATRO.General.PathPrefix() + "images/video.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwarelinux.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&amp;subdet=Video&amp;long=1\" class=\"" + GARTATRO.General.getSubclass("Video") + "\">Video card</a></td>\r\n");
            w.Write("              <td><img src=\"" + GARTATRO.General.PathPrefix() + "images/diskpartition.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwarelinux.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&amp;subdet=Diskpartition&amp;long=0\" class=\"" + GARTATRO.General.getSubclass("Diskpartition") + "\">Partitions</a></td>\r\n");
            // Network has no long parameter, so Request["long"] is null and its data is shown in
            // the grid layout. Volumes works the same way.
            w.Write("              <td><span class=\"small\"><img src=\"" + GARTATRO.General.PathPrefix() + "images/network.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></span><a href=\"hardwarelinux.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&amp;subdet=Network\" class=\"" + GARTATRO.General.getSubclass("Network") + "\">Network</a></td>\r\n");
            w.Write("              <td><img src=\"" + GARTATRO.General.PathPrefix() + "images/memoryarray.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwarelinux.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&amp;subdet=Memorydevices&amp;long=0\" class=\"" + GARTATRO.General.getSubclass("Memorydevices") + "\">Memory devices</a></td>\r\n");
            w.Write("              <td><img src=\"" + GARTATRO.General.PathPrefix() + "images/memory.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwarelinux.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&amp;subdet=Memorycontroller&amp;long=1\" class=\"" + GARTATRO.General.getSubclass("Memorycontroller") + "\">Memory controller</a></td>\r\n              \r\n            \r\n            </tr>\r\n            <tr>\r\n");
            w.Write("              <td><img src=\"" + GARTATRO.General.PathPrefix() + "images/bios.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwarelinux.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&amp;subdet=Bios&amp;long=1\" class=\"" + GARTATRO.General.getSubclass("Bios") + "\">Bios</a></td>\r\n");
            w.Write("              <td><img src=\"" + GARTATRO.General.PathPrefix() + "images/baseboard.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwarelinux.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&amp;subdet=Baseboard&amp;long=1\" class=\"" + GARTATRO.General.getSubclass("Baseboard") + "\">Baseboard</a></td>\r\n");
            w.Write("              <td><img src=\"" + GARTATRO.General.PathPrefix() + "images/sound.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwarelinux.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&amp;subdet=Sound&amp;long=1\" class=\"" + GARTATRO.General.getSubclass("Sound") + "\">Sound</a></td>\r\n");
            w.Write("              <td><img src=\"" + GARTATRO.General.PathPrefix() + "images/drives.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwarelinux.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&amp;subdet=Volumes\" class=\"" + GARTATRO.General.getSubclass("Volumes") + "\">Volumes</a></td>\r\n");
            w.Write("              <td><img src=\"" + GARTATRO.General.PathPrefix() + "images/cdrom.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwarelinux.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&amp;subdet=Cdrom&amp;long=1\" class=\"" + GARTATRO.General.getSubclass("Cdrom") + "\">CDrom</a></td>\r\n");
            w.Write("              <td><img src=\"" + GARTATRO.General.PathPrefix() + "images/memoryarray.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwarelinux.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&amp;subdet=Memorymodules&amp;long=0\" class=\"" + GARTATRO.General.getSubclass("Memorymodules") + "\">Memory modules</a></td>\r\n");
            w.Write("              <td><img src=\"" + GARTATRO.General.PathPrefix() + "images/hardware.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwarelinux.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&amp;subdet=pcicards&amp;long=0\" class=\"" + GARTATRO.General.getSubclass("pcicards") + "\">PCI-cards</a></td>\r\n          \r\n            </tr>\r\n\r\n            <tr>\r\n");
            w.Write("              <td><img src=\"" + GARTATRO.General.PathPrefix() + "images/chassis.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwarelinux.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&amp;subdet=Enclosure&amp;long=1\" class=\"" + GARTATRO.General.getSubclass("Enclosure") + "\">Enclosure</a></td>\r\n");
            w.Write("            </tr>\r\n          </table></td>\r\n        </tr>\r\n\r\n\r\n        ");

            // There are no rows when the procedure returns none or when subdet failed the name
            // check.
            if (DT.Rows.Count > 0)
            {
                int count = 0;
                // Only the exact string "1" selects the vertical layout. Any other value, or none,
                // selects the grid.
                if (Request["long"] == "1")
                {
                    w.Write("\r\n        <tr>\r\n          <td><table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" >\r\n              ");
                    //get the data in column 
                    foreach (DataRow row in DT.Rows)
                    {
                        count++;
                        // Each record gets a heading row with the section icon and name. The
                        // subdet value is HTML-encoded both in the image path and in the heading
                        // text.
                        w.Write("\r\n              <tr>\r\n                <td colspan=\"4\" class=\"mhead lijntje\" style=\"border-top:1px solid #CCCCCC;\">\r\n                \r\n                &nbsp;<img src=\"");
                        w.Write(GARTATRO.General.PathPrefix());
                        w.Write("images/");
                        w.Write(System.Web.HttpUtility.HtmlEncode(Request["subdet"]));
                        w.Write(".png\" align=\"absbottom\" />&nbsp;");
                        w.Write(System.Web.HttpUtility.HtmlEncode(Request["subdet"]));
                        w.Write(" ");
                        // A number is added only when there are several records. With three rows
                        // the headings are "Processor 1", "Processor 2" and "Processor 3"; a
                        // single row gets no number.
                        if (DT.Rows.Count > 1)
                        {
                            w.Write(count);
                        }
                        w.Write("</td>\r\n              </tr>\r\n            <tr>\r\n                ");
                        // The stripe counter restarts for each record, so every block begins with
                        // an unstriped line.
                        i = 1;
                        foreach (DataColumn col in DT.Columns)
                        {
                            //skip the 'notscanned' column
                            if (GARTATRO.Strings.LCase(col.Caption) != "notscanned")
                            {
                                w.Write("\r\n              </tr>\r\n              ");
                                //skip any empty cells to prevent an 'empty' table
                                if (row[col.Caption].ToString() != "")
                                {
                                    // Captions are compared in lower case, so "LastSeen" and
                                    // "lastseen" are both skipped.
                                    switch (GARTATRO.Strings.LCase(col.Caption))
                                    {
                                        case @"lastseen":
                                        case @"last scanned":
                                        case @"last changed":
                                        case @"lastchanged":
                                        case @"last seen":
                                        case @"lastscanned":
                                            // Inside this switch, continue moves to the next
                                            // column of the foreach. No line is written and i does
                                            // not advance, so the striping stays even over the
                                            // lines that are shown.
                                            continue;
                                        case @"smbiosassettag":
                                            // Placeholder values are hidden: an asset tag of
                                            // exactly "No Asset Tag" or a version of exactly
                                            // "N/A". The comparison is case-sensitive.
                                            if (row[col.Caption].ToString() == @"No Asset Tag")
                                            {
                                                continue;
                                            }
                                            break;
                                        case @"version":
                                            if (row[col.Caption].ToString() == @"N/A")
                                            {
                                                continue;
                                            }
                                            break;
                                    }
                                    w.Write("<tr ");
                                    // i starts at 1, so the second, fourth and later shown lines
                                    // get the "ne" class.
                                    if (i % 2 == 0)
                                    {
                                        w.Write("class=\"ne\"");
                                    }
                                    w.Write(">\r\n              <td align=\"right\" valign=\"top\" class=\"stippel\" width=\"24\" style=\"white-space: nowrap\">&nbsp;&nbsp;&nbsp;</td>\r\n                <td align=\"right\" valign=\"top\" class=\"stippel\" style=\"white-space: nowrap\"><b>");
                                    w.Write(System.Web.HttpUtility.HtmlEncode(col.Caption));
                                    w.Write(":&nbsp;</b></td>\r\n\t\t\t\t<td valign=\"top\" class=\"stippel\" style=\"white-space: nowrap\">");
                                    // Both the caption and the cell value are HTML-encoded before
                                    // they are written.
                                    w.Write(System.Web.HttpUtility.HtmlEncode(row[col.Caption]));
                                    w.Write("</td> <td valign=\"top\" class=\"stippel\" width=\"100%\">&nbsp;</td>\r\n            </tr>");
                                    i++;
                                }
                            }
                        }
                    }
                    w.Write("\r\n          </table></td>\r\n        </tr>\r\n        ");
                }
                else
                {
                    w.Write("\r\n        <tr>\r\n          <td>");
                    // In the grid, i counts only the data rows that are written, so the striping
                    // skips rows that are left out.
                    i = 1;
                    w.Write("\r\n              <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" style=\"border-top:1px solid #CCCCCC;\">\r\n                <tr>\r\n                  <td width=\"10\" class=\"tblcell\">&nbsp;</td>\r\n                  \r\n                  ");
                    // Builds the header row from the column captions, leaving out the same
                    // timestamp and notscanned columns that the data rows skip so header and
                    // cells line up.
                    foreach (DataColumn col in DT.Columns)
                    {
                        // The assignment comes before the skip check, so after the loop typename
                        // is the caption of the last column, whether or not that column is shown.
                        typename = col.Caption;
                        switch (GARTATRO.Strings.LCase(col.Caption))
                        {
                            case @"lastseen":
                            case @"last scanned":
                            case @"last changed":
                            case @"lastchanged":
                            case @"last seen":
                            case @"lastscanned":
                            case @"notscanned": continue;
                        }
                        w.Write("\r\n                        <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">");
                        w.Write(System.Web.HttpUtility.HtmlEncode(col.Caption));
                        w.Write("</td>\r\n                      ");
                    }
                    w.Write("\r\n                  <td class=\"tblcell\" width=\"100%\">&nbsp;</td>\r\n                </tr>\r\n                \r\n                ");

                    //get the data in column 
                    foreach (DataRow row in DT.Rows)
                    {
                        // typename holds the caption of the last column, because the header loop
                        // assigns it before the skip. If that last column is notscanned, a row is
                        // left out only when it is marked not scanned (1 or true).
                        if (GARTATRO.Strings.LCase(typename) != "notscanned" || (row[typename].ToString() != "1" && row[typename].ToString().ToLower() != "true"))
                        {
                            w.Write("\r\n                <tr ");
                            if (i % 2 == 0)
                            {
                                w.Write("class=\"ne\"");
                            }
                            w.Write(">\r\n                  <td width=\"16\" valign=\"top\" class=\"stippel\">\r\n                    <img src=\"");
                            w.Write(GARTATRO.General.PathPrefix());
                            w.Write("images/");
                            w.Write(System.Web.HttpUtility.HtmlEncode(Request["subdet"]));
                            w.Write(".png\" /> ");
                            // j counts only the columns shown in this row. The first shown cell
                            // gets the "stippel" class and each later one gets "lef".
                            int j = 0;
                            w.Write("                  \r\n                  </td>\r\n                  ");
                            foreach (DataColumn col in DT.Columns)
                            {
                                switch (GARTATRO.Strings.LCase(col.Caption))
                                {
                                    case @"lastseen":
                                    case @"last scanned":
                                    case @"last changed":
                                    case @"lastchanged":
                                    case @"last seen":
                                    case @"lastscanned":
                                    case @"notscanned": continue;
                                }
                                j++;
                                w.Write("\r\n                      <td valign=\"top\" ");
                                if (j != 1)
                                {
                                    w.Write("class=\"lef\"");
                                }
                                else
                                {
                                    w.Write("class=\"stippel\"");
                                }
                                w.Write(" style=\"white-space: nowrap\">\r\n                            ");
                                string hd;
                                hd = row[col.Caption].ToString();
                                float temp = 0;
                                //convert the partition sizes to a readable value
                                if ((Request["subdet"] ?? "").ToLower() == "diskpartition" && (col.Caption.ToLower() == "size" || col.Caption.ToLower() == "used" || col.Caption.ToLower() == "available"))
                                {
                                    // A parsed value is multiplied by 1024 and passed to
                                    // FormatMemory as an invariant-culture string. For example,
                                    // "2.5" becomes 2560 and is passed as "2560". The parse uses
                                    // the current culture. A value that does not parse is written
                                    // HTML-encoded, unchanged.
                                    if (float.TryParse(hd, out temp))
                                    {
                                        w.Write(GARTATRO.General.FormatMemory((temp * 1024).ToString(System.Globalization.CultureInfo.InvariantCulture), true));
                                        w.Write("\r\n                            ");
                                    }
                                    else
                                    {
                                        w.Write(System.Web.HttpUtility.HtmlEncode(hd));
                                        w.Write("  \r\n                            ");
                                    }
                                }
                                else
                                {
                                    w.Write(System.Web.HttpUtility.HtmlEncode(hd));
                                    w.Write("  \r\n                            ");
                                }
                                w.Write(" \r\n                      </td>\r\n                      ");
                            }
                            w.Write("<td class=\"lef\" width=\"100%\">&nbsp;</td>\r\n                </tr>\r\n                ");
                            i++;
                        }
                    }
                    w.Write("\r\n            </table></td>\r\n        </tr>");
                }
            }
            else
            {
                w.Write("<tr><td><br />\r\n        \r\n        ");
                // The subdet comparison here is case-sensitive. Diskpartition and Network always
                // get "No information found" when empty. Other sections show the warning only when
                // the asset's dmidecode error flag is set.
                if (Request["subdet"] != "Diskpartition" && Request["subdet"] != "Network" && dmidecodeerror != false)
                {
                    w.Write("\r\n            &nbsp; &nbsp;<img src=\"");
                    w.Write(GARTATRO.General.PathPrefix());
                    w.Write("images/warning.gif\" border=\"0\" align=\"absbottom\" /> ");
                    // The warning text is looked up through Strings._ with the given key string
                    // and the "Web50loc" argument.
                    w.Write(GARTATRO.Strings._("test_dmidecodeerror არ მოიძებნა.", "Web50loc"));
                }
                else
                {
                    w.Write("\r\n            &nbsp;No information found<br />\r\n            <br />              \r\n          ");
                }
                w.Write("\r\n\r\n\r\n</td></tr>");
            }
            // The closing tag ends the outer table opened before the menu. It is written on every
            // path.
            w.Write("\r\n      </table>\r\n");
        }
    }
}
