/*
 * Renders the ~/Widgets/WindowsOS.aspx widget as a page class. The first constructor call loads
 * the string resource and file dependencies into static fields, and FrameworkInitialize attaches
 * them to each instance and routes rendering to __Render__control1 through __BuildControlTree. At
 * render time the page turns off client caching, runs a permission check, then queries active
 * assets grouped by operating-system name and service pack. It writes one floating div per row,
 * holding an icon, a report link, the name with an optional SP suffix, and the count. Each output
 * segment sits between Page Inspector begin/end tracing calls, and these do nothing when the
 * tracing helper type cannot be loaded.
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
    
    
    /// <summary>
    /// IReadOnlySessionState derives from IRequiresSessionState, so the page gets session access in
    /// read-only mode; SupportAutoEvents is false, so no Page_Load-style handlers are wired by
    /// name.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_windowsos_aspx : global::System.Web.UI.Page, IReadOnlySessionState, IRequiresSessionState, IHttpHandler {
        
        /// <summary>
        /// The constructor sets this flag after it fills __stringResource and __fileDependencies.
        /// Later instances see true and reuse those static values instead of reading them again.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        /// <summary>
        /// Evaluated once when the type initializes. It is null when the Page Inspector helper type
        /// cannot be resolved, and then every begin-tracing call is skipped.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.widgets_windowsos_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.widgets_windowsos_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_windowsos_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/WindowsOS.aspx";
            // Only the first instance loads the string resource and the one-entry dependency list
            // for the page's own .aspx file; FrameworkInitialize later hands both values to every
            // instance.
            if ((global::ASP.widgets_windowsos_aspx.@__initialized == false)) {
                global::ASP.widgets_windowsos_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/WindowsOS.aspx";
                global::ASP.widgets_windowsos_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_windowsos_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30,000,000 allows about 347 days (30,000,000 /
            // 86,400) before the request may be stopped.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// A direct cast, so a profile of another type throws InvalidCastException on access.
        /// </summary>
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
        /// Sets response content type and encoding, disables view state and event validation, and
        /// applies culture. It replaces normal child-control rendering with a single render
        /// delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.widgets_windowsos_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // From here on, rendering the page calls __Render__control1 with the response writer,
            // so all output comes from that method.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Writes the whole widget. Every Begin call is matched by the next End call, so the spans
        /// nest correctly. Consecutive spans chain: each start is the previous start plus its
        /// length, e.g. 1910 + 25 = 1935.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            object[] parameters = new object[] {
                @__w,
                "/Widgets/WindowsOS.aspx",
                265,
                1127,
                false};
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            	Response.CacheControl = "no-cache";
            	Response.AddHeader("Pragma", "no-cache");
            	Response.Expires = -1;
            	// The permission check comes before any query or output, so nothing is fetched or
            	// written ahead of it.
            	GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
            	
            	System.Data.DataTable dt;
            	// The inner query keeps assets with Assettype -1 and custom State 1, treats a
            	// missing service pack as 0, groups by service pack and OS name, and counts assets
            	// per group, taking the largest OS code. The outer LEFT JOIN adds the display name
            	// (falling back to 'Win ' plus the code) and an image (falling back to
            	// seven10.png). Rows are sorted by Sortorder, with 9999 putting unmatched ones
            	// last. Example: three matching assets sharing one OS name and SP 1 give one row
            	// with Total 3.
            	dt = GARTATRO.DB.ExecuteDataset("SELECT OSCount.OS, OSCount.Servicepack, OSCount.Total, COALESCE (tsysOS.OSname, 'Win ' + OSCount.OS) AS Osname, COALESCE (tsysOS.Image, 'seven10.png') AS image \r\n                                        FROM (SELECT COALESCE (tblAssets.SP, 0) AS Servicepack, MAX(COALESCE (tblAssets.OScode, '0')) AS OS, COUNT(tblAssets.AssetID) AS Total FROM tblAssets \r\n                                        INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID INNER JOIN tsysOS ON tsysOS.OScode = tblassets.OScode WHERE (tblAssets.Assettype = - 1) \r\n                                        AND (tblAssetCustom.State = 1) GROUP BY COALESCE (tblAssets.SP, 0), COALESCE (tsysOS.OSname, '0')) OSCount \r\n                                        LEFT OUTER JOIN tsysOS ON OSCount.OS = tsysOS.OScode ORDER BY COALESCE (tsysOS.Sortorder, 9999)");
            
            // With zero rows, none of the markup is written, not even the surrounding heading
            // resource text; the End at the bottom then closes the span opened at the top.
            if ((dt.Rows.Count != 0)) {
                this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 1392, 269, true });
                // Copies 269 bytes starting at offset 18678 of the page's string resource straight
                // to the output; the resource pointer was set in FrameworkInitialize.
                this.WriteUTF8ResourceString(@__w, 18678, 269, true);
                this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 1661, 78, false });
                // The Begin just before the loop is closed by the first End inside it. The Begin
                // at the end of each pass is closed by the next pass or by the End after the loop.
                foreach (System.Data.DataRow dr in dt.Rows) {
                    this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                    this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 1739, 171, true });
                    @__w.Write("\r\n                                    <div style=\"width: 160px; float:lef" +
                            "t; white-space: nowrap; margin-right: 10px;\">\r\n                                " +
                            "         <img src=\"");
                    this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                    this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 1910, 25, false });
                    // The image URL is built as PathPrefix + "images/" + the HTML-encoded image
                    // column.
                    @__w.Write(GARTATRO.General.PathPrefix());
                    this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                    this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 1935, 7, true });
                    @__w.Write("images/");
                    this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                    this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 1942, 21, false });
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["image"]));
                    this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                    this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 1963, 122, true });
                    @__w.Write("\" width=\"10\" height=\"10\" hspace=\"2\" vspace=\"2\" style=\"float: left;\" " +
                            "/>\r\n                                                  ");
                    this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                    this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 2085, 128, false });
                    // The comparison ignores case, so "Not Scanned" also takes the else branch.
                    // That branch links to a fixed report URL with OS "Not scanned" and SP 0.
                    if ((dr["OSName"].ToString().ToLowerInvariant() != "not scanned")) {
                        this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                        this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 2213, 101, true });
                        @__w.Write("<a style=\"float: left;\" href=\"report.aspx?det=Web50GetOSSP&amp;t" +
                                "itle=Computers with operating system ");
                        this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                        this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 2314, 56, false });
                        // UrlEncode turns spaces into '+', so an OS name of "Windows 7" appears as
                        // "Windows+7" in both the title and the @OS parameter.
                        @__w.Write(System.Web.HttpUtility.UrlEncode(dr["OSName"].ToString()));
                        this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                        this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 2370, 9, true });
                        @__w.Write("&amp;@OS=");
                        this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                        this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 2379, 56, false });
                        @__w.Write(System.Web.HttpUtility.UrlEncode(dr["OSName"].ToString()));
                        this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                        this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 2435, 9, true });
                        @__w.Write("&amp;@SP=");
                        this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                        this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 2444, 61, false });
                        // Servicepack is COALESCEd to 0 in the query, so this parameter is never
                        // empty for rows from it.
                        @__w.Write(System.Web.HttpUtility.UrlEncode(dr["Servicepack"].ToString()));
                        this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                        this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 2505, 2, true });
                        @__w.Write("\">");
                        this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                        // This span, or the one opened in the else branch, stays open until the
                        // End that follows the if/else.
                        this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 2507, 121, false });
                    }
                    else {
                        this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                        this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 2628, 30, true });
                        // Unlike the link above, this href starts with PathPrefix.
                        @__w.Write("<a style=\"float: left;\" href=\"");
                        this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                        this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 2658, 25, false });
                        @__w.Write(GARTATRO.General.PathPrefix());
                        this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                        this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 2683, 162, true });
                        @__w.Write("report.aspx?det=Web50GetOSSP&amp;title=Computers with operating system " +
                                "not scanned&amp;@OS=Not%20scanned&amp;@SP=0\">\r\n                               " +
                                "             ");
                        this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                        this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 2845, 6, false });
                    }
                    this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                    this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 2851, 22, false });
                    // The query names this column Osname. DataRow lookup by name falls back to a
                    // case-insensitive match, so "OSName" resolves to it.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["OSName"]));
                    this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                    this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 2873, 167, false });
                    // The suffix is shown only for a non-zero, non-empty value. Servicepack 2
                    // gives " SP2", while 0 shows the bare name. DBNull converts to "" and is also
                    // skipped.
                    if (((dr["Servicepack"].ToString() != "0") 
                                && (dr["Servicepack"].ToString() != ""))) {
                        this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                        this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 3040, 3, true });
                        @__w.Write(" SP");
                        this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                        this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 3043, 27, false });
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Servicepack"]));
                        this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                        this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 3070, 6, false });
                    }
                    this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                    this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 3076, 82, true });
                    // Closes the link and opens the bold, right-floated element that holds the
                    // asset count.
                    @__w.Write(" :</a> <b style=\"float: right;\">\r\n                                       " +
                            "         ");
                    this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                    this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 3158, 21, false });
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Total"]));
                    this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                    this.@__PageInspector_BeginRenderTracing(new object[] { @__w, "/Widgets/WindowsOS.aspx", 3179, 90, true });
                    @__w.Write("</b>&nbsp;\r\n\r\n                                    </div>\r\n                " +
                            "                ");
                    this.@__PageInspector_EndRenderTracing(new object[] { @__w });
                    // Left open on purpose: the next pass's first End, or the End right after the
                    // loop, closes it.
                    parameters = new object[] {
                        @__w,
                        "/Widgets/WindowsOS.aspx",
                        3269,
                        7,
                        false};
                    this.@__PageInspector_BeginRenderTracing(parameters);
                }
                parameters = new object[] {
                    @__w};
                this.@__PageInspector_EndRenderTracing(parameters);
                parameters = new object[] {
                    @__w,
                    "/Widgets/WindowsOS.aspx",
                    3276,
                    278,
                    true};
                this.@__PageInspector_BeginRenderTracing(parameters);
                // Writes the closing markup block: 278 bytes from offset 18947 of the string
                // resource. The offset is the previous block's offset plus its length (18678 +
                // 269).
                this.WriteUTF8ResourceString(@__w, 18947, 278, true);
                parameters = new object[] {
                    @__w};
                this.@__PageInspector_EndRenderTracing(parameters);
                parameters = new object[] {
                    @__w,
                    "/Widgets/WindowsOS.aspx",
                    3554,
                    5,
                    false};
                this.@__PageInspector_BeginRenderTracing(parameters);
            }
            // Closes the span opened at 214, or the one from the top when there were no rows.
            parameters = new object[] {
                @__w};
            this.@__PageInspector_EndRenderTracing(parameters);
        }
        
        /// <summary>
        /// Type.GetType is called with throwOnError false, so a missing tracing assembly gives null
        /// instead of an exception. The lookup then returns null and tracing is disabled for the
        /// life of the type.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the helper as a static method (null target) with the caller's array. It does
        /// nothing when the helper was not found.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_windowsos_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.widgets_windowsos_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_windowsos_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.widgets_windowsos_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// The order matters. The string resource pointer must be set before rendering calls
        /// WriteUTF8ResourceString. __BuildControlTree installs the render delegate and response
        /// settings. The file dependencies loaded by the constructor are then attached, and request
        /// validation is switched on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.widgets_windowsos_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_windowsos_aspx.@__fileDependencies);
            // ValidateInput flags the request's form, query string and cookie collections so they
            // are checked for dangerous content when they are read.
            this.Request.ValidateInput();
        }
        /// <summary>
        /// Returns a fixed constant instead of computing a hash from the type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1225848638;
        }
        /// <summary>
        /// Simply forwards to the base Page pipeline.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
