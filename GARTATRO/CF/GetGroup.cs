using System.Data;
using System.Web;

namespace GARTATRO.CF
{
    /// <summary>
    /// Loader of ~/configuration/Assetgroups/GetGroupCurrent.aspx?GID=N (&amp;free=1): the assets of group N, the assets
    /// outside it, and with free=1 the assets that are in no group at all (else an empty table of the same columns).
    /// </summary>
    public static class GetGroup
    {
        const string Assets = @"SELECT tblAssets.AssetID, tsysAssetTypes.AssetTypeIcon10 AS icon, tblAssets.AssetName, tsysAssetTypes.AssetTypename AS Type,
                tblAssets.Domain, tblAssets.IPAddress, tblAssets.Description
            FROM tblAssets INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
            WHERE {0}
            ORDER BY tblAssets.AssetName";

        public static void Load(ref DataTable result, ref DataTable excluded, ref DataTable freeAssets)
        {
            IDbDataParameter gid = DB.NewDBParameter("@groupID", HttpContext.Current.Request["GID"]);
            result = DB.ExecuteDataset(string.Format(Assets, "tblAssets.AssetID IN (SELECT AssetID FROM tblAssetGroupLink WHERE AssetGroupID = @groupID)"), gid);
            excluded = DB.ExecuteDataset(string.Format(Assets, "tblAssets.AssetID NOT IN (SELECT AssetID FROM tblAssetGroupLink WHERE AssetGroupID = @groupID)"), DB.NewDBParameter("@groupID", HttpContext.Current.Request["GID"]));
            freeAssets = DB.ExecuteDataset(string.Format(Assets, HttpContext.Current.Request["free"] == "1" ? "tblAssets.AssetID NOT IN (SELECT AssetID FROM tblAssetGroupLink)" : "1 = 0"));
        }
    }
}
