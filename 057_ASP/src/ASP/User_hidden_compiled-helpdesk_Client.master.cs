/*
 * Builds the server-side control tree for the helpdesk client master page and produces the head
 * section of its markup. The constructor sets the virtual path, loads a shared string resource
 * once per type and registers two content placeholder names. __BuildControlHead1 assembles the
 * HtmlHead from two meta tags, a PlaceHolder whose render delegate writes the stylesheet and
 * script tags, and the HeadContent placeholder filled from a content page's template. Each build
 * and render step hands its control or writer to optional tracing helpers reached by reflection.
 * When a helper's static method reference is null, those calls do nothing.
 */
namespace ASP {
    using System;
    using System.Collections.Concurrent;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    [CompilerGlobalScopeAttribute()]
    public partial class helpdesk_client_master : global::helpdesk_Client {
        
        /// <summary>
        /// Template supplied by a content page for the HeadContent placeholder.
        /// __BuildControlHeadContent sets it from ContentTemplates, and it stays null when no page
        /// supplies one.
        /// </summary>
        private System.Web.UI.ITemplate __Template_HeadContent;
        
        /// <summary>
        /// Backing store for Template_MainContent; it holds whatever template is assigned through
        /// that property and is null until then.
        /// </summary>
        private System.Web.UI.ITemplate __Template_MainContent;
        
        /// <summary>
        /// Static, so every instance of the type shares it. It becomes true after the first
        /// constructor run has loaded __stringResource, and later instances skip the load.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Result of ReadStringResource, read once and kept for the lifetime of the type, so
        /// instances share this one object instead of reading it each time.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Each new instance sets its virtual path and its placeholder list; only an instance that
        /// finds the static flag still false reads the string resource.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public helpdesk_client_master() {
            // Identifies which master file this control tree belongs to; the framework uses this
            // app-relative path when it resolves paths relative to the master.
            this.AppRelativeVirtualPath = "~/helpdesk/Client.master";
            // Guards the resource read so it only happens while the static flag is still false,
            // normally once for the whole type.
            if ((global::ASP.helpdesk_client_master.__initialized == false)) {
                // ReadStringResource is inherited from the framework's template control base; its
                // result is kept in the static field, not on the instance.
                global::ASP.helpdesk_client_master.__stringResource = this.ReadStringResource();
                global::ASP.helpdesk_client_master.__initialized = true;
            }
            // Registers the placeholder names a content page may target. This runs in every
            // constructor call because ContentPlaceHolders belongs to the instance, not to the
            // type.
            ContentPlaceHolders.Add("headcontent");
            ContentPlaceHolders.Add("maincontent");
        }
        
        /// <summary>
        /// Exposes the HeadContent template. The container attribute types the template's container
        /// as a MasterPage for data binding, and Single instance mode marks the template as
        /// instantiated only once.
        /// </summary>
        [TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        [TemplateInstanceAttribute(TemplateInstance.Single)]
        public virtual System.Web.UI.ITemplate Template_HeadContent {
            get {
                return this.__Template_HeadContent;
            }
            // A value assigned here survives only until __BuildControlHeadContent runs, because
            // that method overwrites the field whenever ContentTemplates is not null.
            set {
                this.__Template_HeadContent = value;
            }
        }
        
        /// <summary>
        /// Same shape as Template_HeadContent but for MainContent; the getter returns null until a
        /// template is assigned through the setter.
        /// </summary>
        [TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        [TemplateInstanceAttribute(TemplateInstance.Single)]
        public virtual System.Web.UI.ITemplate Template_MainContent {
            get {
                return this.__Template_MainContent;
            }
            set {
                this.__Template_MainContent = value;
            }
        }
        
        /// <summary>
        /// Builds a literal holding the document type declaration and the opening html element with
        /// the XHTML namespace, then reports the new control to the trace helper before returning
        /// it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            // The text starts and ends with line breaks and indentation, so the emitted markup
            // keeps the layout of the surrounding page text.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n\r\n    ");
            // Every trace array here has five slots. Slot 0 carries the object being traced, slot
            // 1 is left null in build methods, and slots 2, 3 and 4 carry two integers and a flag
            // that are passed to the helper unchanged.
            object[] __codeBlockData = new object[5];
            __codeBlockData[0] = @__ctrl;
            __codeBlockData[2] = 390;
            __codeBlockData[3] = 177;
            // This literal sets the flag true, as the fixed-text writes in the render method do,
            // while the server controls built below all set it false.
            __codeBlockData[4] = true;
            // With no helper available this call does nothing, so the literal is returned the same
            // either way.
            this.__PageInspector_SetTraceData(__codeBlockData);
            return @__ctrl;
        }
        
        /// <summary>
        /// Looks up a public method by name on the tracing type named in the string. With
        /// throwOnError set to false, Type.GetType returns null instead of throwing when the
        /// assembly or type cannot be found, and this method then returns null as well.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type type = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false);
            if ((type != null)) {
                // GetMethod returns null when no public method has that name and throws
                // AmbiguousMatchException when several public overloads share it, so helperName
                // must name exactly one public method.
                return type.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Forwards the array to the static set-trace-data method when that reference is set.
        /// Invoke with a null target calls a static method, and each array element becomes one
        /// argument, so the array's length and order form the call's argument list.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.helpdesk_client_master.__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.helpdesk_client_master.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Opens a trace span around one write to the writer. The render method pairs every begin
        /// call with an end call before the next begin, so the spans it opens never nest.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.helpdesk_client_master.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.helpdesk_client_master.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the span opened by the preceding begin call; it receives only the writer, not the
        /// path, numbers and flag the begin call carried.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.helpdesk_client_master.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.helpdesk_client_master.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Builds an HtmlMeta for the X-UA-Compatible header. http-equiv is added as a raw
        /// attribute while the value goes through the Content property, and both appear as
        /// attributes of the rendered meta element.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
            @__ctrl.Attributes.Add("http-equiv", "X-UA-Compatible");
            
            #line 6 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            // The value holds two compatibility tokens separated by a comma and is a fixed string,
            // not read from configuration.
            @__ctrl.Content = "IE=edge,chrome=1";
            
            #line default
            #line hidden
            object[] __codeBlockData = new object[5];
            __codeBlockData[0] = @__ctrl;
            __codeBlockData[2] = 605;
            __codeBlockData[3] = 64;
            __codeBlockData[4] = false;
            this.__PageInspector_SetTraceData(__codeBlockData);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the meta element that declares the content type and UTF-8 charset, the same way
        /// __BuildControl__control3 builds its meta tag.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
            @__ctrl.Attributes.Add("http-equiv", "Content-Type");
            
            #line 7 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            // Declares UTF-8 in the markup itself. Keep it in step with the encoding the response
            // is actually written in, or browsers may misread non-ASCII text.
            @__ctrl.Content = "text/html; charset=utf-8";
            
            #line default
            #line hidden
            object[] __codeBlockData = new object[5];
            __codeBlockData[0] = @__ctrl;
            __codeBlockData[2] = 675;
            __codeBlockData[3] = 69;
            __codeBlockData[4] = false;
            this.__PageInspector_SetTraceData(__codeBlockData);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds a PlaceHolder with no child controls whose output comes entirely from
        /// __Render__control5, which writes every shared stylesheet and script tag of the head.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.PlaceHolder @__BuildControl__control5() {
            System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.PlaceHolder();
            // SetRenderMethodDelegate makes the control call this delegate in place of rendering
            // its own children. The tags are therefore written directly, and the asset paths are
            // evaluated when the head renders rather than when the tree is built.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control5));
            object[] __codeBlockData = new object[5];
            __codeBlockData[0] = @__ctrl;
            __codeBlockData[2] = 757;
            __codeBlockData[3] = 3210;
            __codeBlockData[4] = false;
            this.__PageInspector_SetTraceData(__codeBlockData);
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the head's link and script tags as alternating fixed text and computed values.
        /// Every tag URL begins with GARTATRO.General.PathPrefix(), and several add the
        /// HTML-encoded GetWebversion(false) after a '?'. Each fixed fragment stops exactly where
        /// the next computed value must go, so splitting, dropping or reordering any write changes
        /// the markup. Every write sits between a begin and an end trace call.
        /// </summary>
        private void @__Render__control5(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Only this first begin call fills its array slot by slot; later calls use inline
            // initializers with the same five-slot layout, and all of them set slot 1 to the
            // master's path.
            object[] __codeBlockData = new object[5];
            __codeBlockData[0] = @__w;
            __codeBlockData[1] = "/helpdesk/Client.master";
            __codeBlockData[2] = 789;
            __codeBlockData[3] = 42;
            __codeBlockData[4] = true;
            // The begin flag is true around fixed-text writes and false around the computed prefix
            // and version writes.
            this.__PageInspector_BeginRenderTracing(__codeBlockData);
            // Opens the favicon link and stops inside its open href attribute, so the next write
            // supplies the start of the URL.
            @__w.Write("\r\n        <link rel=\"shortcut icon\" href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        831,
                        25,
                        false});
            
            #line 9 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            // The prefix is written unchanged and directly followed by the relative path in the
            // next fragment. If it returned "/app/", for example, the href would read
            // "/app/favicon.ico".
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        856,
                        90,
                        true});
            // Closes the favicon href, finishes that tag and opens the href of the cleditor
            // stylesheet, which gets no version query string.
            @__w.Write("favicon.ico\" type=\"image/x-icon\" />\r\n        <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        946,
                        25,
                        false});
            
            #line 10 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        971,
                        88,
                        true});
            @__w.Write("cleditor/jquery.cleditor.css\" /> \r\n        <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1059,
                        25,
                        false});
            
            #line 11 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1084,
                        25,
                        true});
            // Ends with '?' so the following write appends the version as the query string of the
            // bootstrap-select stylesheet URL.
            @__w.Write("css/bootstrap-select.css?");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1109,
                        29,
                        false});
            
            #line 11 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            // GetWebversion(false) is HTML-encoded before it is written, so quotes, ampersands or
            // angle brackets in it cannot end the href attribute. For a version of "1.2", the URL
            // becomes the prefix plus "css/bootstrap-select.css?1.2". When the version changes,
            // the URL changes, so the browser fetches the file anew instead of reusing a cached
            // copy.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1138,
                        59,
                        true});
            // Closes the attribute and the tag, then starts the next stylesheet's href. The same
            // close-and-open pattern joins every pair of neighbouring tags below.
            @__w.Write("\" />\r\n        <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1197,
                        25,
                        false});
            
            #line 12 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1222,
                        15,
                        true});
            // style.aspx is linked as a stylesheet and carries the same version query as the other
            // versioned assets.
            @__w.Write("css/style.aspx?");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1237,
                        29,
                        false});
            
            #line 12 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1266,
                        59,
                        true});
            @__w.Write("\" />\r\n        <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1325,
                        25,
                        false});
            
            #line 13 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1350,
                        43,
                        true});
            // The jQuery UI theme stylesheet follows the same prefix, path and version pattern;
            // its folder name is written as it stands.
            @__w.Write("css/ralvorix/jquery-ui-1.10.1.custom.css?");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1393,
                        29,
                        false});
            
            #line 13 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1422,
                        26,
                        true});
            // Starts a link tag with href first; the rel and type attributes come after the URL in
            // the next fixed fragment.
            @__w.Write("\" />\r\n        <link href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1448,
                        25,
                        false});
            
            #line 14 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1473,
                        83,
                        true});
            // Finishes the last stylesheet tag and opens the first script tag. All script tags
            // follow the link tags, and the browser loads and runs them in the order written here.
            @__w.Write("css/tableMultiselect.css\" rel=\"stylesheet\" type=\"text/css\"/>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1556,
                        25,
                        false});
            
            #line 15 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1581,
                        101,
                        true});
            // Core jQuery is written before every plugin script below, including browser,
            // cleditor, MultiFile, UI, dataTables, form and validate. This order matters because
            // scripts without async or defer run in document order.
            @__w.Write("js/jquery-1.9.1.min.js\" type=\"text/javascript\" language=\"javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1682,
                        25,
                        false});
            
            #line 16 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1707,
                        81,
                        true});
            @__w.Write("js/jquery.browser.min.js\" type=\"text/javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1788,
                        25,
                        false});
            
            #line 17 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1813,
                        37,
                        true});
            // Scripts written with a trailing '?' get the version as their query string; the
            // others, such as DragUpload.js, get none.
            @__w.Write("cleditor/jquery.cleditor.min.js.aspx?");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1850,
                        29,
                        false});
            
            #line 17 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1879,
                        58,
                        true});
            // Closes the cleditor script tag; the space before the closing angle bracket is part
            // of the fixed text.
            @__w.Write("\" type=\"text/javascript\" ></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1937,
                        25,
                        false});
            
            #line 18 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        1962,
                        73,
                        true});
            @__w.Write("js/DragUpload.js\" type=\"text/javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2035,
                        25,
                        false});
            
            #line 19 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2060,
                        28,
                        true});
            // MultiFile is requested through a .js.aspx path and is versioned like the other
            // .aspx-served scripts.
            @__w.Write("js/jquery.MultiFile.js.aspx?");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2088,
                        29,
                        false});
            
            #line 19 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2117,
                        57,
                        true});
            @__w.Write("\" type=\"text/javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2174,
                        25,
                        false});
            
            #line 20 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2199,
                        22,
                        true});
            // ralvorix.js.aspx comes after jQuery, cleditor and MultiFile but before jQuery UI and
            // dataTables, so code it runs at load time can only rely on the scripts written above
            // it.
            @__w.Write("js/ralvorix.js.aspx?");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2221,
                        29,
                        false});
            
            #line 20 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2250,
                        79,
                        true});
            @__w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2329,
                        25,
                        false});
            
            #line 21 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2354,
                        112,
                        true});
            // The jQuery UI script follows core jQuery and the theme stylesheet written earlier in
            // the head.
            @__w.Write("js/jquery-ui-1.10.1.custom.min.js\" type=\"text/javascript\" language=\"javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2466,
                        25,
                        false});
            
            #line 22 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2491,
                        103,
                        true});
            @__w.Write("js/jquery.dataTables.js\" type=\"text/javascript\" language=\"javascript\"></script> \r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2594,
                        25,
                        false});
            
            #line 23 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2619,
                        78,
                        true});
            @__w.Write("js/jquery.form.min.js\" type=\"text/javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2697,
                        25,
                        false});
            
            #line 24 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2722,
                        72,
                        true});
            @__w.Write("js/TabsV.min.js\" type=\"text/javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2794,
                        25,
                        false});
            
            #line 25 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2819,
                        28,
                        true});
            // bootstrap-select is versioned here, as its stylesheet was near the top of the head,
            // so both change URL together when the version changes.
            @__w.Write("js/bootstrap-select.js.aspx?");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2847,
                        29,
                        false});
            
            #line 25 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2876,
                        57,
                        true});
            @__w.Write("\" type=\"text/javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2933,
                        25,
                        false});
            
            #line 26 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        2958,
                        82,
                        true});
            // The visibility scripts are written in the order fallback, core, timers; the browser
            // runs them in that order.
            @__w.Write("js/visibility.fallback.js\" type=\"text/javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3040,
                        25,
                        false});
            
            #line 27 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3065,
                        78,
                        true});
            @__w.Write("js/visibility.core.js\" type=\"text/javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3143,
                        25,
                        false});
            
            #line 28 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3168,
                        80,
                        true});
            @__w.Write("js/visibility.timers.js\" type=\"text/javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3248,
                        25,
                        false});
            
            #line 29 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3273,
                        73,
                        true});
            @__w.Write("js/dateFormat.js\" type=\"text/javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3346,
                        25,
                        false});
            
            #line 30 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3371,
                        80,
                        true});
            @__w.Write("js/jquery.dateFormat.js\" type=\"text/javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3451,
                        25,
                        false});
            
            #line 31 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3476,
                        73,
                        true});
            @__w.Write("js/moment.min.js\" type=\"text/javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3549,
                        25,
                        false});
            
            #line 32 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3574,
                        77,
                        true});
            @__w.Write("js/jquery.numeric.js\" type=\"text/javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3651,
                        25,
                        false});
            
            #line 33 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3676,
                        34,
                        true});
            // The validate plugin is versioned and written before the additional-methods script,
            // so the browser runs it first.
            @__w.Write("js/jquery.validate_1-11-1.js.aspx?");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3710,
                        29,
                        false});
            
            #line 33 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3739,
                        79,
                        true});
            @__w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n        <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3818,
                        25,
                        false});
            
            #line 34 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3843,
                        37,
                        true});
            // Validate-additional-methods-v6.js is a plain .js path but still gets the version
            // query, unlike DragUpload.js and the other plain .js files.
            @__w.Write("js/Validate-additional-methods-v6.js?");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3880,
                        29,
                        false});
            
            #line 34 "C:\Program Files (x86)\Lansweeper\RalvorixWebsite\helpdesk\Client.master"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/Client.master",
                        3909,
                        40,
                        true});
            // Closes the final script tag and ends with indentation only, so the HeadContent
            // placeholder rendered after this one in Head1 starts on a fresh line.
            @__w.Write("\" type=\"text/javascript\"></script>\r\n    ");
            // The last end call closes the last span, so no trace span is left open when the
            // method returns.
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// Builds the HeadContent placeholder, stores it on the master and fills it with the
        /// content page's HeadContent template when there is one. With no template, the placeholder
        /// has no children and renders nothing of its own.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ContentPlaceHolder @__BuildControlHeadContent() {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            // The member is set before the template is instantiated into the control, so it
            // already points at the placeholder while the content is being created.
            this.HeadContent = @__ctrl;
            // The ID matches the key used for the ContentTemplates lookup just below.
            @__ctrl.ID = "HeadContent";
            // When ContentTemplates is null, the field keeps whatever Template_HeadContent was set
            // to, which may itself be null.
            if ((this.ContentTemplates != null)) {
                // A missing key yields null from the dictionary indexer, and the next check
                // handles that case.
                this.__Template_HeadContent = ((System.Web.UI.ITemplate)(this.ContentTemplates["HeadContent"]));
            }
            if ((this.__Template_HeadContent != null)) {
                // InstantiateInContentPlaceHolder creates the template's controls inside this
                // placeholder, so the content page's head markup becomes the placeholder's
                // children.
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_HeadContent);
            }
            // The placeholder is reported to the trace helper only after instantiation, so the
            // traced control already holds the content page's children.
            object[] __codeBlockData = new object[5];
            __codeBlockData[0] = @__ctrl;
            __codeBlockData[2] = 4253;
            __codeBlockData[3] = 81;
            __codeBlockData[4] = false;
            this.__PageInspector_SetTraceData(__codeBlockData);
            return @__ctrl;
        }
        
        /// <summary>
        /// Assembles the server-side head element. Children are added in a fixed order: the
        /// X-UA-Compatible meta, the content-type meta, the placeholder that writes the shared
        /// stylesheets and scripts, and then the HeadContent placeholder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // HtmlHead is created with the tag name "head"; the control is stored in Head1 and
            // given the matching ID.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            // Children are added through IParserAccessor.AddParsedSubObject, the same entry point
            // the framework uses for parsed markup, rather than through Controls.Add.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.PlaceHolder @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control5();
            // The shared-assets placeholder is added before HeadContent, so tags from a content
            // page render after all the shared scripts and can use jQuery and the plugins loaded
            // above them.
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl4;
            // Building HeadContent instantiates the content page's template now, while the tree is
            // being built, not at render time.
            @__ctrl4 = this.@__BuildControlHeadContent();
            @__parser.AddParsedSubObject(@__ctrl4);
            // The delegate replaces the head's default child rendering; the four children added
            // above remain in its Controls collection.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderHead1));
            object[] __codeBlockData = new object[5];
            __codeBlockData[0] = @__ctrl;
            __codeBlockData[2] = 567;
            __codeBlockData[3] = 32;
            __codeBlockData[4] = false;
            // The head is reported to the trace helper last, after each of its children has been
            // built and reported, so the helper sees the children before their parent.
            this.__PageInspector_SetTraceData(__codeBlockData);
            return @__ctrl;
        }
    }
}
