/*
 * Serves a JavaScript response to a Web Forms request. The body is large blocks of stored UTF-8
 * text from the page's string resource, with strings from GARTATRO.Tr.Do written between them. The
 * first instance built loads the string resource and the file dependency list into static fields.
 * FrameworkInitialize then points the page at that resource, installs the render delegate and
 * registers the dependencies. Rendering is wrapped in tracing calls that are resolved through
 * reflection and do nothing when the tracing helper cannot be loaded.
 */
namespace ASP {
    using System;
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
    public class fullcalendar_fullcalendar_js_aspx : global::GARTATRO.NoViewStatePage, IReadOnlySessionState, IRequiresSessionState, IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor run, so the resource and dependencies below are loaded once
        /// and then shared by every later instance.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        private const string @__virtualPath = "/fullcalendar/fullcalendar.js.aspx";
        
        /// <summary>
        /// Null when the tracing helper type or method is not found, which turns every
        /// begin-tracing call into a no-op.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.fullcalendar_fullcalendar_js_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.fullcalendar_fullcalendar_js_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public fullcalendar_fullcalendar_js_aspx() {
            this.AppRelativeVirtualPath = "~/fullcalendar/fullcalendar.js.aspx";
            if ((global::ASP.fullcalendar_fullcalendar_js_aspx.@__initialized == false)) {
                global::ASP.fullcalendar_fullcalendar_js_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string [1];
                dependencies[0] = "~/fullcalendar/fullcalendar.js.aspx";
                global::ASP.fullcalendar_fullcalendar_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.fullcalendar_fullcalendar_js_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops ASP.NET from wiring Page_Load-style handlers by name, so the page
        /// works only through the render delegate.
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
        private void @__BuildControlTree(global::ASP.fullcalendar_fullcalendar_js_aspx @__ctrl) {
            // These settings make the client treat the output as a UTF-8 script, which matches the
            // UTF-8 chunks written at render time.
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The page renders through __Render__control1 instead of child controls, so the
            // response is exactly the sequence of writes in that method.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, @__virtualPath, 195, 29, false });
            // Response.Expires is measured in minutes, so 1440 lets clients cache the script for
            // one day.
            Response.Expires = 1440;
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            
            // The resource offsets form a chain in which each chunk starts where the previous one
            // ended: 0+179901=179901, then 179901+3135=183036, and so on up to 186164+2867=189031.
            // The chunks are therefore written in order with no gaps.
            this.@__RenderResource(@__w, 224, 0, 179901);
            
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, @__virtualPath, 180125, 44, false });
            // The translated text is written between two stored chunks, so it lands inside the
            // surrounding script at exactly this point.
            @__w.Write(GARTATRO.Tr.Do("All upcoming / running events"));
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            
            this.@__RenderResource(@__w, 180169, 179901, 3135);
            
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, @__virtualPath, 183304, 25, false });
            @__w.Write(GARTATRO.Tr.Do("Teams", true));
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            
            this.@__RenderResource(@__w, 183329, 183036, 2804);
            
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, @__virtualPath, 186133, 26, false });
            @__w.Write(GARTATRO.Tr.Do("Ticket", true));
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            
            this.@__RenderResource(@__w, 186159, 185840, 324);
            
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, @__virtualPath, 186483, 26, false });
            @__w.Write(GARTATRO.Tr.Do("Ticket", true));
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
            
            this.@__RenderResource(@__w, 186509, 186164, 2867);
        }
        
        /// <summary>
        /// Copies size bytes of UTF-8 text starting at offset in the string resource.
        /// sourcePosition only feeds tracing and does not change the output.
        /// </summary>
        private void @__RenderResource(global::System.Web.UI.HtmlTextWriter @__w, int sourcePosition, int offset, int size) {
            this.@__PageInspector_BeginRenderTracing(new object[] { @__w, @__virtualPath, sourcePosition, size, true });
            this.WriteUTF8ResourceString(@__w, offset, size, true);
            this.@__PageInspector_EndRenderTracing(new object[] { @__w });
        }
        
        /// <summary>
        /// Looks up the PageInspector tracing type by its assembly-qualified name without throwing.
        /// If that type is absent, the helper returns null and all tracing is skipped.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.fullcalendar_fullcalendar_js_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.fullcalendar_fullcalendar_js_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.fullcalendar_fullcalendar_js_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.fullcalendar_fullcalendar_js_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // This must run before __BuildControlTree and rendering, because
            // WriteUTF8ResourceString reads from the resource set here. It relies on the
            // constructor having already filled __stringResource.
            this.SetStringResourcePointer(global::ASP.fullcalendar_fullcalendar_js_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.fullcalendar_fullcalendar_js_aspx.@__fileDependencies);
            // Turns on request validation, so later reads of form, query string or cookie values
            // are checked for dangerous-looking input.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value, so every instance reports the same type hash.
            return -1618563296;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            // Passes the request to the base page pipeline, which calls FrameworkInitialize and
            // then renders.
            base.ProcessRequest(context);
        }
    }
}
