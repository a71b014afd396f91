/*
 * Builds the ticket stylesheet at ~/css/ticket.css.aspx by writing three slices of the shared
 * string resource, two inline literals and two calls to GARTATRO.General.PathPrefix() in a fixed
 * sequence. The first constructor call caches the resource and dependency list in static fields.
 * FrameworkInitialize then wires these and the render delegate into each instance. Each literal
 * closes one background url(' and opens the next, so each PathPrefix result lands directly before
 * an image path. Tracing calls wrap every write and do nothing when the helper type cannot be
 * loaded.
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
    /// Implements IReadOnlySessionState, which grants read access to session state only.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class css_ticket_css_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Null when the tracing helper is not present; the End wrapper checks for this before
        /// invoking.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private static bool @__initialized;
        
        /// <summary>
        /// Loaded from the page's string resource on first construction and shared by all instances
        /// after that.
        /// </summary>
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public css_ticket_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/ticket.css.aspx";
            // Instances that arrive after the flag is set skip the resource read and reuse the
            // static values.
            if ((global::ASP.css_ticket_css_aspx.__initialized == false)) {
                global::ASP.css_ticket_css_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/css/ticket.css.aspx";
                global::ASP.css_ticket_css_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.css_ticket_css_aspx.__initialized = true;
            }
            // 30000000 seconds, roughly 347 days.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents {
            get {
                // No method-name wiring of lifecycle handlers on this page.
                return false;
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.css_ticket_css_aspx @__ctrl) {
            // UTF-8 output, view state and event validation off, then culture initialization, all
            // done before the render delegate is installed.
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/ticket.css.aspx", 0, 1, true});
            // Byte order mark before any other output.
            @__w.Write("\uFEFF");
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/ticket.css.aspx", 286, 104, false});
            System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            // 10080 minutes = one week of client caching for this CSS response.
            this.Response.Expires = 10080;
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/ticket.css.aspx", 390, 700, true});
            // First block: 700 characters starting at offset 12869.
            this.WriteUTF8ResourceString(@__w, 12869, 700, true);
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/ticket.css.aspx", 1090, 25, false});
            // Prefix for arrow_refresh.png; the literal right after it begins with that image path
            // and then closes the url(' that the block above must leave open.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/ticket.css.aspx", 1115, 123, true});
            // Closes the arrow_refresh.png rule and opens the a.add background url(' that the next
            // prefix completes.
            @__w.Write("images/arrow_refresh.png\') no-repeat left;\r\n    padding-left: 16px;\r\n}\r\n       \r\na.add {\r\n          " +
                    "\r\n    background: url(\'");
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/ticket.css.aspx", 1238, 25, false});
            @__w.Write(GARTATRO.General.PathPrefix());
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/ticket.css.aspx", 1263, 17929, true});
            // Largest block: 17929 characters starting at 13569 = 12869 + 700, directly after the
            // first block in the resource.
            this.WriteUTF8ResourceString(@__w, 13569, 17929, true);
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/ticket.css.aspx", 19279, 448, true});
            // Traced as a separate block, but it reads from 31498 = 13569 + 17929, so the two
            // resource writes together produce one continuous run of resource text.
            this.WriteUTF8ResourceString(@__w, 31498, 448, true);
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Both lookups go through this helper; a null type makes both tracing fields null.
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
                // Invoked as a static method with a null target; skipped when the method is
                // unresolved.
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
            // Set before __BuildControlTree so the resource slices at 12869, 13569 and 31498 can
            // be read at render time.
            this.SetStringResourcePointer(global::ASP.css_ticket_css_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.css_ticket_css_aspx.__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Same fixed constant as the Client and Knowledgebase stylesheet pages.
            return 369184611;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
