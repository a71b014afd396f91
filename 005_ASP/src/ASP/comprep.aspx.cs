/*
 * Serves the comprep.aspx page inside the asset.master layout: it fills the "assethead" slot with
 * a line break and renders the "assetdetail" slot directly through a render delegate. That
 * delegate first calls the current user's CheckRoleRedirect for AccessAssetManagement. It then
 * writes a link that opens reportdet.aspx for the requested assetid with print=1 in a new window,
 * and runs reportdet.aspx for the same asset inside the current request. Every render step is
 * wrapped in optional tracing calls that do nothing when their helper type cannot be loaded.
 */
namespace ASP
{
    using System;


    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class comprep_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState {

        /// <summary>
        /// Shared by every instance: only the first constructed instance builds the dependency
        /// list, and later instances skip that block.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Wrapped dependency set built once in the constructor and attached to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public comprep_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/comprep.aspx";
            if ((global::ASP.comprep_aspx.@__initialized == false)) {
                // Five paths: the page itself plus both master pages and their code files, so a
                // change to the layout chain counts as a dependency of this page.
                dependencies = new string[5];
                dependencies[0] = "~/comprep.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                global::ASP.comprep_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.comprep_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 allows about 347 days (30000000 / 86400)
            // before the request is timed out.
            this.Server.ScriptTimeout = 30000000;
        }

        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Returning false turns off automatic wiring of handlers such as Page_Load by name; this
        /// page does its work in the render delegate instead.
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

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control2() {
            global::System.Web.UI.LiteralControl @__ctrl;

            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n");
            @__ctrl.TemplateControl = this;
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        @"/comprep.aspx",
                        333,
                        2,
                        true});
            return @__ctrl;
        }
        /// <summary>
        /// Resolves the tracing type by assembly-qualified name with throwOnError false, so a
        /// missing assembly gives null here instead of an exception.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
        {
          System.Type type = System.Type.GetType(
              "Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
              false,
              false);
          if (type != null)
          {
            return type.GetMethod(helperName);
          }
          return null;
        }

        private void __PageInspector_SetTraceData(object[] parameters)
        {
          // With no helper loaded the method is null and the call is skipped, so tracing never
          // affects page output; the Begin and End wrappers below follow the same rule.
          if(__PageInspector_SetTraceDataMethod != null)
          {
            __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
          }
        }

        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
          if(__PageInspector_BeginRenderTracingMethod != null)
          {
            __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
          }
        }

        private void __PageInspector_EndRenderTracing(object[] parameters)
        {
          if(__PageInspector_EndRenderTracingMethod != null)
          {
            __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
          }
        }


        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser;

            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            global::System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            // No child controls are added; at render time the content control calls
            // __RenderContent2, which writes the markup straight to the writer.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent2));
        }

        /// <summary>
        /// Each BeginRenderTracing call is paired with the EndRenderTracing that follows its write,
        /// so the trace spans match the output blocks one to one.
        /// </summary>
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
          __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        @"/comprep.aspx",
                        428,
                        2,
                        true});
            @__w.Write("\r\n");
          __PageInspector_EndRenderTracing(new object[] {
                        @__w});
          __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        @"/comprep.aspx",
                        430,
                        75,
                        false});
             // Runs before any asset markup is written or reportdet.aspx is executed, so the
             // access check always precedes the report output.
             GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement); 
          __PageInspector_EndRenderTracing(new object[] {
                        @__w});
          __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        @"/comprep.aspx",
                        505,
                        71,
                        true});
            @__w.Write("\r\n<div style=\"padding:8px\"><a class=\"btn\" href=\"reportdet.aspx?AssetID=");
          __PageInspector_EndRenderTracing(new object[] {
                        @__w});
          __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        @"/comprep.aspx",
                        576,
                        46,
                        false});
             // UrlEncode keeps the raw assetid inside the query string; if assetid is absent,
             // UrlEncode returns null and Write outputs nothing, giving an empty AssetID= value.
             @__w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"])); 
          __PageInspector_EndRenderTracing(new object[] {
                        @__w});
          __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        @"/comprep.aspx",
                        622,
                        41,
                        true});
            // The ampersand is written as &amp; because it appears inside an HTML attribute.
            // Adding print=1 is what separates the printable link from the embedded call below,
            // which does not include it.
            @__w.Write("&amp;print=1\" target=\"_blank\" ><img src=\"");
          __PageInspector_EndRenderTracing(new object[] {
                        @__w});
          __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        @"/comprep.aspx",
                        663,
                        25,
                        false});
             // The PathPrefix result is written before the relative images/printers.png path, so
             // the icon URL depends on that prefix.
             @__w.Write(GARTATRO.General.PathPrefix()); 
          __PageInspector_EndRenderTracing(new object[] {
                        @__w});
          __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        @"/comprep.aspx",
                        688,
                        109,
                        true});
            @__w.Write("images/printers.png\" width=\"16\" height=\"16\" align=\"absbottom\" />&nbsp;View printable report </a></div>     \r\n");
          __PageInspector_EndRenderTracing(new object[] {
                        @__w});
          __PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        @"/comprep.aspx",
                        797,
                        91,
                        false});
             // Builds the same AssetID query as the link, without print=1, and executes
             // reportdet.aspx inside this request so its output goes to the current response.
             Server.Execute("reportdet.aspx?AssetID=" + System.Web.HttpUtility.UrlEncode(Request["assetid"])); 
          __PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.comprep_aspx @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser;

            @__ctrl.MasterPageFile = "~/asset.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The names "assethead" and "assetdetail" must match placeholders in asset.master; a
            // template whose name has no matching placeholder is not shown.
            this.AddContentTemplate("assethead", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("assetdetail", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n"));

            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n"));
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Order matters: the base setup runs first, then the control tree and master page are
            // set, then the shared dependencies are attached, and finally input validation is
            // switched on.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.comprep_aspx.@__fileDependencies);
            // Turns on validation of request collections before the render delegate reads
            // Request["assetid"], so that value is checked when it is accessed.
            this.Request.ValidateInput();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 693870670;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        /// <summary>
        /// Static initializers run once per type; each field stays null when the tracing type or
        /// its method cannot be found.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
