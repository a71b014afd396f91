/*
 * Code-behind for a page whose load first checks the current user against the
 * configuration-editing permission, then fills its public fields through a loader.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;

public class Configuration_Emailalerts_Emailactions : NoViewStatePage
{
    protected TextBox Mailgroup;
    protected TextBox Members;
    protected HtmlForm frmaddmailreport;
    protected ListView lstreports;
    protected HtmlForm frmAddeventlogalert;
    protected ListView lstAlertDetails;
    protected TextBox Filter;
    protected HtmlForm frmAddfilter;
    protected HtmlForm Form1;
    public int AlertID;
    public DataTable Result;
    public DataTable dt;

    #region page events


    protected void Page_Load(object sender, EventArgs e){
        // Runs before the load so the permission check precedes any data retrieval.
        User.Current().CheckRoleRedirect(Enums.Permission.EditConfiguration);
        // Passed by reference, so the callee may assign both Result and AlertID.
        CF.Emailactions.Load(ref Result, ref AlertID);
    }

    #endregion
}
