/*
 * Code-behind for a credential actions page. Each load checks the current user's
 * scanning-credentials permission, fills the public Credentials table when the page first opens
 * for editing, and then hands the request to Credentialsactions.Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;
using GARTATRO.CF;

public partial class configuration_Credentials_credentialsactions : GARTATRO.NoViewStatePage
{
    protected HtmlGenericControl lblLogin;
    protected HtmlInputText login;
    protected HtmlGenericControl lblPassword;
    protected CheckBox chkWinp;
    /// <summary>
    /// Filled only on a first, non-postback request whose action is editcred; otherwise it stays
    /// null.
    /// </summary>
    public DataTable Credentials;
    protected HtmlForm frmNewCredentials;
    protected HtmlForm frmEditCredentials;
    protected CheckBox ScanSSHLink;
    protected HtmlForm Form1;
    protected FileUpload FileText;
    protected HtmlForm importForm;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningCredentials);
        if (!IsPostBack && Request["action"]== "editcred")
        {
            // int.Parse throws if the id query value is missing or not a whole number.
            Credentials = Credentialsactions.Loadcreddetails(int.Parse(Request.QueryString["id"]));
        }
        Credentialsactions.Load(sender, e);
    }

}
