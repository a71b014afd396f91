/*
 * Checks the current user's asset-management permission, then fills a public deployments table on
 * each page load.
 */
using System;
using System.Data;
using System.Web;
using GARTATRO;

public partial class AssetDeployments_CodeBehind : GARTATRO.NoViewStatePage
{
    public DataTable Deployments;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
        // Runs only after the permission check, passing the field by ref so Load can assign it.
        GARTATRO.CF.AssetDeployments.Load(ref Deployments);
    }
}
