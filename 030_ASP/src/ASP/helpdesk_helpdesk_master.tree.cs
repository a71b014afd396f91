/*
 * Builds the helpdesk master page. The constructor declares the helpdeskhead and helpdeskcontent
 * placeholders. The two content builders place the head placeholder after the helpdesk stylesheet
 * and script links, and the body placeholder inside the helpdesk div below the menu bar. Each
 * placeholder builder takes the template a content page registered under the same name from
 * ContentTemplates and instantiates it inside itself. __Renderhdmenubar draws the menu bar from
 * opentabs, filtertabs, tabid and filterid, and a null collection leaves its tabs out.
 */
#pragma warning disable 1591
// The plumbing of ASP.helpdesk_helpdesk_master that its pieces (083 App_global.asax.cs: tree and
// FrameworkInitialize; 032 designer: the menu bar) lack: constructor, content builders, the two
// placeholders that the helpdesk pages fill (helpdeskhead, helpdeskcontent, as 073's calendar page
// names them), the menu bar's render method and the page inspector helpers. The markup is lost:
// the head links the helpdesk css and script pages, the menu bar lists the master's tabs.

namespace ASP {
    
    
    public partial class helpdesk_helpdesk_master : global::helpdesk_helpdesk {
        
        /// <summary>
        /// Set by the placeholder builders, so these fields stay null until the control tree is
        /// built.
        /// </summary>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder helpdeskhead;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl hdmenubar;
        
        protected global::System.Web.UI.WebControls.ContentPlaceHolder helpdeskcontent;
        
        /// <summary>
        /// Hold the templates a content page supplied; each stays null when the page gives no
        /// template for that name.
        /// </summary>
        private global::System.Web.UI.ITemplate @__Template_helpdeskhead;
        
        private global::System.Web.UI.ITemplate @__Template_helpdeskcontent;
        
        private static bool @__initialized;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public helpdesk_helpdesk_master() {
            this.AppRelativeVirtualPath = "~/helpdesk/helpdesk.master";
            if ((global::ASP.helpdesk_helpdesk_master.@__initialized == false)) {
                global::ASP.helpdesk_helpdesk_master.@__stringResource = this.ReadStringResource();
                global::ASP.helpdesk_helpdesk_master.@__initialized = true;
            }
            // A content page can fill only a placeholder whose name is listed here. These names
            // must match the IDs and the ContentTemplates keys used by the builders below.
            this.ContentPlaceHolders.Add("helpdeskhead");
            this.ContentPlaceHolders.Add("helpdeskcontent");
        }
        
        /// <summary>
        /// TemplateInstance.Single means the template is instantiated only once per page.
        /// </summary>
        [global::System.Web.UI.TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        public virtual global::System.Web.UI.ITemplate Template_helpdeskhead {
            get {
                return this.@__Template_helpdeskhead;
            }
            set {
                this.@__Template_helpdeskhead = value;
            }
        }
        
        [global::System.Web.UI.TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        public virtual global::System.Web.UI.ITemplate Template_helpdeskcontent {
            get {
                return this.@__Template_helpdeskcontent;
            }
            set {
                this.@__Template_helpdeskcontent = value;
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Creates the placeholder and stores it in the field before instantiating content. When
        /// ContentTemplates is null, or no content page supplied helpdeskhead, the placeholder is
        /// left empty.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder __BuildControlhelpdeskhead() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            this.helpdeskhead = @__ctrl;
            @__ctrl.ID = "helpdeskhead";
            if ((this.ContentTemplates != null)) {
                this.__Template_helpdeskhead = ((global::System.Web.UI.ITemplate)(this.ContentTemplates["helpdeskhead"]));
            }
            if ((this.__Template_helpdeskhead != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_helpdeskhead);
            }
            return @__ctrl;
        }
        
        /// <summary>
        /// Same steps as the head placeholder, for the key helpdeskcontent.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder __BuildControlhelpdeskcontent() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            this.helpdeskcontent = @__ctrl;
            @__ctrl.ID = "helpdeskcontent";
            if ((this.ContentTemplates != null)) {
                this.__Template_helpdeskcontent = ((global::System.Web.UI.ITemplate)(this.ContentTemplates["helpdeskcontent"]));
            }
            if ((this.__Template_helpdeskcontent != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_helpdeskcontent);
            }
            return @__ctrl;
        }
        
        /// <summary>
        /// Child order is output order: the links, then whatever the page put in helpdeskhead, then
        /// a newline. PathPrefix goes before each path, so a prefix of /app/ gives
        /// /app/css/helpdesk.master.css.aspx.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <link href=\"" + GARTATRO.General.PathPrefix() + "css/helpdesk.master.css.aspx\" rel=\"stylesheet\" type=\"text/css\" />\r\n    <script src=\"" + GARTATRO.General.PathPrefix() + "js/helpdesk.master.js.aspx\" type=\"text/javascript\"></script>\r\n    "));
            @__parser.AddParsedSubObject(this.__BuildControlhelpdeskhead());
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// The menu bar comes before the helpdeskcontent div, so the tabs sit above every helpdesk
        /// page's content. The two closing divs close that div and then the outer helpdesk div.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<div id=\"helpdesk\">\r\n    "));
            @__parser.AddParsedSubObject(this.__BuildControlhdmenubar());
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <div id=\"helpdeskcontent\">\r\n    "));
            @__parser.AddParsedSubObject(this.__BuildControlhelpdeskcontent());
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </div>\r\n</div>\r\n"));
        }
        
        /// <summary>
        /// A tab whose key equals tabid gets the class tab selected. Key 42 links to
        /// helpdesk/ticket.aspx?tid=42 and key -7 to helpdesk/NewTicket.aspx?tid=-7. Key -1 opens
        /// the calendar and -3 the knowledge base, while 0, -2 and -4 all lead to
        /// helpdesk/Default.aspx. Titles are translated and then encoded.
        /// </summary>
        private void @__Renderhdmenubar(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The fixed and ticket tabs of the session (keys below -4: new tickets, as main.master opens
            // NewTicket.aspx?tid=; above 0: tickets), then one tab per filter tab of Tickets.aspx (title "0":
            // a new tab with no filter chosen yet).
            if (this.opentabs != null)
                foreach (System.Collections.Generic.KeyValuePair<int, string> tab in this.opentabs)
                    @__w.Write("<a class=\"tab" + (tab.Key == this.tabid ? " selected" : "") + "\" href=\"" + GARTATRO.General.PathPrefix() + (tab.Key < -4 ? "helpdesk/NewTicket.aspx?tid=" + tab.Key : tab.Key > 0 ? "helpdesk/ticket.aspx?tid=" + tab.Key : tab.Key == -1 ? "Calendar/Default.aspx" : tab.Key == -3 ? "Knowledgebase/Default.aspx" : "helpdesk/Default.aspx") + "\">" + System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do(tab.Value)) + "</a>\r\n    ");
            // Filter tabs follow the session tabs, and the one whose key equals filterid is
            // selected. Each link carries its key twice: key 5 gives the id filtertab5 and the
            // query fid=5.
            if (this.filtertabs != null)
                foreach (System.Collections.Generic.KeyValuePair<int, System.Data.DataRow> tab in this.filtertabs)
                    @__w.Write("<a class=\"filtertab" + (tab.Key == this.filterid ? " selected" : "") + "\" id=\"filtertab" + tab.Key + "\" href=\"" + GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?fid=" + tab.Key + "\">" + System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do(tab.Value["title"].ToString() == "0" ? "New tab" : tab.Value["title"].ToString())) + "</a>\r\n    ");
            // Written in every case, even with no tabs: a + link that opens a new filter tab on
            // Tickets.aspx, and the New ticket link.
            @__w.Write("<a class=\"newtab\" href=\"" + GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?newtab=1\">+</a>\r\n    <a class=\"newticket\" href=\"" + GARTATRO.General.PathPrefix() + "helpdesk/NewTicket.aspx\">" + GARTATRO.Tr.Do("New ticket") + "</a>\r\n");
        }
        
        /// <summary>
        /// Returns null, not an error, when the tracing helpers' type or the named method cannot be
        /// found.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Each wrapper calls its helper as a static method and skips the call when the helper was
        /// not found.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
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
