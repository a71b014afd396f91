/*
 * Builds the data for a print preview of one parent asset when the request's type is "location".
 * It reads up to 500 child assets linked to the requested AssetID and attaches a table of related
 * users to each child. It then reads the parent's own details. Results sit in public fields for
 * the page to read. For any other type, both tables stay empty.
 */
using System;
using GARTATRO;
using System.Data;

public class PrintPreview : GARTATRO.NoViewStatePage
{
    public DataTable childassets = new DataTable();
    public DataTable assetdata = new DataTable();

    public String relationoffset = "0;0";

    protected void Page_Load(object sender, EventArgs e)
    {
        // The access check runs before any database query.
        GARTATRO.User.Current().CheckUserWebsiteAccess();

        if (Request["type"] == "location")
        {
            // Relation type 14 links the parent to each child. If the directory display name is
            // null or empty, a domain-plus-username string is used instead.
            this.childassets = DB.ExecuteDataset(@"SELECT TOP 500 tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 AS Icon, tblAssetRelations.posX, tblAssetRelations.posY, 
                                                tblAssetRelations.RelationID, tblAssets.Username, tblAssets.Userdomain, CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAssets.Userdomain + '\\\\' + tblAssets.Username ELSE tblAdusers.Displayname END AS Displayname
                                                FROM tblAssetRelations INNER JOIN
                                                      tblAssets AS tblAssets_1 ON tblAssetRelations.ParentAssetID = tblAssets_1.AssetID INNER JOIN
                                                      tblAssets ON tblAssetRelations.ChildAssetID = tblAssets.AssetID INNER JOIN
                                                      tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType LEFT OUTER JOIN
                                                      tblADusers ON tblADusers.Username = tblAssets.Username AND tblADusers.Userdomain = tblAssets.Userdomain
                                                WHERE (tblAssetRelations.Type = 14) AND (tblAssets_1.AssetID = @assetid)",
                                                DB.NewDBParameter("@assetid", Request["AssetID"]));

            // Each child row gets its own nested DataTable. The column must exist before the loop
            // below writes to it.
            this.childassets.Columns.Add("relations", typeof(DataTable));

            foreach (DataRow row in this.childassets.Rows)
            {
                // One query per child row, so up to 500 round trips. It lists users related by
                // type 12, leaving out the child's own user by comparing concatenated domain and
                // name.
                row["relations"] = GARTATRO.DB.ExecuteDataset(@"SELECT DISTINCT tblAssetUserRelations.Userdomain, tblAssetUserRelations.Username, CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAdusers.Userdomain + '\\\\' + tblAdusers.Username ELSE tblAdusers.Displayname END AS Displayname
                                                        FROM tblAssetUserRelations INNER JOIN tblADusers ON tblAssetUserRelations.Userdomain = tblAdusers.Userdomain AND tblAssetUserRelations.Username = tblADusers.Username
                                                        WHERE tblAssetUserRelations.AssetID = @p1 AND tblAssetUserRelations.Type = 12 AND tblAdusers.Userdomain + tblAdusers.Username <> @userdomname",
                                                        true,
                                                       DB.NewDBParameter("@p1", row["AssetID"]),
                                                       DB.NewDBParameter("@userdomname", row["Userdomain"].ToString() + row["Username"].ToString()));
            }

            // The parent asset's name, description and last-seen time, keyed by the same AssetID.
            this.assetdata = DB.ExecuteDataset(@"SELECT tblAssets.AssetName, tblAssets.Description, LastSeen FROM tblAssets WHERE (tblAssets.AssetID = @id)",
                                                DB.NewDBParameter("@id", Request["AssetID"]));
        }
    }
}
