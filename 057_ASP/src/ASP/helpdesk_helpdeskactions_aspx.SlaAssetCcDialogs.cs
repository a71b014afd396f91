/*
 * Builds and renders five posted dialog forms for the helpdesk actions page: SLA change, asset
 * add, user select, CC user removal and outside CC add. __BuildDialogForms creates each HtmlForm,
 * and each builder stores the form in its page field before the form is added to the parser's
 * children. __RenderDialogForm later writes only the form whose key matches the action. Each
 * form's inner markup comes from a render delegate set at build time, so building must come before
 * rendering. The SLA form writes its selects through a shared helper, and the removal form reads
 * the ticket's CC users from the database when it renders.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    
    
    /// <summary>
    /// The dialog forms of the ticket's SLA, assets and CC users whose markup is lost (the code-behind declares them):
    /// each holds the fields its action reads (SetTicketSla: sladay, slahour, slaminute; add_asset: agentid, a JSON list
    /// of asset ids the dialog fills from action=getassets; AddUserToTicketCcOrBcc and MoveAssoUsers: clientid,
    /// adclientid, ticketid, filled from action=clientslist; RemoveUserRelation: clients; SetCCRelations: cctoadd).
    /// </summary>
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {

        /// <summary>
        /// The five forms join the page in this order, and each call assigns the matching field as
        /// a side effect of building the form.
        /// </summary>
        partial void @__BuildDialogForms(System.Web.UI.IParserAccessor @__parser) {
            @__parser.AddParsedSubObject(this.@__BuildControlchangeslafrm());
            @__parser.AddParsedSubObject(this.@__BuildControladdassetfrm());
            @__parser.AddParsedSubObject(this.@__BuildControlselectclientfrm());
            @__parser.AddParsedSubObject(this.@__BuildControlremoveccclientfrm());
            @__parser.AddParsedSubObject(this.@__BuildControladdfromoutsidefrm());
        }

        /// <summary>
        /// An action with no case writes nothing. Both "selectclient" and "addccclient" render the
        /// same client form, so that form has to carry the fields that both actions read.
        /// </summary>
        partial void @__RenderDialogForm(System.Web.UI.HtmlTextWriter @__w, string action) {
            switch (action) {
                case "changesla": this.changeslafrm.RenderControl(@__w); break;
                case "addasset": this.addassetfrm.RenderControl(@__w); break;
                case "selectclient": case "addccclient": this.selectclientfrm.RenderControl(@__w); break;
                case "removeccclient": this.removeccclientfrm.RenderControl(@__w); break;
                case "addfromoutside": this.addfromoutsidefrm.RenderControl(@__w); break;
            }
        }

        /// <summary>
        /// Every builder in this file follows the same steps: create the form, store it in its
        /// field, set its ID, post method and frmConfigPopup class, then hand its content to a
        /// render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlchangeslafrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.changeslafrm = @__ctrl;
            @__ctrl.ID = "changeslafrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // With a render delegate set, HtmlForm still writes its own form tag but calls this
            // method for the inner HTML instead of rendering child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderchangeslafrm));
            return @__ctrl;
        }

        private void @__Renderchangeslafrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<table cellpadding=\"2\">\r\n    <tr>\r\n        <td><label>");
            @__w.Write(GARTATRO.Tr.Do("New SLA time from now"));
            @__w.Write(":</label></td>\r\n        <td>\r\n");
            // The three selects offer 0–30 days, 0–23 hours and 0–59 minutes. For example, picking
            // 1, 2 and 30 posts sladay=1, slahour=2 and slaminute=30.
            this.@__WriteSlaSelect(@__w, "sladay", 30, GARTATRO.Tr.Do("days"));
            this.@__WriteSlaSelect(@__w, "slahour", 23, GARTATRO.Tr.Do("hours"));
            this.@__WriteSlaSelect(@__w, "slaminute", 59, GARTATRO.Tr.Do("minutes"));
            @__w.Write("        </td>\r\n    </tr>\r\n</table>\r\n");
        }

        /// <summary>
        /// The select's id and name are both set to name. The loop writes options 0 through max
        /// inclusive, so max 23 gives 24 options. No option is marked selected, so the browser
        /// starts on 0. Only the label is HTML-encoded.
        /// </summary>
        private void @__WriteSlaSelect(System.Web.UI.HtmlTextWriter @__w, string name, int max, string label) {
            @__w.Write("<select id=\"" + name + "\" name=\"" + name + "\" class=\"selectp\">");
            for (int i = 0; i <= max; i++) {
                @__w.Write("<option value=\"" + i + "\">" + i + "</option>");
            }
            @__w.Write("</select>&nbsp;" + System.Web.HttpUtility.HtmlEncode(label) + "&nbsp;\r\n");
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControladdassetfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.addassetfrm = @__ctrl;
            @__ctrl.ID = "addassetfrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderaddassetfrm));
            return @__ctrl;
        }

        /// <summary>
        /// The assetsearch multi-select starts with no options. The hidden agentid field starts as
        /// an empty JSON array "[]", so a post with no assets picked still sends a well-formed
        /// list.
        /// </summary>
        private void @__Renderaddassetfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<label>");
            @__w.Write(GARTATRO.Tr.Do("Asset"));
            @__w.Write(":</label>\r\n<select id=\"assetsearch\" multiple=\"multiple\" style=\"width: 300px;\" data-tid=\"");
            // tid is attribute-encoded into data-tid. A request without tid leaves the attribute
            // empty.
            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(Request["tid"]));
            @__w.Write("\"></select>\r\n<input type=\"hidden\" id=\"agentid\" name=\"agentid\" value=\"[]\" />\r\n");
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlselectclientfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.selectclientfrm = @__ctrl;
            @__ctrl.ID = "selectclientfrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderselectclientfrm));
            return @__ctrl;
        }

        private void @__Renderselectclientfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<label>");
            @__w.Write(GARTATRO.Tr.Do("User"));
            @__w.Write(":</label>\r\n<select id=\"clientsearch\" ");
            // Only single=1 drops the multiple attribute, which limits the picker to one user. Any
            // other value, or no value at all, allows several users.
            @__w.Write(Request["single"] == "1" ? "" : "multiple=\"multiple\" ");
            // clientid and adclientid start empty and are filled by the dialog. ticketid carries
            // the encoded tid, so the posted form identifies its ticket.
            @__w.Write("style=\"width: 300px;\"></select>\r\n<input type=\"hidden\" id=\"clientid\" name=\"clientid\" value=\"\" />\r\n<input type=\"hidden\" id=\"adclientid\" name=\"adclientid\" value=\"\" />\r\n<input type=\"hidden\" id=\"ticketid\" name=\"ticketid\" value=\"");
            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(Request["tid"]));
            @__w.Write("\" />\r\n");
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlremoveccclientfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.removeccclientfrm = @__ctrl;
            @__ctrl.ID = "removeccclientfrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderremoveccclientfrm));
            return @__ctrl;
        }

        private void @__Renderremoveccclientfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The query runs at render time with tid as a parameter and is ordered by user name.
            // If the ticket has no CC relations, only an empty table is written.
            System.Data.DataTable ccUsers = GARTATRO.DB.ExecuteDataset("SELECT htblusers.userid, htblusers.name, htblusers.email FROM htblticketuserrelation INNER JOIN htblusers ON htblusers.userid = htblticketuserrelation.userid WHERE htblticketuserrelation.ticketid = @p1 ORDER BY htblusers.name", GARTATRO.DB.NewDBParameter("@p1", Request["tid"]));
            @__w.Write("\r\n<table cellpadding=\"2\">\r\n");
            foreach (System.Data.DataRow ccUser in ccUsers.Rows) {
                // Each checkbox id, client{userid}, matches its label's for attribute, so clicking
                // the name toggles the box. All the boxes share the name clients, so the post
                // carries every checked id, e.g. Request["clients"] gives "4,9" when two are
                // ticked.
                @__w.Write("    <tr><td><input type=\"checkbox\" name=\"clients\" id=\"client");
                @__w.Write(ccUser["userid"]);
                @__w.Write("\" value=\"");
                @__w.Write(ccUser["userid"]);
                @__w.Write("\" /></td><td><label for=\"client");
                @__w.Write(ccUser["userid"]);
                @__w.Write("\">");
                // The user's name and email come from the database and are HTML-encoded before
                // they are written into the label.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(ccUser["name"]));
                @__w.Write(" (");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(ccUser["email"]));
                @__w.Write(")</label></td></tr>\r\n");
            }
            @__w.Write("</table>\r\n");
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControladdfromoutsidefrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.addfromoutsidefrm = @__ctrl;
            @__ctrl.ID = "addfromoutsidefrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderaddfromoutsidefrm));
            return @__ctrl;
        }

        private void @__Renderaddfromoutsidefrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<label>");
            @__w.Write(GARTATRO.Tr.Do("Add as CC user"));
            // The ccsearch multi-select starts with no options, and the hidden cctoadd field
            // starts empty until the dialog fills it.
            @__w.Write(":</label>\r\n<select id=\"ccsearch\" multiple=\"multiple\" style=\"width: 300px;\"></select>\r\n<input type=\"hidden\" id=\"cctoadd\" name=\"cctoadd\" value=\"\" />\r\n");
        }
    }
}
#pragma warning restore 1591
