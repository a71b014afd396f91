/*
 * Prepares an asset-group configuration page: after a permission check and disabled caching, it
 * fills public tables and a server name for the page to read.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class configuration_Asset_Groups_Default : GARTATRO.NoViewStatePage
{

    public System.Data.DataTable Assetgroups;
    public System.Data.DataTable AssetgroupsDynamic;
    public System.Data.DataTable Assetstandardgroups;
    public System.Data.DataTable IprangeLocations;
    public String servername;
    public System.Data.DataTable Assettypes;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs first, so no data is queried for users without the permission.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        // The right outer join keeps assets with no matching type row; their null names collapse
        // into one row under DISTINCT.
        Assettypes = GARTATRO.DB.ExecuteDataset("SELECT DISTINCT tsysAssetTypes.AssetTypename FROM tsysAssetTypes RIGHT OUTER JOIN tblAssets ON tsysAssetTypes.AssetType = tblAssets.Assettype ORDER BY AssetTypename ASC");

        // Fills the remaining fields through ref arguments.
        GARTATRO.CF.AssetGroups.Load(ref IprangeLocations, ref Assetgroups, ref Assetstandardgroups, ref AssetgroupsDynamic, ref servername);

    }
}
