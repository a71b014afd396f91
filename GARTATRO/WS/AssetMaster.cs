using System;
using System.Data;
using System.Web;
using System.Web.UI;
using GARTATRO.Enums;

namespace GARTATRO.WS
{
    /// <summary>
    /// Loader of ~/asset.master, the frame of every asset detail page (asset.aspx and its tabs, editasset.aspx):
    /// the asset of ?AssetID with its type, state and icons, the location it is placed in (relation type 14, as
    /// AssetActions addtolocation makes it), the assets placed on it when the asset is a location map (type 66),
    /// and the count of assets the licence limits (as MainMaster counts them).
    /// ?new on editasset.aspx gives an empty asset; an AssetID that is no asset goes to ~/AssetNotFound.aspx.
    /// </summary>
    public class AssetMaster
    {
        public const string AssetQuery = @"SELECT tblAssets.*, tblAssetCustom.State, tblAssetCustom.Model, tblAssetCustom.Manufacturer, tblAssetCustom.Serialnumber,
            tblAssetCustom.Lastchanged AS CustomLastchanged, tblState.Statename, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon10,
            COALESCE(tsysAssetTypes.AssetTypeIcon16, tsysAssetTypes.AssetTypeIcon10) AS AssetTypeIcon16, tsysAssetTypes.AssetTypeIcon48, tsysIPLocations.IPLocation
            FROM tblAssets LEFT OUTER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
            LEFT OUTER JOIN tblState ON tblState.State = tblAssetCustom.State
            LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
            LEFT OUTER JOIN tsysIPLocations ON tsysIPLocations.LocationID = tblAssets.LocationID
            WHERE tblAssets.AssetID = @assetid";

        public static void Load(object sender, EventArgs e, ref DataTable DsAsset, ref DataTable location, ref DataTable coordinates, ref string Currentpage, ref string assetimage, ref bool Editing, ref int licensedAssets)
        {
            HttpContext context = HttpContext.Current;
            User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
            Page page = ((MasterPage)sender).Page;
            // The content page's generated type (e.g. asp.location_aspx): the master's script tells the pages apart by it.
            Currentpage = page.GetType().FullName.ToLower();
            Editing = Currentpage == "asp.editasset_aspx";
            int.TryParse(DB.ExecuteScalar("SELECT COUNT(AssetID) FROM tblAssets WHERE Assettype <> 208").ToString(), out licensedAssets);
            int assetid;
            if (Editing && context.Request["new"] != null)
            {
                DsAsset = DB.ExecuteDataset(AssetQuery, DB.NewDBParameter("@assetid", -1));
                return;
            }
            if (!int.TryParse(context.Request["AssetID"], out assetid) || (DsAsset = DB.ExecuteDataset(AssetQuery, DB.NewDBParameter("@assetid", assetid))).Rows.Count == 0)
            {
                context.Response.Redirect(General.PathPrefix() + "AssetNotFound.aspx");
            }
            assetimage = DsAsset.Rows[0]["AssetTypeIcon16"].ToString();
            location = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssetRelations.RelationID, tblAssetRelations.posX, tblAssetRelations.posY
                FROM tblAssetRelations INNER JOIN tblAssets ON tblAssets.AssetID = tblAssetRelations.ParentAssetID
                WHERE tblAssetRelations.Type = 14 AND tblAssetRelations.ChildAssetID = @assetid", DB.NewDBParameter("@assetid", assetid));
            if (DsAsset.Rows[0]["Assettype"].ToString() == "66")
            {
                // The assets placed on this location's map, each with its last logged on user and its user relations.
                coordinates = DB.ExecuteDataset(@"SELECT tblAssetRelations.RelationID, tblAssetRelations.posX, tblAssetRelations.posY, tblAssets.AssetID, tblAssets.AssetName,
                    COALESCE(tsysAssetTypes.AssetTypeIcon16, tsysAssetTypes.AssetTypeIcon10) AS Icon, COALESCE(tblAssets.Username, '') AS username,
                    COALESCE(tblAssets.Userdomain, '') AS userdomain, COALESCE(tblADusers.Displayname, tblAssets.Username) AS Displayname
                    FROM tblAssetRelations INNER JOIN tblAssets ON tblAssets.AssetID = tblAssetRelations.ChildAssetID
                    LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
                    LEFT OUTER JOIN tblADusers ON tblADusers.Username = tblAssets.Username AND tblADusers.Userdomain = tblAssets.Userdomain
                    WHERE tblAssetRelations.Type = 14 AND tblAssetRelations.ParentAssetID = @assetid ORDER BY tblAssets.AssetName", DB.NewDBParameter("@assetid", assetid));
                coordinates.Columns.Add("relations", typeof(DataTable));
                foreach (DataRow row in coordinates.Rows)
                {
                    row["relations"] = DB.ExecuteDataset(@"SELECT tblAssetUserRelations.Username AS username, tblAssetUserRelations.Userdomain AS userdomain,
                        COALESCE(tblADusers.Displayname, tblAssetUserRelations.Username) AS Displayname
                        FROM tblAssetUserRelations LEFT OUTER JOIN tblADusers ON tblADusers.Username = tblAssetUserRelations.Username AND tblADusers.Userdomain = tblAssetUserRelations.Userdomain
                        WHERE tblAssetUserRelations.AssetID = @assetid", DB.NewDBParameter("@assetid", row["AssetID"]));
                }
            }
        }
    }
}
