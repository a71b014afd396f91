using GARTATRO;
using GARTATRO.Enums;
using System;
using System.Data;
using System.Web.Profile;

/// <summary>
/// Summary description for CF: Asset Deployments
/// A custom page for the 'asset' CF content
/// </summary>
public partial class AssetDeployments_CodeBehind : NoViewStatePage
{        
    #region Properties

    /// <summary>
    /// Represents the asset deployments
    /// </summary>
    public DataTable Deployments;

    #endregion

    #region Methods

    #region Page Events

    /// <summary>
    /// Loads the asset deployments for the page
    /// </summary>
    /// <param name="sender">The instance of the page that made the request</param>
    /// <param name="e">Event arguments</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Ensure the user has the required rights
        GARTATRO.User.Current().CheckRoleRedirect(Permission.Deployment);

        // Get the deployments for this asset
        GARTATRO.CF.AssetDeployments.Load(ref Deployments);
    }

    #endregion

    #endregion
}
