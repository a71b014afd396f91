/*
 * Sets up the email account actions page. The first instance caches the string resource and wraps
 * the .aspx and .cs files as dependencies. FrameworkInitialize installs the resource, builds a
 * tree whose only child is the form from __BuildControlForm2, and registers the dependencies.
 * Rendering goes through __Render__control1, which draws that form for one action and writes
 * nothing else. The page inspector part caches three tracing methods by reflection when the type
 * is initialised, and each wrapper calls its method only when it was found.
 */
#pragma warning disable 1591
// The generated plumbing that ASP.configuration_helpdeskemail_helpdeskemailactions_aspx (__BuildControlForm2 and
// __RenderForm2, the edit form of an email account) lacks, written in the generated style: the constructor, the control
// tree, whose render shows Form2 on the first GET of editemailaccount (the postback runs the action), FrameworkInitialize,
// GetTypeHashCode, ProcessRequest and the page inspector helpers. The page takes HTML (footer, templates): no ValidateInput.

namespace ASP {
    
    
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Shared by all instances; it is set once the other static fields have been filled.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        private static object @__stringResource;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_helpdeskemail_helpdeskemailactions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx";
            if ((global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx.@__initialized == false)) {
                global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx";
                dependencies[1] = "~/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx.cs";
                // A change to the page or its code file invalidates the compiled page.
                global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx.@__initialized = true;
            }
            // Raises the request time limit, which ASP.NET honours only without debug compilation.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(configuration_helpdeskemail_helpdeskemailactions_aspx @__ctrl) {
            // Culture is set before the form is built.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The form is the only child, so it is Controls[0] when rendering.
            @__parser.AddParsedSubObject(this.@__BuildControlForm2());
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The edit form is shown on the first GET of its action; the postback runs the action.
            if (Request["action"] == "editemailaccount" && !IsPostBack) {
                // Any other action, or a postback, gets no output from this renderer; a POST of
                // editemailaccount renders nothing here.
                parameterContainer.Controls[0].RenderControl(@__w);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Fixed identifier of the page type, which the runtime uses in view state checks.
            return 1437289166;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// These static fields initialise in order when the type loads; each calls
        /// __PageInspector_LoadHelper, which looks the tracing type up again every time.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Returns null when the tracing assembly cannot be loaded, since throwOnError is false, or
        /// when the type has no public method of that name.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Calls the static helper with a null target; without the helper this does nothing.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Same pattern as SetTraceData: a no-op when BeginRenderTracing was not found.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Same pattern: a no-op when EndRenderTracing was not found.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
    }
}
#pragma warning restore 1591
