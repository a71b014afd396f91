/*
 * On each load, runs the edit-configuration permission check and then calls
 * HelpdeskLookActions.Load, which does the page's remaining work.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;


public class configuration_HelpdeskLook_HelpdeskLookActions : NoViewStatePage
{
    protected FileUpload FileLogo;
    protected Button btnOK;
    protected System.Web.UI.HtmlControls.HtmlForm frmUploadLogo;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The check comes first so that Load runs only after it returns.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        GARTATRO.CF.HelpdeskLookActions.Load();
    }
}
