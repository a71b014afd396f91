/*
 * Serves a JavaScript file through the page pipeline as text/javascript in UTF-8. The first
 * constructed instance reads the type's string resource and wraps the page's own path as a file
 * dependency, keeping both in static fields. FrameworkInitialize then attaches that resource to
 * each instance, installs the render delegate and registers the dependency. Rendering sets a
 * one-week expiry and writes three slices of the resource, with the output of
 * GARTATRO.General.PathPrefix inserted between them. Each write is bracketed by Page Inspector
 * trace calls, which do nothing when the helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class js_jquery_multifile_js_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Set after the first constructor run, so the resource read and dependency wrapping happen
        /// once per type rather than once per request.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Shared text holding the static script; WriteUTF8ResourceString reads slices of it by
        /// offset and size once SetStringResourcePointer has attached it.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped dependency list for this page's own file, registered on every instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_jquery_multifile_js_aspx() {
            this.AppRelativeVirtualPath = "~/js/jquery.MultiFile.js.aspx";
            // Only the first instance does this setup; later instances reuse the static values.
            if ((js_jquery_multifile_js_aspx.__initialized == false)) {
                js_jquery_multifile_js_aspx.__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/js/jquery.MultiFile.js.aspx";
                js_jquery_multifile_js_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                js_jquery_multifile_js_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 is about 347 days and gives requests
            // effectively no time limit.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Casts the context profile, so it throws InvalidCastException if the configured profile
        /// is not a DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false turns off automatic wiring of Page_Load-style methods by name.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(js_jquery_multifile_js_aspx __ctrl) {
            // Makes the browser treat the response as script rather than HTML; view state and
            // event validation are off because the page renders no form controls.
            __ctrl.ContentType = "text/javascript";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Culture settings are applied here, before the render delegate runs.
            this.InitializeCulture();
            // Replaces normal child-control rendering with __Render__control1, which writes the
            // whole response.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes, in order, the expiry setting, the first script slice, a prefix, the second
        /// slice, another prefix and the third slice. Each trace array holds the writer, the source
        /// path, two integers and a flag, which are passed unchanged to the helper.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            object[] parms7 = new object[5];
            parms7[0] = __w;
            parms7[1] = "/js/jquery.MultiFile.js.aspx";
            parms7[2] = 196;
            parms7[3] = 30;
            parms7[4] = false;
            this.__PageInspector_BeginRenderTracing(parms7);
            
            #line 9 "/js/jquery.MultiFile.js.aspx"
// Expires is in minutes: 10080 = 7 × 24 × 60, so clients may cache the script for a week.
Response.Expires = 10080;

            
            #line default
            #line hidden
            object[] parms8 = new object[1];
            parms8[0] = __w;
            this.__PageInspector_EndRenderTracing(parms8);
            object[] parms2 = new object[5];
            parms2[0] = __w;
            parms2[1] = "/js/jquery.MultiFile.js.aspx";
            parms2[2] = 226;
            parms2[3] = 21046;
            parms2[4] = true;
            this.__PageInspector_BeginRenderTracing(parms2);
            // Writes the resource slice that starts at offset 97388 with size 21047. False means
            // the slice is not marked ASCII-only, so it is written as full UTF-8.
            this.WriteUTF8ResourceString(__w, 97388, 21047, false);
            object[] parms9 = new object[1];
            parms9[0] = __w;
            this.__PageInspector_EndRenderTracing(parms9);
            object[] parms3 = new object[5];
            parms3[0] = __w;
            parms3[1] = "/js/jquery.MultiFile.js.aspx";
            parms3[2] = 21272;
            parms3[3] = 25;
            parms3[4] = false;
            this.__PageInspector_BeginRenderTracing(parms3);
            
            #line 52 "/js/jquery.MultiFile.js.aspx"
// Inserts the per-request value of GARTATRO.General.PathPrefix() into the script between two
// resource slices.
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
            object[] parms10 = new object[1];
            parms10[0] = __w;
            this.__PageInspector_EndRenderTracing(parms10);
            object[] parms4 = new object[5];
            parms4[0] = __w;
            parms4[1] = "/js/jquery.MultiFile.js.aspx";
            parms4[2] = 21297;
            parms4[3] = 480;
            parms4[4] = true;
            this.__PageInspector_BeginRenderTracing(parms4);
            // Second slice, marked ASCII-only. It ends at 118435 + 480 = 118915, which is exactly
            // where the next slice starts.
            this.WriteUTF8ResourceString(__w, 118435, 480, true);
            object[] parms11 = new object[1];
            parms11[0] = __w;
            this.__PageInspector_EndRenderTracing(parms11);
            object[] parms5 = new object[5];
            parms5[0] = __w;
            parms5[1] = "/js/jquery.MultiFile.js.aspx";
            parms5[2] = 21777;
            parms5[3] = 25;
            parms5[4] = false;
            this.__PageInspector_BeginRenderTracing(parms5);
            
            #line 93 "/js/jquery.MultiFile.js.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
            object[] parms12 = new object[1];
            parms12[0] = __w;
            this.__PageInspector_EndRenderTracing(parms12);
            object[] parms6 = new object[5];
            parms6[0] = __w;
            parms6[1] = "/js/jquery.MultiFile.js.aspx";
            parms6[2] = 21802;
            parms6[3] = 10574;
            parms6[4] = true;
            this.__PageInspector_BeginRenderTracing(parms6);
            // Final slice, 10574 long, which completes the response.
            this.WriteUTF8ResourceString(__w, 118915, 10574, true);
            object[] parms13 = new object[1];
            parms13[0] = __w;
            this.__PageInspector_EndRenderTracing(parms13);
        }
        
        /// <summary>
        /// Looks up a tracing helper method by name. Type.GetType is called with throwOnError
        /// false, so a missing assembly yields null instead of an exception. Both static MethodInfo
        /// fields below call this at type initialization.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType
                = global::System.Type.GetType(
                        "Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, " +
                        "Microsoft.VisualStudio.Web.PageInspector.Tracing, " +
                        "Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", 
                        false, 
                        false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the static helper with the given arguments only when it was found, so tracing
        /// stays optional.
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
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Attaches the shared resource loaded in the constructor before the render delegate is
            // installed to read from it.
            this.SetStringResourcePointer(__stringResource, 0);
            __BuildControlTree(this);
            // Registers the dependency list built once in the constructor on this instance.
            AddWrappedFileDependencies(__fileDependencies);
            // Enables request validation; query, form and cookie values are checked when they are
            // first read.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Constant identifying this page type.
            return -1252864441;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        /// <summary>
        /// Resolved once at type initialization. It is null when the helper assembly is absent,
        /// which turns both trace methods into no-ops.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod
             = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod
             = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
