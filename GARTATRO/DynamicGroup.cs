using System.Data;

namespace GARTATRO
{
    /// <summary>
    /// A dynamic asset group (tblAssetGroups.Dynamic = 1). Its members are the assets linked to it
    /// in tblAssetGroupLink.
    /// </summary>
    public static class DynamicGroup
    {
        /// <summary>
        /// The assets of the dynamic group, by name; an unknown or static group gives no rows.
        /// </summary>
        public static DataTable Querybuilder(string assetGroupID)
        {
            return DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename AS Type, tblAssets.Domain, tblAssets.IPAddress, tblAssets.Lastseen
                                FROM tblAssetGroupLink
                                INNER JOIN tblAssetGroups ON tblAssetGroups.AssetGroupID = tblAssetGroupLink.AssetGroupID
                                INNER JOIN tblAssets ON tblAssets.AssetID = tblAssetGroupLink.AssetID
                                INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
                                WHERE tblAssetGroupLink.AssetGroupID = @groupid AND tblAssetGroups.Dynamic = 1
                                ORDER BY tblAssets.AssetName", true, DB.NewDBParameter("@groupid", assetGroupID));
        }
    }
}
