/*
 * Page load runs an EditLicenses permission check on the current user, then has a shared loader
 * fill the three public fields.
 */
using System;
using System.Web.UI;
using System.Data;
using GARTATRO;

public partial class configuration_LicenseTracking_LicenseActions : NoViewStatePage
{
    public string currentsymbol;
    public DataTable Dtresults;
    public DataTable Licensetypes;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditLicenses);
        // The fields start null, and the loader assigns them through ref parameters.
        GARTATRO.CF.LicenseActions.Load(ref currentsymbol, ref Licensetypes, ref Dtresults);
    }
}
