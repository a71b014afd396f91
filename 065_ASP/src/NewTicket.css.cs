/*
 * Produces the new-ticket stylesheet at ~/css/NewTicket.css.aspx from two blocks of the shared
 * string resource, with the result of GARTATRO.General.PathPrefix() written between them. The
 * first constructor call fills the statics that hold the resource and dependency list.
 * FrameworkInitialize installs them on each instance, together with the render delegate. Rendering
 * writes a byte order mark, sets the CSS content type and a one-week expiry, then writes resource
 * text, prefix and resource text in that order.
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
    /// Read-only session access; this handler may read session data but cannot change it.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class css_newticket_css_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Stays null when the tracing helper type is not present, and the Begin wrapper then skips
        /// the call.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Guards the one-time static setup and is written only after both statics have been
        /// assigned.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public css_newticket_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/NewTicket.css.aspx";
            if ((global::ASP.css_newticket_css_aspx.__initialized == false)) {
                global::ASP.css_newticket_css_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/css/NewTicket.css.aspx";
                global::ASP.css_newticket_css_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.css_newticket_css_aspx.__initialized = true;
            }
            // Timeout in seconds: 30000000 is about 347 days.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                // The direct cast throws if the context profile is not a DefaultProfile.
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
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.css_newticket_css_aspx @__ctrl) {
            // Output encoding is UTF-8, which matches the UTF-8 resource writes and the U+FEFF
            // mark in the render method.
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            // The page renders only through this delegate, so everything the stylesheet contains
            // comes from __Render__control1.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/NewTicket.css.aspx", 0, 1, true});
            @__w.Write("\uFEFF");
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/NewTicket.css.aspx", 213, 104, false});
            // Tells the client the body is CSS; Expires = 10080 minutes (7 days) allows a week of
            // client caching.
            System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            this.Response.Expires = 10080;
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/NewTicket.css.aspx", 317, 950, true});
            // 950 characters from offset 31946; the tracing positions line up, since 317 + 950 =
            // 1267 is where the PathPrefix block is traced.
            this.WriteUTF8ResourceString(@__w, 31946, 950, true);
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/NewTicket.css.aspx", 1267, 25, false});
            // The only dynamic value here. The next block starts at 31946 + 950 = 32896, directly
            // after the first block in the resource, so removing this call would join the two
            // blocks with nothing between them.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/NewTicket.css.aspx", 1292, 2629, true});
            // Final 2629 characters of CSS from the shared resource.
            this.WriteUTF8ResourceString(@__w, 32896, 2629, true);
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualS" +
                    "tudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyTo" +
                    "ken=b03f5f7f11d50a3a", false, false);
            // A missing type gives null here without throwing, because throwOnError is false.
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((@__PageInspector_BeginRenderTracingMethod != null)) {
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
            // The pointer must be set before rendering; offset 0 anchors the offsets 31946 and
            // 32896 used in the render method.
            this.SetStringResourcePointer(global::ASP.css_newticket_css_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.css_newticket_css_aspx.__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Fixed value that differs from the other three stylesheet pages, which all return
            // 369184611.
            return -1252864441;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Delegates to the base page, whose request processing calls FrameworkInitialize and
            // later the installed render delegate.
            base.ProcessRequest(context);
        }
    }
}
