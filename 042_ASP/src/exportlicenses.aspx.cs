/*
 * Page load checks website access, then runs the licence export; request validation is switched on
 * during framework initialization.
 */
using System;
using GARTATRO;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class exportlicenses : System.Web.UI.Page
{
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        // Turns on validation of form, query-string and cookie values when they are read later.
        Request.ValidateInput();
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
        GARTATRO.General.ExportLicense();
    }
}
