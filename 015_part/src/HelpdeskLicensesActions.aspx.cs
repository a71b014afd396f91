/*
 * Checks the EditConfiguration permission first, then hands page loading to a shared
 * HelpdeskLicensesActions routine.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;

public partial class hdconfig_HelpdeskLicenses_HelpdeskLicensesActions : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        // The page's sender and event arguments are forwarded unchanged.
        GARTATRO.CF.HelpdeskLicensesActions.Load(sender, e);
    }
}
