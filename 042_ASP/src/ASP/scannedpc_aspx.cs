/*
 * Renders an HTML table with one row per database row for the asset named by the AssetID request
 * value, after checking the current user against the AccessAssetManagement permission. The first
 * instance constructed caches the string resource and dependency list in static fields.
 * FrameworkInitialize wires these in, builds the page so that __Render__control1 becomes the
 * render delegate, and turns on request input validation. Rendering fetches a DataTable through
 * DB.ExecuteObject, writes a header block from the string resource, and then loops over the rows.
 * Each row gets a status icon, the CFGname, Waitdays, lasttime and Scantime values. Tracing calls
 * around every piece of output do nothing unless the Page Inspector helpers load.
 */
namespace ASP {
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class scannedpc_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time setup in the constructor; once true, new instances skip the resource
        /// read and dependency lookup.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Set by the first constructor run and passed to SetStringResourcePointer on every
        /// instance, so that WriteUTF8ResourceString can read the stored header block.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wraps the single dependency (the .aspx itself) and is registered again on each instance
        /// in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Evaluated once for the type. A null result means the tracing helper assembly could not
        /// be loaded, and every begin-tracing call then returns without doing anything.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = ASP.scannedpc_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Follows the same rule as the begin method: null when the helper type is missing, which
        /// makes end-tracing a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = ASP.scannedpc_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scannedpc_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/scannedpc.aspx";
            if ((ASP.scannedpc_aspx.@__initialized == false)) {
                ASP.scannedpc_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/scannedpc.aspx";
                ASP.scannedpc_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.scannedpc_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds; 30000000 seconds is roughly 347 days, which removes any
            // practical time limit on building this table.
            this.Server.ScriptTimeout = 30000000;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.scannedpc_aspx @__ctrl) {
            // Sets the content type explicitly and encodes the response as UTF-8, so the markup
            // and any non-ASCII names in the data are sent as HTML text in UTF-8.
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            // The page keeps no view state and skips event validation, so each request rebuilds
            // the table from the query alone.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The page has no child controls, so this delegate writes everything the page outputs.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            System.Data.DataTable dt;
            int count;
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/scannedpc.aspx",
                        266,
                        77,
                        false});
            // Runs before any markup is written, so the permission check for AccessAssetManagement
            // happens ahead of the query and the table output.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/scannedpc.aspx",
                        343,
                        70,
                        true});
            @__w.Write("\r\n<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"sml\">\r\n    ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/scannedpc.aspx",
                        413,
                        162,
                        false});
            // The AssetID request value is passed as the @comp parameter object rather than placed
            // inside the command name. If AssetID is absent, Request returns null and that null is
            // what gets passed.
            dt = GARTATRO.DB.ExecuteObject("web50lastscancomp", true, GARTATRO.DB.NewDBParameter("@comp", this.Request["AssetID"]));
            count = 0;
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/scannedpc.aspx",
                        575,
                        456,
                        true});
            // Writes the stored header block from the string resource. It depends on
            // SetStringResourcePointer having run in FrameworkInitialize.
            this.WriteUTF8ResourceString(@__w, 17797, 456, true);
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/scannedpc.aspx",
                        1031,
                        60,
                        false});
            // With an empty table the loop body never runs, and the output is just the opening
            // tag, the header block and the closing tag.
            foreach (System.Data.DataRow r in dt.Rows) {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/scannedpc.aspx",
                            1091,
                            80,
                            true});
                @__w.Write("\r\n    <tr>\r\n        <td width=\"16\" align=\"center\" valign=\"middle\">\r\n            ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/scannedpc.aspx",
                            1171,
                            62,
                            false});
                // DBNull.ToString() returns an empty string, so a row with no Lasttime value takes
                // this branch and shows nok.png. Any stored value, for example a date, takes the
                // else branch and shows clock.png.
                if ((r["Lasttime"].ToString() == "")) {
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                1233,
                                24,
                                true});
                    @__w.Write("\r\n            <img src=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                1257,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                1282,
                                32,
                                true});
                    @__w.Write("images/nok.png\" />\r\n            ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                1314,
                                45,
                                false});
                }
                else {
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                1359,
                                24,
                                true});
                    @__w.Write("\r\n            <img src=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                1383,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                1408,
                                34,
                                true});
                    @__w.Write("images/clock.png\" />\r\n            ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                1442,
                                6,
                                false});
                }
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/scannedpc.aspx",
                            1448,
                            56,
                            true});
                @__w.Write("\r\n        </td>\r\n        <td align=\"left\">\r\n            ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/scannedpc.aspx",
                            1504,
                            43,
                            false});
                // The value from MakeTextok is HTML-encoded before it is written, so characters
                // such as < and & in the name reach the browser as entities rather than markup.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.MakeTextok(r["CFGname"])));
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/scannedpc.aspx",
                            1547,
                            63,
                            true});
                @__w.Write("&nbsp;\r\n        </td>\r\n        <td align=\"right\">\r\n            ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/scannedpc.aspx",
                            1610,
                            24,
                            false});
                // HtmlEncode(object) converts the value to a string in the current culture before
                // encoding. A DBNull Waitdays therefore produces an empty cell, followed by the
                // &nbsp; written next.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(r["Waitdays"]));
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/scannedpc.aspx",
                            1634,
                            63,
                            true});
                @__w.Write("&nbsp;\r\n        </td>\r\n        <td align=\"right\">\r\n            ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/scannedpc.aspx",
                            1697,
                            27,
                            false});
                // HtmlEncode runs before Write, so if it throws, nothing from this cell's value
                // has been written yet. The catch then writes a non-breaking space so the cell
                // still has content.
                try {
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                1738,
                                24,
                                false});
                    // "lasttime" reaches the same column as "Lasttime" above, because DataRow
                    // lookup by name falls back to a case-insensitive match when no exact match
                    // exists.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(r["lasttime"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                1762,
                                20,
                                true});
                    @__w.Write("&nbsp;\r\n            ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                1782,
                                46,
                                false});
                }
                catch {
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                1828,
                                34,
                                true});
                    @__w.Write("\r\n            &nbsp;\r\n            ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                1862,
                                6,
                                false});
                }
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/scannedpc.aspx",
                            1868,
                            57,
                            true});
                @__w.Write("\r\n        </td>\r\n        <td align=\"right\">\r\n            ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/scannedpc.aspx",
                            1925,
                            27,
                            false});
                try {
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                1966,
                                57,
                                false});
                    // "N2" gives two decimal places with group separators in the current culture.
                    // Under en-US, for example, 1234.567 becomes "1,234.57" and 5 becomes "5.00".
                    @__w.Write(System.Convert.ToDouble(r["Scantime"]).ToString("N2"));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                2023,
                                14,
                                true});
                    @__w.Write("\r\n            ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                2037,
                                46,
                                false});
                }
                catch {
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                2083,
                                34,
                                true});
                    @__w.Write("\r\n            &nbsp;\r\n            ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/scannedpc.aspx",
                                2117,
                                6,
                                false});
                }
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/scannedpc.aspx",
                            2123,
                            32,
                            true});
                // Ends the row; every row, whichever icon and catch branches were taken, gets the
                // same five cells, so the columns stay aligned.
                @__w.Write("\r\n        </td>\r\n    </tr>\r\n    ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/scannedpc.aspx",
                            2155,
                            27,
                            false});
                count = (count + 1);
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/scannedpc.aspx",
                        2182,
                        12,
                        true});
            // Closes the table whether or not any rows were written, so the markup is always
            // balanced.
            @__w.Write("\r\n</table>\r\n");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// Resolves the helper type by assembly-qualified name with throwOnError false, returning
        /// null instead of throwing when the assembly is missing. It then returns the public method
        /// of the requested name, or null.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helperType;
            helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualS" +
                    "tudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyTok" +
                    "en=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the static helper through reflection with the writer, page path and position
        /// values, and skips the call entirely when the helper was not found.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((ASP.scannedpc_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.scannedpc_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.scannedpc_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                ASP.scannedpc_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.scannedpc_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.scannedpc_aspx.@__fileDependencies);
            // ValidateInput switches on checking of the request collections for potentially
            // dangerous values, applied when they are read. The Request["AssetID"] read during
            // rendering is therefore checked.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -950543551;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to the base page, whose lifecycle ends in the render delegate
            // registered by __BuildControlTree.
            base.ProcessRequest(context);
        }
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                // Casts the context profile to DefaultProfile; the cast throws
                // InvalidCastException if the profile is of an unrelated type.
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents {
            get {
                // Returning false stops the page from binding handlers such as Page_Load by method
                // name, so only explicitly attached handlers run.
                return false;
            }
        }
        
        protected global_asax ApplicationInstance {
            get {
                // Casts the running application object to global_asax; the cast throws
                // InvalidCastException if the application instance is of another type.
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
