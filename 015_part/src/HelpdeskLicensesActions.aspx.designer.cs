// The designer part of hdconfig_HelpdeskLicenses_HelpdeskLicensesActions (lost): the four popup
// forms of HelpdeskLicensesActions.aspx, built by configuration_helpdesklicensesactions_aspx.
public partial class hdconfig_HelpdeskLicenses_HelpdeskLicensesActions {
    
    protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm Form2;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm Form3;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm Form4;
}
