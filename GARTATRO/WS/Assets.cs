using System;
using System.Data;

namespace GARTATRO.WS
{
    /// <summary>
    /// Loader of the asset list page ~/Assets.aspx: the filters of the list (asset types in use, states, scan servers),
    /// the mass edit notice flag and the count of assets the licence limits (as MainMaster counts them).
    /// The rows of the list come from AssetActions.aspx?action=getassets.
    /// </summary>
    public class Assets
    {
        public static void Load(ref DataTable CustomTypesTable, ref DataTable states, ref bool showMassEditInfo, ref bool multipleScanservers, ref DataTable assettypes, ref DataTable scanservers, ref int licensedAssets)
        {
            // The asset types that active assets have, with their count, for the type filter of the list.
            CustomTypesTable = DB.ExecuteDataset(@"SELECT tsysAssetTypes.AssetType, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon10 AS icon, COUNT(tblAssets.AssetID) AS Total
                FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
                INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
                WHERE tblAssetCustom.State = 1
                GROUP BY tsysAssetTypes.AssetType, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon10
                ORDER BY tsysAssetTypes.AssetTypename");
            states = DB.ExecuteDataset("SELECT State, Statename FROM tblState ORDER BY State");
            // Every asset type, for the mass edit of the type.
            assettypes = DB.ExecuteDataset("SELECT AssetType, AssetTypename, AssetTypeIcon10 AS icon FROM tsysAssetTypes ORDER BY AssetTypename");
            scanservers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            multipleScanservers = scanservers.Rows.Count > 1;
            // AssetActions masseditinfo stores 0 once the user has seen the notice.
            object massEditInfo = DB.ExecuteScalar("SELECT MassEditInfo FROM tsysconfig");
            showMassEditInfo = massEditInfo != null && massEditInfo != DBNull.Value && Convert.ToBoolean(massEditInfo);
            int.TryParse(DB.ExecuteScalar("SELECT COUNT(AssetID) FROM tblAssets WHERE Assettype <> 208").ToString(), out licensedAssets);
        }
    }
}
