public partial class configuration_Asset_Groups_Default : GARTATRO.NoViewStatePage
{
	/// <summary>
	/// Filled with the other public tables and servername on each Page_Load; null before it runs.
	/// </summary>
	public System.Data.DataTable Assetgroups;

	public System.Data.DataTable AssetgroupsDynamic;

	public System.Data.DataTable Assetstandardgroups;

	public System.Data.DataTable IprangeLocations;

	public string servername;

	public System.Data.DataTable Assettypes;

	protected void Page_Load(object sender, System.EventArgs e)
	{
		// The permission check comes before any header or query work.
		GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
		this.Response.CacheControl = "no-cache";
		this.Response.AddHeader("Pragma", "no-cache");
		// An expiry of -1 marks the response as already stale, alongside the no-cache headers.
		this.Response.Expires = -1;
		System.Data.IDbDataParameter[] parameters = new System.Data.IDbDataParameter[0];
		// RIGHT OUTER JOIN keeps every asset's type even without a tsysAssetTypes row, so a null
		// name can appear; DISTINCT collapses repeats.
		this.Assettypes = GARTATRO.DB.ExecuteDataset(@"SELECT DISTINCT tsysAssetTypes.AssetTypename FROM tsysAssetTypes RIGHT OUTER JOIN
                                                             tblAssets ON tsysAssetTypes.AssetType = tblAssets.Assettype ORDER BY AssetTypename ASC", parameters);
		// Fills five fields in one call through out parameters.
		GARTATRO.CF.AssetGroups.Load(out this.IprangeLocations, out this.Assetgroups, out this.Assetstandardgroups, out this.AssetgroupsDynamic, out this.servername);
	}

	public configuration_Asset_Groups_Default()
	{
	}
}
