/*
 * Serves a status page that, unless the request asks for "getdata", writes a script that polls the
 * server every second and an HTML table of scan status rows. The first instance to be constructed
 * reads the page's string resource and file dependency list into static fields.
 * FrameworkInitialize then points the page at that resource, builds the page by setting response
 * options and registering __Render__control1 as the render delegate, and registers the
 * dependencies. Rendering sets no-cache headers and then writes the markup piece by piece. Each
 * piece sits between begin and end tracing calls, which do work only when the Page Inspector
 * tracing helpers can be loaded by reflection.
 */
namespace ASP {
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class firstrunscan_aspx : global::scanstatus, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor run, so the string resource read and the dependency lookup
        /// happen once per type rather than once per request; later instances reuse the static
        /// values.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's string resource. FrameworkInitialize hands it to
        /// SetStringResourcePointer so that WriteUTF8ResourceString can copy stored blocks of
        /// markup out of it during rendering.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the dependency list built in the constructor and registered on every
        /// instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Resolved once when the type is first used. It is null when the tracing helper type
        /// cannot be loaded, which turns every begin-tracing call into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = ASP.firstrunscan_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Follows the same null rule as the begin method, so end-tracing calls are skipped
        /// whenever the helper is absent.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = ASP.firstrunscan_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public firstrunscan_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/firstrunscan.aspx";
            if ((ASP.firstrunscan_aspx.@__initialized == false)) {
                ASP.firstrunscan_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/firstrunscan.aspx";
                dependencies[1] = "~/firstrunscan.aspx.cs";
                ASP.firstrunscan_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.firstrunscan_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 lets a request run for about 347
            // days (30000000 / 86400) before the runtime ends it.
            this.Server.ScriptTimeout = 30000000;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.firstrunscan_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            // With view state off and event validation off, the page keeps no hidden state between
            // requests and does not check posted event arguments against rendered controls.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // Registering this delegate makes __Render__control1 write the whole page body
            // directly, since no child controls are added.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/firstrunscan.aspx",
                        236,
                        166,
                        false});
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;
            // Any action other than "getdata" gets the full script and table, including a missing
            // action, for which Request returns null and null != "getdata" holds. A getdata
            // request gets only the headers above from this method.
            if ((this.Request["action"] != "getdata")) {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/firstrunscan.aspx",
                            402,
                            181,
                            true});
                // The script calls refresh every 1000 ms, and refresh issues a jQuery GET whose
                // URL begins with the path prefix written next, so the request follows the site's
                // base path.
                @__w.Write("\r\n<script type=\"text/javascript\">\r\n\r\n    //get serverdata\r\n\r\n    setInterval(refres" +
                        "h, 1000);\r\n\r\n\r\n    function refresh() {\r\n\r\n\r\n        // CustomAlert(\"getdata\");\r" +
                        "\n\r\n        $.get(\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/firstrunscan.aspx",
                            583,
                            26,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/firstrunscan.aspx",
                            609,
                            2442,
                            true});
                // Copies a stored block of markup from the page's string resource instead of an
                // inline literal; it relies on the resource pointer set in FrameworkInitialize.
                this.WriteUTF8ResourceString(@__w, 12173, 2442, true);
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/firstrunscan.aspx",
                            3051,
                            26,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/firstrunscan.aspx",
                            3077,
                            1569,
                            true});
                this.WriteUTF8ResourceString(@__w, 14615, 1569, true);
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/firstrunscan.aspx",
                            4646,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/firstrunscan.aspx",
                            4671,
                            180,
                            true});
                // The three count cells (scancompl, scanproc, scanque) and, further on, the
                // lastscans div are written empty, because this method puts no values into them.
                @__w.Write("images/online.png\" /></td>\r\n                <td>Completed scans:</td>\r\n                <" +
                        "td id=\"scancompl\"></td>\r\n            </tr>\r\n            <tr>\r\n                <td><i" +
                        "mg src=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/firstrunscan.aspx",
                            4851,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/firstrunscan.aspx",
                            4876,
                            183,
                            true});
                @__w.Write("images/indicator.gif\" /></td>\r\n                <td>Processing scans:</td>\r\n                " +
                        "<td id=\"scanproc\"></td>\r\n            </tr>\r\n            <tr>\r\n                <td>" +
                        "<img src=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/firstrunscan.aspx",
                            5059,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/firstrunscan.aspx",
                            5084,
                            252,
                            true});
                @__w.Write("images/queue.png\" /></td>\r\n                <td>In queue:</td>\r\n                <td i" +
                        "d=\"scanque\"></td>\r\n            </tr>\r\n\r\n        </table>\r\n        \r\n    <div id=" +
                        "\"lastscans\" style=\"float: left\">\r\n        \r\n        \r\n\r\n    </div>\r\n    \r\n</div>" +
                        "\r\n\r\n\r\n\r\n");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/firstrunscan.aspx",
                            5336,
                            7,
                            false});
            }
            // Closes whichever tracing span is still open: the short one begun at the end of the
            // branch, or the opening span when the action is getdata and the branch is skipped.
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// Looks up the helper type by its assembly-qualified name with throwOnError false. A
        /// missing assembly therefore yields null instead of an exception, and the method returns
        /// the named public method or null.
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
        /// Forwards the writer, page path and position values unchanged to the helper through
        /// reflection, with no target instance because the helper method is static.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((ASP.firstrunscan_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.firstrunscan_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.firstrunscan_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                ASP.firstrunscan_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.firstrunscan_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.firstrunscan_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -957128423;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
