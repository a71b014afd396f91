/*
 * Checks the EditConfiguration permission, then loads the page through a shared LicenseSaveKey
 * routine.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;

public partial class configuration_LicenseSaveKey:GARTATRO.NoViewStatePage
{
    protected TextBox licensekey;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        // Passed by ref, so the routine can read the text box or replace this field's reference.
        CF.LicenseSaveKey.Load(ref licensekey);
    }

}
