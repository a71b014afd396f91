/*
 * Serves a fixed not-found page. The constructor loads the per-type string resource and file
 * dependencies once. FrameworkInitialize builds a head control holding a title and installs
 * __Render__control1 as the page's render delegate. At render time the delegate sets the 404
 * status, writes the doctype and html tag, renders the head child, and then writes a short body.
 * Each build and render step also hands data to Page Inspector tracing helpers, which are looked
 * up once by reflection into static fields and skipped when the helper type cannot be loaded.
 */
#pragma warning disable 1591

namespace ASP {
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class _404_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true at the end of the first constructor run, so later instances reuse the static
        /// string resource and dependency list instead of reading them again.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency list for ~/404.aspx, built once in the constructor and attached to
        /// every instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// String resource read once in the constructor and shared by every instance through
        /// SetStringResourcePointer.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Builds the literal text placed inside the title element, reports it to the tracing
        /// helper, and returns it for __BuildControl__control3 to attach.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("404 Page not found");
            object[] __parserStateList = new object[] {
                ((object)(@__ctrl)),
                ((object)(null)),
                ((int)(415)),
                ((int)(18)),
                ((bool)(true))};
            __PageInspector_SetTraceData(__parserStateList);
            return @__ctrl;
        }
        /// <summary>
        /// Resolves a static tracing method by name. Type.GetType with throwOnError false yields
        /// null when the tracing assembly is absent, so the result is null and every tracing
        /// wrapper below turns into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false);
            if (helperType != null) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Forwards parser state for a freshly built control. The call is skipped when the static
        /// method lookup returned null.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if (__PageInspector_SetTraceDataMethod != null) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Marks the start of a traced render block. BeginRenderTracing and EndRenderTracing are
        /// always called in pairs around each write in __Render__control1.
        /// </summary>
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
        /// Creates the title element and adds the literal from __BuildControl__control4 as its only
        /// child, so the title renders that text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control4();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] __parserStateList = new object[] {
                ((object)(@__ctrl)),
                ((object)(null)),
                ((int)(408)),
                ((int)(33)),
                ((bool)(false))};
            __PageInspector_SetTraceData(__parserStateList);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the head control with id "head" and nests the title inside it. The result
        /// becomes the page's only parsed child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] __parserStateList = new object[] {
                ((object)(@__ctrl)),
                ((object)(null)),
                ((int)(381)),
                ((int)(69)),
                ((bool)(false))};
            __PageInspector_SetTraceData(__parserStateList);
            return @__ctrl;
        }
        
        /// <summary>
        /// Runs from FrameworkInitialize on the page itself. It fixes UTF-8 output, turns off view
        /// state and event validation, applies culture, adds the head as the page's first and only
        /// child, and then swaps normal child rendering for __Render__control1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP._404_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            // From here on, the page renders through the delegate, which must render Controls[0]
            // itself or the head would be lost.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole response. The status is set first, then the fixed markup; the head
        /// child is rendered between the html opening tag and the body.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] __pageInspectorTraceStartParameters;
            object[] __pageInspectorTraceEndParameters;
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/404.aspx",
                    ((int)(136)),
                    ((int)(73)),
                    ((bool)(false))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                // Sets both the status line text and the numeric code, so the response carries 404
                // while still sending the page body below.
                Response.Status = "404 Not Found";
                Response.StatusCode = 404;
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/404.aspx",
                    ((int)(209)),
                    ((int)(172)),
                    ((bool)(true))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                @__w.Write("\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                // The next step renders parameterContainer.Controls[0], the head added in
                // __BuildControlTree, which is index 0 because it is the only child.
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
                ((System.Web.UI.Control)(parameterContainer.Controls[0])).RenderControl(__w);
                __pageInspectorTraceStartParameters = new object[] {
                    __w,
                    "/404.aspx",
                    ((int)(450)),
                    ((int)(70)),
                    ((bool)(true))};
                __PageInspector_BeginRenderTracing(__pageInspectorTraceStartParameters);
                @__w.Write("\r\n<body>\r\n   404 Error: This page cannot be found.\r\n</body>\r\n</html>\r\n");
                __pageInspectorTraceEndParameters = new object[] {
                    __w};
                __PageInspector_EndRenderTracing(__pageInspectorTraceEndParameters);
        }
        
        /// <summary>
        /// Order matters here: the resource pointer is set before the tree is built, dependencies
        /// are attached afterward, and request validation is enabled last.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP._404_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP._404_aspx.@__fileDependencies);
            // Turns on request validation for the form, query string and cookie collections when
            // they are next read.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Each instance sets its virtual path. Only the first instance fills the static fields,
        /// because __initialized guards that block.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public _404_aspx() {
            
            
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/404.aspx";
            if ((global::ASP._404_aspx.@__initialized == false)) {
                global::ASP._404_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/404.aspx";
                global::ASP._404_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP._404_aspx.@__initialized = true;
            }
            // Sets the server script timeout to 30000000 seconds for requests handled by this
            // page.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops the page from auto-wiring handlers such as Page_Load by name.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Exposes the current application object cast to ASP.global_asax. The cast throws if the
        /// context holds another application type.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Returns a fixed per-page hash that the page framework uses when validating view state
        /// for this type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1238305174;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        /// <summary>
        /// Static initializers resolve the three tracing methods once per type, before the first
        /// instance is built, and the result is null when tracing is unavailable.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
#pragma warning restore 1591
