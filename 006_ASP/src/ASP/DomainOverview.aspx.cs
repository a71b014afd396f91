/*
 * Renders a dashboard widget that lists, for each domain, how many active assets of one type have
 * an operating-system record and how many lack one, and then a totals row. The constructor caches
 * the page's string resource and file dependencies once per type. FrameworkInitialize wires them
 * in and installs __Render__control1 as the render delegate. Rendering sends no-cache headers,
 * runs the role check, queries the database and writes the table. Page Inspector tracing calls
 * surround every written block and do nothing when the tracing assembly cannot be loaded. When the
 * query returns no rows, the widget writes nothing at all.
 */
namespace ASP
{
    using System;
    using System.Data;
    using GARTATRO;
    using System.Web;
    
    
    /// <summary>
    /// widgets_domainoverview_aspx is Page
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_domainoverview_aspx : global::GARTATRO.BaseControl, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// The first constructor call sets this, so the string resource and dependency list below
        /// are read once and shared by every later instance of this page type.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the page's static markup bytes. SetStringResourcePointer points the page at them,
        /// and WriteUTF8ResourceString copies ranges out of them during rendering.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped dependency on the .aspx file, added to each instance in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public widgets_domainoverview_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/DomainOverview.aspx";
            if ((global::ASP.widgets_domainoverview_aspx.__initialized == false)) {
                global::ASP.widgets_domainoverview_aspx.__stringResource = this.ReadStringResource();
                global::ASP.widgets_domainoverview_aspx.__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/Widgets/DomainOverview.aspx"});
                global::ASP.widgets_domainoverview_aspx.__initialized = true;
            }
            // Sets the request time limit, in seconds, to a very large value on every instance, so
            // a slow query or render is not cut off; ASP.NET applies this only when debug
            // compilation is off.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Typed view of the current request's profile; the cast throws InvalidCastException if the
        /// profile object is not a DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops handlers named like Page_Load from being wired up automatically,
        /// so all the work happens in the render delegate.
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
        private void @__BuildControlTree(global::ASP.widgets_domainoverview_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the response body. Literal markup alternates with values from each row, and two
        /// running sums, total and notok, are kept across the loop for the totals row.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            
            #line 1 "/Widgets/DomainOverview.aspx"
            
            #line default
            #line hidden
            // Each Begin/End tracing pair wraps exactly one written block and must stay balanced
            // around it; the final flag marks whether the block is literal markup.
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 266, 758, false });
            
            #line 2 "/Widgets/DomainOverview.aspx"
            this.Response.CacheControl = "no-cache";
            
            #line default
            #line hidden
            
            #line 3 "/Widgets/DomainOverview.aspx"
            this.Response.AddHeader("Pragma", "no-cache");
            
            #line default
            #line hidden
            
            #line 4 "/Widgets/DomainOverview.aspx"
            this.Response.Expires = -1;

            #line default
            #line hidden
            
            #line 5 "/Widgets/DomainOverview.aspx"
             // The permission check comes before the query and before any markup is written.
             GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement); 
            
            #line default
            #line hidden
            
            #line 6 "/Widgets/DomainOverview.aspx"
            
                // total sums the Good column over all domains. notok sums All minus Good, the
                // assets without an operating-system row.
                int total = 0;
                int notok = 0;
                // Keeps assets of type -1 that have a custom record with State = 1. COUNT(OSID)
                // counts only assets whose left join found an operating-system row, while
                // COUNT(AssetID) counts all of them, so All minus Good is the number lacking one.
                // Rows come back sorted by domain.
                DataTable dt = DB.GetDataFromCache(false, 30, "widget50domainoverview", "SELECT tblAssets.Domain, COUNT(tblOperatingsystem.OSID) AS Good, COUNT(tblAssets.AssetID) AS [All] FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID LEFT OUTER JOIN tblOperatingsystem ON tblAssets.AssetID = tblOperatingsystem.AssetID WHERE (tblAssets.Assettype = - 1) AND (tblAssetCustom.State = 1) GROUP BY tblAssets.Domain ORDER BY tblAssets.Domain");
                // With zero rows, the static block, the rows and the totals row are all skipped.
                // The closing brace of this if comes after the closing div near the end.
                if (dt.Rows.Count > 0)
                {
                  

            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 1024, 553, true });
            
            #line 16 "/Widgets/DomainOverview.aspx"
                      // Copies a fixed block of static markup from the string resource set up in
                      // FrameworkInitialize. It is written once, before the row loop.
                      this.WriteUTF8ResourceString(@__w, 13938, 553, true); 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 1577, 61, false });
            
            #line 16 "/Widgets/DomainOverview.aspx"
                                                                      
                    // One table row per domain, in the query's sort order.
                    foreach (DataRow i in dt.Rows)
                    {

                    
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 1638, 126, true });
            // Starts a link to report.aspx. Both the title and the @domain parameter written below
            // are filled with the same domain value.
            @__w.Write("\r\n        <tr>\r\n            <td align=\"left\">\r\n                <a href=\"report.aspx?det=We" +
                    "b50getdomain&amp;title=Computers in ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 1764, 65, false });
            
            #line 22 "/Widgets/DomainOverview.aspx"
                                                                                                // The domain goes through MakeTextok and then
                                                                                                // UrlEncode, because it lands in a query string
                                                                                                // inside the href; for example, a domain "CORP LAB"
                                                                                                // is written as CORP+LAB.
                                                                                                @__w.Write(System.Web.HttpUtility.UrlEncode(GARTATRO.General.MakeTextok(i["Domain"])));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 1829, 13, true });
                               // The ampersand is written as &amp; because it sits inside the href
                               // attribute.
                               @__w.Write("&amp;@domain=");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 1842, 65, false });
            
            #line 22 "/Widgets/DomainOverview.aspx"
                                                                                                                                                                @__w.Write(System.Web.HttpUtility.UrlEncode(GARTATRO.General.MakeTextok(i["Domain"])));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 1907, 24, true });
                               @__w.Write("\">\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 1931, 42, false });
            
            #line 23 "/Widgets/DomainOverview.aspx"
                          // The same value is HTML-encoded for the visible link text, so
                          // characters such as < or & display literally.
                          @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.MakeTextok(i["Domain"]))); 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 1973, 73, true });
            
            #line 23 "/Widgets/DomainOverview.aspx"
                                                                                                             @__w.Write("</a>\r\n            </td>\r\n            <td align=\"right\">\r\n                ");
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2046, 24, false });
            
            #line 25 "/Widgets/DomainOverview.aspx"
                      // The int cast works because SQL COUNT returns int. The key "good" finds the
                      // Good column because DataRow column lookup ignores case when only one
                      // column matches.
                      @__w.Write((int)i["good"]); 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2070, 18, true });
            @__w.Write("\r\n                ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2088, 38, false });
            
            #line 26 "/Widgets/DomainOverview.aspx"
                      // Only Good is added, so the totals row shows assets that have an
                      // operating-system row, not all assets.
                      total += (int)i["good"]; 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2126, 80, true });
            @__w.Write("\r\n            </td>\r\n         \r\n            <td align=\"right\">\r\n                ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2206, 74, false });
            
            #line 29 "/Widgets/DomainOverview.aspx"
                     // Only a positive difference goes in the rred span: All = 12 and Good = 9
                     // writes a highlighted 3, while All = Good writes a plain 0.
                     if ((int)i["all"] - (int)i["good"] > 0)
                        {
                
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2280, 59, true });
            @__w.Write("\r\n                <span class=\"rred\">\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2339, 44, false });
            
            #line 31 "/Widgets/DomainOverview.aspx"
                @__w.Write((int)i["all"] - (int)i["good"]); 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2383, 25, true });
            @__w.Write("</span>\r\n                ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2408, 71, false });
            
            #line 32 "/Widgets/DomainOverview.aspx"
                        }
                        else
                        { 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2497, 8, false });
            
            #line 33 "/Widgets/DomainOverview.aspx"
                 @__w.Write(0); 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2505, 18, true });
            @__w.Write("\r\n                ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2523, 86, false });
            
            #line 34 "/Widgets/DomainOverview.aspx"
                        } 
            
            #line default
            #line hidden
            
            #line 34 "/Widgets/DomainOverview.aspx"
                         // This runs after either branch; in the example above notok grows by 3,
                         // and for a fully covered domain it grows by 0.
                         notok += (int)i["all"] - (int)i["good"]; 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2609, 44, true });
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2653, 6, false });
            
            #line 37 "/Widgets/DomainOverview.aspx"
                    }
                
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2659, 207, true });
            // The totals row follows the loop but sits inside the same if, so it appears only when
            // at least one domain was returned.
            @__w.Write("\r\n        <tr>\r\n            <td align=\"left\" class=\"toplijntje\">\r\n                <b>Total</b>\r" +
                    "\n            </td>\r\n            <td align=\"right\" class=\"toplijntje\">\r\n                <b>\r\n            " +
                    "        ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2866, 11, false });
            
            #line 48 "/Widgets/DomainOverview.aspx"
                           @__w.Write(System.Web.HttpUtility.HtmlEncode(total)); 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 2877, 129, true });
            @__w.Write("</b>\r\n            </td>\r\n          \r\n            <td align=\"right\" class=\"toplijntje\">\r" +
                    "\n                <b>\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 3006, 47, false });
            
            #line 51 "/Widgets/DomainOverview.aspx"
                            // The missing total is highlighted only when nonzero. Otherwise the
                            // else branch writes notok, which is then 0, without the span.
                            if (notok != 0)
                            {
                
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 3053, 67, true });
            @__w.Write("\r\n                    <span class=\"rred\">\r\n                        ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 3120, 12, false });
            
            #line 53 "/Widgets/DomainOverview.aspx"
                       @__w.Write(System.Web.HttpUtility.HtmlEncode(notok)); 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 3132, 29, true });
            @__w.Write("</span>\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 3161, 61, false });
            
            #line 54 "/Widgets/DomainOverview.aspx"
                }
                else
                {

                
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 3244, 12, false });
            
            #line 56 "/Widgets/DomainOverview.aspx"
               @__w.Write(System.Web.HttpUtility.HtmlEncode(notok)); 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 3256, 22, true });
            @__w.Write("\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 3278, 6, false });
            
            #line 57 "/Widgets/DomainOverview.aspx"
                                                                     } 
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 3284, 80, true });
            // Closes the table and its wrapping div; this too is inside the row-count if.
            @__w.Write("\r\n                </b>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/DomainOverview.aspx", 3364, 6, false });
            
            #line 61 "/Widgets/DomainOverview.aspx"
                }  
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
        }
        /// <summary>
        /// Looks up the Page Inspector tracing type by its assembly-qualified name with
        /// throwOnError false, so a missing assembly yields null instead of an exception. GetMethod
        /// also returns null when the named method is absent.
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
        /// <summary>
        /// Invokes the static tracing method through reflection only when it was found; otherwise
        /// each call costs just a null check.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_domainoverview_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.widgets_domainoverview_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_domainoverview_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.widgets_domainoverview_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Static initializers resolve both helpers once per type, when the class is first used.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = global::ASP.widgets_domainoverview_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = global::ASP.widgets_domainoverview_aspx.__PageInspector_LoadHelper("EndRenderTracing");
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.widgets_domainoverview_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_domainoverview_aspx.__fileDependencies);
            // Turns on ASP.NET request validation, so later reads of form, query-string or cookie
            // values throw if they hold markup-like content.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -950543551;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
