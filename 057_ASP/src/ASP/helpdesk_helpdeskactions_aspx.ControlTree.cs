/*
 * Builds and renders the HelpdeskActions page as an HTTP handler. The first constructor call loads
 * the page's string resource and file dependencies into static fields. FrameworkInitialize hands
 * these to each instance and calls __BuildControlTree, which sets page options, adds each dialog
 * form as a child control and replaces the page's own rendering with __Render__control1. Each
 * form's build method stores the form in a field and attaches a render method that writes its
 * fields straight to the output. On a first request the page writes the form named by the "action"
 * parameter, passing other actions to partial render hooks; a postback gets no markup from here.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    
    
    /// <summary>
    /// The plumbing of the generated page class (constructor, control tree, page render, framework
    /// members, Page Inspector helpers), written in the style of its sibling
    /// helpdesk_helpdeskactions2_aspx; the forms and their render methods are in the other fragments.
    /// </summary>
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor call, so later instances reuse the static string resource
        /// and dependency list instead of reading them again.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Filled once by ReadStringResource; FrameworkInitialize passes it to
        /// SetStringResourcePointer for every instance.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the .aspx and code-behind paths; FrameworkInitialize adds it to each
        /// instance with AddWrappedFileDependencies.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public helpdesk_helpdeskactions_aspx() {
            string[] dependencies;
            // Set on every instance, before the one-time static setup below.
            this.AppRelativeVirtualPath = "~/helpdesk/HelpdeskActions.aspx";
            // Only the first instance takes this branch; it fills the three statics, setting the
            // flag last.
            if ((global::ASP.helpdesk_helpdeskactions_aspx.@__initialized == false)) {
                global::ASP.helpdesk_helpdeskactions_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/helpdesk/HelpdeskActions.aspx";
                dependencies[1] = "~/helpdesk/HelpdeskActions.aspx.cs";
                global::ASP.helpdesk_helpdeskactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.helpdesk_helpdeskactions_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so every request handled by this page gets a limit of
            // 30000000 seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Loads the tracing helper type by its assembly-qualified name with throwOnError false, so
        /// an absent assembly yields null instead of an exception. GetMethod also returns null for
        /// an unknown public method name, and every caller treats null as tracing being off.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(
                System.String helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers" +
                    ", Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=n" +
                    "eutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the static helper (null target) only when it was found, otherwise does nothing;
        /// the two wrappers below follow the same rule.
        /// </summary>
        private void __PageInspector_SetTraceData(
                params object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_BeginRenderTracing(
                params object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(
                params object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Creates the form and stores it in the frmedittickclient field, where __Render__control1
        /// finds it by action. It posts as multipart/form-data so files can be sent. The render
        /// delegate makes the form write __Renderfrmedittickclient's output in place of child
        /// controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmedittickclient() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmedittickclient = @__ctrl;
            @__ctrl.ID = "frmedittickclient";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderfrmedittickclient));
            return @__ctrl;
        }

        /// <summary>
        /// Same pattern as the form above, for customslafrm and its render method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlcustomslafrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.customslafrm = @__ctrl;
            @__ctrl.ID = "customslafrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Rendercustomslafrm));
            return @__ctrl;
        }

        /// <summary>
        /// Same pattern, for frmAddSubscription.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmAddSubscription() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmAddSubscription = @__ctrl;
            @__ctrl.ID = "frmAddSubscription";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderfrmAddSubscription));
            return @__ctrl;
        }

        /// <summary>
        /// Same pattern, for frmSelectSubscriber.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmSelectSubscriber() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmSelectSubscriber = @__ctrl;
            @__ctrl.ID = "frmSelectSubscriber";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderfrmSelectSubscriber));
            return @__ctrl;
        }

        /// <summary>
        /// Same pattern, for selectcustomfieldsfrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlselectcustomfieldsfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.selectcustomfieldsfrm = @__ctrl;
            @__ctrl.ID = "selectcustomfieldsfrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderselectcustomfieldsfrm));
            return @__ctrl;
        }

        /// <summary>
        /// Unlike the other forms built here, this one sets no Enctype, so the browser posts it
        /// URL-encoded.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmrenamefilter() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmrenamefilter = @__ctrl;
            @__ctrl.ID = "frmrenamefilter";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderfrmrenamefilter));
            return @__ctrl;
        }

        /// <summary>
        /// The new title of the saved filter "fid": ChangeFilterTitle reads "newtitle".
        /// </summary>
        private void @__Renderfrmrenamefilter(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Matches on both the filter id and the current user's id, so only a filter owned by
            // the current user fills the box with its title.
            object title = GARTATRO.DB.ExecuteScalar("SELECT title FROM htblcustomticketfilters WHERE filterid = @p1 AND userid = @userid", GARTATRO.DB.NewDBParameter("@p1", Request["fid"]), GARTATRO.DB.NewDBParameter("@userid", GARTATRO.User.Current().UserID));
            @__w.Write("\r\n<label for=\"newtitle\">");
            @__w.Write(GARTATRO.Tr.Do("Title"));
            @__w.Write(":</label> <input type=\"text\" id=\"newtitle\" name=\"newtitle\" class=\"required\" value=\"");
            // The stored title is HTML-encoded before it goes into the value attribute, so quotes
            // in it cannot end the attribute.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(title));
            @__w.Write("\" />\r\n");
        }

        /// <summary>
        /// The template list of selecttemplatefrm: RetrieveTemplate reads the chosen "templateid".
        /// </summary>
        private void @__Renderselecttemplatefrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<select id=\"templateid\" name=\"templateid\" size=\"15\" style=\"width: 100%;\">\r\n");
            // One option per cached template, in the dictionary's enumeration order. The value is
            // the template id and the text is the name in the current user's language, encoded.
            foreach (GARTATRO.Models.Template template in GARTATRO.Controllers.TemplateController.GetCachedTemplates().Values) {
                @__w.Write("<option value=\"");
                @__w.Write(template.TemplateID);
                @__w.Write("\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(template.GetNameTranslation(GARTATRO.User.Current().Lang)));
                @__w.Write("</option>\r\n");
            }
            @__w.Write("</select>\r\n");
        }

        /// <summary>
        /// The team list of frmChangeteams: ChangeMultipleTeam reads "teamid" and "subscr".
        /// </summary>
        private void @__RenderfrmChangeteams(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<select id=\"teamid\" name=\"teamid\" class=\"selectp\">\r\n");
            // Works on cloned cached teams and writes one option per team, with the name
            // translated to the user's language.
            foreach (GARTATRO.Models.Team team in GARTATRO.Controllers.TeamController.GetClonedCachedTeams().Values) {
                @__w.Write("<option value=\"");
                @__w.Write(team.TeamID);
                @__w.Write("\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(team.GetNameTranslation(GARTATRO.User.Current().Lang)));
                @__w.Write("</option>\r\n");
            }
            // The hidden subscr field is always rendered with value 0.
            @__w.Write("</select>\r\n<input type=\"hidden\" id=\"subscr\" name=\"subscr\" value=\"0\" />\r\n");
        }

        /// <summary>
        /// The template text form (served by ~/configuration/TicketContent/TicketContentActions.aspx);
        /// this page lists no action for it.
        /// </summary>
        private void @__Renderfrmchangetemplatetext(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Loads the template named by the "id" parameter; both the name and the text come from
            // its first row.
            System.Data.DataTable dt_template = GARTATRO.DB.ExecuteDataset("SELECT name, text FROM htbltemplates WHERE templateid=@p1", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
            @__w.Write("\r\n<input type=\"text\" id=\"name\" name=\"name\" value=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(dt_template.Rows[0]["name"]));
            @__w.Write("\" class=\"required\"/>\r\n<textarea rows=\"10\" cols=\"170\" id=\"templatetext\" name=\"templatetext\">");
            // Encoding the text keeps any markup in it from closing the textarea; it shows as
            // plain text instead.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(dt_template.Rows[0]["text"]));
            @__w.Write("</textarea>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(helpdesk_helpdeskactions_aspx @__ctrl) {
            // UTF-8 output, no view state and no event validation, so plain posted form values are
            // accepted without being checked against what was rendered.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // The culture is set before any form is built.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // __control2 must stay the first child, because the jumptoticket case renders
            // parameterContainer.Controls[0].
            @__parser.AddParsedSubObject(this.@__BuildControl__control2());
            @__parser.AddParsedSubObject(this.@__BuildControlselecttemplatefrm());
            @__parser.AddParsedSubObject(this.@__BuildControledittickfrm());
            @__parser.AddParsedSubObject(this.@__BuildControlsubmitemailfrm());
            @__parser.AddParsedSubObject(this.@__BuildControlfrmedittickclient());
            @__parser.AddParsedSubObject(this.@__BuildControlcustomslafrm());
            @__parser.AddParsedSubObject(this.@__BuildControlfrmAddSubscription());
            @__parser.AddParsedSubObject(this.@__BuildControlfrmSelectSubscriber());
            @__parser.AddParsedSubObject(this.@__BuildControlfrmAddCustomFollowup());
            @__parser.AddParsedSubObject(this.@__BuildControladdtemplatefrm());
            @__parser.AddParsedSubObject(this.@__BuildControladdclientfrm());
            @__parser.AddParsedSubObject(this.@__BuildControlfrmChangeteams());
            @__parser.AddParsedSubObject(this.@__BuildControlselectcustomfieldsfrm());
            @__parser.AddParsedSubObject(this.@__BuildControlfrmchangetemplatetext());
            @__parser.AddParsedSubObject(this.@__BuildControlfrmrenamefilter());
            // The partial hooks add their forms after the fixed ones; among the children, only the
            // position of __control2 matters.
            this.@__BuildDialogForms(@__parser);
            this.@__BuildAgentDialogForms(@__parser);
            this.@__BuildTicketDialogForms(@__parser);
            this.@__BuildHistoryAndCopyDialogForms(@__parser);
            // Replaces the page's normal child rendering, so forms appear only when
            // __Render__control1 picks one.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Answers of the actions are written by HelpdeskActions.Load; a dialog's first request
        /// (not a postback) gets the form of its action.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Buffers the whole answer and blocks caching (Expires -1 marks it as already
            // expired), so each dialog load fetches a fresh form.
            this.Response.BufferOutput = true;
            this.Response.CacheControl = "no-cache";
            this.Response.Expires = -1;
            // Postbacks end here with no markup from this method.
            if (IsPostBack) {
                return;
            }
            // A null action becomes "", and matching ignores case. For example, action=ChangeTeams
            // lowercases to "changeteams" and renders frmChangeteams, while an unlisted action
            // such as "" falls to the default case.
            switch ((this.Request["action"] ?? "").ToLower()) {
                // The delegate was set on the page, so parameterContainer is the page and
                // Controls[0] is the __control2 child added first.
                case "jumptoticket": parameterContainer.Controls[0].RenderControl(@__w); break;
                case "selecttemplate": this.selecttemplatefrm.RenderControl(@__w); break;
                case "savefrmticket": this.edittickfrm.RenderControl(@__w); break;
                case "submitemail": this.submitemailfrm.RenderControl(@__w); break;
                case "edittickclient": this.frmedittickclient.RenderControl(@__w); break;
                case "customsla": this.customslafrm.RenderControl(@__w); break;
                case "addsubscription": this.frmAddSubscription.RenderControl(@__w); break;
                case "selectsubscriber": this.frmSelectSubscriber.RenderControl(@__w); break;
                case "addcustomfollowup": this.frmAddCustomFollowup.RenderControl(@__w); break;
                // Both custom-followup actions share one form.
                case "addmulticustomfollowup": this.frmAddCustomFollowup.RenderControl(@__w); break;
                case "addnewtemplate": this.addtemplatefrm.RenderControl(@__w); break;
                case "addclient": this.addclientfrm.RenderControl(@__w); break;
                case "changeteams": this.frmChangeteams.RenderControl(@__w); break;
                case "selectcustomfields": this.selectcustomfieldsfrm.RenderControl(@__w); break;
                case "renamefiler": this.frmrenamefilter.RenderControl(@__w); break;
                // Request["action"] is known to be non-null here because it matched a case; the
                // lowercased value goes to the agent hook.
                case "selectknowledge": case "settimeworked": case "changefooter": this.@__RenderAgentDialogForm(@__w, this.Request["action"].ToLower()); break;
                case "assigntickets": case "changetypes": case "changepriorities": case "editnote": case "editdescription": this.@__RenderTicketDialogForm(@__w, this.Request["action"].ToLower()); break;
                case "editnotehistory": case "editdescriptionhistory": case "duplicateticket": case "addassetnewticket": this.@__RenderHistoryAndCopyDialogForm(@__w, this.Request["action"].ToLower()); break;
                // Every other action, including the empty one, goes to __RenderDialogForm with the
                // same null-safe lowercased value.
                default: this.@__RenderDialogForm(@__w, (this.Request["action"] ?? "").ToLower()); break;
            }
        }

        /// <summary>
        /// The dialog forms whose markup is lost (helpdesk_helpdeskactions_aspx.SlaAssetCcDialogs.cs): built into the tree and rendered
        /// for their action.
        /// </summary>
        partial void @__BuildDialogForms(System.Web.UI.IParserAccessor @__parser);

        /// <summary>
        /// Render hook paired with __BuildDialogForms, called from the default case. Partial void
        /// methods return nothing, and a call to one without a body is removed by the language.
        /// </summary>
        partial void @__RenderDialogForm(System.Web.UI.HtmlTextWriter @__w, string action);

        /// <summary>
        /// The dialog forms of the knowledgebase link, the time worked and the mail footer, whose markup is lost
        /// (helpdesk_helpdeskactions_aspx.AgentDialogs.cs).
        /// </summary>
        partial void @__BuildAgentDialogForms(System.Web.UI.IParserAccessor @__parser);

        /// <summary>
        /// Render hook for the three agent dialog actions, which receives the lowercased action.
        /// </summary>
        partial void @__RenderAgentDialogForm(System.Web.UI.HtmlTextWriter @__w, string action);

        /// <summary>
        /// The dialog forms of the tickets' agent, type and priority and of a note's or the description's text, whose
        /// markup is lost (helpdesk_helpdeskactions_aspx.TicketDialogs.cs).
        /// </summary>
        partial void @__BuildTicketDialogForms(System.Web.UI.IParserAccessor @__parser);

        /// <summary>
        /// Render hook for the five ticket dialog actions, which receives the lowercased action.
        /// </summary>
        partial void @__RenderTicketDialogForm(System.Web.UI.HtmlTextWriter @__w, string action);

        /// <summary>
        /// The dialog forms of a note's and the description's editing history, the copy of a ticket and the assets of a
        /// new ticket, whose markup is lost (helpdesk_helpdeskactions_aspx.HistoryCopyDialogs.cs).
        /// </summary>
        partial void @__BuildHistoryAndCopyDialogForms(System.Web.UI.IParserAccessor @__parser);

        /// <summary>
        /// Render hook for the history, copy and asset actions; its body switches on the lowercased
        /// action.
        /// </summary>
        partial void @__RenderHistoryAndCopyDialogForm(System.Web.UI.HtmlTextWriter @__w, string action);
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Base setup comes first, then the string resource, the control tree and the file
            // dependencies. The statics read here were filled by a constructor, which runs before
            // this method.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.helpdesk_helpdeskactions_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.helpdesk_helpdeskactions_aspx.@__fileDependencies);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // A fixed value for this page type, not derived from instance state.
            return 1584113207;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Adds nothing to the base request handling.
            base.ProcessRequest(context);
        }

        /// <summary>
        /// These static initializers run once per type. Each is null when the helper type or method
        /// is absent, which turns the wrappers above into no-ops.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
#pragma warning restore 1591
