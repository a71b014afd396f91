public partial class Widgets_FollowUp {
    
    protected global::System.Web.UI.HtmlControls.HtmlForm WidgetForm;
    
    /// <summary>
    /// Gets or sets the global::System.Web.UI.WebControls.Button control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button save;
}
