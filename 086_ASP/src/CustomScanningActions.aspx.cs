/// <summary>
/// Code-behind for the custom scanning actions popup. It declares the controls that the generated
/// page fills in, checks the caller's permission, then hands loading to a shared routine, with
/// read-only session access.
/// </summary>
public class Scanning_CustomScanning_CustomScanningActions : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.TextBox txtfilename;
    protected System.Web.UI.WebControls.CheckBox fEnabled;
    protected System.Web.UI.WebControls.DropDownList Rrootkey;
    protected System.Web.UI.WebControls.TextBox txtRegpath;
    protected System.Web.UI.WebControls.TextBox txtRegvalue;
    protected System.Web.UI.WebControls.CheckBox REnabled;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The permission check runs before any form data is loaded.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.CF.CustomScanningActions.Load(sender, e);
    }
}
