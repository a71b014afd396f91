/*
 * Code-behind page whose only load-time step checks the current user against the EditConfiguration
 * permission.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
using System.Web.UI.HtmlControls;

public partial class Configuration_EditCredentials : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
    }
}
