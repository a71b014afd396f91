/*
 * Serves the remote database form: Load either saves a posted form and ends the request with JSON,
 * or fills the schedule list and, when editing, the row being edited. Save checks the address and
 * port, inserts or updates the row, and then sets the encrypted password and its key hash in a
 * separate update unless the placeholder was posted. It logs the change, and it turns any failure
 * into JSON with Error and Emsg; only exceptions other than CustomException are also logged to
 * file.
 */
using System;
using System.Data;
using System.Web;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;

/// <summary>
/// Add and edit a remote database (~/configuration/DatabaseReplication/RemoteDatabaseActions.aspx)
/// </summary>
namespace GARTATRO.CF
{
    public static class DatabaseReplicationActions
    {
        /// <summary>
        /// A post of the form (action addRemoteDatabase, or editRemoteDatabase with id) saves it and answers
        /// JSON. Otherwise the schedules for the form are loaded, and for editRemoteDatabase the remote
        /// database with that id, under the column names the form reads.
        /// </summary>
        public static void Load(ref DataTable timeschedules, ref DataTable RemoteDatabase)
        {
            HttpContext context = HttpContext.Current;
            string action = context.Request["action"];
            // A GET with action editRemoteDatabase does not save; it falls through and loads the
            // form with that row.
            if (context.Request.HttpMethod == "POST" && (action == "addRemoteDatabase" || action == "editRemoteDatabase"))
            {
                context.Response.Write(Save(context, action == "editRemoteDatabase").GetJson());
                // Response.End ends the request, so no page markup follows the JSON.
                context.Response.End();
                return;
            }

            timeschedules = DB.ExecuteDataset("SELECT ScheduleID, ScheduleName FROM tsysReplicationSchedules ORDER BY ScheduleName");
            if (action == "editRemoteDatabase")
            {
                // When not editing, RemoteDatabase keeps whatever the caller passed in.
                RemoteDatabase = DB.ExecuteDataset("SELECT RemoteID, IPDNS AS [IP/DNS], Port AS port, Description, ScheduleID, Enabled AS enabled FROM tsysRemoteDatabases WHERE RemoteID = @p1",
                    DB.NewDBParameter("@p1", context.Request["id"]));
            }
        }

        /// <summary>
        /// Fields: IPDNS, port, password ("*****" keeps the stored one), description, schedule, enabled.
        /// </summary>
        private static JsReturnObject Save(HttpContext context, bool edit)
        {
            JsReturnObject json = new JsReturnObject();
            try
            {
                string address = (context.Request["IPDNS"] ?? "").Trim();
                if (address == "")
                {
                    throw new CustomException("Please enter the IP or DNS address of the remote database.");
                }
                int port;
                // int.TryParse fails on a missing, empty or non-numeric field, which gives the
                // port message; "1433" gives 1433.
                if (!int.TryParse(context.Request["port"], out port))
                {
                    throw new CustomException("Please enter a valid port.");
                }
                string password = context.Request["password"] ?? "";
                // Only the exact text "true" enables the row; "on", "True" or a missing field
                // store 0.
                int enabled = context.Request["enabled"] == "true" ? 1 : 0;
                int id;
                if (edit)
                {
                    // A non-numeric id throws a non-custom exception here, so it is logged to file
                    // as well as reported.
                    id = Convert.ToInt32(context.Request["id"]);
                    DB.ExecuteNonQuery("UPDATE tsysRemoteDatabases SET IPDNS = @p1, Port = @p2, Description = @p3, ScheduleID = @p4, Enabled = @p5 WHERE RemoteID = @p6",
                        DB.NewDBParameter("@p1", address), DB.NewDBParameter("@p2", port), DB.NewDBParameter("@p3", context.Request["description"] ?? ""),
                        DB.NewDBParameter("@p4", (object)context.Request["schedule"] ?? DBNull.Value), DB.NewDBParameter("@p5", enabled), DB.NewDBParameter("@p6", id));
                }
                else
                {
                    // The new row's id comes back through out id, and both the password update and
                    // ReturnValue use it.
                    DB.ExecuteInsert("INSERT INTO tsysRemoteDatabases (IPDNS, Port, Description, ScheduleID, Enabled) VALUES (@p1, @p2, @p3, @p4, @p5)", out id,
                        DB.NewDBParameter("@p1", address), DB.NewDBParameter("@p2", port), DB.NewDBParameter("@p3", context.Request["description"] ?? ""),
                        DB.NewDBParameter("@p4", (object)context.Request["schedule"] ?? DBNull.Value), DB.NewDBParameter("@p5", enabled));
                }
                // "*****" is the placeholder for a stored password, so posting it leaves Password
                // and KeyHash untouched. An empty password stores NULL, and any other value is
                // stored encrypted together with the hash of the key that encrypted it.
                if (password != "*****")
                {
                    CredentialEncryption encryption = (CredentialEncryption)context.Application["CredentialEncryption"];
                    DB.ExecuteNonQuery("UPDATE tsysRemoteDatabases SET Password = @p1, KeyHash = @p2 WHERE RemoteID = @p3",
                        DB.NewDBParameter("@p1", password != "" ? (object)encryption.Encrypt().Encrypt(password) : DBNull.Value),
                        DB.NewDBParameter("@p2", encryption.credentialEncryptionHash), DB.NewDBParameter("@p3", id));
                }
                ConfigLog.Write((int)ChangeType.deleted, (edit ? "Edited" : "Added") + " remote database " + address + ". (Database replication)", User.Current());
                json.ReturnValue = id;
            }
            catch (Exception ex)
            {
                // The check compares exact types, so a subclass of CustomException is logged to
                // file too.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                json.Error = true;
                json.Emsg = ex.Message;
            }
            return json;
        }
    }
}
