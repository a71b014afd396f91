/*
 * Serves a JavaScript file through the page pipeline. The constructor does one-time setup of
 * static fields that every instance shares: a string resource block and a file dependency.
 * FrameworkInitialize then points the page at that block and builds the control tree, which sets
 * the response headers and installs __Render__control1 as the render delegate. Rendering writes
 * large raw slices of the resource with short labels placed between them, so part of the script
 * text is worked out on each request. Each write sits inside tracing calls, and these calls do
 * nothing when the tracing helper type cannot be loaded.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Reflection;

namespace ASP
{
    /// <summary>
    /// Implementing IReadOnlySessionState gives the page read-only access to session state, so a
    /// request does not take the session write lock.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class js_jquery_ui_timepicker_addon_js_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static guard for the one-time setup in the constructor, and it is set only after both
        /// resource fields are assigned.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the resource block that SetStringResourcePointer hands to the page, and the block
        /// that WriteUTF8ResourceString later slices by offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list that FrameworkInitialize attaches to every instance.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the virtual path on every instance but fills the static fields only on the first
        /// construction. ScriptTimeout is also set on every instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_jquery_ui_timepicker_addon_js_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/js/jquery-ui-timepicker-addon.js.aspx";
            if ((global::ASP.js_jquery_ui_timepicker_addon_js_aspx.@__initialized == false)) {
                // This must run before FrameworkInitialize reads the field, or the resource
                // pointer would be null.
                global::ASP.js_jquery_ui_timepicker_addon_js_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                // The only dependency is the page's own source file, so a change to that file
                // invalidates the compiled page.
                dependencies[0] = "~/js/jquery-ui-timepicker-addon.js.aspx";
                global::ASP.js_jquery_ui_timepicker_addon_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.js_jquery_ui_timepicker_addon_js_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 s is about 347 days (30000000 / 86400).
            Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Casts the context profile, so this throws if the configured profile type is not
        /// DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops the lifecycle from wiring handlers by method name, such as
        /// Page_Load.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the running application object to the global_asax type so members defined there
        /// can be used.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Marks the response as UTF-8 JavaScript and turns off view state and event validation.
        /// InitializeCulture runs before the render delegate is installed, so any culture set by an
        /// override is in place before output is written.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.js_jquery_ui_timepicker_addon_js_aspx @__ctrl) {
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The delegate replaces normal child rendering, so __Render__control1 alone produces
            // the response body.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Builds the script by taking turns between raw resource slices and computed labels. Each
        /// short literal closes the quoted value written before it and opens the quote for the next
        /// key. For example, "',\r\n\t\t\tcloseText: '" ends the previous value and starts
        /// closeText.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 166 "/js/jquery-ui-timepicker-addon.js.aspx"
             // The arguments are the source path, a position, a length and a literal flag. For
             // literal spans the length equals the text written next, here 1229 bytes.
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 166, 30, false);

#line default
#line hidden
 // Expires is in minutes: 10080 / 1440 = 7 days of client caching. It is set before any body text
 // is written.
 Response.Expires = 10080; 
            __PageInspector_EndRenderTracing(__w);
            
            #line 226 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 226, 1229, true);

#line default
#line hidden
 // Writes 1229 bytes of the resource, starting at offset 205641, straight to the writer.
 this.WriteUTF8ResourceString(@__w,205641,1229,true); 
            __PageInspector_EndRenderTracing(__w);
            
            #line 1455 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1455, 45, false);

#line default
#line hidden
 // The result of Tr.Do("Now") passes through UCaseFirst and goes into the quoted value that the
 // following literal closes.
 __w.Write(GARTATRO.Strings.UCaseFirst( GARTATRO.Tr.Do("Now") ));  
            __PageInspector_EndRenderTracing(__w);
            
            #line 1500 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1500, 19, true);

#line default
#line hidden
 __w.Write("',\r\n\t\t\tcloseText: '");
            __PageInspector_EndRenderTracing(__w);
            
            #line 1519 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1519, 46, false);

#line default
#line hidden
 __w.Write(GARTATRO.Strings.UCaseFirst( GARTATRO.Tr.Do("Done") ));  
            __PageInspector_EndRenderTracing(__w);
            
            #line 1565 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1565, 18, true);

#line default
#line hidden
 // Closes closeText and opens the first item of the amNames array.
 __w.Write("',\r\n\t\t\tamNames: ['");
            __PageInspector_EndRenderTracing(__w);
            
            #line 1583 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1583, 39, false);

#line default
#line hidden
 // The first array item uses UCase on "AM", while the second item uses UCaseFirst on "A".
 __w.Write(GARTATRO.Strings.UCase( GARTATRO.Tr.Do("AM") ));  
            __PageInspector_EndRenderTracing(__w);
            
            #line 1622 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1622, 4, true);

#line default
#line hidden
 // Separates the two quoted items of the array.
 __w.Write("', '");
            __PageInspector_EndRenderTracing(__w);
            
            #line 1626 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1626, 43, false);

#line default
#line hidden
 __w.Write(GARTATRO.Strings.UCaseFirst( GARTATRO.Tr.Do("A") ));  
            __PageInspector_EndRenderTracing(__w);
            
            #line 1669 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1669, 19, true);

#line default
#line hidden
 // Closes amNames with '] and opens pmNames, which repeats the same two-item pattern.
 __w.Write("'],\r\n\t\t\tpmNames: ['");
            __PageInspector_EndRenderTracing(__w);
            
            #line 1688 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1688, 39, false);

#line default
#line hidden
 __w.Write(GARTATRO.Strings.UCase( GARTATRO.Tr.Do("PM") ));  
            __PageInspector_EndRenderTracing(__w);
            
            #line 1727 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1727, 4, true);

#line default
#line hidden
 __w.Write("', '");
            __PageInspector_EndRenderTracing(__w);
            
            #line 1731 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1731, 43, false);

#line default
#line hidden
 __w.Write(GARTATRO.Strings.UCaseFirst( GARTATRO.Tr.Do("P") ));  
            __PageInspector_EndRenderTracing(__w);
            
            #line 1774 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1774, 69, true);

#line default
#line hidden
 // timeFormat and timeSuffix are fixed literals, so unlike the labels they are the same on every
 // request.
 __w.Write("'],\r\n\t\t\ttimeFormat: 'HH:mm',\r\n\t\t\ttimeSuffix: '',\r\n\t\t\ttimeOnlyTitle: '");
            __PageInspector_EndRenderTracing(__w);
            
            #line 1843 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1843, 52, false);

#line default
#line hidden
 // Multi-word labels such as this one go through CamelCase instead of UCaseFirst.
 __w.Write(GARTATRO.Strings.CamelCase( GARTATRO.Tr.Do("Choose Time") ));  
            __PageInspector_EndRenderTracing(__w);
            
            #line 1895 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1895, 18, true);

#line default
#line hidden
 __w.Write("',\r\n\t\t\ttimeText: '");
            __PageInspector_EndRenderTracing(__w);
            
            #line 1913 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1913, 46, false);

#line default
#line hidden
 __w.Write(GARTATRO.Strings.UCaseFirst( GARTATRO.Tr.Do("Time") ));  
            __PageInspector_EndRenderTracing(__w);
            
            #line 1959 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1959, 18, true);

#line default
#line hidden
 __w.Write("',\r\n\t\t\thourText: '");
            __PageInspector_EndRenderTracing(__w);
            
            #line 1977 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 1977, 46, false);

#line default
#line hidden
 __w.Write(GARTATRO.Strings.UCaseFirst( GARTATRO.Tr.Do("Hour") ));  
            __PageInspector_EndRenderTracing(__w);
            
            #line 2023 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2023, 20, true);

#line default
#line hidden
 __w.Write("',\r\n\t\t\tminuteText: '");
            __PageInspector_EndRenderTracing(__w);
            
            #line 2043 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2043, 48, false);

#line default
#line hidden
 __w.Write(GARTATRO.Strings.UCaseFirst( GARTATRO.Tr.Do("Minute") ));  
            __PageInspector_EndRenderTracing(__w);
            
            #line 2091 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2091, 20, true);

#line default
#line hidden
 __w.Write("',\r\n\t\t\tsecondText: '");
            __PageInspector_EndRenderTracing(__w);
            
            #line 2111 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2111, 48, false);

#line default
#line hidden
 __w.Write(GARTATRO.Strings.UCaseFirst( GARTATRO.Tr.Do("Second") ));  
            __PageInspector_EndRenderTracing(__w);
            
            #line 2159 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2159, 22, true);

#line default
#line hidden
 __w.Write("',\r\n\t\t\tmillisecText: '");
            __PageInspector_EndRenderTracing(__w);
            
            #line 2181 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2181, 53, false);

#line default
#line hidden
 __w.Write(GARTATRO.Strings.UCaseFirst( GARTATRO.Tr.Do("Millisecond") ));  
            __PageInspector_EndRenderTracing(__w);
            
            #line 2234 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2234, 22, true);

#line default
#line hidden
 __w.Write("',\r\n\t\t\tmicrosecText: '");
            __PageInspector_EndRenderTracing(__w);
            
            #line 2256 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2256, 53, false);

#line default
#line hidden
 __w.Write(GARTATRO.Strings.UCaseFirst( GARTATRO.Tr.Do("Microsecond") ));  
            __PageInspector_EndRenderTracing(__w);
            
            #line 2309 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2309, 22, true);

#line default
#line hidden
 __w.Write("',\r\n\t\t\ttimezoneText: '");
            __PageInspector_EndRenderTracing(__w);
            
            #line 2331 "/js/jquery-ui-timepicker-addon.js.aspx"
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2331, 50, false);

#line default
#line hidden
 __w.Write(GARTATRO.Strings.CamelCase( GARTATRO.Tr.Do("Time Zone") ));  
            __PageInspector_EndRenderTracing(__w);
            
            #line 2381 "/js/jquery-ui-timepicker-addon.js.aspx"
             // The final slice of 71518 bytes follows the last label, and nothing is written after
             // it.
             __PageInspector_BeginRenderTracing(__w, "/js/jquery-ui-timepicker-addon.js.aspx", 2381, 71518, true);

#line default
#line hidden
 this.WriteUTF8ResourceString(@__w,206870,71518,true); 
            __PageInspector_EndRenderTracing(__w);
        }
        
        /// <summary>
        /// Type.GetType is called with throwOnError false, so it returns null when the tracing
        /// assembly is missing, and this helper then returns null. GetMethod also returns null for
        /// an unknown name, and the callers handle both cases by skipping the trace.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type traceHelpersType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((traceHelpersType != null)) {
                return traceHelpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Both helpers are looked up once, when the type is initialized, so the reflection cost is
        /// paid once per type, not once per request.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Invokes the helper with a null target, treating it as a static method, and passes the
        /// arguments through unchanged.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(params object[] parameters) {
            if ((global::ASP.js_jquery_ui_timepicker_addon_js_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.js_jquery_ui_timepicker_addon_js_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(params object[] parameters) {
            if ((global::ASP.js_jquery_ui_timepicker_addon_js_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.js_jquery_ui_timepicker_addon_js_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// The order matters. The resource pointer is set before the control tree is built and
        /// rendering later reads it, and the file dependencies come from the static field filled in
        /// the constructor. Request.ValidateInput turns on validation for request collections the
        /// next time they are read.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.js_jquery_ui_timepicker_addon_js_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.js_jquery_ui_timepicker_addon_js_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 492426376;
        }
        
        /// <summary>
        /// Passes the request straight to the base pipeline, which runs FrameworkInitialize and
        /// then the render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
