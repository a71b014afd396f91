/*
 * Renders a standard content table. Fixed markup opens a table whose image src begins with the
 * application path prefix, and the rest of the markup is written from a slice of the shared string
 * resource. The class implements none of the session-state marker interfaces, so no session state
 * is loaded when it handles a request. It also leaves ContentType unset, unlike the other pages
 * here. Setup follows the same pattern: the constructor loads the resource and dependencies once
 * per type, FrameworkInitialize installs the render delegate, and optional tracing wraps each
 * write.
 */
#pragma warning disable 1591

namespace ASP {
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class incstandard_aspx : GARTATRO.NoViewStatePage, System.Web.IHttpHandler {
        
        /// <summary>
        /// Flags that the static resource and dependency fields have been filled by a constructor
        /// run.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Sets ~/incstandard.aspx as the virtual path and fills the static fields on first
        /// construction only; it also sets a 30000000-second script timeout.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public incstandard_aspx() {
            
            
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/incstandard.aspx";
            if ((global::ASP.incstandard_aspx.@__initialized == false)) {
                global::ASP.incstandard_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/incstandard.aspx";
                global::ASP.incstandard_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.incstandard_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Sets UTF-8 output, disables view state and event validation, applies culture, and routes
        /// all rendering to __Render__control1 without adding children.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.incstandard_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Three writes in order: the fixed table opening up to the img src attribute, the path
        /// prefix, and a resource slice that continues the markup.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] __pageInspectorTraceStartParameters;
            object[] __pageInspectorTraceEndParameters;
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/incstandard.aspx",
                    ((int)(160)),
                    ((int)(193)),
                    ((bool)(true))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                @__w.Write("\r\n<table width=\"100%\" border=\"0\" cellspacing=\"8\" cellpadding=\"2\">\r\n  <tr>\r\n    <td><table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n      <tr>\r\n        <td width=\"34\" valign=\"top\"><img src=\"");
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/incstandard.aspx",
                    ((int)(353)),
                    ((int)(25)),
                    ((bool)(false))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                // Fills the start of the image src attribute opened by the previous write.
                @__w.Write(GARTATRO.General.PathPrefix());
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/incstandard.aspx",
                    ((int)(378)),
                    ((int)(300)),
                    ((bool)(true))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                    // Writes the remaining markup from the string resource at the given offset and
                    // length. That resource must have been read in the constructor and pointed to
                    // in FrameworkInitialize.
                    this.WriteUTF8ResourceString(@__w, 5193, 300, true);
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
        }
        /// <summary>
        /// Null-returning lookup of a tracing method; a missing assembly or method leaves the
        /// static field null and tracing off.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false);
            if (helperType != null) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// The resource pointer is set before the tree is built, so the render delegate's resource
        /// reads find it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.incstandard_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.incstandard_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Fixed type hash for this page, used by the page framework in view-state validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 909526700;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        /// <summary>
        /// Static initialization resolves both tracing methods once per type, ahead of the first
        /// render.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
#pragma warning restore 1591
