/*
 * Renders part of a scanning-actions form and builds the input controls it uses. __RenderForm6
 * writes stored markup blocks in a fixed order and mixes in literal HTML, the first child control
 * of the container it is given, one checkbox row per asset type from the inherited AssetTypes
 * table, and one row per event source and code, queried from the database on each render. Each
 * __BuildControl method creates one TextBox or CheckBox and stores it in the matching page field.
 * It applies the skin, then sets the ID, CSS class, inline width and, for some, a starting text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ASP
{
    public partial class scanning_scanningmethods_scanningserveractions_aspx : global::Scanning_ScanningMethods_ScanningServerActions, System.Web.IHttpHandler
    {
        /// <summary>
        /// The first argument of each WriteUTF8ResourceString call equals the sum of both arguments
        /// of the call before it (279+1612=1891, 1891+288=2179, up to 3421+1411=4832). Moving,
        /// dropping or inserting a call changes where each block lands among the literal writes.
        /// parameterContainer must have at least one child, or Controls[0] throws.
        /// </summary>
        private void __RenderForm6(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            base.WriteUTF8ResourceString(__w, 279, 1612, true);
            base.WriteUTF8ResourceString(__w, 1891, 288, true);
            // The img src attribute is opened here with only the path prefix. The next stored
            // block finishes the attribute and the row, so these two writes must stay next to each
            // other.
            __w.Write("\r\n        <tr id=\"IpAddressExclusions\" style=\"display:none\">\r\n            <td>Ip Address <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"" + 
            GARTATRO.General.PathPrefix() + "");
            base.WriteUTF8ResourceString(__w, 2179, 410, true);
            __w.Write("\r\n        <tr id=\"WindowsExclusions\">\r\n            <td><label for=\"excludewindows\">Computer Netbios Name </label></td>\r\n            <td>" +
             "");
            // The container's first child is rendered right after the open td written above, so it
            // becomes the cell's content.
            parameterContainer.Controls[0].RenderControl(__w);
            base.WriteUTF8ResourceString(__w, 2589, 274, true);
            base.WriteUTF8ResourceString(__w, 2863, 256, true);
            base.WriteUTF8ResourceString(__w, 3119, 302, true);
            // AssetTypes comes from the base page and must be non-null by render time. An empty
            // table writes no checkbox rows, only the closing markup below.
            foreach (DataRow row in AssetTypes.Rows)
            {
                // The test compares the column's ToString() text. A row with AssetType -1 gets no
                // checkbox, while a row with 3 gets value='3'.
                if (!row["AssetType"].ToString().Equals("-1"))
                {
                    // AssetType is HTML-encoded before going into the single-quoted value
                    // attribute, and AssetTypename is encoded the same way for the label text.
                    __w.Write("\r\n            <tr>\r\n                <td><label><input type=\"checkbox\" class=\"chkbxTypeExclusion\" value='" + 
                    System.Web.HttpUtility.HtmlEncode(row["AssetType"]) + "");
                    __w.Write("'><img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"" + GARTATRO.General.PathPrefix() +
                        "images/" + row["AssetTypeIcon16"] + "");
                    __w.Write("\"/>&nbsp;" + System.Web.HttpUtility.HtmlEncode(row["AssetTypename"]) + "");
                    __w.Write("</label></td>\r\n                <td><input type=\"hidden\" id=\"excludedTypes\" name=\"excludedTypes\" value=\"\"></td>\r\n            </tr>\r\n            ");
                }
            }
            __w.Write("\r\n            </table>\r\n            </div>\r\n          </div>\r\n " + "");

            base.WriteUTF8ResourceString(__w, 3421, 1411, true);
            {
                // Rows are grouped by source ID, source name, event type and event code, so the
                // same code from two sources, or with two types, gives two rows. total counts the
                // tblNtlog entries in each group and orders the list largest first. For example,
                // five entries of one code from one source give one row with total 5.
                System.Data.DataTable eventlogTable =
                    GARTATRO.DB.ExecuteDataset("SELECT DISTINCT tblNtlogSource.SourcenameID, tblNtlogSource.Sourcename, tblNtlog.Eventcode,tblNtlog.Eventtype, " +
                    "COUNT(tblNtlog.EventlogID) AS total " +
                    "FROM tblNtlog " +
                    "INNER JOIN tblNtlogSource ON tblNtlog.SourcenameID = tblNtlogSource.SourcenameID " +
                    "GROUP BY tblNtlogSource.SourcenameID, tblNtlogSource.Sourcename,tblNtlog.Eventtype, tblNtlog.Eventcode ORDER BY total DESC");

                // Each result becomes one table row. title holds the encoded source name and id
                // holds the encoded event code. The icon file name comes from getEventIcon applied
                // to Eventtype, and the last cell, classed dummy, carries SourcenameID.
                foreach (DataRow row in eventlogTable.Rows)
                {
                    __w.Write("\r\n    \r\n        <tr title=\"" + System.Web.HttpUtility.HtmlEncode(row["Sourcename"]) + 
                    "\" id=\"" + System.Web.HttpUtility.HtmlEncode(row["Eventcode"]) + "");
                    __w.Write("\">\r\n            <td><img src=\"" + GARTATRO.General.PathPrefix() + "" + 
                    "images/" + GARTATRO.General.getEventIcon(row["Eventtype"])  + "" + "\" /></td>\r\n            <td>" +
                     System.Web.HttpUtility.HtmlEncode(row["Sourcename"]) + "</td>\r\n            <td>" + 
                     System.Web.HttpUtility.HtmlEncode(row["Eventcode"]) + "</td>\r\n            <td style=\"text-align:right\">" +
                    System.Web.HttpUtility.HtmlEncode(row["total"]) + "</td>\r\n            <td class=\"dummy\">" +
                    System.Web.HttpUtility.HtmlEncode(row["SourcenameID"]) + "</td>\r\n        </tr>\r\n    \r\n\r\n  \r\n    " + "");
                }
                // The last stored block is written after every event row, so its content appears
                // below the list.
                base.WriteUTF8ResourceString(__w, 4832, 482, true);
            }
        }

        /// <summary>
        /// Creates the Target text box and assigns it to the Target field, so page code reaches it
        /// there. The skin is applied first, so the CssClass, ID and style set afterwards take
        /// precedence. DebuggerNonUserCode makes the debugger step over this method by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlTarget() {
                System.Web.UI.WebControls.TextBox __ctrl;
                __ctrl = new System.Web.UI.WebControls.TextBox();
                this.Target = __ctrl;
                __ctrl.ApplyStyleSheetSkin(this);
                // The class list is emitted as the input's class attribute, for example
                // class="required targetadd".
                __ctrl.CssClass = "required targetadd";
                __ctrl.ID = "Target";
                ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "width: 230px;");
                return __ctrl;
        }
        
        /// <summary>
        /// Built like Target. Only the field, the ID and the class list "required dns" differ.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlDomDNS() {
                System.Web.UI.WebControls.TextBox __ctrl;
                __ctrl = new System.Web.UI.WebControls.TextBox();
                this.DomDNS = __ctrl;
                __ctrl.ApplyStyleSheetSkin(this);
                __ctrl.CssClass = "required dns";
                __ctrl.ID = "DomDNS";
                ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "width: 230px;");
                return __ctrl;
        }
        
        /// <summary>
        /// Built like Target, with the class list "required adsi".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlAdsi() {
                System.Web.UI.WebControls.TextBox __ctrl;
                __ctrl = new System.Web.UI.WebControls.TextBox();
                this.Adsi = __ctrl;
                __ctrl.ApplyStyleSheetSkin(this);
                __ctrl.CssClass = "required adsi";
                __ctrl.ID = "Adsi";
                ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "width: 230px;");
                return __ctrl;
        }
        
        /// <summary>
        /// Built like Target, with the class list "required netbios".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlDomNetbios() {
                System.Web.UI.WebControls.TextBox __ctrl;
                __ctrl = new System.Web.UI.WebControls.TextBox();
                this.DomNetbios = __ctrl;
                __ctrl.ApplyStyleSheetSkin(this);
                __ctrl.CssClass = "required netbios";
                __ctrl.ID = "DomNetbios";
                ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "width: 230px;");
                return __ctrl;
        }
        
        /// <summary>
        /// Built like Target, with the class list "required workgroupadd".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlWorkgroupTxt() {
                System.Web.UI.WebControls.TextBox __ctrl;
                __ctrl = new System.Web.UI.WebControls.TextBox();
                this.WorkgroupTxt = __ctrl;
                __ctrl.ApplyStyleSheetSkin(this);
                __ctrl.CssClass = "required workgroupadd";
                __ctrl.ID = "WorkgroupTxt";
                ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "width: 230px;");
                return __ctrl;
        }
        
        /// <summary>
        /// Same steps as the builders above, but ID is assigned before CssClass. The rendered
        /// output is the same in either order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtIpStart() {
                System.Web.UI.WebControls.TextBox __ctrl;
                __ctrl = new System.Web.UI.WebControls.TextBox();
                this.txtIpStart = __ctrl;
                __ctrl.ApplyStyleSheetSkin(this);
                __ctrl.ID = "txtIpStart";
                __ctrl.CssClass = "required ipv4 startip";
                ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "width: 230px;");
                return __ctrl;
        }
        
        /// <summary>
        /// Matches txtIpStart except for the field, the ID and the final class token endip.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtIpend() {
                System.Web.UI.WebControls.TextBox __ctrl;
                __ctrl = new System.Web.UI.WebControls.TextBox();
                this.txtIpend = __ctrl;
                __ctrl.ApplyStyleSheetSkin(this);
                __ctrl.ID = "txtIpend";
                __ctrl.CssClass = "required ipv4 endip";
                ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "width: 230px;");
                return __ctrl;
        }
        
        /// <summary>
        /// Narrow 30px numeric field for the ping timeout.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtPingTimeout() {
                System.Web.UI.WebControls.TextBox __ctrl;
                __ctrl = new System.Web.UI.WebControls.TextBox();
                this.txtPingTimeout = __ctrl;
                __ctrl.ApplyStyleSheetSkin(this);
                __ctrl.CssClass = "required digits";
                __ctrl.ID = "txtPingTimeout";
                // "2" is only the starting text. After a postback, the submitted value replaces
                // it.
                __ctrl.Text = "2";
                ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "width:30px;");
                return __ctrl;
        }
        
        /// <summary>
        /// Creates the chPing check box. Text is rendered as its label, and Checked keeps its
        /// default of false, so the box starts unticked.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchPing() {
                System.Web.UI.WebControls.CheckBox __ctrl;
                __ctrl = new System.Web.UI.WebControls.CheckBox();
                this.chPing = __ctrl;
                __ctrl.ApplyStyleSheetSkin(this);
                __ctrl.ID = "chPing";
                __ctrl.Text = "Don\'t ping";
                return __ctrl;
        }
        
        /// <summary>
        /// Same pattern as chPing, with the label Ignore Windows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchWindows() {
                System.Web.UI.WebControls.CheckBox __ctrl;
                __ctrl = new System.Web.UI.WebControls.CheckBox();
                this.chWindows = __ctrl;
                __ctrl.ApplyStyleSheetSkin(this);
                __ctrl.ID = "chWindows";
                __ctrl.Text = "Ignore Windows";
                return __ctrl;
        }
        
        /// <summary>
        /// Same pattern as chPing, with the label No SSH.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchNoSSH() {
                System.Web.UI.WebControls.CheckBox __ctrl;
                __ctrl = new System.Web.UI.WebControls.CheckBox();
                this.chNoSSH = __ctrl;
                __ctrl.ApplyStyleSheetSkin(this);
                __ctrl.ID = "chNoSSH";
                __ctrl.Text = "No SSH";
                return __ctrl;
        }
        
        /// <summary>
        /// Same pattern as chPing, with the label Scan New Windows Only.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchNewWindowsOnly() {
                System.Web.UI.WebControls.CheckBox __ctrl;
                __ctrl = new System.Web.UI.WebControls.CheckBox();
                this.chNewWindowsOnly = __ctrl;
                __ctrl.ApplyStyleSheetSkin(this);
                __ctrl.ID = "chNewWindowsOnly";
                __ctrl.Text = "Scan New Windows Only";
                return __ctrl;
        }
        
        /// <summary>
        /// Same pattern as chPing, with the label Save pinged IP.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlsavePingedId() {
                System.Web.UI.WebControls.CheckBox __ctrl;
                __ctrl = new System.Web.UI.WebControls.CheckBox();
                this.savePingedId = __ctrl;
                __ctrl.ApplyStyleSheetSkin(this);
                __ctrl.ID = "savePingedId";
                __ctrl.Text = "Save pinged IP";
                return __ctrl;
        }
        
        /// <summary>
        /// Numeric field that starts at 22 and carries the same "required digits" classes as the
        /// ping timeout.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlSSHPort() {
                System.Web.UI.WebControls.TextBox __ctrl;
                __ctrl = new System.Web.UI.WebControls.TextBox();
                this.SSHPort = __ctrl;
                __ctrl.ApplyStyleSheetSkin(this);
                __ctrl.CssClass = "required digits";
                __ctrl.ID = "SSHPort";
                __ctrl.Text = "22";
                ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "width:30px;");
                return __ctrl;
        }
        
        /// <summary>
        /// Numeric field that starts at 5060. At 60px it is twice as wide as the other numeric
        /// fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlSIPPort() {
                System.Web.UI.WebControls.TextBox __ctrl;
                __ctrl = new System.Web.UI.WebControls.TextBox();
                this.SIPPort = __ctrl;
                __ctrl.ApplyStyleSheetSkin(this);
                __ctrl.CssClass = "required digits";
                __ctrl.ID = "SIPPort";
                __ctrl.Text = "5060";
                ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "width:60px;");
                return __ctrl;
        }
    }
}
