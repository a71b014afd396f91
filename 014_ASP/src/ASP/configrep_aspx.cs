/*
 * Renders a configuration report fragment through a single render delegate, with no child
 * controls. Before any markup, it runs a role check on the current user with permission value 1.
 * It then interleaves fixed markup slices from the shared string resource with the application
 * path prefix and the HTML-encoded AssetID request value. Finally, it runs incdescription.aspx and
 * inc-comptitel.aspx with this request's query string. The constructor loads the resource and
 * dependencies once per type. FrameworkInitialize wires the delegate, and tracing calls wrap each
 * output step when the Page Inspector helper can be loaded.
 */
#pragma warning disable 1591

namespace ASP {
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configrep_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time static setup in the constructor; it becomes true after the first
        /// instance fills the resource and dependency fields.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Dependency list for ~/configrep.aspx, shared by all instances and attached in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Shared string resource that the WriteUTF8ResourceString calls in the render delegate
        /// read their markup slices from.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Sets the virtual path on each instance and fills the static resource fields only on the
        /// first construction; it also sets a script timeout of 30000000 seconds.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configrep_aspx() {
            
            
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configrep.aspx";
            if ((global::ASP.configrep_aspx.@__initialized == false)) {
                global::ASP.configrep_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/configrep.aspx";
                global::ASP.configrep_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configrep_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// False disables name-based wiring of page events, so nothing like Page_Load runs unless
        /// wired elsewhere.
        /// </summary>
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
        /// Unlike the 404 page, this page sets ContentType explicitly to text/html. It adds no
        /// child controls; all output comes from __Render__control1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.configrep_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Output order is fixed: role check, then a resource slice, path prefix, another slice,
        /// AssetID, whitespace, the incdescription output, a third slice, the inc-comptitel output,
        /// and finally the closing table tags.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] __pageInspectorTraceStartParameters;
            object[] __pageInspectorTraceEndParameters;
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/configrep.aspx",
                    ((int)(226)),
                    ((int)(77)),
                    ((bool)(false))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                // Runs before any markup is written, so any redirect it causes happens ahead of
                // page output.
                GARTATRO.User.Current().CheckRoleRedirect((GARTATRO.Enums.Permission)(1));
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/configrep.aspx",
                    ((int)(303)),
                    ((int)(423)),
                    ((bool)(true))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                    // Writes a markup slice from the string resource loaded in the constructor,
                    // using the offset and length given here.
                    this.WriteUTF8ResourceString(@__w, 5493, 423, true);
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/configrep.aspx",
                    ((int)(726)),
                    ((int)(25)),
                    ((bool)(false))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                // Inserts the path prefix between two resource slices, so the surrounding markup
                // forms a path from it.
                @__w.Write(GARTATRO.General.PathPrefix());
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/configrep.aspx",
                    ((int)(751)),
                    ((int)(469)),
                    ((bool)(true))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                    this.WriteUTF8ResourceString(@__w, 5916, 469, true);
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/configrep.aspx",
                    ((int)(1220)),
                    ((int)(25)),
                    ((bool)(false))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                // Request["AssetID"] searches the query string, form, cookies and server variables
                // in that order. HtmlEncode escapes the value before writing, and a missing key
                // writes nothing.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["AssetID"]));
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/configrep.aspx",
                    ((int)(1245)),
                    ((int)(69)),
                    ((bool)(true))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                @__w.Write("\r\n                                                                   ");
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/configrep.aspx",
                    ((int)(1314)),
                    ((int)(86)),
                    ((bool)(false))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                // Runs another page in-process and adds its output to this response at this point.
                // The raw query string is appended after "?", so a request with no query yields
                // "incdescription.aspx?".
                Server.Execute("incdescription.aspx?" + Request.ServerVariables["QUERY_STRING"]);
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/configrep.aspx",
                    ((int)(1400)),
                    ((int)(626)),
                    ((bool)(true))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                    this.WriteUTF8ResourceString(@__w, 6385, 626, true);
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/configrep.aspx",
                    ((int)(2026)),
                    ((int)(85)),
                    ((bool)(false))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                // Same pattern as the description include: the current query string is forwarded
                // unchanged to inc-comptitel.aspx.
                Server.Execute("inc-comptitel.aspx?" + Request.ServerVariables["QUERY_STRING"]);
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/configrep.aspx",
                    ((int)(2111)),
                    ((int)(36)),
                    ((bool)(true))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                // Closes the table cell, row and table opened by the earlier resource slices.
                @__w.Write("\r\n        </td>\r\n    </tr>\r\n</table>");
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
        }
        /// <summary>
        /// Returns null rather than throwing when the tracing type or the method is absent, and the
        /// wrappers below check for that null.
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
        /// Points the page at the shared resource before building the tree, then attaches the
        /// dependencies and enables lazy request validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.configrep_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configrep_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Fixed type hash used by the page framework for view-state validation of this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1618563296;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        /// <summary>
        /// Resolved once per type by static initialization; a null value here turns tracing off for
        /// every render call.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
#pragma warning restore 1591
