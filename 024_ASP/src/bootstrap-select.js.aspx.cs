/*
 * Serves the bootstrap-select JavaScript file as a page response, combining fixed script text held
 * in the page's string resource with interface captions translated by GARTATRO.Tr.Do. The
 * constructor loads the string resource and the file dependency list once for the type.
 * FrameworkInitialize then points the page at that resource and builds the control tree, which
 * installs __Render__control1 as the only render method. That method writes the resource slices
 * and encoded captions in a fixed order, wrapping each in Page Inspector begin/end tracing calls
 * that do nothing when the tracing assembly cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Resources;
    using System.Web;
    using System.Web.Hosting;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Derives from GARTATRO.NoViewStatePage. The two session marker interfaces give the handler
    /// read access to session state without allowing writes.
    /// </summary>
    [CompilerGlobalScopeAttribute()]
    public class js_bootstrap_select_js_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by every instance; while it is false, the next constructor loads the
        /// two static fields below.
        /// </summary>
        private static bool @__initialized = false;
        
        /// <summary>
        /// Resource block read once; the offsets passed to WriteUTF8ResourceString index into it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Dependency on the page's own .aspx file, wrapped once and added to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_bootstrap_select_js_aspx() {
            this.AppRelativeVirtualPath = "~/js/bootstrap-select.js.aspx";
            // Only a constructor that sees the flag still false loads the statics. The flag is set
            // last, so it stays false until both fields are filled.
            if ((ASP.js_bootstrap_select_js_aspx.@__initialized == false)) {
                ASP.js_bootstrap_select_js_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/js/bootstrap-select.js.aspx";
                ASP.js_bootstrap_select_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.js_bootstrap_select_js_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds and is set on every construction, not only the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops handlers such as Page_Load from being wired up by their names.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// A direct cast, so it throws InvalidCastException if the application instance is not a
        /// global_asax.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Sets the response to UTF-8 JavaScript and turns off view state and event validation. The
        /// render delegate makes __Render__control1 produce all output instead of child controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(js_bootstrap_select_js_aspx @__ctrl) {
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Tracing arguments are the writer, the source path, the block's start position and
            // length, and a flag. Blocks follow one another, so 195 + 30 = 225 is where the next
            // one starts.
            object[] @__tracingParameters1 = new object[5];
            @__tracingParameters1[0] = @__w;
            @__tracingParameters1[1] = "/js/bootstrap-select.js.aspx";
            @__tracingParameters1[2] = 195;
            @__tracingParameters1[3] = 30;
            @__tracingParameters1[4] = false;
            __PageInspector_BeginRenderTracing(@__tracingParameters1);
            

/* 	Cache for 7 days */
Response.Expires = 7*1440;

            object[] @__tracingParameters2 = new object[] {
                @__w};
            __PageInspector_EndRenderTracing(@__tracingParameters2);
            // The last element is true for literal text blocks and false for code blocks, such as
            // the caption writes.
            object[] @__tracingParameters3 = new object[5];
            @__tracingParameters3[0] = @__w;
            @__tracingParameters3[1] = "/js/bootstrap-select.js.aspx";
            @__tracingParameters3[2] = 225;
            @__tracingParameters3[3] = 3292;
            @__tracingParameters3[4] = true;
            __PageInspector_BeginRenderTracing(@__tracingParameters3);
            // Writes resource bytes from offset 398241 for length 3292, the same length given to
            // tracing. The next resource write starts at 398241 + 3292 = 401533, so the slices are
            // consecutive.
            this.WriteUTF8ResourceString(@__w, 398241, 3292, true);

            object[] @__tracingParameters4 = new object[] {
                @__w};
            __PageInspector_EndRenderTracing(@__tracingParameters4);
            object[] @__tracingParameters19 = new object[5];
            @__tracingParameters19[0] = @__w;
            @__tracingParameters19[1] = "/js/bootstrap-select.js.aspx";
            @__tracingParameters19[2] = 3517;
            @__tracingParameters19[3] = 36;
            @__tracingParameters19[4] = false;
            __PageInspector_BeginRenderTracing(@__tracingParameters19);
            
#line 3517 "..\..\js\bootstrap-select.js.aspx"
    // The surrounding literals place each caption inside a quoted JavaScript string.
    // JavaScriptStringEncode escapes any quotes, backslashes or line breaks in a translation so
    // they cannot end that string early.
    __w.Write(HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Nothing selected")));

            object[] @__tracingParameters20 = new object[] {
                @__w};
            __PageInspector_EndRenderTracing(@__tracingParameters20);
            object[] @__tracingParameters5 = new object[5];
            @__tracingParameters5[0] = @__w;
            @__tracingParameters5[1] = "/js/bootstrap-select.js.aspx";
            @__tracingParameters5[2] = 3553;
            @__tracingParameters5[3] = 26;
            @__tracingParameters5[4] = true;
            __PageInspector_BeginRenderTracing(@__tracingParameters5);
            // Closes the previous caption's string and opens the string for noneResultsText.
            __w.Write("\',\r\n    noneResultsText: \'");

            object[] @__tracingParameters6 = new object[] {
                @__w};
            __PageInspector_EndRenderTracing(@__tracingParameters6);
            object[] @__tracingParameters21 = new object[5];
            @__tracingParameters21[0] = @__w;
            @__tracingParameters21[1] = "/js/bootstrap-select.js.aspx";
            @__tracingParameters21[2] = 3579;
            @__tracingParameters21[3] = 36;
            @__tracingParameters21[4] = false;
            __PageInspector_BeginRenderTracing(@__tracingParameters21);
            
#line 3579 "..\..\js\bootstrap-select.js.aspx"
    __w.Write(HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("No results match")));

            object[] @__tracingParameters22 = new object[] {
                @__w};
            __PageInspector_EndRenderTracing(@__tracingParameters22);
            object[] @__tracingParameters7 = new object[5];
            @__tracingParameters7[0] = @__w;
            @__tracingParameters7[1] = "/js/bootstrap-select.js.aspx";
            @__tracingParameters7[2] = 3615;
            @__tracingParameters7[3] = 102;
            @__tracingParameters7[4] = true;
            __PageInspector_BeginRenderTracing(@__tracingParameters7);
            // Begins a countSelectedText function whose result uses the singular caption when
            // numSelected == 1 and the plural one otherwise, both after a {0} placeholder.
            __w.Write("\',\r\n    countSelectedText: function (numSelected, numTotal) {\r\n      return (" +
                    "numSelected == 1) ? \"{0} ");

            object[] @__tracingParameters8 = new object[] {
                @__w};
            __PageInspector_EndRenderTracing(@__tracingParameters8);
            object[] @__tracingParameters23 = new object[5];
            @__tracingParameters23[0] = @__w;
            @__tracingParameters23[1] = "/js/bootstrap-select.js.aspx";
            @__tracingParameters23[2] = 3717;
            @__tracingParameters23[3] = 33;
            @__tracingParameters23[4] = false;
            __PageInspector_BeginRenderTracing(@__tracingParameters23);
            
#line 3717 "..\..\js\bootstrap-select.js.aspx"
    __w.Write(HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("item selected")));

            object[] @__tracingParameters24 = new object[] {
                @__w};
            __PageInspector_EndRenderTracing(@__tracingParameters24);
            object[] @__tracingParameters9 = new object[5];
            @__tracingParameters9[0] = @__w;
            @__tracingParameters9[1] = "/js/bootstrap-select.js.aspx";
            @__tracingParameters9[2] = 3750;
            @__tracingParameters9[3] = 9;
            @__tracingParameters9[4] = true;
            __PageInspector_BeginRenderTracing(@__tracingParameters9);
            // Closes the singular double-quoted string and opens the plural one.
            __w.Write("\" : \"{0} ");

            object[] @__tracingParameters10 = new object[] {
                @__w};
            __PageInspector_EndRenderTracing(@__tracingParameters10);
            object[] @__tracingParameters25 = new object[5];
            @__tracingParameters25[0] = @__w;
            @__tracingParameters25[1] = "/js/bootstrap-select.js.aspx";
            @__tracingParameters25[2] = 3759;
            @__tracingParameters25[3] = 34;
            @__tracingParameters25[4] = false;
            __PageInspector_BeginRenderTracing(@__tracingParameters25);
            
#line 3759 "..\..\js\bootstrap-select.js.aspx"
    __w.Write(HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("items selected")));

            object[] @__tracingParameters26 = new object[] {
                @__w};
            __PageInspector_EndRenderTracing(@__tracingParameters26);
            object[] @__tracingParameters11 = new object[5];
            @__tracingParameters11[0] = @__w;
            @__tracingParameters11[1] = "/js/bootstrap-select.js.aspx";
            @__tracingParameters11[2] = 3793;
            @__tracingParameters11[3] = 345;
            @__tracingParameters11[4] = true;
            __PageInspector_BeginRenderTracing(@__tracingParameters11);
            // Offset 401533 + 345 = 401878, which is where the next slice starts.
            this.WriteUTF8ResourceString(@__w, 401533, 345, true);

            object[] @__tracingParameters12 = new object[] {
                @__w};
            __PageInspector_EndRenderTracing(@__tracingParameters12);
            object[] @__tracingParameters27 = new object[5];
            @__tracingParameters27[0] = @__w;
            @__tracingParameters27[1] = "/js/bootstrap-select.js.aspx";
            @__tracingParameters27[2] = 4138;
            @__tracingParameters27[3] = 30;
            @__tracingParameters27[4] = false;
            __PageInspector_BeginRenderTracing(@__tracingParameters27);
            
#line 4138 "..\..\js\bootstrap-select.js.aspx"
    // Caption for select-all; the literal written before it opened its string.
    __w.Write(HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Select All")));

            object[] @__tracingParameters28 = new object[] {
                @__w};
            __PageInspector_EndRenderTracing(@__tracingParameters28);
            object[] @__tracingParameters13 = new object[5];
            @__tracingParameters13[0] = @__w;
            @__tracingParameters13[1] = "/js/bootstrap-select.js.aspx";
            @__tracingParameters13[2] = 4168;
            @__tracingParameters13[3] = 26;
            @__tracingParameters13[4] = true;
            __PageInspector_BeginRenderTracing(@__tracingParameters13);
            __w.Write("\',\r\n    deselectAllText: \'");

            object[] @__tracingParameters14 = new object[] {
                @__w};
            __PageInspector_EndRenderTracing(@__tracingParameters14);
            object[] @__tracingParameters29 = new object[5];
            @__tracingParameters29[0] = @__w;
            @__tracingParameters29[1] = "/js/bootstrap-select.js.aspx";
            @__tracingParameters29[2] = 4194;
            @__tracingParameters29[3] = 32;
            @__tracingParameters29[4] = false;
            __PageInspector_BeginRenderTracing(@__tracingParameters29);
            
#line 4194 "..\..\js\bootstrap-select.js.aspx"
    __w.Write(HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Deselect All")));

            object[] @__tracingParameters30 = new object[] {
                @__w};
            __PageInspector_EndRenderTracing(@__tracingParameters30);
            object[] @__tracingParameters15 = new object[5];
            @__tracingParameters15[0] = @__w;
            @__tracingParameters15[1] = "/js/bootstrap-select.js.aspx";
            @__tracingParameters15[2] = 4226;
            @__tracingParameters15[3] = 15367;
            @__tracingParameters15[4] = true;
            __PageInspector_BeginRenderTracing(@__tracingParameters15);
            // Offset 401878 + 15367 = 417245, which is where the final slice starts.
            this.WriteUTF8ResourceString(@__w, 401878, 15367, true);

            object[] @__tracingParameters16 = new object[] {
                @__w};
            __PageInspector_EndRenderTracing(@__tracingParameters16);
            object[] @__tracingParameters17 = new object[5];
            @__tracingParameters17[0] = @__w;
            @__tracingParameters17[1] = "/js/bootstrap-select.js.aspx";
            @__tracingParameters17[2] = 19753;
            @__tracingParameters17[3] = 35734;
            @__tracingParameters17[4] = true;
            __PageInspector_BeginRenderTracing(@__tracingParameters17);
            // Final slice, ending at 417245 + 35734 = 452979 in the resource. Nothing is written
            // after it.
            this.WriteUTF8ResourceString(@__w, 417245, 35734, true);

            object[] @__tracingParameters18 = new object[] {
                @__w};
            __PageInspector_EndRenderTracing(@__tracingParameters18);
        }
        
        /// <summary>
        /// Type.GetType with throwOnError false returns null when the tracing assembly is absent.
        /// In that case both tracing MethodInfo fields stay null, and every tracing call is
        /// skipped.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type traceHelpers = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((traceHelpers != null)) {
                return traceHelpers.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the static helper with a null target, passing the argument array unchanged.
        /// </summary>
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
        
        /// <summary>
        /// Static initializers resolve both helpers once per type, before any instance renders.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(__stringResource, 0);
            __BuildControlTree(this);
            AddWrappedFileDependencies(__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -842442179;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
