using System.Data;

namespace GARTATRO.CF
{
    /// <summary>
    /// Loader of ~/configuration/AssetGroups/Default.aspx: the asset groups by kind (the static groups with their
    /// number of assets, the built-in ones, the dynamic ones), the IP locations with their number of assets, and
    /// the scan server the groups are scanned from (the first one).
    /// </summary>
    public static class AssetGroups
    {
        public static void Load(ref DataTable IprangeLocations, ref DataTable Assetgroups, ref DataTable Assetstandardgroups, ref DataTable AssetgroupsDynamic, ref string servername)
        {
            const string groups = @"SELECT tblAssetGroups.AssetGroupID, tblAssetGroups.AssetGroup, COUNT(tblAssetGroupLink.AssetID) AS Total
                FROM tblAssetGroups LEFT OUTER JOIN tblAssetGroupLink ON tblAssetGroupLink.AssetGroupID = tblAssetGroups.AssetGroupID
                WHERE {0}
                GROUP BY tblAssetGroups.AssetGroupID, tblAssetGroups.AssetGroup
                ORDER BY tblAssetGroups.AssetGroup";
            Assetgroups = DB.ExecuteDataset(string.Format(groups, "(tblAssetGroups.Dynamic = 0 OR tblAssetGroups.Dynamic IS NULL) AND tblAssetGroups.Builtin = 0"));
            Assetstandardgroups = DB.ExecuteDataset(string.Format(groups, "(tblAssetGroups.Dynamic = 0 OR tblAssetGroups.Dynamic IS NULL) AND tblAssetGroups.Builtin = 1"));
            AssetgroupsDynamic = DB.ExecuteDataset(string.Format(groups, "tblAssetGroups.Dynamic = 1"));
            IprangeLocations = DB.ExecuteDataset(@"SELECT tsysIPLocations.LocationID, tsysIPLocations.IPLocation, COUNT(tblAssets.AssetID) AS Total
                FROM tsysIPLocations LEFT OUTER JOIN tblAssets ON tblAssets.LocationID = tsysIPLocations.LocationID
                GROUP BY tsysIPLocations.LocationID, tsysIPLocations.IPLocation
                ORDER BY tsysIPLocations.IPLocation");
            servername = (DB.ExecuteScalar("SELECT Servername FROM tsysASServers ORDER BY Servername") ?? "").ToString();
        }
    }
}
