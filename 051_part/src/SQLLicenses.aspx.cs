/*
 * Page load runs an EditLicenses permission check on the current user, then fills the public
 * license table through a shared loader's ref parameter.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using GARTATRO;

public partial class Software_licenses_SQLLicenses : NoViewStatePage
{
    public DataTable TblSQLLicenses;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditLicenses);
        GARTATRO.CF.LicenseTracking.LoadSQLLicences(ref TblSQLLicenses);
    }
}
