/*
 * Renders a dashboard widget that lists operating systems with a count for each, and each name
 * links to a report filtered to that system. The data comes from one DB.ExecuteObject call named
 * web50OSOverview, and rows are written in the order returned using the Description and Total
 * columns. Setup matches the domain widget: the constructor caches the string resource and file
 * dependencies once per type, FrameworkInitialize wires them in, and __Render__control1 renders
 * with optional Page Inspector tracing.
 */
namespace ASP
{
    using System;
    using System.Data;
    using GARTATRO;
    using System.Web;
    
    
    /// <summary>
    /// widgets_osoverview_aspx is Page
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_osoverview_aspx : global::GARTATRO.BaseControl, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// The first constructor call sets this, so the resource and dependency list are read once
        /// per type and shared by later instances.
        /// </summary>
        private static bool __initialized;
        
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public widgets_osoverview_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/OSOverview.aspx";
            if ((global::ASP.widgets_osoverview_aspx.__initialized == false)) {
                global::ASP.widgets_osoverview_aspx.__stringResource = this.ReadStringResource();
                global::ASP.widgets_osoverview_aspx.__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/Widgets/OSOverview.aspx"});
                global::ASP.widgets_osoverview_aspx.__initialized = true;
            }
            // Sets the request time limit, in seconds, on every instance; ASP.NET applies it only
            // when debug compilation is off.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// No automatic Page_Load-style wiring takes place; the render delegate does all the work.
        /// </summary>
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
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.widgets_osoverview_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// There is no row-count check here, so the wrapper div and table are written even when dt
        /// has no rows, giving an empty table.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            
            #line 1 "/Widgets/OSOverview.aspx"
            
            #line default
            #line hidden
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 264, 266, false });
            
            #line 2 "/Widgets/OSOverview.aspx"
            // No-cache headers and an already-expired Expires value keep clients from showing
            // stale counts.
            this.Response.CacheControl = "no-cache";
            
            #line default
            #line hidden
            
            #line 3 "/Widgets/OSOverview.aspx"
            this.Response.AddHeader("Pragma", "no-cache");
            
            #line default
            #line hidden
            
            #line 4 "/Widgets/OSOverview.aspx"
            this.Response.Expires = -1;

            #line default
            #line hidden
            
            #line 5 "/Widgets/OSOverview.aspx"
             // The role check runs before the data call and before any output.
             GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement); 
            
            #line default
            #line hidden
            
            #line 6 "/Widgets/OSOverview.aspx"
            
            // Passes the name web50OSOverview and true. The table that comes back must have
            // Description and Total columns, because the loop reads both.
            DataTable dt = DB.ExecuteObject("web50OSOverview", true);
                

            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 530, 110, true });
            // The opening wrapper and table are written once, before the loop.
            @__w.Write("\r\n<div class=\"dragbox-content\">\r\n    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\r\n " +
                    "       ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 640, 60, false });
            
            #line 23 "/Widgets/OSOverview.aspx"
                    foreach (DataRow i in dt.Rows)
                    {
                
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 700, 297, true });
            
            #line 25 "/Widgets/OSOverview.aspx"
                     // For every row, the same fixed chunk of static markup is copied from the
                     // string resource before the link values are written.
                     this.WriteUTF8ResourceString(@__w, 14491, 297, true); 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 997, 81, false });
            
            #line 25 "/Widgets/OSOverview.aspx"
                                                                      // Description is cleaned by RemoveJunk and then
                                                                      // URL-encoded for the first query value; spaces, for
                                                                      // example, are written as +.
                                                                      @__w.Write(System.Web.HttpUtility.UrlEncode(GARTATRO.General.RemoveJunk(i["Description"].ToString()))); 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1078, 9, true });
            
            #line 26 "/Widgets/OSOverview.aspx"
                                 // The ampersand is written as &amp; because it sits inside an
                                 // HTML attribute. The browser turns it back into a plain & before
                                 // sending the request.
                                 @__w.Write("&amp;@OS=");
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1087, 61, false });
            
            #line 26 "/Widgets/OSOverview.aspx"
                                                                                      // The @OS value is URL-encoded from the raw
                                                                                      // Description, without RemoveJunk, so it carries the
                                                                                      // text exactly as stored.
                                                                                      @__w.Write(System.Web.HttpUtility.UrlEncode(i["Description"].ToString())); 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1148, 22, true });
            
            #line 27 "/Widgets/OSOverview.aspx"
                                 @__w.Write("\">\r\n                  ");
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1170, 58, false });
            
            #line 28 "/Widgets/OSOverview.aspx"
                         // Visible link text is the RemoveJunk result, HTML-encoded so that & or <
                         // in a name displays literally.
                         @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.RemoveJunk(i["Description"].ToString()))); 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1228, 90, true });
            
            #line 28 "/Widgets/OSOverview.aspx"
                                                                                                                                        @__w.Write("\r\n                </a></td>\r\n              <td align=\"right\" valign=\"top\" class=\"stippel\">");
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1318, 21, false });
            
            #line 30 "/Widgets/OSOverview.aspx"
                                                           // Total is written as returned; this widget keeps no
                                                           // running sums or totals row.
                                                           @__w.Write(System.Web.HttpUtility.HtmlEncode(i["Total"])); 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1339, 34, true });
            
            #line 30 "/Widgets/OSOverview.aspx"
                                                                                                                         @__w.Write("</td>\r\n            </tr>\r\n        ");
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1373, 6, false });
            
            #line 32 "/Widgets/OSOverview.aspx"
                    }
                
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/OSOverview.aspx", 1379, 22, true });
            // The closing tags are always written after the loop and match the opening block
            // written before it.
            @__w.Write("\r\n    </table>\r\n</div>");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
        }
        /// <summary>
        /// Returns null when the tracing assembly cannot be loaded, because throwOnError is false,
        /// which turns both tracing wrappers into no-ops.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type tracesClass = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((tracesClass != null)) {
                return tracesClass.GetMethod(helperName);
            }
            else {
                return null;
            }
        }
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_osoverview_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.widgets_osoverview_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_osoverview_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.widgets_osoverview_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Both tracing helpers are resolved once per type by static initializers.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = global::ASP.widgets_osoverview_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = global::ASP.widgets_osoverview_aspx.__PageInspector_LoadHelper("EndRenderTracing");
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.widgets_osoverview_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_osoverview_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -842442179;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
