/*
 * Builds and renders five posted dialog forms for the helpdesk actions page: ticket assignment,
 * type change, priority change, note edit and description edit. Every builder goes through
 * __BuildDialogForm, which sets the ID, post method, popup class and multipart encoding and
 * attaches the render delegate. Each builder then stores the result in its page field.
 * __RenderTicketDialogForm writes only the form matching the action. The delegates run at render
 * time: they query agents, the ticket's type, priority or subject, read the cached types and
 * priorities, and show strdata for the note and description.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    
    
    /// <summary>
    /// The dialog forms of the tickets' agent, type and priority and of a note's or description's text, whose markup is
    /// lost (the code-behind declares them): each holds the fields its action reads (AssignTickets: agentid, subscr,
    /// subscr2; ChangeTicketType: typeid, recalculatesla, adjustteam; ChangePriority: priority, recalculatesla, as the
    /// left-out copy c44dda674df34f9e9d942e2b39c8d75b.generated.cs renders it; EditNote: text, and subject for the
    /// description, filled from strdata, which HelpdeskActions.Load reads for a first request).
    /// </summary>
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {

        /// <summary>
        /// Order of the forms among the page's children. Each builder assigns its field before the
        /// form is added.
        /// </summary>
        partial void @__BuildTicketDialogForms(System.Web.UI.IParserAccessor @__parser) {
            @__parser.AddParsedSubObject(this.@__BuildControlfrmAssignTicket());
            @__parser.AddParsedSubObject(this.@__BuildControlfrmchangetypes());
            @__parser.AddParsedSubObject(this.@__BuildControlfrmchangepriorities());
            @__parser.AddParsedSubObject(this.@__BuildControleditnotefrm());
            @__parser.AddParsedSubObject(this.@__BuildControlfrmEditDescription());
        }

        /// <summary>
        /// An action with no case writes nothing, and only one of these forms reaches the output
        /// per call.
        /// </summary>
        partial void @__RenderTicketDialogForm(System.Web.UI.HtmlTextWriter @__w, string action) {
            switch (action) {
                case "assigntickets": this.frmAssignTicket.RenderControl(@__w); break;
                case "changetypes": this.frmchangetypes.RenderControl(@__w); break;
                case "changepriorities": this.frmchangepriorities.RenderControl(@__w); break;
                case "editnote": this.editnotefrm.RenderControl(@__w); break;
                case "editdescription": this.frmEditDescription.RenderControl(@__w); break;
            }
        }

        /// <summary>
        /// Shared by all five builders, so any change to the ID, method, class or encoding here
        /// applies to every form in this file.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlForm @__BuildDialogForm(string id, System.Web.UI.RenderMethod render) {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            @__ctrl.ID = id;
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // Unlike the forms in SlaAssetCcDialogs, these forms post as multipart/form-data.
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.SetRenderMethodDelegate(render);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmAssignTicket() {
            // The assignment expression returns the form itself, so the field and the parser child
            // are one and the same object.
            return this.frmAssignTicket = this.@__BuildDialogForm("frmAssignTicket", new System.Web.UI.RenderMethod(this.@__RenderfrmAssignTicket));
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmchangetypes() {
            return this.frmchangetypes = this.@__BuildDialogForm("frmchangetypes", new System.Web.UI.RenderMethod(this.@__Renderfrmchangetypes));
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmchangepriorities() {
            return this.frmchangepriorities = this.@__BuildDialogForm("frmchangepriorities", new System.Web.UI.RenderMethod(this.@__Renderfrmchangepriorities));
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControleditnotefrm() {
            return this.editnotefrm = this.@__BuildDialogForm("editnotefrm", new System.Web.UI.RenderMethod(this.@__Rendereditnotefrm));
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmEditDescription() {
            return this.frmEditDescription = this.@__BuildDialogForm("frmEditDescription", new System.Web.UI.RenderMethod(this.@__RenderfrmEditDescription));
        }

        /// <summary>
        /// The active agents to assign the selected tickets to; no subscriptions are added (subscr, subscr2 = 0).
        /// </summary>
        private void @__RenderfrmAssignTicket(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Only active agents are listed, ordered by name. No option is marked, so the first
            // agent is preselected. With no rows the select is empty and the post carries no
            // agentid.
            System.Data.DataTable agents = GARTATRO.DB.ExecuteDataset("SELECT htblagents.agentid, htblusers.name FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblagents.active = 1 ORDER BY htblusers.name");
            @__w.Write("\r\n<label for=\"agentid\">");
            @__w.Write(GARTATRO.Tr.Do("Agent"));
            @__w.Write(":</label>\r\n<select id=\"agentid\" name=\"agentid\" class=\"selectp\">\r\n");
            foreach (System.Data.DataRow agent in agents.Rows) {
                @__w.Write("<option value=\"");
                @__w.Write(agent["agentid"]);
                @__w.Write("\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(agent["name"]));
                @__w.Write("</option>\r\n");
            }
            @__w.Write("</select>\r\n<input type=\"hidden\" id=\"subscr\" name=\"subscr\" value=\"0\" />\r\n<input type=\"hidden\" id=\"subscr2\" name=\"subscr2\" value=\"0\" />\r\n");
        }

        /// <summary>
        /// The enabled ticket types, the type of ticket "tid" selected.
        /// </summary>
        private void @__Renderfrmchangetypes(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Without tid the query is skipped and current stays null, so no option gets the
            // selected mark.
            object current = Request["tid"] == null ? null : GARTATRO.DB.ExecuteScalar("SELECT tickettypeid FROM htblticket WHERE ticketid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["tid"]));
            @__w.Write("\r\n<label for=\"typeid\">");
            @__w.Write(GARTATRO.Tr.Do("Type"));
            @__w.Write(":</label>\r\n<select id=\"typeid\" name=\"typeid\" class=\"selectp\">\r\n");
            // Disabled types are skipped. If the ticket's current type is disabled, no option is
            // marked and the browser starts on the first enabled type.
            foreach (GARTATRO.Models.TicketType type in GARTATRO.Controllers.TicketTypeController.GetClonedCachedTicketTypes().Values) {
                if (!type.Enabled) continue;
                @__w.Write("<option value=\"");
                @__w.Write(type.TicketTypeID);
                @__w.Write("\"");
                // The values are compared as strings, so the scalar matches whatever numeric type
                // it has, e.g. a long 3 and the ID 3 both give "3".
                if (current != null && current.ToString() == type.TicketTypeID.ToString()) @__w.Write(" selected=\"selected\"");
                @__w.Write(">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(type.GetNameTranslation(GARTATRO.User.Current().Lang)));
                @__w.Write("</option>\r\n");
            }
            // Both checkboxes start unchecked, and a browser posts nothing for an unchecked box.
            @__w.Write("</select>\r\n<br />\r\n<input type=\"checkbox\" id=\"recalculatesla\" name=\"recalculatesla\" /><label for=\"recalculatesla\">");
            @__w.Write(GARTATRO.Tr.Do("Recalculate SLA"));
            @__w.Write("</label>\r\n<br />\r\n<input type=\"checkbox\" id=\"adjustteam\" name=\"adjustteam\" /><label for=\"adjustteam\">");
            @__w.Write(GARTATRO.Tr.Do("Adjust team"));
            @__w.Write("</label>\r\n");
        }

        /// <summary>
        /// The priorities (as the left-out copy renders them), the one of ticket "tid" highlighted; the dialog's script
        /// copies the picked one into the hidden "priority".
        /// </summary>
        private void @__Renderfrmchangepriorities(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // This one query controls two things. If the current agent has a row with webroleid 2,
            // the SLA table is shown with both boxes checked. If there is no row, the table is
            // hidden and both boxes start unchecked.
            System.Data.DataTable recalculateSla = GARTATRO.DB.ExecuteDataset("SELECT webroleid FROM htblagentteam WHERE webroleid = 2 AND agentid = @p1", GARTATRO.DB.NewDBParameter("@p1", GARTATRO.User.Current().AgentID));
            @__w.Write("\r\n<p style=\"margin-top: -10px; margin-bottom: 5px; font-weight: bold;\">");
            @__w.Write(GARTATRO.Tr.Do("Select new ticket priority"));
            @__w.Write(":</p>\r\n");
            // The value stays 0 when tid is missing or when the lookup or the parse throws. Then
            // only a priority whose ID is 0 would be highlighted.
            int selectedPriorityId = 0;
            if (Request["tid"] != null) {
                try {
                    selectedPriorityId = int.Parse(GARTATRO.DB.ExecuteScalar("SELECT priority FROM htblticket WHERE ticketid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["tid"])).ToString());
                }
                catch {
                }
            }
            @__w.Write("\r\n<dl id=\"ttype\" style=\"overflow-y: auto; max-height: 310px;\">\r\n    ");
            // Cached priorities are written in dictionary order. Each one's ID goes into data-tid,
            // where the dialog's script picks it up.
            foreach (GARTATRO.Models.Priority priority in GARTATRO.Controllers.PriorityController.GetClonedCachedPriorities().Values) {
                @__w.Write("\r\n        <dd data-tid=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(priority.PriorityID));
                @__w.Write("\" style=\"margin-bottom: 4px; cursor: pointer; color: ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(priority.Color));
                @__w.Write(";\" ");
                // Only the ticket's current priority gets the selectedteam class.
                if (selectedPriorityId == priority.PriorityID) {
                    @__w.Write("class=\"selectedteam\"");
                }
                @__w.Write(">\r\n            <span>");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(priority.GetNameTranslation(GARTATRO.User.Current().Lang)));
                @__w.Write("</span>\r\n        </dd>\r\n    ");
            }
            @__w.Write("\r\n</dl>\r\n<br />\r\n<table style=\"margin-top: -15px; ");
            if (recalculateSla.Rows.Count == 0) {
                @__w.Write("display: none;");
            }
            @__w.Write("\">\r\n    <tr>\r\n        <td>\r\n            <input type=\"checkbox\" ");
            if (recalculateSla.Rows.Count > 0) {
                @__w.Write(" checked=\"checked\" ");
            }
            @__w.Write(" id=\"recalculatesla\"\r\n                name=\"recalculatesla\" />\r\n        </td>\r\n        <td>\r\n            <label for=\"recalculatesla\">\r\n                ");
            @__w.Write(GARTATRO.Tr.Do("Recalculate SLA"));
            @__w.Write("</label>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            <input type=\"checkbox\" ");
            if (recalculateSla.Rows.Count > 0) {
                @__w.Write("checked=\"checked\" ");
            }
            @__w.Write(" id=\"nowdate\"\r\n                name=\"nowdate\" />\r\n        </td>\r\n        <td>\r\n            <label for=\"nowdate\">\r\n                ");
            @__w.Write(GARTATRO.Tr.Do("Use now as start date"));
            // The hidden priority field has no value attribute, so a post without a pick sends an
            // empty priority.
            @__w.Write("</label>\r\n        </td>\r\n    </tr>\r\n</table>\r\n<input type=\"hidden\" id=\"priority\" name=\"priority\" />\r\n");
        }

        /// <summary>
        /// The text of note "id" (strdata, empty when the user may not edit it).
        /// </summary>
        private void @__Rendereditnotefrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<textarea id=\"text\" name=\"text\" rows=\"15\" cols=\"80\" class=\"required\">");
            // strdata is HTML-encoded, so any markup in the note appears as text inside the
            // textarea instead of closing it.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.strdata));
            @__w.Write("</textarea>\r\n");
        }

        /// <summary>
        /// The subject of ticket "id" and the text of its description (strdata).
        /// </summary>
        private void @__RenderfrmEditDescription(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The subject is looked up by the request's id, not by tid, and the id is passed as a
            // parameter.
            object subject = GARTATRO.DB.ExecuteScalar("SELECT subject FROM htblticket WHERE ticketid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
            @__w.Write("\r\n<label for=\"subject\">");
            @__w.Write(GARTATRO.Tr.Do("Subject"));
            @__w.Write(":</label> <input type=\"text\" id=\"subject\" name=\"subject\" class=\"required\" style=\"width: 95%;\" value=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(subject));
            @__w.Write("\" />\r\n<textarea id=\"text\" name=\"text\" rows=\"15\" cols=\"80\" class=\"required\">");
            // This textarea has the same id "text" as the one in the note form. Only one form is
            // rendered per action, so the two ids never meet on one page.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.strdata));
            @__w.Write("</textarea>\r\n");
        }
    }
}
#pragma warning restore 1591
