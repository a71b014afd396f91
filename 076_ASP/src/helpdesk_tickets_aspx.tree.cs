/*
 * Sets the tickets page up on the helpdesk master page. The control tree fills the master's
 * helpdeskhead and helpdeskcontent placeholders with compiled templates, and the second template
 * only installs __RenderContent4 as its renderer. FrameworkInitialize points at the page's string
 * resource, builds that tree, registers file dependencies and turns on request validation, in that
 * order. The page inspector methods load their tracing helpers once into static fields and call
 * them only when found.
 */
#pragma warning disable 1591
// The generated plumbing that ASP.helpdesk_tickets_aspx's pieces (ctor and __BuildControlContent3 in
// helpdesk_tickets_aspx.cs, __RenderContent3 in .HeadContent.cs, __RenderContent4 in Tickets.aspx.Render.cs)
// lack, written in the generated style: the control tree on ~/helpdesk/helpdesk.master with the
// two contents (helpdeskhead, helpdeskcontent), FrameworkInitialize, GetTypeHashCode,
// ProcessRequest and the page inspector helpers.

namespace ASP {
    
    
    public partial class helpdesk_tickets_aspx : global::helpdesk_Tickets, System.Web.IHttpHandler {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent4(System.Web.UI.Control @__ctrl) {
            // No child controls are built; the content is drawn entirely by __RenderContent4.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent4));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(helpdesk_tickets_aspx @__ctrl) {
            @__ctrl.Title = "";
            // Set while the tree is built in FrameworkInitialize, which runs before PreInit, the
            // last stage at which a page may choose its master.
            @__ctrl.MasterPageFile = "~/helpdesk/helpdesk.master";
            this.InitializeCulture();
            // Each name must match a ContentPlaceHolder ID in the master page, or the page fails
            // when the master is applied.
            this.AddContentTemplate("helpdeskhead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent3)));
            this.AddContentTemplate("helpdeskcontent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent4)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.helpdesk_tickets_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.helpdesk_tickets_aspx.@__fileDependencies);
            // Turns on request validation, so form, query string and cookie values that look like
            // markup raise an error when they are read.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Fixed value the runtime uses to identify this page type, as in view state checks.
            return -1163384425;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Both fields are set when the type is initialised and stay null where the tracing
        /// assembly cannot be loaded.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                // The helper is static, hence the null target; nothing happens when it was not
                // found.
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
