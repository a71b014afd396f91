using System;
using System.Data;
using System.Web;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;

/// <summary>
/// Package shares of deployment (~/deployment/PackageShares.aspx): the default share (tsysPackageShares row with
/// LocationID 0), the share of each IP location, and whether an asset takes its location's share.
/// </summary>
namespace GARTATRO.CF
{
    public static class PackageShares
    {
        /// <summary>
        /// A post with action=savepackageshares saves the form and answers JSON; otherwise the page's data is
        /// loaded. hasherror is true when the stored share password was encrypted with another key than the
        /// current one (CredentialEncryption), so it can no longer be read.
        /// </summary>
        public static void Load(ref DataTable IprangeLocations, ref DataRow PackageShare, ref DataRow Settings, ref bool hasherror)
        {
            HttpContext context = HttpContext.Current;
            if (context.Request["action"] == "savepackageshares")
            {
                context.Response.Write(Save(context).GetJson());
                context.Response.End();
                return;
            }

            IprangeLocations = DB.ExecuteDataset("SELECT tsysIPLocations.LocationID, tsysIPLocations.IPLocation, tsysPackageShares.Share FROM tsysIPLocations " +
                "LEFT OUTER JOIN tsysPackageShares ON tsysPackageShares.LocationID = tsysIPLocations.LocationID ORDER BY tsysIPLocations.IPLocation");

            DataTable share = DB.ExecuteDataset("SELECT LocationID, Share, Username, KeyHash, CASE WHEN Password IS NULL OR Password = '' THEN 0 ELSE 1 END AS HasPassword " +
                "FROM tsysPackageShares WHERE LocationID = 0");
            // Before the first save there is no default row: the page shows empty fields.
            PackageShare = share.Rows.Count > 0 ? share.Rows[0] : share.NewRow();
            if (PackageShare["HasPassword"].ToString() == "1" &&
                PackageShare["KeyHash"].ToString() != ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash.ToString())
            {
                hasherror = true;
            }

            Settings = DB.ExecuteDataset("SELECT PackageShareByLocation FROM tsysconfig").Rows[0];
        }

        /// <summary>
        /// Saves the default share (share, username, password; "*****" keeps the stored password), the
        /// location shares (share_LocationID; empty removes the location's own share) and the setting.
        /// </summary>
        private static JsReturnObject Save(HttpContext context)
        {
            JsReturnObject json = new JsReturnObject();
            try
            {
                string share = (context.Request["share"] ?? "").Trim();
                if (share == "")
                {
                    throw new CustomException("Please fill in the default package share.");
                }
                string password = context.Request["password"] ?? "";

                if (Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysPackageShares WHERE LocationID = 0")) == 0)
                {
                    DB.ExecuteNonQuery("INSERT INTO tsysPackageShares (LocationID) VALUES (0)");
                }
                DB.ExecuteNonQuery("UPDATE tsysPackageShares SET Share = @p1, Username = @p2 WHERE LocationID = 0",
                    DB.NewDBParameter("@p1", share), DB.NewDBParameter("@p2", context.Request["username"] ?? ""));
                if (password != "*****")
                {
                    CredentialEncryption encryption = (CredentialEncryption)context.Application["CredentialEncryption"];
                    DB.ExecuteNonQuery("UPDATE tsysPackageShares SET Password = @p1, KeyHash = @p2 WHERE LocationID = 0",
                        DB.NewDBParameter("@p1", password != "" ? (object)encryption.Encrypt().Encrypt(password) : DBNull.Value),
                        DB.NewDBParameter("@p2", encryption.credentialEncryptionHash));
                }

                foreach (DataRow location in DB.ExecuteDataset("SELECT LocationID FROM tsysIPLocations").Rows)
                {
                    string locationShare = context.Request["share_" + location["LocationID"]];
                    if (locationShare == null) continue;
                    DB.ExecuteNonQuery("DELETE FROM tsysPackageShares WHERE LocationID = @p1", DB.NewDBParameter("@p1", location["LocationID"]));
                    if (locationShare.Trim() != "")
                    {
                        DB.ExecuteNonQuery("INSERT INTO tsysPackageShares (LocationID, Share) VALUES (@p1, @p2)",
                            DB.NewDBParameter("@p1", location["LocationID"]), DB.NewDBParameter("@p2", locationShare.Trim()));
                    }
                }

                DB.ExecuteNonQuery("UPDATE tsysconfig SET PackageShareByLocation = @p1", DB.NewDBParameter("@p1", context.Request["bylocation"] == "on" ? 1 : 0));
                ConfigLog.Write((int)ChangeType.deleted, "Changed the package shares. (Deployment)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                json.Error = true;
                json.Emsg = ex.Message;
            }
            return json;
        }
    }
}
