/*
 * Renders a "License required" box. Fixed table markup is written around an image whose src is the
 * application path prefix followed by images/premium.png. The box content comes from running
 * incfreeware.aspx in-process. The constructor loads the shared resource and dependencies once per
 * type. FrameworkInitialize sets text/html with UTF-8, turns off view state and event validation,
 * and installs the render delegate, while tracing calls wrap each write when the helper type
 * loads.
 */
#pragma warning disable 1591

namespace ASP {
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class freeware_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        private static object @__stringResource;
        /// <summary>
        /// These static fields are initialized before the first instance exists, so the tracing
        /// wrappers can read them from the first render onward.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Each instance records ~/freeware.aspx as its virtual path. The static string resource
        /// and dependencies are read only while __initialized is still false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public freeware_aspx() {
            
            
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/freeware.aspx";
            if ((global::ASP.freeware_aspx.@__initialized == false)) {
                global::ASP.freeware_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/freeware.aspx";
                global::ASP.freeware_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.freeware_aspx.@__initialized = true;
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
        /// No child controls are added, so __Render__control1 alone produces the output once it
        /// replaces default rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.freeware_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the box header, then the body cell. The included page output is placed inside the
        /// inner table cell, and the writes that follow close every element opened here.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] __pageInspectorTraceStartParameters;
            object[] __pageInspectorTraceEndParameters;
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/freeware.aspx",
                    ((int)(188)),
                    ((int)(121)),
                    ((bool)(true))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                // Ends inside the img src attribute, so the next write supplies the start of the
                // image path.
                @__w.Write("\r\n<table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" class=\"boxg\">\r\n  <tr>\r\n    <td class=\"mhead\" ><img src=\"");
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/freeware.aspx",
                    ((int)(309)),
                    ((int)(25)),
                    ((bool)(false))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                // The prefix is joined directly to images/premium.png; for example, a prefix of
                // "/app/" gives src="/app/images/premium.png".
                @__w.Write(GARTATRO.General.PathPrefix());
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/freeware.aspx",
                    ((int)(334)),
                    ((int)(242)),
                    ((bool)(true))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                @__w.Write("images/premium.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> License required</td>\r\n  </tr>\r\n  <tr>\r\n    <td><div class=\"mcontent0\">\r\n        <table width=\"100%\" border=\"0\" cellspacing=\"8\" cellpadding=\"2\">\r\n          <tr>\r\n            <td>");
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/freeware.aspx",
                    ((int)(576)),
                    ((int)(40)),
                    ((bool)(false))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                // Runs incfreeware.aspx with no query string and inserts its output into the
                // response at this point.
                Server.Execute("incfreeware.aspx");
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/freeware.aspx",
                    ((int)(616)),
                    ((int)(78)),
                    ((bool)(true))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                // Closes the inner table, the content div and cell, and the outer table opened by
                // the first write.
                @__w.Write("</td>\r\n          </tr>\r\n        </table>\r\n    </div></td>\r\n  </tr>\r\n</table>\r\n");
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
        }
        /// <summary>
        /// Returns null when the tracing assembly or the named method is missing, which makes the
        /// Begin and End wrappers skip their calls.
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
        /// Sets the resource pointer, builds the tree, attaches the dependencies and then enables
        /// request validation, in that order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.freeware_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.freeware_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// The literal 3042102855 exceeds int.MaxValue, so the unchecked cast wraps it to
        /// 3042102855 − 4294967296 = −1252864441.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return unchecked((int)(3042102855));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
