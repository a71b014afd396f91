/*
 * Renders one helpdesk ticket inside the ~/helpdesk/helpdesk.master master. FrameworkInitialize
 * builds the control tree, whose helpdeskcontent container hands its output to __RenderContent2.
 * That method reads the first row of ticketdetails and the notes table, plus the flags
 * HasEditRights, showpriority and mayaddnote and the limit maxnotesperpage, and writes HTML
 * straight to the writer. It shows either an error box when no ticket row exists, or the details
 * table built with Row, the description or an edit form, the visible notes up to the limit, a note
 * form and a print link.
 */
#pragma warning disable 1591
// The generated pieces that ASP.helpdesk_ticket_aspx lacks (its head is __RenderContent1 in .HeadContent.cs, its
// constructor and __BuildControlContent1 in helpdesk_ticket_aspx.cs): the control tree on
// ~/helpdesk/helpdesk.master, FrameworkInitialize, GetTypeHashCode, ProcessRequest, the page
// inspector helpers, and the body, whose markup is lost: __RenderContent2 writes the ticket that
// Ticket.Load read (state, type, priority, team, agent, requester, description, the ticket's custom fields and the
// notes), with the edit form of subject and description for an agent with edit rights (edit=1), or
// the code's answer for a ticket that does not exist or was deleted.

namespace ASP {
    using System.Data;
    using System.Web;
    using GARTATRO;
    
    
    public partial class helpdesk_ticket_aspx : helpdesk_ticket, System.Web.IHttpHandler {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            // This content container has no child controls; __RenderContent2 writes everything it
            // shows.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(helpdesk_ticket_aspx @__ctrl) {
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/helpdesk/helpdesk.master";
            this.InitializeCulture();
            // The names must match the master's ContentPlaceHolder IDs; the head template is built
            // by __BuildControlContent1.
            this.AddContentTemplate("helpdeskhead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("helpdeskcontent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // No row means no ticket was loaded; ticketDeleted picks which of the two translated
            // messages is shown, and nothing else of the page is written.
            if (ticketdetails.Rows.Count == 0) {
                @__w.Write("\r\n<div id=\"ticketerror\"><p style=\"color: red;\">" + (ticketDeleted ? Tr.Do("This ticket has been deleted.") : Tr.Do("This ticket does not exist.")) + "</p></div>\r\n");
                return;
            }
            DataRow t = ticketdetails.Rows[0];
            // Edit mode needs both the right and the query flag: ?edit=1 without rights gives the
            // plain view, and rights without the flag show the Edit link instead.
            bool edit = HasEditRights && Request["edit"] == "1";
            // The masters' server form (with its __VIEWSTATE) holds this content, and a browser ignores a form inside
            // a form: the fields post with it, each button to its own action (formaction). The edit form goes to
            // HelpdeskActions' editdescription (id, text, subject), the note to HelpdeskActions2's sendmessage (tid,
            // txtmail, notetype, and the counts of inline and template attachments that it reads).
            @__w.Write("\r\n<div id=\"ticket\" data-id=\"" + t["ticketid"] + "\">\r\n    <h1 id=\"ticketsubject\">#" + t["ticketid"] + ": " + HttpUtility.HtmlEncode(t["subject"]) + "</h1>\r\n    <table id=\"ticketdetails\">\r\n");
            // Row writes its value as raw HTML, so every database value passed in is encoded here
            // first, leaving only the span wrapper as markup.
            Row(@__w, "Ticket state", "ticketstate", "<span style=\"color: " + HttpUtility.HtmlEncode(t["statecolor"]) + ";\">" + HttpUtility.HtmlEncode(t["statename"]) + "</span>");
            Row(@__w, "Ticket type", "tickettype", HttpUtility.HtmlEncode(t["typename"]));
            // Without showpriority the table skips the priority row entirely rather than showing
            // it empty.
            if (showpriority)
                Row(@__w, "Priority", "ticketpriority", "<span style=\"color: " + HttpUtility.HtmlEncode(t["prioritycolor"]) + ";\">" + HttpUtility.HtmlEncode(t["priorityname"]) + "</span>");
            Row(@__w, "Agent team", "ticketteam", HttpUtility.HtmlEncode(t["teamname"]));
            // A null agentid reads as an empty string through DBNull.ToString, so an unassigned
            // ticket shows the translated Unassigned instead of a blank agent name.
            Row(@__w, "Agent", "ticketagent", t["agentid"].ToString() == "" ? Tr.Do("Unassigned") : HttpUtility.HtmlEncode(t["agentname"]));
            // When fromname is empty the requester falls back to domain and user name, e.g.
            // fromuserdomain CORP and fromusername jdoe give CORP\jdoe.
            Row(@__w, "User", "ticketuser", HttpUtility.HtmlEncode(t["fromname"].ToString() != "" ? t["fromname"] : t["fromuserdomain"] + "\\" + t["fromusername"]));
            // The cast expects date to be a non-null DateTime and throws otherwise; the value is
            // formatted with the current user's DateFormatTime.
            Row(@__w, "Created", "ticketdate", HttpUtility.HtmlEncode(((System.DateTime)t["date"]).ToString(GARTATRO.User.Current().DateFormatTime)));
            // The ticket's custom fields with a value (Ticket.Load leaves customfields empty: the fields come
            // from HDCustomFieldController, agent-only fields for agents only).
            foreach (GARTATRO.Models.HDCustomField cf in GARTATRO.Controllers.HDCustomFieldController.GetTicketCustomFields((int)t["ticketid"], (int)t["tickettypeid"]).Values)
                if (!string.IsNullOrEmpty(cf.Data) && (!cf.AgentsOnly || GARTATRO.User.Current().IsAgent()))
                    Row(@__w, cf.LabelText, "customfield" + cf.HDCustomFieldID, HttpUtility.HtmlEncode(cf.Data));
            @__w.Write("    </table>\r\n");
            if (edit) {
                // The inputs start filled with the encoded current subject and description, so
                // saving without changes posts the same values back.
                @__w.Write("    <div id=\"editticketform\">\r\n        <input type=\"text\" id=\"editsubject\" name=\"subject\" value=\"" + HttpUtility.HtmlEncode(t["subject"]) + "\"/>\r\n        <textarea id=\"editdescription\" name=\"text\">" + HttpUtility.HtmlEncode(t["description"]) + "</textarea>\r\n        <input type=\"submit\" id=\"saveticket\" formaction=\"" + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=editdescription&amp;id=" + t["ticketid"] + "\" value=\"" + Tr.Do("Save") + "\"/>\r\n    </div>\r\n");
            } else {
                @__w.Write("    <div id=\"ticketdescription\" class=\"note\">" + t["description"] + "</div>" + descriptionedit + "\r\n");
                // The link only reloads this page with edit=1; whether edit mode is granted is
                // decided again at the top by HasEditRights.
                if (HasEditRights)
                    @__w.Write("    <a id=\"editticket\" href=\"" + General.PathPrefix() + "helpdesk/ticket.aspx?tid=" + t["ticketid"] + "&amp;edit=1\">" + Tr.Do("Edit") + "</a>\r\n");
            }
            @__w.Write("    <div id=\"notes\">\r\n");
            // Counts only notes actually written, so internal notes skipped for a non-agent do not
            // use up the page limit.
            int shown = 0;
            if (notes != null)
                foreach (DataRow n in notes.Rows) {
                    // Internal notes (notetype 2) are for agents only.
                    if (n["notetype"].ToString() == "2" && !GARTATRO.User.Current().IsAgent())
                        continue;
                    // The post-increment compares before counting: with maxnotesperpage 3, the
                    // notes seen with shown 0, 1 and 2 are written and the fourth visible note
                    // stops the loop.
                    if (shown++ >= maxnotesperpage)
                        break;
                    // A date that is not a DateTime, such as DBNull, is written as its plain
                    // string form instead of being formatted.
                    @__w.Write("        <div class=\"note notetype" + n["notetype"] + "\" data-id=\"" + n["noteid"] + "\"><p class=\"noteheader\"><b>" + HttpUtility.HtmlEncode(n["Displayname"]) + "</b> " + HttpUtility.HtmlEncode(n["date"] is System.DateTime ? ((System.DateTime)n["date"]).ToString(GARTATRO.User.Current().DateFormatTime) : n["date"].ToString()) + (n["notetype"].ToString() == "2" ? " <span class=\"internalnote\">" + Tr.Do("Internal") + "</span>" : "") + "</p><div class=\"notetext\">" + n["note"] + "</div></div>\r\n");
                }
            // The More notes link tests the full row count, internal notes included, and always
            // points at page 2.
            if (notes != null && notes.Rows.Count > maxnotesperpage)
                @__w.Write("        <a id=\"morenotes\" href=\"" + General.PathPrefix() + "helpdesk/TicketNotes.aspx?tid=" + t["ticketid"] + "&amp;page=2\">" + Tr.Do("More notes") + "</a>\r\n");
            @__w.Write("    </div>\r\n");
            // The hidden fields post a plain note (notetype 1) with zero inline and zero template
            // attachments.
            if (mayaddnote)
                @__w.Write("    <div id=\"addnoteform\"><textarea id=\"newnote\" name=\"txtmail\"></textarea><input type=\"hidden\" name=\"notetype\" value=\"1\"/><input type=\"hidden\" name=\"inlineattachments\" value=\"0\"/><input type=\"hidden\" name=\"templateattachments\" value=\"0\"/><input type=\"submit\" id=\"addnote\" formaction=\"" + General.PathPrefix() + "helpdesk/HelpdeskActions2.aspx?action=sendmessage&amp;tid=" + t["ticketid"] + "\" value=\"" + Tr.Do("Add note") + "\"/></div>\r\n");
            @__w.Write("    <a id=\"printticket\" href=\"" + General.PathPrefix() + "helpdesk/PrintPreview.aspx?tid=" + t["ticketid"] + "\">" + Tr.Do("Print") + "</a>\r\n</div>\r\n");
        }
        
        /// <summary>
        /// Translates the label but writes id and value as they are; callers pass values already
        /// encoded, and ids are fixed strings or customfield followed by the field's ID.
        /// </summary>
        private static void Row(System.Web.UI.HtmlTextWriter @__w, string label, string id, string value) {
            @__w.Write("        <tr><td>" + Tr.Do(label) + "</td><td id=\"" + id + "\">" + value + "</td></tr>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.helpdesk_ticket_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.helpdesk_ticket_aspx.@__fileDependencies);
            // Turned on after the tree exists, so the Request["edit"] read during rendering is
            // validated and throws HttpRequestValidationException on markup-like input.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1716322409;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Looked up once per type; null when the tracing assembly or method is missing, which
        /// turns the two wrappers below into no-ops.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // With throwOnError false, GetType returns null rather than throwing when the assembly
            // is not present.
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                // The hook is static, hence the null target.
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
    }
}
#pragma warning restore 1591
