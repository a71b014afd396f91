/*
 * Renders an asset report inside the "assetdetail" region of the ~/asset.master master page.
 * During rendering it first calls a role check for asset-management access, then writes a link to
 * a printable version of reportdet.aspx for the requested assetid, and finally executes
 * reportdet.aspx into the same response. The constructor fills static fields with the shared
 * string resource and the file-dependency list once per type, and FrameworkInitialize then builds
 * the control tree from them. The tree attaches a literal to the "assethead" region and a render
 * delegate to the "assetdetail" region. Each chunk of detail output is wrapped in Page Inspector
 * begin/end tracing calls, which are looked up once by reflection and skipped if the helper type
 * cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.DynamicData;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// A Web Forms page that implements IReadOnlySessionState, so it can read session state during
    /// the request but does not write it back.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class comprep_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        #line 1 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
        /// <summary>
        /// Casts the context profile to DefaultProfile, so the cast throws InvalidCastException if
        /// the configured profile object is of some other type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        #line default
        
        #line 1 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
        /// <summary>
        /// Returning false means page event handlers are not hooked up automatically by method
        /// name, so a method such as Page_Load would not run unless it is wired explicitly.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        #line default
        
        #line 1 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
        /// <summary>
        /// The cast assumes the running application object is ASP.global_asax, and it throws if the
        /// application uses a different class.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #line default
        
        #line 1 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control2() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line default
            #line hidden
            
            #line 3 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl(@"
");
            
            #line default
            #line hidden
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[] {
                    @__ctrl,
                    null,
                    333,
                    2,
                    true};
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        /// <summary>
        /// Finds a method given the name and the parameters loaded from Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Ms.VS.Web.PageInspector.Tracing
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Passing false for throwOnError makes GetType return null instead of throwing when
            // the tracing assembly is absent. The helper then returns null, and every tracing
            // wrapper below becomes a no-op.
            System.Type helperClass = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, " + @"Microsoft.VisualStudio.Web.PageInspector.Tracing, " + "Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperClass != null)) {
                return helperClass.GetMethod(helperName);
            }
            else {
                return null;
            }
        }
        
        #line default
        /// <summary>
        /// Invokes SetTraceData(System.Object, System.String, System.Int32, System.Int32, System.Boolean) loaded from Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Ms.VS.Web.PageInspector.Tracing
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            // The target is null because the loaded helper is a static method. The parameters
            // array must match the SetTraceData signature in its order of values and types.
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        #line default
        /// <summary>
        /// Invokes BeginRenderTracing(System.IO.TextWriter, System.String, System.Int32, System.Int32, System.Boolean) loaded from Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Ms.VS.Web.PageInspector.Tracing
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            // Does nothing when BeginRenderTracing could not be found, so rendering still works
            // without the tracing assembly.
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        #line default
        /// <summary>
        /// Invokes EndRenderTracing(System.IO.TextWriter) loaded from Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Ms.VS.Web.PageInspector.Tracing
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            // Each BeginRenderTracing call in the render method is paired with one
            // EndRenderTracing call on the same writer.
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        #line default
        
        #line 1 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor _parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            global::System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.__BuildControl__control2();
            _parser.AddParsedSubObject(@__ctrl1);
        }
        
        #line default
        
        #line 1 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            // The container does not render its own children; instead it calls __RenderContent2,
            // so all "assetdetail" output comes from that method.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        
        /// <summary>
        /// Output order matters here: the role check runs before any report markup is written, then
        /// the link comes, and the executed report follows last.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 429 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters = new object[] {
                    @__w,
                    "/comprep.aspx",
                    428,
                    2,
                    true};
            __PageInspector_BeginRenderTracing(parameters);
            @__w.Write("\r\n");
            
            #line 429 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters1 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters1);
            
            #line 432 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters2 = new object[] {
                    @__w,
                    "/comprep.aspx",
                    430,
                    75,
                    false};
            __PageInspector_BeginRenderTracing(parameters2);
            
            
             
            // This runs at render time, ahead of both the link and the Server.Execute call, so
            // whatever it does for a user without AccessAssetManagement takes effect before the
            // report is produced.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement); 


            
            #line default
            #line hidden
            
            #line 432 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters3 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters3);
            
            #line 434 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters4 = new object[] {
                    @__w,
                    "/comprep.aspx",
                    505,
                    71,
                    true};
            __PageInspector_BeginRenderTracing(parameters4);
            
            #line 434 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            @__w.Write("\r\n<div style=\"padding:8px\"><a class=\"btn\" href=\"reportdet.aspx?AssetID=");
            
            #line 434 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters5 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters5);
            
            #line 434 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters6 = new object[] {
                    @__w,
                    "/comprep.aspx",
                    576,
                    46,
                    false};
            __PageInspector_BeginRenderTracing(parameters6);
            
            #line 434 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            // The query value is URL-encoded before it goes into the href. For example, "12 A&B"
            // becomes "12+A%26B", so it cannot end the attribute or add extra parameters. A
            // missing assetid leaves the AssetID value empty.
            @__w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            #line default
            #line hidden
            
            #line 434 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters7 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters7);
            
            #line 434 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters8 = new object[] {
                    @__w,
                    "/comprep.aspx",
                    622,
                    41,
                    true};
            __PageInspector_BeginRenderTracing(parameters8);
            
            #line 434 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            // The ampersand is written as &amp; because it sits inside an HTML attribute. The
            // browser turns it back into a plain & before following the link.
            @__w.Write("&amp;print=1\" target=\"_blank\" ><img src=\"");
            
            #line 434 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters9 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters9);
            
            #line 434 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters10 = new object[] {
                    @__w,
                    "/comprep.aspx",
                    663,
                    25,
                    false};
            __PageInspector_BeginRenderTracing(parameters10);
            
            #line 434 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            // The returned prefix is written directly in front of "images/printers.png", so it
            // must end in a way that joins cleanly with that relative path.
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 434 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters11 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters11);
            
            #line 434 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters12 = new object[] {
                    @__w,
                    "/comprep.aspx",
                    688,
                    109,
                    true};
            __PageInspector_BeginRenderTracing(parameters12);
            
            #line 434 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            @__w.Write("images/printers.png\" width=\"16\" height=\"16\" align=\"absbottom\" />&nbsp;View printable report </a></div>     \r\n");
            
            #line 434 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters13 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters13);
            
            #line 529 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters14 = new object[] {
                    @__w,
                    "/comprep.aspx",
                    797,
                    91,
                    false};
            __PageInspector_BeginRenderTracing(parameters14);
            
             
            // Executes reportdet.aspx in the same request, using the same encoded AssetID as the
            // link but without print=1. The executed page writes into the current response rather
            // than through this writer.
            Server.Execute("reportdet.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"])); 


            
            #line default
            #line hidden
            
            #line 529 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            object[] parameters15 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters15);
        }
        
        #line default
        
        #line 1 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
        /// <summary>
        /// Applies the page directive settings: the master page, UTF-8 response encoding, and view
        /// state and event validation both turned off. These are set before the content templates
        /// are attached.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.comprep_aspx @__ctrl) {
            
            #line 3 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            @__ctrl.MasterPageFile = "~/asset.master";
            
            #line default
            #line hidden
            
            #line 3 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 3 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            @__ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 3 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            @__ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
            
            #line 1 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            // Culture is set up here, before the templates that produce output are registered.
            this.InitializeCulture();
            
            #line default
            #line hidden
            // The names "assethead" and "assetdetail" must match ContentPlaceHolder IDs in the
            // master page, or the content cannot be placed.
            @__ctrl.AddContentTemplate("assethead", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            @__ctrl.AddContentTemplate("assetdetail", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            global::System.Web.UI.LiteralControl @__ctrl1;
            
            #line 3 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            // These newline literals are the whitespace between the page's content blocks, added
            // as direct children of the page.
            @__ctrl1 = new global::System.Web.UI.LiteralControl("\r\n");
            
            #line default
            #line hidden
            
            #line 428 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);

            
            #line default
            #line hidden
            
            #line 3 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            @__ctrl1 = new global::System.Web.UI.LiteralControl("\r\n");
            
            #line default
            #line hidden
            
            #line 428 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);
        }
        
        #line default
        
        #line 1 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base setup runs first. The string resource pointer must be set before the tree
            // is built, because literals may read from it.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(comprep_aspx.@__stringResource, 0);
            this.__BuildControlTree(this);
            // Registers the five watched files, so that a change to any of them makes this page be
            // rebuilt.
            this.AddWrappedFileDependencies(comprep_aspx.@__fileDependencies);
            // Turns on request validation, which is applied when collections such as the query
            // string are read, including the Request["assetid"] lookups during rendering.
            this.Request.ValidateInput();
        }
        
        #line default
        
        #line 1 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 693870670;
        }
        
        #line default
        
        #line 1 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        #line default
        #pragma warning disable 1591

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public comprep_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/comprep.aspx";
            // Only the first instance fills the static resource and dependency fields. Later
            // instances reuse them, and the flag is set last, after both fields are assigned.
            if ((comprep_aspx.@__initialized == false)) {
                comprep_aspx.@__stringResource = this.ReadStringResource();
                // The watched files are the page itself, asset.master and main.master, and each
                // master's .cs code file.
                dependencies = new string[5];
                dependencies[0] = "~/comprep.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                comprep_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                comprep_aspx.@__initialized = true;
            }
            #line 1 "C:\ProgramData\Ralvorix\Website\comprep.aspx"
            // The timeout is in seconds, so 30,000,000 s is about 347 days. ASP.NET applies
            // ScriptTimeout only when debug compilation is off.
            this.Server.ScriptTimeout = 30000000;

            #line default
            #line hidden
        }

        /// <summary>
        /// Records whether the per-type statics have been filled by a constructor.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the string resource read once by ReadStringResource and shared by all instances of
        /// the page.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list that FrameworkInitialize passes to
        /// AddWrappedFileDependencies.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Resolved once when the type is initialized. It is null if the helper type or method is
        /// missing, which turns SetTraceData calls into no-ops.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        /// <summary>
        /// Resolved once alongside the other helper fields. When it is null, the begin-tracing
        /// calls do nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Resolved once as well. When it is null, the end-tracing calls do nothing, so begin/end
        /// pairs stay balanced even with tracing disabled.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        #pragma warning restore 1591
    }
}
