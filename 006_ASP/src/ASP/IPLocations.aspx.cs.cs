/*
 * Renders an HTML widget that lists IP locations with a count of assets in state 1 that have a
 * non-empty IP address. Two queries split the data: named locations, and "undefined" ones whose
 * LocationID is -1 or whose name is empty. The constructor fills shared static state (string
 * resource and file dependencies) once, and FrameworkInitialize hands that state to the instance
 * and installs the render delegate. All output is then written as text by the render delegate.
 * Each written chunk is wrapped in paired Begin/End tracing calls, which do nothing when the
 * tracing helper type cannot be loaded.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace ASP {
    /// <summary>
    /// Request handler for the widget. It takes read-only session access, so the handler can read
    /// session values but is not given write access to the session.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_iplocations_aspx : global::GARTATRO.BaseControl, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the first instance has filled the two shared statics below, so later instances
        /// skip the resource and dependency lookups.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the string resource that the render method reads fixed markup from, through
        /// WriteUTF8ResourceString offsets; it is attached to each instance in FrameworkInitialize.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped file dependencies of the widget's markup file, built once and added to each
        /// instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the app-relative path before the statics are built, so the resource and dependency
        /// lookups that follow have a path to work from.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_iplocations_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/IPLocations.aspx";
            // Only the first constructed instance takes this branch; the flag is set last, after
            // both statics hold their values.
            if ((global::ASP.widgets_iplocations_aspx.@__initialized == false)) {
                global::ASP.widgets_iplocations_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/IPLocations.aspx";
                global::ASP.widgets_iplocations_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_iplocations_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 allows about 347 days (30000000 / 86400 ≈
            // 347.2), which leaves the two queries and the rendering effectively unbounded in
            // time.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Typed view of the request's profile; the cast throws InvalidCastException if the context
        /// profile is of another type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false turns off name-based wiring of page event handlers, so a method such as
        /// Page_Load would not run unless it is attached explicitly.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Typed access to the application object for this request; like Profile, the cast fails if
        /// the instance is not of that type.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Configures the response and installs the render delegate; called from
        /// FrameworkInitialize on the instance itself.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.widgets_iplocations_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are both off, so the widget's output carries no
            // hidden state fields and postbacks are not checked against rendered controls.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Culture is set before the render delegate is attached, so any culture-dependent
            // formatting during rendering uses it.
            this.InitializeCulture();
            // From here on, the widget's markup is produced only by __Render__control1; no child
            // controls are added.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Runs the permission check and both queries, then writes the markup. Nothing is written
        /// unless at least one named location exists. When some exist, any "Undefined" rows come
        /// first, then a separator, then the named rows, then an optional config link.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // Both tables have the columns IPLocation and Total, one row per distinct location
            // name.
            System.Data.DataTable valid;
            DataTable invalid;
            // Every Begin below is closed by exactly one End before the next Begin, on every
            // branch. For example, when valid is empty, the End at the method's close closes this
            // first Begin. New output chunks must keep this pairing.
            __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/IPLocations.aspx",
                        265,
                        1785,
                        false});
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            // The WebsiteAccess check runs before either query touches the database.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
            // Counts assets in state 1 with a non-empty, non-null IPAddress, per location name,
            // excluding LocationID -1 and empty names. Because it groups by name, two LocationIDs
            // sharing the name "HQ" give one "HQ" row whose Total is their sum. A NULL IPLocation
            // fails both `<> ''` and `= ''`, so such assets fall into neither this list nor the
            // undefined one.
            valid = GARTATRO.DB.ExecuteDataset(@"SELECT tsysIPLocations.IPLocation, COUNT(tblAssets.AssetID) AS Total FROM tblAssets JOIN
                                                tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID JOIN
                                                tsysIPLocations ON tblAssets.LocationID = tsysIPLocations.LocationID
                                                WHERE (tblAssetCustom.State = 1) AND (tblAssets.IPAddress <> '') AND (tblAssets.IPAddress IS NOT NULL) AND tsysIPLocations.LocationID <> -1 AND tsysIPLocations.IPLocation <> ''
                                                GROUP BY tsysIPLocations.IPLocation
                                                ORDER BY tsysIPLocations.IPLocation");
            // Same asset filter as the query above, but keeps only locations with ID -1 or an
            // empty name. Grouping by name can still yield several rows, e.g. an ID -1 location
            // named "X" and another with an empty name give two rows.
            invalid = GARTATRO.DB.ExecuteDataset(@"SELECT tsysIPLocations.IPLocation, COUNT(tblAssets.AssetID) AS Total FROM tblAssets JOIN
                                                tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID JOIN
                                                tsysIPLocations ON tblAssets.LocationID = tsysIPLocations.LocationID
                                                WHERE (tblAssetCustom.State = 1) AND (tblAssets.IPAddress <> '') AND (tblAssets.IPAddress IS NOT NULL) AND (tsysIPLocations.LocationID = -1 OR tsysIPLocations.IPLocation = '')
                                                GROUP BY tsysIPLocations.IPLocation
                                                ORDER BY tsysIPLocations.IPLocation");
            // When there are no named locations, nothing is rendered at all, even if undefined
            // rows exist.
            if ((valid.Rows.Count > 0)) {
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/IPLocations.aspx",
                            2050,
                            45,
                            true});
                @__w.Write("\r\n    <div class=\"dragbox-content\">\r\n        ");
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                __PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/IPLocations.aspx",
                            2095,
                            46,
                            false});
                // The "Undefined" table appears only when at least one undefined group was found.
                if ((invalid.Rows.Count > 0)) {
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/IPLocations.aspx",
                                2141,
                                111,
                                true});
                    @__w.Write("\r\n            <table class=\"iploctable\" width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\r\n            ");
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/IPLocations.aspx",
                                2252,
                                59,
                                false});
                    // Every row here is labelled "Undefined" in the link text, whatever its stored
                    // name; its actual name is passed only in the link.
                    foreach (System.Data.DataRow dr in invalid.Rows) {
                        __PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/IPLocations.aspx",
                                    2311,
                                    297,
                                    true});
                        // Writes the fixed row markup from the string resource at a given offset
                        // and length. The following lines fill in the link's query value.
                        this.WriteUTF8ResourceString(@__w, 13370, 297, true);
                        __PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/IPLocations.aspx",
                                    2608,
                                    57,
                                    false});
                        // URL-encodes the name because it goes into a link's query string; for
                        // example, "Main Office" becomes "Main+Office". An empty name writes
                        // nothing.
                        @__w.Write(HttpUtility.UrlEncode(dr["iplocation"].ToString()));
                        __PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/IPLocations.aspx",
                                    2665,
                                    94,
                                    true});
                        // Closes the href attribute and the link, then opens the right-aligned
                        // count cell.
                        @__w.Write("\">Undefined</a>\r\n                    </td>\r\n                    <td align=\"right\" width=\"50\" >");
                        __PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/IPLocations.aspx",
                                    2759,
                                    18,
                                    false});
                        // The count is HTML-encoded as text; an integer like 12 is written
                        // unchanged as "12".
                        @__w.Write(HttpUtility.HtmlEncode(dr["Total"]));
                        __PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/IPLocations.aspx",
                                    2777,
                                    44,
                                    true});
                        @__w.Write(" </td>\r\n                </tr> \r\n            ");
                        __PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/IPLocations.aspx",
                                    2821,
                                    7,
                                    false});
                    }
                    // Closes either the Begin before the loop (no iterations) or the last one
                    // opened inside the loop.
                    __PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    {
                        __PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Widgets/IPLocations.aspx",
                                    2828,
                                    98,
                                    true});
                        // The separator keeps the undefined table visually apart from the
                        // named-location table that follows.
                        @__w.Write("\r\n            </table>\r\n            <div class=\"lijntje\" style=\"margin: 5px 0px;\"></div>\r\n        ");
                        {
                            __PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            {
                                __PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/Widgets/IPLocations.aspx",
                                            2926,
                                            7,
                                            false});
                            }
                        }
                    }
                }
                // Closes the Begin opened before the invalid check. If that branch ran, this
                // instead closes the Begin opened after the separator.
                __PageInspector_EndRenderTracing(new object[] {
                            @__w});
                {
                    __PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Widgets/IPLocations.aspx",
                                2933,
                                121,
                                true});
                    // The named-location table is always written once this branch is reached,
                    // since valid has at least one row.
                    @__w.Write("\r\n        <table class=\"iploctable\" width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\r\n            \r\n            ");
                    {
                        __PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        {
                            __PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/Widgets/IPLocations.aspx",
                                        3054,
                                        64,
                                        false});
                            // Rows keep the query's ORDER BY, so locations appear sorted by name.
                            foreach (System.Data.DataRow dr in valid.Rows) {
                                __PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/Widgets/IPLocations.aspx",
                                            3118,
                                            271,
                                            true});
                                this.WriteUTF8ResourceString(@__w, 13667, 271, true);
                                __PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/Widgets/IPLocations.aspx",
                                            3389,
                                            60,
                                            false});
                                // The row's column name is read as "iplocation" while the query
                                // returns "IPLocation". DataRow lookup by name falls back to a
                                // case-insensitive match, so this resolves.
                                @__w.Write(HttpUtility.UrlEncode(dr["iplocation"].ToString()));
                                __PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/Widgets/IPLocations.aspx",
                                            3449,
                                            17,
                                            true});
                                // The same location value is written twice as query parameters.
                                // The "&amp;" is the HTML-escaped form of "&" inside an attribute.
                                @__w.Write("&amp;@iplocation=");
                                __PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/Widgets/IPLocations.aspx",
                                            3466,
                                            60,
                                            false});
                                @__w.Write(HttpUtility.UrlEncode(dr["iplocation"].ToString()));
                                __PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/Widgets/IPLocations.aspx",
                                            3526,
                                            2,
                                            true});
                                @__w.Write("\">");
                                __PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/Widgets/IPLocations.aspx",
                                            3528,
                                            26,
                                            false});
                                // The visible link text is HTML-encoded, not URL-encoded. For
                                // example, "R&D" is written as "R&amp;D" here and as "R%26D" in
                                // the href.
                                @__w.Write(HttpUtility.HtmlEncode(dr["iplocation"]));
                                __PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/Widgets/IPLocations.aspx",
                                            3554,
                                            83,
                                            true});
                                @__w.Write("</a>\r\n                    </td>\r\n                    <td align=\"right\" width=\"50\" >");
                                __PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/Widgets/IPLocations.aspx",
                                            3637,
                                            21,
                                            false});
                                // Total comes from COUNT and is written as encoded text in the
                                // right-hand cell.
                                @__w.Write(HttpUtility.HtmlEncode(dr["Total"]));
                                __PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/Widgets/IPLocations.aspx",
                                            3658,
                                            43,
                                            true});
                                @__w.Write(" </td>\r\n                </tr>\r\n            ");
                                __PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            @__w,
                                            "/Widgets/IPLocations.aspx",
                                            3701,
                                            6,
                                            false});
                            }
                            {
                                __PageInspector_EndRenderTracing(new object[] {
                                            @__w});
                                {
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                @__w,
                                                "/Widgets/IPLocations.aspx",
                                                3707,
                                                27,
                                                true});
                                    @__w.Write("\r\n        </table>\r\n       ");
                                    {
                                        __PageInspector_EndRenderTracing(new object[] {
                                                    @__w});
                                        {
                                            __PageInspector_BeginRenderTracing(new object[] {
                                                        @__w,
                                                        "/Widgets/IPLocations.aspx",
                                                        3734,
                                                        77,
                                                        false});
                                            // The config link is shown only to users with the
                                            // EditConfiguration permission; other users get the
                                            // table without it.
                                            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)) {
                                                __PageInspector_EndRenderTracing(new object[] {
                                                            @__w});
                                                __PageInspector_BeginRenderTracing(new object[] {
                                                            @__w,
                                                            "/Widgets/IPLocations.aspx",
                                                            3811,
                                                            34,
                                                            true});
                                                @__w.Write("<div style=\"float:right\"><a href=\"");
                                                __PageInspector_EndRenderTracing(new object[] {
                                                            @__w});
                                                __PageInspector_BeginRenderTracing(new object[] {
                                                            @__w,
                                                            "/Widgets/IPLocations.aspx",
                                                            3845,
                                                            25,
                                                            false});
                                                // The link target is built from PathPrefix followed
                                                // by the fixed configuration path written next.
                                                @__w.Write(GARTATRO.General.PathPrefix());
                                                __PageInspector_EndRenderTracing(new object[] {
                                                            @__w});
                                                __PageInspector_BeginRenderTracing(new object[] {
                                                            @__w,
                                                            "/Widgets/IPLocations.aspx",
                                                            3870,
                                                            56,
                                                            true});
                                                @__w.Write("configuration/AssetGroups/\" class=\"sml\">config</a></div>");
                                                __PageInspector_EndRenderTracing(new object[] {
                                                            @__w});
                                                __PageInspector_BeginRenderTracing(new object[] {
                                                            @__w,
                                                            "/Widgets/IPLocations.aspx",
                                                            3926,
                                                            7,
                                                            false});
                                            }
                                            __PageInspector_EndRenderTracing(new object[] {
                                                        @__w});
                                            __PageInspector_BeginRenderTracing(new object[] {
                                                        @__w,
                                                        "/Widgets/IPLocations.aspx",
                                                        3933,
                                                        14,
                                                        true});
                                            // Closes the dragbox-content div that was opened when
                                            // valid had rows.
                                            @__w.Write("\r\n    </div>\r\n");
                                            __PageInspector_EndRenderTracing(new object[] {
                                                        @__w});
                                            __PageInspector_BeginRenderTracing(new object[] {
                                                        @__w,
                                                        "/Widgets/IPLocations.aspx",
                                                        3947,
                                                        6,
                                                        false});
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The last End, closing whichever Begin is still open on the path taken, including the
            // very first one when valid was empty.
            __PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// Static initializers resolve the tracing methods once per type, so the reflection lookup
        /// is not repeated for each request.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.widgets_iplocations_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.widgets_iplocations_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Looks up a named public method on the tracing helper type. Type.GetType is called with
        /// throwOnError false, so a missing assembly yields null instead of an exception, and this
        /// method then returns null too.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            global::System.Type tracingHelperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Vis" +
                    "ualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicK" +
                    "eyToken=b03f5f7f11d50a3a", false, false);
            if ((tracingHelperType != null)) {
                return tracingHelperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the static tracing method with the writer and the position arguments. When the
        /// method could not be resolved, the call does nothing and rendering is unaffected.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_iplocations_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.widgets_iplocations_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// The closing counterpart of the Begin helper, with the same null check; it is passed only
        /// the writer.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_iplocations_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.widgets_iplocations_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Order matters here. The string resource pointer must be set before the render delegate
        /// later calls WriteUTF8ResourceString. The control tree setup installs that delegate, then
        /// the file dependencies are added.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.widgets_iplocations_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_iplocations_aspx.@__fileDependencies);
            // Turns on validation of request input, so values read from the request collections
            // afterwards are checked by the framework.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -2139407452;
        }
        
        /// <summary>
        /// Passes the request straight to the base implementation, which runs initialization and
        /// then the render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
