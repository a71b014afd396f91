/*
 * Renders the scanstatus page as a small HTML fragment that reports one of four scan states: a
 * scanning image with "Scan in progress", a scanning image with the queue position, an idle image,
 * or a "Scanserver unavailable" message. The first constructor call fills the static string
 * resource and file dependency fields. FrameworkInitialize later reads those fields and builds the
 * control tree, which attaches __Render__control1 as the render delegate that writes the markup.
 * Serverdown, Inprogress and Placeinqueue come from the scanstatus base class and choose the
 * branch. Each write is wrapped in Page Inspector tracing calls, which do nothing when the tracing
 * helpers cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using Ralvorix;
    
    
    /// <summary>
    ///scanstatus_aspx 的 Control 类。
    ///</summary>
    ///<remarks>
    ///此类型的任何修改将在动态编译的页面类的下一次重新生成时丢失。
    ///</remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class scanstatus_aspx : global::scanstatus, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time setup in the constructor; a static bool starts false, so the first
        /// instance constructed does the work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the string resource, read once and shared by all instances; FrameworkInitialize
        /// hands it to SetStringResourcePointer.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped .aspx and .aspx.cs dependency list, which FrameworkInitialize
        /// registers on each instance.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        ///scanstatus_aspx 构造函数。
        ///</summary>
        ///<remarks>
        ///此类型的任何修改将在动态编译的页面类的下一次重新生成时丢失。
        ///</remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scanstatus_aspx() {
            string[] dependencies;
            // Set on every instance, including those created after the static fields are already
            // filled.
            this.AppRelativeVirtualPath = "~/scanstatus.aspx";
            // Only the first instance reads the string resource and builds the dependency list;
            // later instances reuse the static values.
            if ((global::ASP.scanstatus_aspx.@__initialized == false)) {
                global::ASP.scanstatus_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/scanstatus.aspx";
                dependencies[1] = "~/scanstatus.aspx.cs";
                global::ASP.scanstatus_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.scanstatus_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30,000,000 allows about 347 days
            // (30,000,000 / 86,400) before the request can time out.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        ///@__BuildControlTree 方法。
        ///</summary>
        ///<remarks>
        ///此类型的任何修改将在动态编译的页面类的下一次重新生成时丢失。
        ///</remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.scanstatus_aspx @__ctrl) {
            // The response is encoded as UTF-8, and view state and event validation are switched
            // off for this page.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The tree built here adds no child controls; all output comes from
            // __Render__control1, registered as the page's render delegate.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the status fragment; for example, Serverdown false and Inprogress true gives the
        /// scanning image with "Scan in progress". With Serverdown false, Inprogress false and
        /// Placeinqueue 3, it gives the scanning image followed by "Queued: 3", and with
        /// Placeinqueue 0 it gives the idle image. Serverdown true gives only the unavailable span.
        /// Each image has id scanimage, with rel 1 while scanning or queued and rel 0 when idle.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            #line 1 "/scanstatus.aspx"
            this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 241, 226, false);
            #line 1 "/scanstatus.aspx.cs"
            
            // The access check runs first, before any headers or markup are written.
            GARTATRO.General.CheckWebsiteAccess();
            
            
            #line hidden
            
            #line 6 "/scanstatus.aspx"
            
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            
            #line default
            #line hidden
            
            #line 10 "/scanstatus.aspx"
            // Serverdown is tested before Inprogress, so a down server shows the unavailable
            // message even if a scan is marked in progress.
            if ((Serverdown == false)) {
                
                #line 11 "/scanstatus.aspx"
                if ((Inprogress == true)) {
                    
                    #line default
                    #line hidden
                    this.@__PageInspector_EndRenderTracing(@__w);
                    this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 467, 12, true);
                    @__w.Write("\r\n<img src=\"");
                    this.@__PageInspector_EndRenderTracing(@__w);
                    this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 479, 25, false);
                    
                    #line 12 "/scanstatus.aspx"
                    // PathPrefix supplies the start of the image URL; the literal written next
                    // completes it as images/scanning.gif.
                    @__w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    this.@__PageInspector_EndRenderTracing(@__w);
                    this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 504, 94, true);
                    @__w.Write("images/scanning.gif\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"1\"/> Scan in progress\r\n " +
                            " \r\n   ");
                    this.@__PageInspector_EndRenderTracing(@__w);
                    this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 598, 75, false);
                    
                    #line 16 "/scanstatus.aspx"
                }
                else if ((Placeinqueue.ToString() != "0")) {
                    
                    #line default
                    #line hidden
                    this.@__PageInspector_EndRenderTracing(@__w);
                    // This is the queue branch, chosen when Placeinqueue's string form is anything
                    // other than "0"; for example, 2 renders "Queued: 2".
                    this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 673, 14, true);
                    @__w.Write("\r\n  <img src=\"");
                    this.@__PageInspector_EndRenderTracing(@__w);
                    this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 687, 25, false);
                    
                    #line 19 "/scanstatus.aspx"
                    @__w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    this.@__PageInspector_EndRenderTracing(@__w);
                    this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 712, 77, true);
                    @__w.Write("images/scanning.gif\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"1\"/> Queued: ");
                    this.@__PageInspector_EndRenderTracing(@__w);
                    this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 789, 19, false);
                    
                    #line 19 "/scanstatus.aspx"
                    // The queue position is HTML-encoded before output, so a value such as <b> is
                    // written as &lt;b&gt;.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(Placeinqueue));
                    
                    #line default
                    #line hidden
                    this.@__PageInspector_EndRenderTracing(@__w);
                    this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 808, 8, true);
                    @__w.Write("\r\n      ");
                    this.@__PageInspector_EndRenderTracing(@__w);
                    this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 816, 27, false);
                    
                    #line 20 "/scanstatus.aspx"
                    
                }
                else {
                    
                    #line default
                    #line hidden
                    this.@__PageInspector_EndRenderTracing(@__w);
                    this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 843, 18, true);
                    @__w.Write("\r\n      <img src=\"");
                    this.@__PageInspector_EndRenderTracing(@__w);
                    this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 861, 25, false);
                    
                    #line 21 "/scanstatus.aspx"
                    @__w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    this.@__PageInspector_EndRenderTracing(@__w);
                    this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 886, 64, true);
                    // In the idle state the page writes the idle.png image with rel 0 and no text.
                    @__w.Write("images/idle.png\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"0\"/>");
                    this.@__PageInspector_EndRenderTracing(@__w);
                    this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 950, 34, false);
                    
                    #line 22 "/scanstatus.aspx"
                }
                
                #line default
                #line hidden
            }
            else {
                
                #line 23 "/scanstatus.aspx"
                
                #line default
                #line hidden
                this.@__PageInspector_EndRenderTracing(@__w);
                this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 984, 56, true);
                // When Serverdown is true only this span is written, so the fragment contains no
                // element with id scanimage.
                @__w.Write("<span class=\"rred\" rel=\"0\">Scanserver unavailable</span>");
                this.@__PageInspector_EndRenderTracing(@__w);
                this.@__PageInspector_BeginRenderTracing(@__w, @"/scanstatus.aspx", 1040, 7, false);
                
                #line 24 "/scanstatus.aspx"
            }
            #line default
            #line hidden
            // Closes the tracing block opened by the last BeginRenderTracing call of whichever
            // branch ran.
            this.@__PageInspector_EndRenderTracing(@__w);
        }
        
        /// <summary>
        /// Looks up the tracing helper type by its assembly-qualified name with throwOnError false,
        /// so a missing assembly yields null rather than an exception. A null result makes every
        /// helper method stored from it null as well.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type traceHelpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Vi" +
                        "sualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, Public" +
                        "KeyToken=b03f5f7f11d50a3a", false);
            if ((traceHelpersType != null)) {
                // GetMethod returns null when no public method has this name, and the wrappers
                // treat that the same as tracing being off.
                return traceHelpersType.GetMethod(helperName);
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Forwards the arguments to the helper by reflection as a static call with a null target.
        /// With no helper loaded it does nothing, so rendering still works without the tracing
        /// assembly.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(params object[] parameters) {
            if ((global::ASP.scanstatus_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.scanstatus_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Applies the same null-guarded forwarding for the end-of-block helper.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(params object[] parameters) {
            if ((global::ASP.scanstatus_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.scanstatus_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        ///FrameworkInitialize 方法。
        ///</summary>
        ///<remarks>
        ///此类型的任何修改将在动态编译的页面类的下一次重新生成时丢失。
        ///</remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The static fields read here were filled by the first constructor call, and
            // construction always completes before an instance method like this one can run.
            base.SetStringResourcePointer(global::ASP.scanstatus_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.scanstatus_aspx.@__fileDependencies);
            // Input validation is turned on last; values are checked when the page first reads
            // Form, QueryString or Cookies.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///GetTypeHashCode 方法。
        ///</summary>
        ///<remarks>
        ///此类型的任何修改将在动态编译的页面类的下一次重新生成时丢失。
        ///</remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value for this page type.
            return 2103191765;
        }
        
        /// <summary>
        ///ProcessRequest 方法。
        ///</summary>
        ///<remarks>
        ///此类型的任何修改将在动态编译的页面类的下一次重新生成时丢失。
        ///</remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // The base page does all request handling, including rendering through the delegate.
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Resolved once when the type is initialized; a null result leaves both tracing wrappers
        /// as no-ops.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
    }
}
