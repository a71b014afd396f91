/*
 * Serves two style sheets as page handlers, and each class writes CSS to the response through a
 * render delegate rather than a tree of child controls. The first instance of each class loads a
 * string resource and a file dependency list into static fields. FrameworkInitialize then points
 * the page at that resource, installs the render delegate and registers the dependencies. At
 * render time the delegate sets the Content-Type and expiry headers, writes literal CSS and copies
 * slices of the resource; the helpdesk sheet also varies several declarations by the request
 * values customheader, aa and agent. Each written span is bracketed by optional tracing calls,
 * which do nothing when the tracing helper type cannot be loaded.
 */
namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;

#line 1 "~/css/main.master.css.aspx"
using Ralvorix;

#line default
#line hidden

    /// <summary>
    /// Renders the main style sheet. Implementing IReadOnlySessionState lets the handler read
    /// session values but not write them.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class css_main_master_css_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// One flag per class, shared by every instance in the application domain; once it is true,
        /// later constructors skip reloading the resource and the dependencies.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Filled by the first instance. FrameworkInitialize hands it to SetStringResourcePointer
        /// so that WriteUTF8ResourceString can copy slices of it while rendering.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list built from this page's own virtual path, and attached to each
        /// instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public css_main_master_css_aspx() {
            string[] dependencies;
            // Assigned on every instance, not only the first, so each page object knows its own
            // path.
            this.AppRelativeVirtualPath = "~/css/main.master.css.aspx";
            // Only the first instance of this class fills the three static fields; later instances
            // reuse the stored values.
            if ((global::ASP.css_main_master_css_aspx.@__initialized == false)) {
                global::ASP.css_main_master_css_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/css/main.master.css.aspx";
                global::ASP.css_main_master_css_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.css_main_master_css_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 lets a request run about 347 days (30000000
            // / 86400) before the runtime ends it.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Casts the context's profile to DefaultProfile. A profile of another type makes this
        /// getter throw InvalidCastException.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Returning false turns off wiring of page event handlers by method name, so the only
        /// output comes from the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }

        /// <summary>
        /// Casts the running application object to global_asax, and throws InvalidCastException if
        /// it is of another type.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        #pragma warning disable 1998

        /// <summary>
        /// Sets up the page and installs the render delegate without adding any child controls:
        /// output is UTF-8, no view state is kept, and event validation is skipped.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.css_main_master_css_aspx @__ctrl) {
#line 1 "~/css/main.master.css.aspx"

#line default
#line hidden
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            #line hidden
            // Culture is initialized before any rendering, so culture settings apply to everything
            // the delegate writes.
            this.InitializeCulture();
            // Once a render delegate is set, rendering calls __Render__control1 with the page's
            // writer instead of rendering child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Writes in a fixed order: two U+FEFF marks, the headers, resource slice one, the
        /// PathPrefix value, then resource slice two. The tracing spans chain, since each start
        /// equals the previous start plus its length, for example 185 + 104 = 289 and 289 + 1211 =
        /// 1500. The flag is true around literal writes and false around code.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/main.master.css.aspx",
                    0,
                    1,
                    true});
            // U+FEFF is the byte order mark; with the utf-8 ResponseEncoding it goes out as the
            // bytes EF BB BF.
            @__w.Write("\uFEFF");
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/main.master.css.aspx",
                    183,
                    3,
                    true});
            // A second U+FEFF, then CRLF, so the resource text written next begins on a new line.
            @__w.Write("\uFEFF\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/main.master.css.aspx",
                    185,
                    104,
                    false});
            // Labels the body as CSS so browsers apply it as a style sheet. Headers set after the
            // writes above still reach the client only while the output is buffered and has not
            // been flushed.
            System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            
            #line default
            #line hidden
            // Expires is in minutes, and 10080 = 7 × 24 × 60, so clients may cache the sheet for
            // seven days.
            Response.Expires = 10080;
            
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/main.master.css.aspx",
                    289,
                    1211,
                    true});
            // Copies 1211 characters from offset 0 of the string resource; the last argument marks
            // the slice as ASCII-only.
            this.WriteUTF8ResourceString(@__w, 0, 1211, true);
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/main.master.css.aspx",
                    1500,
                    28,
                    false});
            // Writes the value of GARTATRO.General.PathPrefix between the two resource slices,
            // evaluated again on every request.
            @__w.Write(
#line 1501 "~/css/main.master.css.aspx"
   GARTATRO.General.PathPrefix()
              );
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/main.master.css.aspx",
                    1528,
                    577,
                    true});
            // Continues exactly where the first slice ended: 0 + 1211 = 1211, and 577 more
            // characters end at offset 1788.
            this.WriteUTF8ResourceString(@__w, 1211, 577, true);
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
        }
        #pragma warning restore 1998

        /// <summary>
        /// Type.GetType with throwOnError false returns null when the tracing assembly cannot be
        /// loaded, and GetMethod returns null when no public method has the given name. In both
        /// cases the wrappers below skip tracing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type helperClass = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperClass != null)) {
                return helperClass.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// The static initializer runs this lookup once per class, not once per request or per
        /// render.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Invokes the looked-up static method with the array elements as its arguments; when the
        /// lookup failed, it does nothing and rendering is unaffected.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Looked up once per class, in the same way as the Begin method.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Called with only the writer, and closes the span opened by the previous Begin call.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Order matters here: base setup comes first, then the resource pointer is set before any
        /// render can read slices, then the tree installs the delegate, then the dependencies from
        /// the constructor's one-time block are attached.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.css_main_master_css_aspx.@__stringResource, 0);
            @__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.css_main_master_css_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed constant rather than computing one at run time.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 369184611;
        }
        
        /// <summary>
        /// IHttpHandler entry point; the base page life cycle calls FrameworkInitialize and later
        /// the render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace ASP {
    using System;
    using Ralvorix;
    
    
    /// <summary>
    /// Renders the helpdesk style sheet. Setup is the same as the main sheet, but the CSS is built
    /// from many small literal writes, resource slices and branches chosen by request values.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class css_helpdesk_master_css_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// A separate one-time guard for this class, so this class loads its own resource once,
        /// apart from the main sheet class.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// The resource this class's slices are read from; its first slice starts at offset 1788,
        /// not 0.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Dependency list built from the helpdesk sheet's virtual path.
        /// </summary>
        private static object @__fileDependencies;
        [System.Diagnostics.DebuggerNonUserCode()]
        public css_helpdesk_master_css_aspx() {
            string[] dependencies;
            // Assigned on every instance before the one-time block runs.
            this.AppRelativeVirtualPath = "~/css/helpdesk.master.css.aspx";
            if ((global::ASP.css_helpdesk_master_css_aspx.@__initialized == false)) {
                global::ASP.css_helpdesk_master_css_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/css/helpdesk.master.css.aspx";
                global::ASP.css_helpdesk_master_css_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.css_helpdesk_master_css_aspx.@__initialized = true;
            }
            // 30000000 seconds, the same long timeout as the main sheet.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Throws InvalidCastException if the context profile is not a DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// No handlers are wired by method name; output comes only from the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Throws InvalidCastException if the application object is not a global_asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Sets UTF-8 output, turns off view state and event validation, and installs the render
        /// delegate without adding child controls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.css_helpdesk_master_css_aspx @__ctrl) {
#line 1 "~/css/helpdesk.master.css.aspx"

#line default
#line hidden
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            #line hidden
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        /// <summary>
        /// Request[name] searches the query string, form, cookies and server variables. A missing
        /// name gives null, which never equals "1", so absent values take the else branches. Unlike
        /// the main sheet, this one writes a single U+FEFF before the headers.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    0,
                    1,
                    true});
#line default
#line hidden
            // One byte order mark, sent as EF BB BF under the utf-8 encoding.
            @__w.Write("\uFEFF");
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    286,
                    104,
                    false});
            // Marks the response as text/css; this applies only while the response is still
            // buffered and unflushed.
            System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            
            #line default
            #line hidden
            // Ten thousand and eighty minutes, so clients may cache the sheet for seven days,
            // whatever variant the request values chose.
            Response.Expires = 10080;
            
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    390,
                    122,
                    true});
// Opens the #hdcontent rule and leaves its margin-top to the branch that follows.
@__w.Write("\r\n\r\na {\r\n    border:none;\r\n    outline:none;\r\n}\r\nhtml, body, #minwidth\r\n{\r\n    height: 100%;   \r\n}\r\n\r\n#hdcontent \r\n{\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    512,
                    71,
                    false});
            
            #line default
            #line hidden
            
            #line 513 "~/css/helpdesk.master.css.aspx"
 // Either customheader=1 or aa=1 selects the taller offset. For example, ?aa=1 gives margin-top
 // 134px and no value gives 102px, a 32px gap that repeats in the three similar branches below.
 if (Request["customheader"] == "1" || Request["aa"] == "1")
{
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    583,
                    34,
                    true});
// Branch for customheader=1 or aa=1.
@__w.Write("\r\n        margin-top: 134px;\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    617,
                    13,
                    false});
            
            #line default
            #line hidden
            
            #line 517 "~/css/helpdesk.master.css.aspx"
 }
else
{
    
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    630,
                    34,
                    true});
// Branch for every other request, including one with neither value.
@__w.Write("\r\n        margin-top: 102px;\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    664,
                    5,
                    false});
            
            #line default
            #line hidden
            
            #line 521 "~/css/helpdesk.master.css.aspx"
 }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    669,
                    198,
                    true});
// Closes #hdcontent and opens #hdMenuLeft. The content's 201px left margin equals the menu's 200px
// width plus its 1px right border, so the two do not overlap.
@__w.Write("\r\n    height: 100%;\r\n    margin-left: 201px;\r\n    overflow: auto;\r\n}\r\n            \r\n#hdMenuLeft \r\n{\r\n    border-right: 1px solid #B6B6B6;\r\n    height: 100%;\r\n    left: 0;\r\n    position: fixed;\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    867,
                    71,
                    false});
            
            #line default
            #line hidden
            
            #line 534 "~/css/helpdesk.master.css.aspx"
 // Same test as for #hdcontent. The fixed menu's top (134px or 102px) always equals the content's
 // margin-top, so both start at the same height.
 if (Request["customheader"] == "1" || Request["aa"] == "1")
{
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    938,
                    27,
                    true});
// Matches the 134px content margin of the first branch.
@__w.Write("\r\n        top: 134px;\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    965,
                    13,
                    false});
            
            #line default
            #line hidden
            
            #line 536 "~/css/helpdesk.master.css.aspx"
 }
else
{
    
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    978,
                    27,
                    true});
// Matches the 102px content margin of the else branch.
@__w.Write("\r\n        top: 102px;\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    1005,
                    5,
                    false});
            
            #line default
            #line hidden
            
            #line 540 "~/css/helpdesk.master.css.aspx"
 }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    1010,
                    119,
                    true});
// Finishes #hdMenuLeft at z-index 80 and opens #MainContent_hdmenubar, whose top follows.
@__w.Write("\r\n    width: 200px;\r\n    background-color: #ffffff;\r\n    z-index: 80;\r\n}\r\n            \r\n#MainContent_hdmenubar\r\n{\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    1129,
                    70,
                    false});
            
            #line default
            #line hidden
            
            #line 553 "~/css/helpdesk.master.css.aspx"
 // The menubar's top is 70px or 38px, again 32px apart.
 if (Request["customheader"] == "1" || Request["aa"] == "1")
{
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    1199,
                    26,
                    true});
@__w.Write("\r\n        top: 70px;\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    1225,
                    14,
                    false});
            
            #line default
            #line hidden
            
            #line 555 "~/css/helpdesk.master.css.aspx"
 }
else
{
    
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    1239,
                    27,
                    true});
@__w.Write("\r\n        top: 38px; \r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    1266,
                    7,
                    false});
            
            #line default
            #line hidden
            
            #line 559 "~/css/helpdesk.master.css.aspx"
 }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    1273,
                    198,
                    true});
// Opens #fastactionsbar, a fixed bar 35px high and full width, and leaves its top to the branch
// below.
@__w.Write("\r\n        height: 25px;\r\n}\r\n\r\n#fastactionsbar \r\n{\r\n    height: 35px; \r\n    width: 100%; \r\n    box-shadow: -1px 3px 3px 0 #CCCCCC;\r\n    *border-bottom: dotted 1px #cccccc;\r\n    position: fixed;\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    1471,
                    71,
                    false});
            
            #line default
            #line hidden
            
            #line 572 "~/css/helpdesk.master.css.aspx"
 // 98px or 66px. All four pairs in these branches differ by 32px (134/102, 134/102, 70/38, 98/66),
 // so flipping the condition shifts the layout down by one amount.
 if (Request["customheader"] == "1" || Request["aa"] == "1")
{
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    1542,
                    26,
                    true});
// Branch for customheader=1 or aa=1.
@__w.Write("\r\n        top: 98px;\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    1568,
                    19,
                    false});
            
            #line default
            #line hidden
            
            #line 574 "~/css/helpdesk.master.css.aspx"
 }
else
{
    
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    1587,
                    26,
                    true});
// Branch for any other request.
@__w.Write("\r\n        top: 66px;\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    1613,
                    7,
                    false});
            
            #line default
            #line hidden
            
            #line 578 "~/css/helpdesk.master.css.aspx"
 }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            // The span begins right after the previous one: 1613 + 7 = 1620.
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    1620,
                    2419,
                    true});
// Slice of 2419 characters starting at 1788; it ends at 4207, where the next slice begins.
this.WriteUTF8ResourceString(@__w, 1788, 2419, true);
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    4039,
                    37,
                    false});
            
            #line default
            #line hidden
            
            #line 4040 "~/css/helpdesk.master.css.aspx"
   // Only aa=1 counts here. A request with just customheader=1 takes the else branch and gets a
   // 23px bar with no background image instead of a white 41px one.
   if (Request["aa"] == "1")
    {
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    4076,
                    87,
                    true});
// White background at z-index 90, 41px high.
@__w.Write("\r\n        background-color: #ffffff;\r\n        z-index: 90;\r\n        height: 41px;\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    4163,
                    19,
                    false});
            
            #line default
            #line hidden
            
            #line 4045 "~/css/helpdesk.master.css.aspx"
 }
    else
    {
        
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    4182,
                    84,
                    true});
// Same z-index 90, but the background image is removed and the height is 23px.
@__w.Write("\r\n        z-index: 90;\r\n        background-image: none;\r\n        height: 23px;\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    4266,
                    7,
                    false});
            
            #line default
            #line hidden
            
            #line 4051 "~/css/helpdesk.master.css.aspx"
 }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    4273,
                    91,
                    true});
// Ends the open rule with left 0px and opens .newmessagesdiv, absolutely positioned.
@__w.Write("\r\n\r\n    left: 0px;\r\n}\r\n                 \r\n.newmessagesdiv\r\n{\r\n    position: absolute;\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    4364,
                    32,
                    false});
            
            #line default
            #line hidden
            
            #line 4065 "~/css/helpdesk.master.css.aspx"
 // aa=1 places it at right -8px and top 10px; otherwise it goes to right -5px and top 18px.
 if (Request["aa"] == "1")
    {
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    4396,
                    48,
                    true});
@__w.Write("\r\n        right: -8px;\r\n        top: 10px;\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    4444,
                    19,
                    false});
            
            #line default
            #line hidden
            
            #line 4070 "~/css/helpdesk.master.css.aspx"
 }
    else
    {
        
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    4463,
                    50,
                    true});
@__w.Write("\r\n        right: -5px;\r\n        top: 18px;  \r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    4513,
                    7,
                    false});
            
            #line default
            #line hidden
            
            #line 4076 "~/css/helpdesk.master.css.aspx"
 }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    4520,
                    791,
                    true});
// Slice from 4207 of 791 characters, ending at 4998, where the slice after PathPrefix starts.
this.WriteUTF8ResourceString(@__w, 4207, 791, true);
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    5311,
                    25,
                    false});
            
            #line default
            #line hidden
// Inserts the value of GARTATRO.General.PathPrefix, evaluated on each request, in the middle of
// the surrounding CSS.
@__w.Write(
#line 5312 "~/css/helpdesk.master.css.aspx"
  GARTATRO.General.PathPrefix()
            
            #line default
            #line hidden
            );
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    5336,
                    1356,
                    true});
// Slice from 4998 of 1356 characters, ending at 6354.
this.WriteUTF8ResourceString(@__w, 4998, 1356, true);
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    6692,
                    38,
                    false});
            
            #line default
            #line hidden
            
            #line 6693 "~/css/helpdesk.master.css.aspx"
 // agent=1 adds cursor: pointer to the rule that is open at this point; any other value, or none,
 // adds nothing.
 if (Request["agent"] == "1")
{
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    6730,
                    23,
                    true});
// Closed by the brace written in the next literal.
@__w.Write("\r\n\t\tcursor: pointer;\r\n\t");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    6753,
                    7,
                    false});
            
            #line default
            #line hidden
            
            #line 6697 "~/css/helpdesk.master.css.aspx"
}
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    6760,
                    103,
                    true});
// Opens #selectcustomfilter > div with left: 291px; the branch below may add a second left in the
// same rule.
@__w.Write("\r\n}\r\n\r\n#selectcustomfilter > div\r\n{\r\n    position: absolute; \r\n    top: 26px; \r\n    left: 291px; \r\n    ");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    6863,
                    35,
                    false});
            
            #line default
            #line hidden
            
            #line 6867 "~/css/helpdesk.master.css.aspx"
 // When agent is anything but "1", including absent, left: 164px follows the earlier 291px, and
 // the later declaration wins.
 if (Request["agent"] != "1")
{
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    6898,
                    12,
                    true});
// Written with no line break, right after the earlier declarations of the rule.
@__w.Write("left: 164px;");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    6910,
                    7,
                    false});
            
            #line default
            #line hidden
            
            #line 6871 "~/css/helpdesk.master.css.aspx"
}
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    6917,
                    186,
                    true});
// Finishes the #selectcustomfilter > div rule with background, padding, rounded bottom corners,
// shadow and a border without a top edge.
@__w.Write("\r\n    background-color: white; \r\n    padding: 5px;\r\n    border-radius: 0px 0px 5px 5px;\r\n    box-shadow: 0 4px 8px #888888;\r\n    border: solid 1px #b6b6b6; \r\n    border-top: none;\r\n}\r\n\r\n");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    7103,
                    35,
                    false});
            
            #line default
            #line hidden
            
            #line 6885 "~/css/helpdesk.master.css.aspx"
 // Same test again, but it emits a separate rule with left: 164px !important. This also beats
 // normal-priority left values in later rules for that selector, such as those in the final slice.
 if (Request["agent"] != "1")
{
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    7138,
                    65,
                    true});
// A stand-alone rule written between the closed rule above and the final slice.
@__w.Write("\r\n\t#selectcustomfilter > div\r\n\t{\r\n\t\tleft: 164px !important;\r\n\t}\r\n");
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    7203,
                    7,
                    false});
            
            #line default
            #line hidden
            
            #line 6893 "~/css/helpdesk.master.css.aspx"
}
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                    @__w});
            // The last span starts at 7203 + 7 = 7210.
            __PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/css/helpdesk.master.css.aspx",
                    7210,
                    6515,
                    true});
// Final slice from 6354, 6515 characters long, ending at 12869.
this.WriteUTF8ResourceString(@__w, 6354, 6515, true);
__PageInspector_EndRenderTracing(new object[] {
                    @__w});
        }
        /// <summary>
        /// Returns null instead of throwing when the tracing assembly is missing or has no public
        /// method by this name.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type helperClass = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperClass != null)) {
                return helperClass.GetMethod(helperName);
            }
            return null;
        }
        /// <summary>
        /// Resolved once per class by the static initializer.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        /// <summary>
        /// Skips the call when lookup failed, so rendering works without the tracing assembly.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Resolved once per class, like the Begin method.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        /// <summary>
        /// Closes the span opened by the matching Begin call; it is a no-op when lookup failed.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Sets the resource pointer before __BuildControlTree installs the delegate that reads
        /// slices from it, then attaches this class's dependencies.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.css_helpdesk_master_css_aspx.@__stringResource, 0);
            @__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.css_helpdesk_master_css_aspx.@__fileDependencies);
        }
        /// <summary>
        /// Fixed constant, not computed at run time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1159153322;
        }
        /// <summary>
        /// IHttpHandler entry point; it defers to the base page life cycle, which runs
        /// FrameworkInitialize and then the render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
