/*
 * Serves a stylesheet at ~/css/Client.master.css.aspx through a page whose output comes from one
 * render delegate. The constructor loads the shared string resource and the dependency list into
 * static fields on first use. FrameworkInitialize points the instance at that resource and
 * installs the delegate. Rendering writes a byte order mark, sets the text/css content type and a
 * one-week expiry, then writes CSS blocks. A customheader request value of "1" swaps one block of
 * rules for another. Each write sits between optional tracing calls, which do nothing when the
 * tracing helpers cannot be loaded.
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
    using ASP;
    using System.Diagnostics;

    using System.Web.Script.Serialization;
    using GARTATRO;
    
    
    /// <summary>
    /// Implementing IReadOnlySessionState lets this handler read session data but not write it.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class css_client_master_css_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Resolved once for the type during static initialization; it is null when the tracing
        /// type or method cannot be found, and then every Begin tracing call does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private static bool @__initialized;
        
        /// <summary>
        /// Shared by all instances; WriteUTF8ResourceString reads slices of it by offset and length
        /// once FrameworkInitialize has set the resource pointer.
        /// </summary>
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public css_client_master_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/Client.master.css.aspx";
            // The first instance to find the flag false loads the resource and dependency list
            // into the statics, and later instances reuse them. The flag is set last, so if
            // loading throws it stays false and the next instance tries again.
            if ((global::ASP.css_client_master_css_aspx.__initialized == false)) {
                global::ASP.css_client_master_css_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/css/Client.master.css.aspx";
                global::ASP.css_client_master_css_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.css_client_master_css_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 allows about 347 days (30000000 / 86400)
            // before the request is timed out.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops the base page from wiring Page_Load-style handlers by method name.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// The direct cast throws InvalidCastException if the application instance is not
        /// global_asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.css_client_master_css_aspx @__ctrl) {
            // UTF-8 is fixed before rendering, and it matches the UTF-8 resource writes in the
            // render method.
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            // With a render delegate installed, the page renders through __Render__control1
            // instead of rendering child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/Client.master.css.aspx", 0, 1, true});
            // U+FEFF byte order mark, written as the first character of the body.
            @__w.Write("\uFEFF");
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            // Tracing positions advance by each block's length: 184 + 104 = 288 for the next
            // block, and 288 + 471 = 759 for the one after.
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/Client.master.css.aspx", 184, 104, false});
            // Content-Type text/css lets browsers accept this .aspx output as a stylesheet.
            System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            // Expires is counted in minutes: 10080 = 7 × 24 × 60, so clients may cache the
            // stylesheet for one week.
            this.Response.Expires = 10080;
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/Client.master.css.aspx", 288, 471, true});
            // Writes 471 characters of the shared resource starting at offset 41907; the same
            // length appears in the tracing call above.
            this.WriteUTF8ResourceString(@__w, 41907, 471, true);
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/Client.master.css.aspx", 759, 43, false});
            // Request's indexer searches the query string, form, cookies and server variables. If
            // customheader is absent it returns null, which is not equal to "1", so the else
            // branch runs.
            if ((Request["customheader"] == "1")) {
                this.@__PageInspector_EndRenderTracing(new object[] {@__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/Client.master.css.aspx", 802, 360, true});
                // Starts at 41907 + 471 = 42378, directly after the block written above in the
                // resource, and is used only when customheader is "1".
                this.WriteUTF8ResourceString(@__w, 42378, 360, true);
                this.@__PageInspector_EndRenderTracing(new object[] {@__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/Client.master.css.aspx", 1162, 15, false});
            }
            else {
                this.@__PageInspector_EndRenderTracing(new object[] {@__w});
                // Positions continue past the other branch (1162 + 15 = 1177), so each branch has
                // its own range even though only one of them runs.
                this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/Client.master.css.aspx", 1177, 253, true});
                // Default rules when customheader is not "1": header height, hover background for
                // #userdetails, snooze option spacing and a minimum width for email server error
                // spans.
                @__w.Write("\r\n    .grtop {height: 40px;} \r\n    #userdetails:hover \r\n    {\r\n        background: #" +
                        "575757;\r\n    }\r\n    .snoozeselect option {\r\n        margin-left: 3px;\r\n   " +
                        "     padding: 0px;\r\n    }\r\n    #emailservererrorsdiv span {\r\n        min-width" +
                        ": 400px;\r\n    }\r\n");
                this.@__PageInspector_EndRenderTracing(new object[] {@__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/Client.master.css.aspx", 1430, 7, false});
            }
            // Closes the tracing block opened last in whichever branch ran, which keeps Begin and
            // End calls paired.
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // throwOnError and ignoreCase are both false, so a missing assembly or type yields
            // null instead of an exception.
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualS" +
                    "tudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyTo" +
                    "ken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((@__PageInspector_BeginRenderTracingMethod != null)) {
                // The helper is static, so Invoke gets a null target and the parameters array is
                // passed through as given.
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((@__PageInspector_EndRenderTracingMethod != null)) {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        override protected void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must run before rendering because WriteUTF8ResourceString reads from this pointer;
            // offset 0 means the slice offsets used in the render method count from the start of
            // the shared resource.
            this.SetStringResourcePointer(global::ASP.css_client_master_css_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            // Attaches the dependency list built in the constructor to this instance.
            this.AddWrappedFileDependencies(global::ASP.css_client_master_css_aspx.__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 369184611;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
