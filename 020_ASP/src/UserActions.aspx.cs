/*
 * Requires the EditData permission and then delegates all handling to a parameterless loader, so
 * the declared form and upload fields are not passed to it here.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class UserActions : GARTATRO.NoViewStatePage
{
    protected HtmlForm frmDeleteUser;
    protected FileUpload FileText;
    protected Button btnOK;
    protected HtmlForm frmUploadImg;

    /// <summary>
    /// Hides the base Profile with a cast that throws if the context profile is another type.
    /// </summary>
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    /// <summary>
    /// Applicationstate wrapper class
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
        // Unlike the sibling pages, no sender, event args or controls are handed over.
        GARTATRO.WS.UserActions.Load();      
    }
}
