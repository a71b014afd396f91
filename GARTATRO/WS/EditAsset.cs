/*
 * Serves the asset edit form in two modes. A plain request fills the form's lists. A postback
 * saves the form and replaces the page with a JSON reply. The asset id is read once from the query
 * string and is then shared by both paths: Save uses it to choose between insert and update, and
 * returns the id that goes back to the browser. Validation failures are raised as CustomException,
 * so their message reaches the form unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

namespace GARTATRO.WS
{
    /// <summary>
    /// Loader of ~/editasset.aspx?AssetID (or ?new=1): the lists of the edit form (asset types, states, the asset's
    /// groups and all static groups, scanning servers, relation types, the manufacturers and models in use), and the
    /// save of the posted form. The answer of a save is JSON, as the page's ajax submit reads it: the asset's id in
    /// ReturnValues["AssetID"] (a new asset gets one), or Error with the message.
    /// </summary>
    public class EditAsset
    {
        public static void Load(object sender, EventArgs e, ref DataTable DsGroups, ref DataTable DsStatelist, ref DataTable DsAllGroups, ref DataTable DsAssetTypes, ref DataTable DsScanservers, ref int asid, ref DataTable DsRelationTypes, ref List<string> DsManufacturers, ref List<string> DsModels)
        {
            HttpContext context = HttpContext.Current;
            // A request with "new" leaves asid at the value the caller passed in. An AssetID that
            // does not parse gives 0; for example, AssetID=abc becomes 0, so Save treats the post
            // as a new asset.
            if (context.Request["new"] == null)
                int.TryParse(context.Request["AssetID"], out asid);
            // The save must come before the list queries, because it ends the response and none of
            // the lists are needed then.
            if (((Page)sender).IsPostBack)
            {
                JsReturnObject jreturnobject = new JsReturnObject();
                try
                {
                    asid = Save(asid, context.Request);
                    jreturnobject.ReturnValues.Add("AssetID", asid);
                }
                catch (Exception ex)
                {
                    // Only an exception of exactly type CustomException skips the log file; any
                    // other type, subclasses included, is logged. In both cases the message is
                    // passed to the browser.
                    if (ex.GetType() != typeof(CustomException))
                        ErrorLogging.LogToFile(ex);
                    jreturnobject.Error = true;
                    jreturnobject.Emsg = ex.Message;
                }
                // Clearing the output drops any page markup already buffered, so the body holds
                // only the JSON.
                context.Response.Clear();
                context.Response.ContentType = "application/json";
                context.Response.Write(jreturnobject.GetJson());
                // Ending the response stops the page from rendering the form after the JSON.
                context.Response.End();
                return;
            }
            DsAssetTypes = DB.ExecuteDataset("SELECT AssetType, AssetTypename, AssetTypeIcon10 AS icon FROM tsysAssetTypes ORDER BY AssetTypename");
            DsStatelist = DB.ExecuteDataset("SELECT State, Statename FROM tblState ORDER BY State");
            DsAllGroups = DB.ExecuteDataset("SELECT AssetGroupID, AssetGroup FROM tblAssetGroups WHERE Dynamic = 0 AND Builtin = 0 ORDER BY AssetGroup");
            // These are the groups this asset belongs to, of any kind. DsAllGroups lists only
            // static, non-built-in groups, which are the ones the form may tick.
            DsGroups = DB.ExecuteDataset(@"SELECT tblAssetGroups.AssetGroupID, tblAssetGroups.AssetGroup FROM tblAssetGroupLink
                INNER JOIN tblAssetGroups ON tblAssetGroups.AssetGroupID = tblAssetGroupLink.AssetGroupID WHERE tblAssetGroupLink.AssetID = @assetid ORDER BY tblAssetGroups.AssetGroup",
                DB.NewDBParameter("@assetid", asid));
            DsScanservers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            DsRelationTypes = DB.ExecuteDataset("SELECT RelationTypeID, Name, ReverseName FROM tsysAssetRelationTypes ORDER BY Name");
            DsManufacturers = new List<string>();
            // The COALESCE filter drops both null and empty manufacturers, and DISTINCT lists each
            // name once. The model list below is built the same way.
            foreach (DataRow row in DB.ExecuteDataset("SELECT DISTINCT Manufacturer FROM tblAssetCustom WHERE COALESCE(Manufacturer, '') <> '' ORDER BY Manufacturer").Rows)
                DsManufacturers.Add(row["Manufacturer"].ToString());
            DsModels = new List<string>();
            foreach (DataRow row in DB.ExecuteDataset("SELECT DISTINCT Model FROM tblAssetCustom WHERE COALESCE(Model, '') <> '' ORDER BY Model").Rows)
                DsModels.Add(row["Model"].ToString());
        }

        /// <summary>Saves the posted fields of asset assetid (0: a new asset) and returns its id.</summary>
        static int Save(int assetid, HttpRequest request)
        {
            // A missing field becomes "", and trimming makes a name of only spaces fail as well.
            string name = (request["assetname"] ?? "").Trim();
            if (name == "")
                throw new CustomException("Asset name is empty.");
            int assettype;
            if (!int.TryParse(request["assettype"], out assettype))
                throw new CustomException("Asset type is empty.");
            // MAC is upper-cased before validation and key building, so the same address typed in
            // lower case gives the same stored value and key.
            string domain = (request["domain"] ?? "").Trim(), ip = (request["ipaddress"] ?? "").Trim(), mac = (request["mac"] ?? "").Trim().ToUpper();
            if (assettype == (int)Models.AssetType.Windows && domain == "")
                throw new CustomException("This asset requires a domain in order to become a Windows asset.");
            // A MAC is checked only when one was given.
            if (mac != "")
                AssetController.ValidateAssetMac(mac, assetid);
            string unique = AssetController.GetAssetUnique(assettype, domain, name, ip, mac);
            // The asset's own row is excluded, so saving an unchanged asset is not a conflict. A
            // new asset (id 0) is compared against every row.
            if (DB.ExecuteDataset("SELECT AssetID FROM tblAssets WHERE AssetID <> @p1 AND AssetUnique = @p2", DB.NewDBParameter("@p1", assetid), DB.NewDBParameter("@p2", unique)).Rows.Count > 0)
                throw new CustomException("Conflict with another asset detected.");
            // The insert and update below share this one array. The insert does not use @assetid.
            IDbDataParameter[] fields = new IDbDataParameter[] {
                DB.NewDBParameter("@assetid", assetid), DB.NewDBParameter("@unique", unique), DB.NewDBParameter("@name", name),
                DB.NewDBParameter("@type", assettype), DB.NewDBParameter("@domain", domain), DB.NewDBParameter("@ip", ip),
                DB.NewDBParameter("@fqdn", request["fqdn"] ?? ""), DB.NewDBParameter("@mac", mac), DB.NewDBParameter("@description", request["description"] ?? ""),
                DB.NewDBParameter("@scanserver", request["scanserver"] ?? "") };
            if (assetid == 0)
            {
                DB.ExecuteNonQuery(@"INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain, IPAddress, FQDN, Mac, Description, Scanserver, Firstseen, Lastseen, Lasttried)
                    VALUES (@unique, @name, @type, @domain, @ip, @fqdn, @mac, @description, @scanserver, GETDATE(), GETDATE(), GETDATE())", fields);
                // The new row is found again by its unique key, which the conflict check above
                // kept unique.
                assetid = Convert.ToInt32(DB.ExecuteScalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = @unique", DB.NewDBParameter("@unique", unique)));
                // A fresh asset gets its tblAssetCustom row here with state 1, so the update that
                // follows has a row to change.
                DB.ExecuteNonQuery("INSERT INTO tblAssetCustom (AssetID, State, Lastchanged) VALUES (@assetid, 1, GETDATE())", DB.NewDBParameter("@assetid", assetid));
            }
            else
            {
                DB.ExecuteNonQuery(@"UPDATE tblAssets SET AssetUnique = @unique, AssetName = @name, Assettype = @type, Domain = @domain, IPAddress = @ip, FQDN = @fqdn, Mac = @mac,
                    Description = @description, Scanserver = @scanserver WHERE AssetID = @assetid", fields);
            }
            int state;
            // A state that is missing or not numeric is stored as 1.
            DB.ExecuteNonQuery(@"UPDATE tblAssetCustom SET State = @state, Manufacturer = @manufacturer, Model = @model, Serialnumber = @serial, Lastchanged = GETDATE() WHERE AssetID = @assetid",
                DB.NewDBParameter("@state", int.TryParse(request["state"], out state) ? state : 1), DB.NewDBParameter("@manufacturer", request["manufacturer"] ?? ""),
                DB.NewDBParameter("@model", request["model"] ?? ""), DB.NewDBParameter("@serial", request["serialnumber"] ?? ""), DB.NewDBParameter("@assetid", assetid));
            // The static groups ticked in the form (built-in and dynamic groups are not the form's to change).
            DB.ExecuteNonQuery(@"DELETE FROM tblAssetGroupLink WHERE AssetID = @assetid AND AssetGroupID IN (SELECT AssetGroupID FROM tblAssetGroups WHERE Dynamic = 0 AND Builtin = 0)",
                DB.NewDBParameter("@assetid", assetid));
            // With no box ticked, GetValues gives null, so every static link is removed. Because
            // the insert selects from tblAssetGroups, an id that is unknown, dynamic or built-in
            // inserts nothing.
            foreach (string group in (request.Form.GetValues("group") ?? new string[0]))
                DB.ExecuteNonQuery(@"INSERT INTO tblAssetGroupLink (AssetGroupID, AssetID) SELECT AssetGroupID, @assetid FROM tblAssetGroups WHERE AssetGroupID = @group AND Dynamic = 0 AND Builtin = 0",
                    DB.NewDBParameter("@assetid", assetid), DB.NewDBParameter("@group", group));
            return assetid;
        }
    }
}
