/*
 * Serves the deployment schedules page through a handler class built on the code-behind page. The
 * first instance fills shared static state once: the string resource and the wrapped file
 * dependencies. FrameworkInitialize reuses that state on every instance and builds a control tree
 * that plugs head markup and a main-content render delegate into the master page's placeholders.
 * Rendering writes fixed markup interleaved with Server.Execute calls that inline other pages'
 * output. It adds a license notice only for freeware, expired or renewal-required licenses. Each
 * chunk is bracketed by tracing calls that do nothing unless a tracing helper type can be loaded
 * by reflection.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    ///deployment_DeploymentSchedules 的 HttpHandler 类。
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class deployment_deploymentschedules_aspx : global::deployment_DeploymentSchedules, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true after the first constructor fills the two static fields below, so later
        /// instances skip reading the resource and building the dependency list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Read once in the constructor; FrameworkInitialize passes it to SetStringResourcePointer
        /// at offset 0 for each instance.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the six paths listed in the constructor; each instance registers it in
        /// FrameworkInitialize through AddWrappedFileDependencies.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        ///deployment_deploymentschedules_aspx 构造函数。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public deployment_deploymentschedules_aspx() {
            // Assigned on every construction, because it is instance state; only the block below
            // is guarded by the static flag.
            this.AppRelativeVirtualPath = "~/deployment/DeploymentSchedules.aspx";
            if ((global::ASP.deployment_deploymentschedules_aspx.@__initialized == false)) {
                global::ASP.deployment_deploymentschedules_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                // Six entries: this page, Deployment.master and main.master, each followed by its
                // .cs code file.
                dependencies = new string[6];
                dependencies[0] = "~/deployment/DeploymentSchedules.aspx";
                dependencies[1] = "~/deployment/DeploymentSchedules.aspx.cs";
                dependencies[2] = "~/deployment/Deployment.master";
                dependencies[3] = "~/deployment/Deployment.master.cs";
                dependencies[4] = "~/main.master";
                dependencies[5] = "~/main.master.cs";
                global::ASP.deployment_deploymentschedules_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.deployment_deploymentschedules_aspx.@__initialized = true;
            }
            // Lies outside the once-only block, so it is set again for every instance.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control2() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(@"
    <title>Deployment | Schedules</title>
    <link rel=""stylesheet"" href=""../css/jquery-ui-timepicker-addon.css""/>
    <script type=""text/javascript"">
        $(document).ready(function () {
            window.tables = new Array();
        });
    </script>
");
            @__ctrl.TemplateControl = this;
            this.@__PageInspector_SetTraceData(new object[] {
                @__ctrl,
                null,
                381,
                268,
                true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Type.GetType is called with throwOnError false, so a missing helper assembly yields null
        /// instead of an exception. GetMethod also returns null for an unknown name, so every
        /// tracing wrapper below can turn into a no-op.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Vi" +
                    "sualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, Public" +
                    "KeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the cached static method with a null target and passes the array as its
        /// arguments; skipped when the lookup returned null.
        /// </summary>
        private void @__PageInspector_SetTraceData(params object[] parameters) {
            if ((global::ASP.deployment_deploymentschedules_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.deployment_deploymentschedules_aspx.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// In __RenderContent2, Begin and End calls come in pairs around each chunk. The last Begin
        /// argument is true before fixed markup and false before code-driven output such as
        /// Server.Execute or PathPrefix.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(params object[] parameters) {
            if ((global::ASP.deployment_deploymentschedules_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.deployment_deploymentschedules_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(params object[] parameters) {
            if ((global::ASP.deployment_deploymentschedules_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.deployment_deploymentschedules_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the main content in a fixed order: schedules header, optional license notice,
        /// schedules list, configurations bar with help link, then configuration servers list. Each
        /// Server.Execute call sits between the opening and closing div writes, so its output is
        /// meant to land inside that div.
        /// </summary>
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            this.@__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/deployment/DeploymentSchedules.aspx",
                742,
                53,
                true});
            @__w.Write("\r\n    <div class=\"configbartop\">Schedules</div>\r\n    ");
            this.@__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/deployment/DeploymentSchedules.aspx",
                795,
                296,
                false});
            // Any one of three tests triggers the notice. For example, a paid edition whose status
            // is ExpiredKey still gets it. Short-circuiting means User.Current() is called one to
            // three times.
            if (((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware) 
                        || ((GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.ExpiredKey) 
                        || (GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.RenewalRequired)))) {
                // Uses PathPrefix, whereas the two ScheduleActions calls below use paths relative
                // to this page's folder.
                this.Server.Execute((GARTATRO.General.PathPrefix() + "incfreeware.aspx"));
                this.@__PageInspector_EndRenderTracing(new object[] {
                    @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/deployment/DeploymentSchedules.aspx",
                    1091,
                    64,
                    true});
                // The separator line is written only together with the notice.
                @__w.Write("<div class=\"lijntje smallBottomMargin verySmallTopMargin\"></div>");
                this.@__PageInspector_EndRenderTracing(new object[] {
                    @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/deployment/DeploymentSchedules.aspx",
                    1155,
                    15,
                    false});
            }
            this.@__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/deployment/DeploymentSchedules.aspx",
                1170,
                71,
                true});
            @__w.Write("            \r\n    <div id=\"scheduleContent\" class=\"smallGeneralMargin\">");
            this.@__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/deployment/DeploymentSchedules.aspx",
                1241,
                65,
                false});
            // The action query value tells ScheduleActions.aspx what to produce; here that output
            // fills scheduleContent.
            this.Server.Execute("ScheduleActions.aspx?action=loadSchedules");
            this.@__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/deployment/DeploymentSchedules.aspx",
                1306,
                195,
                true});
            // The image tag is split across three writes. This chunk ends inside the src
            // attribute, PathPrefix supplies the start of the path, and the next chunk finishes
            // the path and closes the tag. Reordering them would break the markup.
            @__w.Write("</div>\r\n    <div class=\"configbar\">Configurations <a href=\"http://www.docs.example/k" +
                    "b/109/deploying-a-package-manually-or-based-on-a-schedule.html\" class=\"onlineh" +
                    "elp\" target=\"_blank\"><img src=\"");
            this.@__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/deployment/DeploymentSchedules.aspx",
                1501,
                25,
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            this.@__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/deployment/DeploymentSchedules.aspx",
                1526,
                149,
                true});
            @__w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online " +
                    "Help</a></div>\r\n    <div id=\"configContent\" class=\"smallGeneralMargin\">");
            this.@__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/deployment/DeploymentSchedules.aspx",
                1675,
                68,
                false});
            // Same actions page as above with a different action, filling configContent.
            this.Server.Execute("ScheduleActions.aspx?action=loadConfigServers");
            this.@__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/deployment/DeploymentSchedules.aspx",
                1743,
                8,
                true});
            @__w.Write("</div>\r\n");
            this.@__PageInspector_EndRenderTracing(new object[] {
                @__w});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.deployment_deploymentschedules_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "Deployment.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The template names are matched against ContentPlaceHolder IDs in the master page.
            this.AddContentTemplate("HeadContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Whitespace between the Content blocks becomes literal children of the page itself.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.deployment_deploymentschedules_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.deployment_deploymentschedules_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Constant, so it is the same for every instance of this page type.
            return -1166864457;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Hands the request to the base page pipeline, which calls FrameworkInitialize and
            // then runs the page lifecycle.
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Static initializers run once for the type; each field stays null when the helper type or
        /// method is missing, and the wrappers above check for that.
        /// </summary>
        static global::System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = global::ASP.deployment_deploymentschedules_aspx.@__PageInspector_LoadHelper("SetTraceData");
        
        static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.deployment_deploymentschedules_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.deployment_deploymentschedules_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
    }
}

namespace __ASP {
    
    
    /// <summary>
    ///Helper class to construct instances efficiently, without using reflection.
    ///</summary>
    internal class FastObjectFactory_app_web_1z41ifqq {
    
        private FastObjectFactory_app_web_1z41ifqq() {
        }
    
        /// <summary>
        /// Each call returns a new page through a direct constructor call, so the first call also
        /// runs the once-only static setup.
        /// </summary>
        private static object Create_ASP_deployment_deploymentschedules_aspx() {
            return new global::ASP.deployment_deploymentschedules_aspx();
        }
    }
}

#pragma warning restore 1591
