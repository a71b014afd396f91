/*
 * Renders a fixed page of plugin installation instructions that differs by the "br" request value,
 * after first calling a website-access role check. The constructor loads a string resource and a
 * file dependency list into static fields on first use. FrameworkInitialize then points the page
 * at that resource, installs __Render__control1 as the render delegate and turns on request input
 * validation. At render time the delegate writes inline literals, slices of the string resource
 * and the path prefix in a fixed order, so the pieces join into whole HTML. Each piece is wrapped
 * in tracing calls that do nothing when the tracing helper type cannot be loaded.
 */
namespace ASP {
    
    
    /// <summary>
    /// configureplugin_aspx 클래스입니다.
    /// </summary>
    /// <remarks>
    /// 이 클래스는 경로에 있는 페이지의 모든 ASP.NET 서버 컨트롤 및 코드 숨김 필드를 제공합니다. 
    ///  - C:\Jenkins\workspace\LS51\Ralvorix\ConfigurePlugin.aspx
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configureplugin_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Set after the first constructor run so later instances skip reloading the shared
        /// resource and dependency list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the string resource that every WriteUTF8ResourceString call slices by offset and
        /// length, so it must be set before any render runs.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list for the page's own virtual path, added to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// configureplugin_aspx 클래스의 인스턴스를 초기화합니다.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configureplugin_aspx() {
            // Set before the static initialisation below, which reads the string resource and
            // builds dependencies for this page.
            this.AppRelativeVirtualPath = "~/ConfigurePlugin.aspx";
            // Only the first instance pays for loading the resource and dependencies; every later
            // instance reuses the static values.
            if ((global::ASP.configureplugin_aspx.@__initialized == false)) {
                global::ASP.configureplugin_aspx.@__stringResource = this.ReadStringResource();
                global::ASP.configureplugin_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/ConfigurePlugin.aspx"});
                global::ASP.configureplugin_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30,000,000 gives roughly 347 days before a request
            // on this page would be timed out.
            Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Profile를 가져옵니다.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                // The cast assumes the context profile is a DefaultProfile; any other profile type
                // would throw InvalidCastException here.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// SupportAutoEvents를 가져옵니다.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                // Returning false means handlers named like Page_Load are not wired up by name, so
                // only what this class builds runs.
                return false;
            }
        }
        
        /// <summary>
        /// ApplicationInstance를 가져옵니다.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                // Throws InvalidCastException if the running application instance is not the
                // global_asax type.
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// 렌더링된 페이지를 객체 모델에 build합니다.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configureplugin_aspx @__ctrl) {
            // Sets the response encoding, turns off view state and event validation, and applies
            // culture before the render delegate is attached.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            @InitializeCulture();
            // With a render delegate set, rendering goes through __Render__control1 rather than
            // through child controls, which this page never adds.
            @__ctrl.@SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole page body in document order; the nested if/else on "br" chooses which
        /// instruction block is written after the shared style block.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
object[] __PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 224, 77, false };
// Begin and End tracing calls come in pairs around each written piece, and each span is closed
// before the next one begins.
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
// Called before any markup is written, so whatever this check does happens before the page
// produces output.
GARTATRO.User.Current().@CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 301, 193, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 // The style block is written on every path, ahead of the browser-specific branch.
 @__w.Write(@"

<style type=""text/css"">
    
    .ui-widget-content a 
    {
        color: #0084B4;
    }
    
    .ui-widget-content a:hover
    {
        color: #f60;
    }
    
</style>

");

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 494, 36, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
// Request["br"] searches the request collections by key and the match is case-sensitive: "edge"
// takes this branch, "Edge", any other value or a missing key (null) falls through to the checks
// below.
if ((Request["br"] == "edge")) {

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 530, 368, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
// Writes 368 characters of the shared string resource starting at offset 9933; the offset and
// length must match the resource set in FrameworkInitialize.
this.@WriteUTF8ResourceString(@__w, 9933, 368, true);

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 898, 49, false };
// This span stays open across the closing braces and is ended by the final EndRenderTracing call
// after the if/else.
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
}
else {
// Reached only when "br" is not "edge"; "ff" selects this block, and every other value, including
// none, uses the else block.
if ((Request["br"] == "ff")) {

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 947, 315, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
this.@WriteUTF8ResourceString(@__w, 10301, 315, true);

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 1262, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 // The literal written next begins with a relative image path and its closing quote, so this
 // prefix becomes the start of that image URL.
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 1287, 195, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 // Ends with an open src attribute that the next PathPrefix and literal complete, so this order of
 // writes must be kept.
 @__w.Write(@"img/ConfigurePlugin/Download-icon.png"" width=""16"" height=""16"" align=""absbottom"" /> You can download the plugin here</a></p>
    <p>This will activate a plugin install window:</p>
    <img src=""");

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 1482, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 1507, 305, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
this.@WriteUTF8ResourceString(@__w, 10616, 305, true);

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 1812, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 1837, 101, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(@"img/ConfigurePlugin/firefoxPlugin2.png"" style=""width: 75%; height: 75%;""/>
    <br class=""clear""/>
");

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 1938, 15, false };
// Left open like the span at the end of the "edge" branch and closed after the whole if/else.
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
}
else {

// The default block for any "br" value other than "edge" or "ff", including a request without it.
__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 1953, 372, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
// The same pattern as the other branches: resource slice, path prefix, then a literal that
// finishes the image tag and opens the next src attribute.
this.@WriteUTF8ResourceString(@__w, 10921, 372, true);

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 2325, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 2350, 203, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(@"img/ConfigurePlugin/Download-icon.png"" width=""16"" height=""16"" align=""absbottom"" /> Download the installer here</a></p> 
    <p>Run the executable and restart your browser afterwards.</p>
    <img src=""");

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 2553, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 2578, 173, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(@"img/ConfigurePlugin/chromeExtensionExe.png"" height=""300"" style=""display: block""/>
    <p>After the browser restart you should get the following message.</p>
    <img src=""");

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 2751, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 2776, 253, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(@"img/ConfigurePlugin/chromeExtensionAdded.png"" height=""100"" style=""display: block""/>
    <p>You are now ready to use the Ralvorix actions.</p>
    <div style=""background: rgb(255, 249, 237); padding: 10px 20px; margin-top: 20px;"">
        <img src=""");

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 3029, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 3054, 480, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
// Resource slices and literals alternate with PathPrefix writes; changing one piece without its
// neighbours would split an attribute or tag across the wrong text.
this.@WriteUTF8ResourceString(@__w, 11293, 480, true);

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 3534, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 3559, 177, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(@"img/ConfigurePlugin/lsplugin.PNG"" width=""16"" height=""16"" align=""absbottom"" />Go to the Chrome webstore</a></p> 
    <p>Now click the 'Add To Chrome' button.</p>
    <img src=""");

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 3736, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 3761, 185, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(@"img/ConfigurePlugin/chromeExtensionStore.png"" width=""500"" style=""display: block""/>
    <p>To finish the installation press the add button on de confirmation dialog.</p>
    <img src=""");

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 3946, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 3971, 438, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
this.@WriteUTF8ResourceString(@__w, 11773, 438, true);

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 4409, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 4434, 122, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(@"img/ConfigurePlugin/chromeMenuIcon.PNG"" align=""absbottom""/> &gt; More tools &gt; Extensions.    
    </p>
    <img src=""");

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 4556, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 4581, 499, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
this.@WriteUTF8ResourceString(@__w, 12211, 499, true);

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 5080, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 5105, 451, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
this.@WriteUTF8ResourceString(@__w, 12710, 451, true);

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 5556, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 5581, 982, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
// The largest slice in this block, 982 characters from offset 13161, written between two path
// prefixes.
this.@WriteUTF8ResourceString(@__w, 13161, 982, true);

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 6563, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 6588, 686, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
this.@WriteUTF8ResourceString(@__w, 14143, 686, true);

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 7274, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 7299, 297, true };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
this.@WriteUTF8ResourceString(@__w, 14829, 297, true);

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 7596, 25, false };
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 @__w.Write(GARTATRO.General.PathPrefix());

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 7621, 104, true};
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
 // Closes the last image tag and writes an HTML comment terminator, which ends this block's
 // output.
 @__w.Write(@"img/ConfigurePlugin/chromePlugin2.png"" style=""width: 75%; height: 75%; padding-left: 30px;""/>
    -->
");

__PageInspector_EndRenderTracing(new object[] { @__w });
__PageInspectorParameters = new object[] { @__w, "/ConfigurePlugin.aspx", 7725, 7, false};
// The last span opened in this branch, closed after the if/else so each path ends with exactly one
// open span.
__PageInspector_BeginRenderTracing(__PageInspectorParameters);
}
}

// Closes whichever span the chosen branch left open.
__PageInspector_EndRenderTracing(new object[] { @__w });
        }
        
        /// <summary>
        /// Looks up a static helper method by name on the tracing helper type, returning null if
        /// the type or the method is not found.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type traceHelperType;
            // Passing false for throwOnError makes GetType return null when the assembly cannot be
            // loaded, rather than throwing.
            traceHelperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if(traceHelperType != null) {
                // GetMethod returns null if no public method with this name exists, which the
                // callers treat like a missing type.
                return traceHelperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Resolved once when the type is initialised; a null result turns every BeginRenderTracing
        /// call into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Invokes the helper as a static method with the writer, page path and span values packed
        /// into the array.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if(__PageInspector_BeginRenderTracingMethod != null) {
                // The null target means the helper is invoked as a static method.
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Resolved once like the Begin helper; null turns every end call into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Receives only the writer, matching the span opened by the last BeginRenderTracing call.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if(__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// FrameworkInitialize 메서드입니다.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The string resource pointer must be set before rendering, since the render delegate
            // writes slices of it by offset.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.configureplugin_aspx.@__stringResource, 0);
            // Builds the page settings and attaches the render delegate on this instance.
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configureplugin_aspx.@__fileDependencies);
            // Turns on validation of request collections, so reading Request["br"] during render
            // can throw if the request carries values that fail validation.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode 메서드입니다.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value for this page type.
            return -1307842476;
        }
        
        /// <summary>
        /// ProcessRequest 메서드입니다.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to the base page pipeline, which runs FrameworkInitialize and
            // later the render delegate.
            base.ProcessRequest(context);
        }
    }
}
