/*
 * Renders an HTML widget that counts active assets per operating system and service pack and links
 * each count to a report page. On first construction the constructor caches the page's static
 * markup resource and file dependency in static fields. FrameworkInitialize hands those cached
 * values to the page, then __BuildControlTree registers __Render__control1 as the render delegate.
 * That delegate disables caching, checks the user's permission, runs one grouped SQL query and
 * writes one block per result row. Every markup segment is wrapped in a pair of tracing calls that
 * only have an effect when the tracing helper type can be loaded.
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
    using System.Xml.XPath;
    using GARTATRO;
    
    /// <summary>
    /// Page handler for the widget. It takes read-only session state, so the request can read
    /// session values but not store them. All of its output comes from the render delegate, not
    /// from child controls.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_windowsos_aspx : global::GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        /// <summary>
        /// Set after the first constructor run so that the string resource and file dependencies
        /// are loaded once and then shared by every instance.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Static markup for the page, read once and passed to SetStringResourcePointer for each
        /// instance. WriteUTF8ResourceString later writes slices of it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the page's own virtual path, kept for AddWrappedFileDependencies.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the virtual path on each instance, but fills the shared statics only on the first
        /// run. FrameworkInitialize reads those statics, so it depends on this constructor having
        /// run once.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_windowsos_aspx() {
            string[] dependencies;
            // Assigned before the static block so that ReadStringResource and
            // GetWrappedFileDependencies can resolve against this page.
            this.AppRelativeVirtualPath = "~/Widgets/WindowsOS.aspx";
            if ((ASP.widgets_windowsos_aspx.@__initialized == false)) {
                ASP.widgets_windowsos_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/WindowsOS.aspx";
                ASP.widgets_windowsos_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.widgets_windowsos_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, and this value is applied on every
            // construction, not only the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Typed access to the request's profile, cast to DefaultProfile. This page never reads it.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops the base class from auto-binding Page_ handler methods by name, so
        /// no such handlers run for this page.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Typed access to the application object, cast to global_asax. This page never reads it.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Sets response-level options and installs the render delegate. It creates no child
        /// controls, so rendering consists only of the delegate's direct writes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(widgets_windowsos_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Runs before the render delegate is attached, so culture-dependent formatting is
            // settled before any output is produced.
            this.InitializeCulture();
            // From here on, rendering this page calls __Render__control1 in place of rendering a
            // control collection.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole widget. It sets no-cache headers, checks permission, runs the query,
        /// and writes the rows block only when at least one row exists. The closing static markup
        /// is written in every case. Each Begin/End tracing pair wraps exactly one written segment.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            System.Data.DataTable OSCount;
            // Each Begin call passes its argument array to the tracing helper unchanged and must
            // be matched by an End call before the next Begin.
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/WindowsOS.aspx",
                        265,
                        1127,
                        false});
            
            #line 4 "..\..\..\Widgets\WindowsOS.aspx"
this.Response.CacheControl = "no-cache"; 

#line default
#line hidden
            
            #line 5 "..\..\..\Widgets\WindowsOS.aspx"
this.Response.AddHeader("Pragma", "no-cache"); 

#line default
#line hidden
            
            #line 6 "..\..\..\Widgets\WindowsOS.aspx"
// A value of -1 marks the response as already expired.
this.Response.Expires = -1; 

#line default
#line hidden
            
            #line 8 "..\..\..\Widgets\WindowsOS.aspx"
// The permission check runs before the query, so a caller who fails it never triggers the database
// work below.
GARTATRO.User.Current().CheckRoleRedirect(((GARTATRO.Enums.Permission)(1))); 

#line default
#line hidden
            // The inner query filters assets with Assettype = -1 and State = 1. It groups them by
            // service pack (NULL becomes 0) and by OS name, and takes MAX(OScode) per group as OS.
            // The outer LEFT JOIN finds the display name and image. If no tsysOS row matches,
            // Osname becomes 'Win ' + OS and image becomes 'seven10.png'. Rows whose Sortorder is
            // NULL sort as 9999, which puts them after every listed OS. For example, two assets
            // with SP NULL and one with SP 1 under the same OS give two rows, with Servicepack 0
            // (Total 2) and Servicepack 1 (Total 1).
            OSCount = global::GARTATRO.DB.ExecuteDataset(@"SELECT OSCount.OS, OSCount.Servicepack, OSCount.Total, COALESCE (tsysOS.OSname, 'Win ' + OSCount.OS) AS Osname, COALESCE (tsysOS.Image, 'seven10.png') AS image 
                                        FROM (SELECT COALESCE (tblAssets.SP, 0) AS Servicepack, MAX(COALESCE (tblAssets.OScode, '0')) AS OS, COUNT(tblAssets.AssetID) AS Total FROM tblAssets 
                                        INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID INNER JOIN tsysOS ON tsysOS.OScode = tblassets.OScode WHERE (tblAssets.Assettype = - 1) 
                                        AND (tblAssetCustom.State = 1) GROUP BY COALESCE (tblAssets.SP, 0), COALESCE (tsysOS.OSname, '0')) OSCount 
                                        LEFT OUTER JOIN tsysOS ON OSCount.OS = tsysOS.OScode ORDER BY COALESCE (tsysOS.Sortorder, 9999)");
            // With zero rows, the header markup and the loop are skipped entirely, but the closing
            // markup after the if is still written.
            if ((OSCount.Rows.Count != 0)) {
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/WindowsOS.aspx",
                            1392,
                            269,
                            true});
                // Writes a fixed block of header markup taken from the shared string resource.
                this.WriteUTF8ResourceString(@__w, 18652, 269, true);
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/WindowsOS.aspx",
                            1661,
                            78,
                            false});
                // One floated 160px-wide div per row. Rows are written in the query's ORDER BY
                // order.
                foreach (System.Data.DataRow row in OSCount.Rows) {
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                1739,
                                171,
                                true});
                    // Opens the div and the img src attribute. The path prefix, "images/" and the
                    // encoded image name complete that attribute.
                    @__w.Write("\r\n                                    <div style=\"width: 160px; float:left; white-space: nowrap; margin-right: 10" +
                            "px;\">\r\n                                         <img src=\"");
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                1910,
                                25,
                                false});
                    
                    #line 28 "..\..\..\Widgets\WindowsOS.aspx"
 // PathPrefix goes in front of the image path so the link resolves from wherever the page is
 // served.
 @__w.Write(GARTATRO.General.PathPrefix()); 

#line default
#line hidden
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                1935,
                                7,
                                true});
                    @__w.Write("images/");
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                1942,
                                21,
                                false});
                    
                    #line 28 "..\..\..\Widgets\WindowsOS.aspx"
 // The image name is HTML-encoded because it sits inside a quoted attribute.
 @__w.Write(HttpUtility.HtmlEncode(row["image"])); 

#line default
#line hidden
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                1963,
                                122,
                                true});
                    @__w.Write("\" width=\"10\" height=\"10\" hspace=\"2\" vspace=\"2\" style=\"float: left;\" />\r\n    " +
                            "                                              ");
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                2085,
                                128,
                                false});
                    
                    #line 29 "..\..\..\Widgets\WindowsOS.aspx"
                                                    // The comparison is case-insensitive through
                                                    // ToLowerInvariant, so both "Not scanned" and "NOT
                                                    // SCANNED" take the else branch. DataRow lookup by
                                                    // "OSName" finds the query's "Osname" column,
                                                    // because DataTable column name lookup falls back to
                                                    // a case-insensitive match.
                                                    if (row["OSName"].ToString().ToLowerInvariant() != "not scanned") {
                    
#line default
#line hidden
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                2213,
                                101,
                                true});
                    // Starts a report link. The title and the @OS and @SP query values are
                    // appended below, and the link text closes after the service pack suffix.
                    @__w.Write("<a style=\"float: left;\" href=\"report.aspx?det=Web50GetOSSP&amp;title=Computer" +
                            "s with operating system ");
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                2314,
                                56,
                                false});
                    
                    #line 30 "..\..\..\Widgets\WindowsOS.aspx"
 // UrlEncode turns spaces into '+', so a name such as "Win 10" appears in the title as "Win+10".
 @__w.Write(HttpUtility.UrlEncode(row["OSName"].ToString())); 

#line default
#line hidden
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                2370,
                                9,
                                true});
                    @__w.Write("&amp;@OS=");
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                2379,
                                56,
                                false});
                    
                    #line 30 "..\..\..\Widgets\WindowsOS.aspx"
                        // The @OS value is the same URL-encoded OS name used in the title, not the
                        // OS column from the query.
                        @__w.Write(HttpUtility.UrlEncode(row["OSName"].ToString())); 

#line default
#line hidden
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                2435,
                                9,
                                true});
                    @__w.Write("&amp;@SP=");
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                2444,
                                61,
                                false});
                    
                    #line 30 "..\..\..\Widgets\WindowsOS.aspx"
                                                                                                                // @SP carries the service pack number from the
                                                                                                                // query, which the SQL has already coalesced from
                                                                                                                // NULL to 0.
                                                                                                                @__w.Write(HttpUtility.UrlEncode(row["Servicepack"].ToString())); 

#line default
#line hidden
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                2505,
                                2,
                                true});
                    @__w.Write("\">");
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                2507,
                                121,
                                false});
                }
                else {
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                2628,
                                30,
                                true});
                    // For the "not scanned" row the href starts with PathPrefix and is followed by
                    // a fixed query string.
                    @__w.Write("<a style=\"float: left;\" href=\"");
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                2658,
                                25,
                                false});
                    
                    #line 32 "..\..\..\Widgets\WindowsOS.aspx"
 @__w.Write(GARTATRO.General.PathPrefix()); 

#line default
#line hidden
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                2683,
                                162,
                                true});
                    // This branch uses fixed title, OS and SP values instead of row data, and its
                    // @SP is always 0.
                    @__w.Write("report.aspx?det=Web50GetOSSP&amp;title=Computers with operating system not sc" +
                            "anned&amp;@OS=Not%20scanned&amp;@SP=0\">\r\n                                            ");
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/WindowsOS.aspx",
                                2845,
                                6,
                                false});
                }
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/WindowsOS.aspx",
                            2851,
                            22,
                            false});
                
                #line 34 "..\..\..\Widgets\WindowsOS.aspx"
 // Both branches share this link text. Starting here, the OS name, the optional service pack
 // suffix, the colon and the count are written for every row.
 @__w.Write(HttpUtility.HtmlEncode(row["OSName"])); 

#line default
#line hidden
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/WindowsOS.aspx",
                            2873,
                            167,
                            false});
                
                #line 34 "..\..\..\Widgets\WindowsOS.aspx"
                              // The suffix is shown only for a non-zero, non-empty service pack.
                              // For example, 1 renders " SP1" and 0 renders nothing. Because of
                              // the SQL COALESCE, a NULL service pack arrives as 0 and is hidden
                              // as well.
                              if (row["Servicepack"].ToString() != "0" && row["Servicepack"].ToString() != "") { 

#line default
#line hidden
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/WindowsOS.aspx",
                            3040,
                            3,
                            true});
                // A leading space separates the suffix from the OS name.
                @__w.Write(" SP");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/WindowsOS.aspx",
                            3043,
                            27,
                            false});
                
                #line 34 "..\..\..\Widgets\WindowsOS.aspx"
                                                            @__w.Write(HttpUtility.HtmlEncode(row["Servicepack"])); 

#line default
#line hidden
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/WindowsOS.aspx",
                            3070,
                            6,
                            false});
                
                #line 34 "..\..\..\Widgets\WindowsOS.aspx"
                                                                                              } 

#line default
#line hidden
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/WindowsOS.aspx",
                            3076,
                            82,
                            true});
                // Closes the link and opens a right-floated bold element for the count.
                @__w.Write(" :</a> <b style=\"float: right;\">\r\n                                                ");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/WindowsOS.aspx",
                            3158,
                            21,
                            false});
                
                #line 35 "..\..\..\Widgets\WindowsOS.aspx"
                                                            // Total is the COUNT of matching assets for this OS
                                                            // and service pack group.
                                                            @__w.Write(HttpUtility.HtmlEncode(row["Total"])); 

#line default
#line hidden
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/WindowsOS.aspx",
                            3179,
                            90,
                            true});
                // Closes the count and the row's div.
                @__w.Write("</b>&nbsp;\r\n\r\n                                    </div>\r\n        " +
                        "                        ");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/WindowsOS.aspx",
                            3269,
                            7,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/WindowsOS.aspx",
                        3276,
                        278,
                        true});
            // Writes the closing static markup from the shared resource. This happens after the if
            // block, so it appears even when the query returns no rows.
            this.WriteUTF8ResourceString(@__w, 18921, 278, true);
            __PageInspector_EndRenderTracing(new object[] {
                        @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/WindowsOS.aspx",
                        3554,
                        5,
                        false});
            
            #line 51 "..\..\..\Widgets\WindowsOS.aspx"
                      
            }

#line default
#line hidden
            // Closes the last tracing segment opened above, which keeps Begin and End calls
            // balanced.
            __PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// Resolves a static method of the tracing helper type by reflection. Because the lookup
        /// uses throwOnError false, a missing assembly or type returns null rather than throwing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Visu" +
                    "alStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKe" +
                    "yToken=b03f5f7f11d50a3a", false, false);
            // The null check keeps a missing helper type from throwing. A helper name that does
            // not exist on the type also ends up as null here.
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Calls the helper as a static method, passing the argument array through unchanged. When
        /// the method was not resolved, the call does nothing.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((ASP.widgets_windowsos_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.widgets_windowsos_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.widgets_windowsos_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                ASP.widgets_windowsos_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Runs during request processing, after the constructor. It attaches the cached resource
        /// and dependencies to this instance and builds the render setup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Gives this instance the shared static markup. WriteUTF8ResourceString reads its
            // offsets from this resource.
            this.SetStringResourcePointer(ASP.widgets_windowsos_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Ties the page to its own source file using the static value prepared in the
            // constructor.
            this.AddWrappedFileDependencies(ASP.widgets_windowsos_aspx.@__fileDependencies);
            // Enables request validation for the request values that are read after this point.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1225848638;
        }
        
        /// <summary>
        /// Passes the request to the base Page pipeline, which calls FrameworkInitialize and then
        /// renders through the installed delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Both tracing methods are resolved once, when the type is initialized, and shared by
        /// every instance and render. If they resolve to null, every tracing call in this class
        /// does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
