/*
 * Builds and renders the helpdesk-user actions page as an HTTP handler that has session state. The
 * constructor sets up the per-type string resource and file dependency once. FrameworkInitialize
 * adds three forms as the page's children in a fixed order. The page's render delegate then picks
 * one of those forms by the request's action, and draws none on a postback. The page-inspector
 * helpers look up tracing methods by reflection and do nothing when those methods cannot be found.
 */
#pragma warning disable 1591
// The generated plumbing that ASP.configuration_helpdeskusers_helpdeskusersactions_aspx's pieces
// (__BuildControlfrmaddpermission in configuration_helpdeskusers_helpdeskusersactions_aspx.cs,
// __Renderfrmchangepermission in .ChangePermissionForm.cs, frmchangepermission and its builder in the designer file)
// lack, written in the generated style: the frmaddpermission field, the missing
// __Renderfrmaddpermission (the role name and one box per tsysPermissions row, the fields AddRole
// reads), the picture upload form with the FileUpload FileText that SaveFileAgents finds, the
// control tree, whose render shows the form of the requested action on its first GET,
// FrameworkInitialize, GetTypeHashCode, ProcessRequest and the page inspector helpers.

namespace ASP {
    
    
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// First child of the page, index 0 in __Render__control1, so it is drawn only for
        /// action=addpermission.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm frmaddpermission;
        
        /// <summary>
        /// Third child of the page, index 2 in __Render__control1, so it is drawn only for
        /// action=uploadhduserimage.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm frmuploadhduserimage;
        
        /// <summary>
        /// Assigned by __BuildControlFileText while the control tree is built, so it is null until
        /// FrameworkInitialize has run.
        /// </summary>
        protected global::System.Web.UI.WebControls.FileUpload FileText;
        
        /// <summary>
        /// Shared by every instance of this page type; the constructor fills the two static fields
        /// below only while this is false.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        /// <summary>
        /// Read once and handed to SetStringResourcePointer in FrameworkInitialize before the
        /// control tree is built.
        /// </summary>
        private static object @__stringResource;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_helpdeskusers_helpdeskusersactions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";
            // Only the first instance does this static setup; later instances reuse the resource
            // and the wrapped dependency on the .aspx file itself.
            if ((global::ASP.configuration_helpdeskusers_helpdeskusersactions_aspx.@__initialized == false)) {
                global::ASP.configuration_helpdeskusers_helpdeskusersactions_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";
                global::ASP.configuration_helpdeskusers_helpdeskusersactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_helpdeskusers_helpdeskusersactions_aspx.@__initialized = true;
            }
            // ScriptTimeout counts seconds, so 30000000 is roughly 347 days for this request.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Writes a table with a required text box named "name", then one row per tsysPermissions
        /// row in permissionid order. Each of those rows has a checkbox named
        /// permission_&lt;permissionid&gt; and a label for it. A browser posts a
        /// permission_&lt;id&gt; field only for a ticked box. With an empty table only the name row
        /// is written. The permission name is HTML-encoded, the id is written as it stands, and
        /// parameterContainer is not used.
        /// </summary>
        private void @__Renderfrmaddpermission(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n        <table>\r\n            <tr>\r\n                <td><label for=\"name\">Name: </label></td>\r\n                <td><input type=\"text\" id=\"name\" name=\"name\" class=\"required\"/></td>\r\n            </tr>\r\n");
            // The query runs on every render of this form, so the list follows the table's current
            // rows.
            foreach (System.Data.DataRow permission in GARTATRO.DB.ExecuteDataset("SELECT * FROM tsysPermissions ORDER BY permissionid").Rows) {
                @__w.Write("            <tr>\r\n                <td><input type=\"checkbox\" id=\"permission_" + permission["permissionid"] + "\" name=\"permission_" + permission["permissionid"] + "\"/></td>\r\n                <td><label for=\"permission_" + permission["permissionid"] + "\">" + System.Web.HttpUtility.HtmlEncode(permission["name"]) + "</label></td>\r\n            </tr>\r\n");
            }
            @__w.Write("        </table>\r\n    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.FileUpload @__BuildControlFileText() {
            global::System.Web.UI.WebControls.FileUpload @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.FileUpload();
            this.FileText = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "FileText";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmuploadhduserimage() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.frmuploadhduserimage = @__ctrl;
            @__ctrl.ID = "frmuploadhduserimage";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.@__BuildControlFileText());
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        <input type=\"submit\" value=\"Upload\"/>\r\n    "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(configuration_helpdeskusers_helpdeskusersactions_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.@__BuildControlfrmaddpermission());
            @__parser.AddParsedSubObject(this.@__BuildControlfrmchangepermission());
            @__parser.AddParsedSubObject(this.@__BuildControlfrmuploadhduserimage());
            // The delegate replaces the default rendering of the children, so a form is written
            // only when __Render__control1 asks for it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// For example, a GET with ?action=changepermission writes only Controls[1]. The same
        /// request as a postback, or a request with any other action, writes nothing from this
        /// method. The three tests are separate ifs, but one action value can match only one of
        /// them.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The forms are shown on the first GET of their action; the postback runs the action.
            if (Request["action"] == "addpermission" && !IsPostBack) {
                parameterContainer.Controls[0].RenderControl(@__w);
            }
            if (Request["action"] == "changepermission" && !IsPostBack) {
                parameterContainer.Controls[1].RenderControl(@__w);
            }
            if (Request["action"] == "uploadhduserimage" && !IsPostBack) {
                parameterContainer.Controls[2].RenderControl(@__w);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.configuration_helpdeskusers_helpdeskusersactions_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_helpdeskusers_helpdeskusersactions_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1507281406;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// These three lookups run once, when the type is first used; each field stays null when
        /// the tracing type cannot be loaded.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Type.GetType with throwOnError false returns null instead of throwing when the named
        /// assembly or type cannot be loaded, so the page runs the same without it. GetMethod
        /// returns null for an unknown helper name.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Each of the three wrappers invokes its helper as a static method, with a null target,
        /// and does nothing when the lookup returned null.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
    }
}
#pragma warning restore 1591
