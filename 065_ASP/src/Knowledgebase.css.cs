/*
 * Serves the knowledge base stylesheet at ~/css/Knowledgebase.css.aspx by combining fixed CSS text
 * with the result of GARTATRO.General.PathPrefix(), which is placed in front of image paths. The
 * first constructor run fills static fields with the string resource and dependency list.
 * FrameworkInitialize hands these to the page and installs the render delegate, which writes
 * everything in a fixed order. Output depends on PathPrefix at request time, and the response is
 * marked cacheable for a week. Tracing hooks around each write run only if the tracing helpers
 * resolve.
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
    /// Session state is available read-only through IReadOnlySessionState.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class css_knowledgebase_css_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Both tracing MethodInfo fields are filled during static initialization; either can be
        /// null on its own if its named method is missing from the helper type.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private static bool @__initialized;
        
        /// <summary>
        /// Shared across every request for this page type; assigned during the first complete
        /// constructor run and only read after that.
        /// </summary>
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public css_knowledgebase_css_aspx() {
            string[] dependencies;
            // Set on every instance before the static check, because AppRelativeVirtualPath
            // belongs to the instance and not the type.
            this.AppRelativeVirtualPath = "~/css/Knowledgebase.css.aspx";
            if ((global::ASP.css_knowledgebase_css_aspx.__initialized == false)) {
                global::ASP.css_knowledgebase_css_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/css/Knowledgebase.css.aspx";
                global::ASP.css_knowledgebase_css_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.css_knowledgebase_css_aspx.__initialized = true;
            }
            // 30000000 seconds is roughly 347 days, so the script timeout does not cut off long
            // responses in practice.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents {
            get {
                // False means lifecycle handlers are not looked up by method name on this page.
                return false;
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.css_knowledgebase_css_aspx @__ctrl) {
            this.ResponseEncoding = "utf-8";
            // View state and event validation are both turned off, so no view state is saved for
            // this page and no postback checks apply.
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            // Runs before the render delegate is installed, so culture settings are in place
            // before any output is produced.
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/Knowledgebase.css.aspx", 0, 1, true});
            // Byte order mark first, ahead of all CSS text.
            @__w.Write("\uFEFF");
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/Knowledgebase.css.aspx", 251, 104, false});
            // The header and the one-week expiry (10080 minutes) are set before any CSS text,
            // immediately after the byte order mark.
            System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            this.Response.Expires = 10080;
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/Knowledgebase.css.aspx", 355, 3647, true});
            // First CSS block: 3647 characters of the shared resource, starting at offset 35525.
            this.WriteUTF8ResourceString(@__w, 35525, 3647, true);
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/Knowledgebase.css.aspx", 4002, 25, false});
            // The literal that follows begins with images/file.gif, so whatever PathPrefix()
            // returns is placed directly in front of that image path.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/Knowledgebase.css.aspx", 4027, 251, true});
            // Closes the url(" that the resource block above leaves open, then opens another
            // background url(" for .kbPostB, which the next PathPrefix call completes.
            @__w.Write("images/file.gif\") no-repeat scroll 8px 17px transparent;\r\n    *background-position-x" +
                    ": 11px;\r\n    *background-position-y: 13px;\r\n    padding-left: 20px;\r\n    margin" +
                    "-left: 10px;\r\n    padding-bottom: 10px;\r\n}\r\n        \r\n.kbPostB\r\n{\r\n    background: ur" +
                    "l(\"");
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/Knowledgebase.css.aspx", 4278, 25, false});
            // Second prefix, written immediately after the opening url(" at the end of the literal
            // above.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {@__w, "/css/Knowledgebase.css.aspx", 4303, 2735, true});
            // The remaining 2735 characters start at 35525 + 3647 = 39172, exactly where the first
            // resource block ended, so the two resource writes read one continuous span with the
            // prefix and literals inserted between them.
            this.WriteUTF8ResourceString(@__w, 39172, 2735, true);
            this.@__PageInspector_EndRenderTracing(new object[] {@__w});
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualS" +
                    "tudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyTo" +
                    "ken=b03f5f7f11d50a3a", false, false);
            // When the tracing type cannot be loaded, this returns null for both helper names, and
            // both wrappers below become no-ops.
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            // Skipped entirely when the method was not resolved, so rendering works without the
            // tracing assembly.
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
            // Set before __BuildControlTree so the render delegate's WriteUTF8ResourceString calls
            // find the resource loaded by the constructor.
            this.SetStringResourcePointer(global::ASP.css_knowledgebase_css_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.css_knowledgebase_css_aspx.__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Fixed constant; the Client and ticket stylesheet pages return the same value.
            return 369184611;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
