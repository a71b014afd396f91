/*
 * Code-behind page that checks the current user against the Deployment permission, then has a
 * shared loader fill its four public fields by reference.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using GARTATRO.Enums;

public partial class deployment_PackageShares : GARTATRO.NoViewStatePage
{
    
    #region Page loading events

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.Deployment);

        // Called after the permission check; passing by ref lets the loader assign each field
        // directly.
        GARTATRO.CF.PackageShares.Load(ref IprangeLocations, ref PackageShare, ref Settings, ref hasherror);
    }

    #endregion
    
    public DataTable IprangeLocations;

    public DataRow PackageShare;

    public DataRow Settings;

    public bool hasherror;
}
