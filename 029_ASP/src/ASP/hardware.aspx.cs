/*
 * Defines the hardware page, which draws its content regions through render delegates attached to
 * their controls instead of building child controls. The first instance reads the page's string
 * resource and wraps its five file dependencies into static fields that all later instances share.
 * When the first region renders, it writes a line break, calls CheckRoleRedirect on the current
 * user with the AccessAssetManagement permission, and then writes a slice of that string resource.
 * Each write is bracketed by Page Inspector begin and end tracing calls, which do nothing when no
 * tracing helper was found.
 */
namespace ASP {
    /// <summary>
    /// Page
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class hardware_aspx : global::GARTATRO.NoViewStatePage, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the static resource and dependency fields are filled, so every later
        /// constructor call skips that work.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        /// <summary>
        /// Constructor
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public hardware_aspx() {
            this.AppRelativeVirtualPath = "~/hardware.aspx";
            if ((global::ASP.hardware_aspx.@__initialized == false)) {
                global::ASP.hardware_aspx.@__stringResource = this.ReadStringResource();
                // Lists the page together with both master pages and their code files, so a change
                // to any of the five counts as a change to this page.
                string[] @__fileDependencies = new string[5];
                @__fileDependencies[0] = "~/hardware.aspx";
                @__fileDependencies[1] = "~/asset.master";
                @__fileDependencies[2] = "~/asset.master.cs";
                @__fileDependencies[3] = "~/main.master";
                @__fileDependencies[4] = "~/main.master.cs";
                global::ASP.hardware_aspx.@__fileDependencies = this.GetWrappedFileDependencies(@__fileDependencies);
                global::ASP.hardware_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30,000,000 allows a request to run for
            // about 347 days.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Profile
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Control if events are set automatically
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                // Returning false means handlers such as Page_Load are not wired to page events
                // automatically by their names.
                return false;
            }
        }
        
        /// <summary>
        /// ApplicationInstance
        /// </summary>
        protected new global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Control Master
        /// </summary>
        public new global::ASP.asset_master Master {
            get {
                // This is a direct cast, so a master page of any other type throws
                // InvalidCastException, while a page with no master returns null.
                return ((global::ASP.asset_master)(base.Master));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            // No child controls are added here. The control's output comes from __RenderContent1
            // whenever the control renders.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        private void @__RenderContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            System.Object[] @__CodeBlockParams = new System.Object[] {
                @__w,
                "/hardware.aspx",
                420,
                6,
                true};
            this.@__PageInspector_BeginRenderTracing(@__CodeBlockParams);
            @__w.Write("\r\n    " +
                    "");
            System.Object[] @__EndParams = new System.Object[] {
                    @__w};
            this.@__PageInspector_EndRenderTracing(@__EndParams);
            System.Object[] @__CodeBlockParams0 = new System.Object[] {
                    @__w,
                    "/hardware.aspx",
                    426,
                    77,
                    false};
            this.@__PageInspector_BeginRenderTracing(@__CodeBlockParams0);
// The permission check runs during rendering, after the leading line break has already been
// written to the output.
GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
            System.Object[] @__EndParams0 = new System.Object[] {
                    @__w};
            this.@__PageInspector_EndRenderTracing(@__EndParams0);
            System.Object[] @__CodeBlockParams1 = new System.Object[] {
                    @__w,
                    "/hardware.aspx",
                    503,
                    286,
                    true};
            this.@__PageInspector_BeginRenderTracing(@__CodeBlockParams1);
            // Writes the part of the resource read in the constructor that this offset and length
            // select, with the ASCII-only flag set.
            this.WriteUTF8ResourceString(@__w, 2802, 286, true);
            System.Object[] @__EndParams1 = new System.Object[] {
                    @__w};
            this.@__PageInspector_EndRenderTracing(@__EndParams1);
        }
        
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            // GetType is called with throwOnError false, so a missing tracing assembly yields null
            // instead of an exception.
            global::System.Type type = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft" +
                    ".VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, Publ" +
                    "icKeyToken=b03f5f7f11d50a3a", false, false);
            if ((type != null)) {
                // GetMethod returns null when the helper type has no public method with that name.
                return type.GetMethod(helperName);
            }
            return null;
        }
        
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            // Invokes the helper as a static method, passing the parameter array built by the
            // caller. The call is skipped when no helper method was found.
            if ((global::ASP.hardware_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.hardware_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.hardware_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.hardware_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            // Follows the same pattern as __BuildControlContent1 for the second content region,
            // which is drawn by __RenderContent2.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
    }
}
#pragma warning restore 1591
