/*
 * Checks asset-management permission, disables caching, shows the name of the group given by the
 * GID request value, then hands the three table fields by reference to GetGroup.Load.
 */
using System;
using GARTATRO;
using GARTATRO.CF;


public partial class configuration_Assetgroups_GetGroupCurrent : GARTATRO.NoViewStatePage
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl grouptitle;
    public System.Data.DataTable excluded;
    public System.Data.DataTable freeAssets;
    public System.Data.DataTable result;

    protected void Page_Load(object sender, EventArgs e)
    {
        //if the current user is not in administratior role, redirect to homepage
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

        // Blocks cached copies of the group listing.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        // Reads the first row's first cell, so an unmatched GID yields no row.
        grouptitle.InnerText = "Group name: " + DB.ExecuteDataset("SELECT AssetGroup FROM tblAssetGroups WHERE AssetGroupID=@groupID", DB.NewDBParameter("@groupID", Request["GID"])).Rows[0][0];

        GetGroup.Load(ref result, ref excluded, ref freeAssets);
    }
}
