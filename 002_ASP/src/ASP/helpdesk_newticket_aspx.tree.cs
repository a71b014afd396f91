/*
 * Builds the new-ticket page on the ~/helpdesk/helpdesk.master master. The constructor reads the
 * page's string resource and file dependencies into static fields once per type.
 * FrameworkInitialize then builds the control tree, which fills the master's helpdeskhead
 * placeholder through __RenderContent1 and its helpdeskcontent placeholder with the addticket div
 * drawn by __RenderContent2. The page inspector helpers call tracing hooks by reflection and do
 * nothing when those hooks cannot be loaded.
 */
#pragma warning disable 1591
// The generated pieces that ASP.helpdesk_newticket_aspx lacks (its head is __RenderContent1 in
// newticket.aspx.cs, its body __RenderContent2 in helpdesk_newticket_aspx.cs): the constructor, the
// control tree on ~/helpdesk/helpdesk.master, the server control "addticket" that holds the body
// (the code-behind hides it when the URL has "error"), FrameworkInitialize, GetTypeHashCode,
// ProcessRequest and the page inspector helpers.

namespace ASP {
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class helpdesk_newticket_aspx : global::helpdesk_NewTicket, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first constructor run fills the string resource and dependency statics, so
        /// later instances of the page reuse them instead of reading them again.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public helpdesk_newticket_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/helpdesk/NewTicket.aspx";
            if ((global::ASP.helpdesk_newticket_aspx.@__initialized == false)) {
                global::ASP.helpdesk_newticket_aspx.@__stringResource = this.ReadStringResource();
                // The page, both masters of its chain and its code-behind are recorded together as
                // the page's file dependencies.
                dependencies = new string[4];
                dependencies[0] = "~/helpdesk/NewTicket.aspx";
                dependencies[1] = "~/helpdesk/helpdesk.master";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/helpdesk/NewTicket.aspx.cs";
                global::ASP.helpdesk_newticket_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.helpdesk_newticket_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Typed access to the application object; the cast throws InvalidCastException if the
        /// running application object is not a global_asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            // The head template's container gets no child controls, so its whole output comes from
            // __RenderContent1.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControladdticket() {
            // The body is a server-side div so that code can show or hide it through the addticket
            // field; its inner markup comes from __RenderContent2 rather than from child controls.
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl = new global::System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.addticket = @__ctrl;
            @__ctrl.ID = "addticket";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The addticket div is the only control added to the helpdeskcontent container, so
            // hiding it leaves that placeholder empty.
            @__parser.AddParsedSubObject(this.@__BuildControladdticket());
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(helpdesk_newticket_aspx @__ctrl) {
            @__ctrl.Title = "New ticket - Ralvorix";
            @__ctrl.MasterPageFile = "~/helpdesk/helpdesk.master";
            this.InitializeCulture();
            // Each template is paired by name with the master's ContentPlaceHolder of the same ID
            // and is only instantiated when the master builds that placeholder.
            this.AddContentTemplate("helpdeskhead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("helpdeskcontent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points the page at the shared string resource read in the constructor, before the
            // tree is built.
            this.SetStringResourcePointer(global::ASP.helpdesk_newticket_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.helpdesk_newticket_aspx.@__fileDependencies);
            // Turns on request validation, so later reads of Form, QueryString or Cookies that
            // hold markup-like input throw HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1318566241;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Both hooks are looked up once, when the type is initialized; either stays null when the
        /// tracing assembly or the method is absent.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // With throwOnError false, GetType returns null instead of throwing when the assembly
            // cannot be loaded, and ignoreCase false keeps the type name exact.
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                // GetMethod returns null when no public method has that name and throws
                // AmbiguousMatchException if several overloads share it.
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                // The hooks are static, so Invoke gets a null target; when the lookup failed the
                // call is skipped and rendering goes on untraced.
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
