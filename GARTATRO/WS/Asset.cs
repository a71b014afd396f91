using System;
using System.Data;
using System.Web;

namespace GARTATRO.WS
{
    /// <summary>
    /// Loaders of the asset pages that sit in ~/asset.master: the main page ~/asset.aspx and the location tab
    /// ~/location.aspx. The master itself reads the asset (WS.AssetMaster).
    /// </summary>
    public class Asset
    {
        /// <summary>~/asset.aspx?AssetID: the operating system a scan found and the asset groups the asset is in.</summary>
        public static void Load(object sender, EventArgs e, ref DataTable DsOS, ref DataTable DsGroups)
        {
            HttpRequest request = HttpContext.Current.Request;
            DsOS = DB.ExecuteDataset("SELECT Caption, Version FROM tblOperatingsystem WHERE AssetID = @assetid", DB.NewDBParameter("@assetid", request["AssetID"]));
            DsGroups = DB.ExecuteDataset(@"SELECT tblAssetGroups.AssetGroupID, tblAssetGroups.AssetGroup FROM tblAssetGroupLink
                INNER JOIN tblAssetGroups ON tblAssetGroups.AssetGroupID = tblAssetGroupLink.AssetGroupID
                WHERE tblAssetGroupLink.AssetID = @assetid ORDER BY tblAssetGroups.AssetGroup", DB.NewDBParameter("@assetid", request["AssetID"]));
        }

        /// <summary>
        /// ~/location.aspx?AssetID[&amp;rid]: for an asset that is a location, the assets placed on it (relation type 14,
        /// with their last user and the users related to them) and its own name, description and last seen time;
        /// relationoffset is the position ("posX;posY") of the placed asset of relation ?rid, which the map scrolls to.
        /// For any other asset, the location it is placed in is shown the same way.
        /// </summary>
        public static void LoadLocation(object sender, EventArgs e, ref DataTable childassets, ref DataTable assetdata, ref string relationoffset)
        {
            HttpRequest request = HttpContext.Current.Request;
            object locationid = request["AssetID"];
            if (Convert.ToString(DB.ExecuteScalar("SELECT Assettype FROM tblAssets WHERE AssetID = @assetid", DB.NewDBParameter("@assetid", locationid))) != "66")
            {
                object parent = DB.ExecuteScalar("SELECT ParentAssetID FROM tblAssetRelations WHERE Type = 14 AND ChildAssetID = @assetid", DB.NewDBParameter("@assetid", locationid));
                locationid = parent ?? -1;
            }
            childassets = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, COALESCE(tsysAssetTypes.AssetTypeIcon16, tsysAssetTypes.AssetTypeIcon10) AS Icon,
                tblAssetRelations.posX, tblAssetRelations.posY, tblAssetRelations.RelationID, tblAssets.Username, tblAssets.Userdomain,
                CASE WHEN tblADusers.Displayname IS NULL OR tblADusers.Displayname = '' THEN tblAssets.Userdomain + '\' + tblAssets.Username ELSE tblADusers.Displayname END AS Displayname
                FROM tblAssetRelations INNER JOIN tblAssets ON tblAssetRelations.ChildAssetID = tblAssets.AssetID
                LEFT OUTER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType
                LEFT OUTER JOIN tblADusers ON tblADusers.Username = tblAssets.Username AND tblADusers.Userdomain = tblAssets.Userdomain
                WHERE tblAssetRelations.Type = 14 AND tblAssetRelations.ParentAssetID = @assetid ORDER BY tblAssets.AssetName", DB.NewDBParameter("@assetid", locationid));
            childassets.Columns.Add("relations", typeof(DataTable));
            foreach (DataRow row in childassets.Rows)
            {
                row["relations"] = DB.ExecuteDataset(@"SELECT DISTINCT tblAssetUserRelations.Userdomain, tblAssetUserRelations.Username,
                    CASE WHEN tblADusers.Displayname IS NULL OR tblADusers.Displayname = '' THEN tblAssetUserRelations.Userdomain + '\' + tblAssetUserRelations.Username ELSE tblADusers.Displayname END AS Displayname
                    FROM tblAssetUserRelations LEFT OUTER JOIN tblADusers ON tblAssetUserRelations.Userdomain = tblADusers.Userdomain AND tblAssetUserRelations.Username = tblADusers.Username
                    WHERE tblAssetUserRelations.AssetID = @assetid", DB.NewDBParameter("@assetid", row["AssetID"]));
                if (row["RelationID"].ToString() == request["rid"])
                    relationoffset = row["posX"] + ";" + row["posY"];
            }
            assetdata = DB.ExecuteDataset("SELECT AssetID, AssetName, Description, Lastseen FROM tblAssets WHERE AssetID = @assetid", DB.NewDBParameter("@assetid", locationid));
        }
    }
}
