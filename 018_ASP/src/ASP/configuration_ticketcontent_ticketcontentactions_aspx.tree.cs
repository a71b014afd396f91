/*
 * Builds the ticket content action page's three popup forms as its only children, in a fixed
 * order, and renders at most one of them per request. The constructor fills static string resource
 * and file dependency fields once, on the first instance, and later instances reuse them.
 * FrameworkInitialize points the page at that resource, builds the tree and registers the
 * dependencies. The page's render delegate picks a form by the action query value and renders it
 * only when the request is not a postback.
 */
#pragma warning disable 1591
// The generated plumbing that ASP.configuration_ticketcontent_ticketcontentactions_aspx's piece
// (configuration_ticketcontent_ticketcontentactions_aspx.cs: __Renderfrmchangetemplatetext,
// __BuildControladdtemplatefrm, __BuildControladdfieldtovaluefrm and their renders) lacks, written in
// the generated style: the form fields, the builder of frmchangetemplatetext, the control tree, whose
// render shows the form of the requested action on its first GET (the postback runs the action in
// CF.TicketContentActions), FrameworkInitialize (no request validation: the template forms post their
// HTML text, as the page's ValidateRequest="false" had it), GetTypeHashCode, ProcessRequest and the page
// inspector helpers.

namespace ASP {
    
    
    public partial class configuration_ticketcontent_ticketcontentactions_aspx : System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm frmchangetemplatetext;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm addtemplatefrm;
        
        /// <summary>
        /// Set once the first constructor has filled the two static fields below; every later
        /// instance skips that work and shares the same objects.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        private static object @__stringResource;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_ticketcontent_ticketcontentactions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configuration/TicketContent/TicketContentActions.aspx";
            if ((global::ASP.configuration_ticketcontent_ticketcontentactions_aspx.@__initialized == false)) {
                global::ASP.configuration_ticketcontent_ticketcontentactions_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/configuration/TicketContent/TicketContentActions.aspx";
                global::ASP.configuration_ticketcontent_ticketcontentactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_ticketcontent_ticketcontentactions_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmchangetemplatetext() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.frmchangetemplatetext = @__ctrl;
            @__ctrl.ID = "frmchangetemplatetext";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderfrmchangetemplatetext));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(configuration_ticketcontent_ticketcontentactions_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The order of these three calls fixes the child indexes 0, 1 and 2 that
            // __Render__control1 renders by position; reordering them would show the wrong form
            // for an action.
            @__parser.AddParsedSubObject(this.@__BuildControlfrmchangetemplatetext());
            @__parser.AddParsedSubObject(this.@__BuildControladdtemplatefrm());
            @__parser.AddParsedSubObject(this.@__BuildControladdfieldtovaluefrm());
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Matches action exactly and case-sensitively. A missing or unknown action, or any
        /// postback, renders nothing; since the three names differ, at most one form is written.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The forms are shown on the first GET of their action; the postback runs the action.
            if (Request["action"] == "changetemplatetext" && !IsPostBack) {
                parameterContainer.Controls[0].RenderControl(@__w);
            }
            if (Request["action"] == "addtemplate" && !IsPostBack) {
                parameterContainer.Controls[1].RenderControl(@__w);
            }
            if (Request["action"] == "addfieldtovalue" && !IsPostBack) {
                parameterContainer.Controls[2].RenderControl(@__w);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The string resource pointer is set before the tree is built, and the shared file
            // dependencies are registered after it.
            this.SetStringResourcePointer(global::ASP.configuration_ticketcontent_ticketcontentactions_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_ticketcontent_ticketcontentactions_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1183540236;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
