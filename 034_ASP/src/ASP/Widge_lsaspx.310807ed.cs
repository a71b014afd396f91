/*
 * Renders the ~/Widgets/OSOverview.aspx widget: a table with one row per operating-system entry
 * and its total. Static state and the render delegate are set up exactly as on the other widget
 * pages: the constructor loads the string resource and dependencies once, and FrameworkInitialize
 * attaches them and installs __Render__control1. At render time the page disables caching, runs
 * the permission check, fetches a DataTable through a named call, and writes a row with a report
 * link and a count for each record. Page Inspector tracing wraps every segment and is skipped when
 * the helper cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Diagnostics;
    using System.Security.Cryptography;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Configuration;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_osoverview_aspx : global::System.Web.UI.Page, IReadOnlySessionState, IRequiresSessionState, IHttpHandler {
        
        /// <summary>
        /// Shared by all instances. The first constructor run sets it after filling the two static
        /// fields below.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        /// <summary>
        /// Null when the Page Inspector helper type is unavailable, which disables tracing for this
        /// type.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.widgets_osoverview_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.widgets_osoverview_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_osoverview_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/OSOverview.aspx";
            // Runs only until __initialized is set, so the resource and dependencies are read once
            // for all instances.
            if ((global::ASP.widgets_osoverview_aspx.@__initialized == false)) {
                global::ASP.widgets_osoverview_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/OSOverview.aspx";
                global::ASP.widgets_osoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_osoverview_aspx.@__initialized = true;
            }
            // Seconds, so about 347 days (30,000,000 / 86,400).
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
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Sets content type and encoding, turns off view state and event validation, applies
        /// culture, and sends all output through one render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.widgets_osoverview_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Spans chain by offset, e.g. 264 + 266 = 530 for the next one, and each Begin is closed
        /// by the following End.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 264, 266, false });
            
            	// These headers make the browser treat the response as expired and uncacheable, so
            	// each load re-runs the data call.
            	Response.CacheControl = "no-cache";
            	Response.AddHeader("Pragma", "no-cache");
            	Response.Expires = -1;
            	// Runs before the data call and before any markup is written.
            	GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
            	
            	System.Data.DataTable dt;
            	// The result is used as a DataTable with Description and Total columns.
            	dt = GARTATRO.DB.ExecuteObject("web50OSOverview", true);
            
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 530, 110, true });
            // The table wrapper is written whether or not there are rows.
            @__w.Write("\r\n<div class=\"dragbox-content\">\r\n    <table width=\"100%\" border=\"0\" cellpadding=\"1\" ce" +
                    "llspacing=\"0\">\r\n        ");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 640, 60, false });
            // An empty result leaves just the open and close table markup with no rows between.
            foreach (System.Data.DataRow dr in dt.Rows) {
                this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 700, 297, true });
                // Writes 297 bytes from offset 19225 of the string resource, once per row.
                this.WriteUTF8ResourceString(@__w, 19225, 297, true);
                this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 997, 81, false });
                // Description is cleaned with RemoveJunk and then URL-encoded here, so a space
                // becomes '+'.
                @__w.Write(System.Web.HttpUtility.UrlEncode(GARTATRO.General.RemoveJunk(dr["Description"].ToString())));
                this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1078, 9, true });
                @__w.Write("&amp;@OS=");
                this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1087, 61, false });
                // Unlike the value before it, @OS uses the raw Description without RemoveJunk, so
                // the filter value can differ from the displayed text.
                @__w.Write(System.Web.HttpUtility.UrlEncode(dr["Description"].ToString()));
                this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1148, 22, true });
                @__w.Write("\">\r\n                  ");
                this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1170, 58, false });
                // The link text is the cleaned Description, HTML-encoded.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.RemoveJunk(dr["Description"].ToString())));
                this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1228, 90, true });
                @__w.Write("\r\n                </a></td>\r\n              <td align=\"right\" valign=\"top\" class=\"stippel\">");
                this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1318, 21, false });
                // HtmlEncode of the Total object writes its string form.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Total"]));
                this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1339, 34, true });
                @__w.Write("</td>\r\n            </tr>\r\n        ");
                this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                // Left open; closed by the next pass's first End or by the End right after the
                // loop.
                this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1373, 6, false });
            }
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1379, 22, true });
            // Closes the table and content div opened before the loop.
            @__w.Write("\r\n    </table>\r\n</div>");
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
        }
        
        /// <summary>
        /// throwOnError false makes a missing assembly return null, so the lookup yields null
        /// instead of throwing.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Calls the static helper only when it was found; otherwise it does nothing.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_osoverview_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.widgets_osoverview_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_osoverview_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.widgets_osoverview_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.widgets_osoverview_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_osoverview_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        /// <summary>
        /// Returns a fixed constant instead of a computed type hash.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -842442179;
        }
        /// <summary>
        /// Forwards to the base Page pipeline.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
