namespace ASP {
    /// <summary>
    /// configuration_helpdeskusers_helpdeskusersactions_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// frmchangepermission control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm frmchangepermission;
        
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmchangepermission() {
            System.Web.UI.HtmlControls.HtmlForm form = new System.Web.UI.HtmlControls.HtmlForm();
            frmchangepermission = form;
            form.ID = "frmchangepermission";
            form.Method = "post";
            form.Name = "frmchangepermission";
            ((System.Web.UI.IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            form.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)form).SetAttribute("style", "width: 400px;");
            form.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(__Renderfrmchangepermission));
            object[] traceData = new object[5];
            traceData[0] = form;
            traceData[2] = 55550;
            traceData[3] = 162;
            traceData[4] = false;
            __PageInspector_SetTraceData(traceData);
            return form;
        }
    }
}
