namespace ASP {
    
    
    public partial class widgets_onereport_aspx {
        
        /// <summary>
        /// WidgetForm control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm WidgetForm;
        
        /// <summary>
        /// report control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList report;
        
        /// <summary>
        /// txtheight control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtheight;
        
        /// <summary>
        /// txtTop control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtTop;
        
        /// <summary>
        /// save control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button save;
    }
}
