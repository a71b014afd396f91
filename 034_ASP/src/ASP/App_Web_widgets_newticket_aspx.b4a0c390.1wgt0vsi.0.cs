/*
 * Renders a dashboard widget with a New ticket button. After the site access check, a user with
 * neither the AccessAssetManagement permission nor agent status is redirected to a no-access page.
 * Everyone else gets a script that retitles the hosting tab in the top window, plus a link to the
 * helpdesk new-ticket page. The constructor records the page's own file dependency in static
 * fields, FrameworkInitialize registers it and wires the render delegate through
 * __BuildControlTree, and __Render__control1 writes all output directly. Each write is wrapped in
 * optional tracing calls found by reflection, which are skipped when the tracing assembly cannot
 * be loaded.
 */
namespace ASP
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    using GARTATRO;
    
    
    /// <summary>
    /// Handler whose output comes from a single render method rather than a tree of child controls;
    /// it declares both read-only and required session state.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_newticket_aspx : GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first instance constructed, so later instances skip rebuilding the dependency
        /// list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency on the page's own markup file, filled in by the constructor and
        /// handed to AddWrappedFileDependencies in FrameworkInitialize, which therefore relies on
        /// the constructor having run first.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_newticket_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/NewTicket.aspx";
            if ((global::ASP.widgets_newticket_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/NewTicket.aspx";
                global::ASP.widgets_newticket_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_newticket_aspx.@__initialized = true;
            }
            // This runs on every construction, outside the static guard; ScriptTimeout is in
            // seconds, so 30000000 is about 347 days.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Direct cast, so a profile of any other type throws InvalidCastException.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Direct cast, so an application instance of any other type throws InvalidCastException.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.widgets_newticket_aspx @__ctrl) {
            // Output is sent as UTF-8, and view state and event validation are switched off for
            // this page.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // From here on, rendering calls __Render__control1 instead of rendering child
            // controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Both helpers are null when the tracing assembly is absent, and every trace call
            // below then does nothing; each call passes the writer, the page path and span values
            // for the markup being written.
            global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
            global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
            if (__PageInspector_BeginRenderTracingMethod != null) { __PageInspector_BeginRenderTracingMethod.Invoke(null, new object[]{@__w,"/Widgets/NewTicket.aspx",250,322,false}); }
            // The access checks come before any output is written, so a redirect can still be
            // issued.
            GARTATRO.General.CheckWebsiteAccess();
            // A user is turned away only when lacking both the permission and agent status; either
            // one is enough to pass.
            if (((GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) == false) 
                        && (GARTATRO.User.Current().IsAgent() == false))) {
                // With a permission description of X, the target is PathPrefix +
                // noaccess.aspx?failed=1&permissions=X%20or%20Agent%20Permissions; Redirect with
                // one argument ends the response, so none of the markup below is written.
                this.Response.Redirect(((GARTATRO.General.PathPrefix() + "noaccess.aspx?failed=1") 
                                + ("&permissions=" 
                                + (GARTATRO.WebUser.GetPermissionDescription(GARTATRO.Enums.Permission.AccessAssetManagement) + "%20or%20Agent%20Permissions"))));
            }
            if (__PageInspector_EndRenderTracingMethod != null) { __PageInspector_EndRenderTracingMethod.Invoke(null, new object[]{@__w}); }
            if (__PageInspector_BeginRenderTracingMethod != null) { __PageInspector_BeginRenderTracingMethod.Invoke(null, new object[]{@__w,"/Widgets/NewTicket.aspx",572,92,true}); }
            // On document ready, the script sets the text of the element whose id is WTitle
            // followed by TabControlID in the top window's document, so the widget's tab shows the
            // translated title.
            @__w.Write("\r\n<script type=\"text/javascript\">\r\n\r\n    $(document).ready(function () {\r\n        $(\'#WTitle");
            if (__PageInspector_EndRenderTracingMethod != null) { __PageInspector_EndRenderTracingMethod.Invoke(null, new object[]{@__w}); }
            if (__PageInspector_BeginRenderTracingMethod != null) { __PageInspector_BeginRenderTracingMethod.Invoke(null, new object[]{@__w,"/Widgets/NewTicket.aspx",664,19,false}); }
            // Written as-is into the single-quoted jQuery selector string.
            @__w.Write(TabControlID);
            if (__PageInspector_EndRenderTracingMethod != null) { __PageInspector_EndRenderTracingMethod.Invoke(null, new object[]{@__w}); }
            if (__PageInspector_BeginRenderTracingMethod != null) { __PageInspector_BeginRenderTracingMethod.Invoke(null, new object[]{@__w,"/Widgets/NewTicket.aspx",683,30,true}); }
            @__w.Write("\', window.top.document).text(\'");
            if (__PageInspector_EndRenderTracingMethod != null) { __PageInspector_EndRenderTracingMethod.Invoke(null, new object[]{@__w}); }
            if (__PageInspector_BeginRenderTracingMethod != null) { __PageInspector_BeginRenderTracingMethod.Invoke(null, new object[]{@__w,"/Widgets/NewTicket.aspx",713,34,false}); }
            @__w.Write(GARTATRO.Tr.Do("New ticket", true));
            if (__PageInspector_EndRenderTracingMethod != null) { __PageInspector_EndRenderTracingMethod.Invoke(null, new object[]{@__w}); }
            if (__PageInspector_BeginRenderTracingMethod != null) { __PageInspector_BeginRenderTracingMethod.Invoke(null, new object[]{@__w,"/Widgets/NewTicket.aspx",747,106,true}); }
            @__w.Write("\');\r\n    });\r\n    \r\n</script>\r\n<div class=\"dragbox-content\">\r\n    <div id=\"defnewtick" +
                    "\">\r\n        <a href=\"");
            if (__PageInspector_EndRenderTracingMethod != null) { __PageInspector_EndRenderTracingMethod.Invoke(null, new object[]{@__w}); }
            if (__PageInspector_BeginRenderTracingMethod != null) { __PageInspector_BeginRenderTracingMethod.Invoke(null, new object[]{@__w,"/Widgets/NewTicket.aspx",853,25,false}); }
            @__w.Write(GARTATRO.General.PathPrefix());
            if (__PageInspector_EndRenderTracingMethod != null) { __PageInspector_EndRenderTracingMethod.Invoke(null, new object[]{@__w}); }
            if (__PageInspector_BeginRenderTracingMethod != null) { __PageInspector_BeginRenderTracingMethod.Invoke(null, new object[]{@__w,"/Widgets/NewTicket.aspx",878,144,true}); }
            // The link target, and the image path below, are both built from PathPrefix, so they
            // follow wherever the site is rooted.
            @__w.Write("helpdesk/NewTicket.aspx?tid=-5\" class=\"btn\" style=\"width: 94%;\"><span style=\"float:" +
                    " left; margin-left: 18px; margin-top: 5px;\"><img alt=\"\" src=\"");
            if (__PageInspector_EndRenderTracingMethod != null) { __PageInspector_EndRenderTracingMethod.Invoke(null, new object[]{@__w}); }
            if (__PageInspector_BeginRenderTracingMethod != null) { __PageInspector_BeginRenderTracingMethod.Invoke(null, new object[]{@__w,"/Widgets/NewTicket.aspx",1022,25,false}); }
            @__w.Write(GARTATRO.General.PathPrefix());
            if (__PageInspector_EndRenderTracingMethod != null) { __PageInspector_EndRenderTracingMethod.Invoke(null, new object[]{@__w}); }
            if (__PageInspector_BeginRenderTracingMethod != null) { __PageInspector_BeginRenderTracingMethod.Invoke(null, new object[]{@__w,"/Widgets/NewTicket.aspx",1047,152,true}); }
            @__w.Write("images/starnew.png\" width=\"48\" height=\"48\"/></span><span style=\"font-size: 16px; " +
                    "float: left; padding-bottom: 5px; margin-left: 5px; margin-top: 10px;\">");
            if (__PageInspector_EndRenderTracingMethod != null) { __PageInspector_EndRenderTracingMethod.Invoke(null, new object[]{@__w}); }
            if (__PageInspector_BeginRenderTracingMethod != null) { __PageInspector_BeginRenderTracingMethod.Invoke(null, new object[]{@__w,"/Widgets/NewTicket.aspx",1199,29,false}); }
            // The button label uses the single-argument Tr.Do call, unlike the tab title above.
            @__w.Write(GARTATRO.Tr.Do("New ticket"));
            if (__PageInspector_EndRenderTracingMethod != null) { __PageInspector_EndRenderTracingMethod.Invoke(null, new object[]{@__w}); }
            if (__PageInspector_BeginRenderTracingMethod != null) { __PageInspector_BeginRenderTracingMethod.Invoke(null, new object[]{@__w,"/Widgets/NewTicket.aspx",1228,31,true}); }
            @__w.Write("</span></a>\r\n    </div>\r\n</div>");
            if (__PageInspector_EndRenderTracingMethod != null) { __PageInspector_EndRenderTracingMethod.Invoke(null, new object[]{@__w}); }
        }
        
        /// <summary>
        /// Looks up the tracing helper type with throwOnError false, so a missing assembly yields
        /// null instead of an exception; otherwise returns the named public method, which may also
        /// be null.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if (helperType != null) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base setup runs first; then the control tree and render delegate are built, and the
            // static dependency list from the constructor is registered.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_newticket_aspx.@__fileDependencies);
            // Enables request validation for form, query string and cookie values, which is
            // applied when those collections are read.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns the same fixed constant for every instance of this type.
            return -957128423;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
