/*
 * Request handlers for the helpdesk e-mail settings page. Most read their inputs from
 * HttpContext.Current.Request, work on the database through DB, and write one JsReturnObject as
 * JSON to the current Page's response. Exceptions become Error and Emsg, and any exception whose
 * exact type is not CustomException is written to the file log. TestMailServerSettings passes its
 * form values to ValidateMailConnections, which tries an IMAP login, checks the folders, then
 * reads the SMTP server's greeting. TestEmailAccounts can also return its result without writing
 * it. The dispatching-rule handlers insert, rename or delete rows in htblspecialrules and its
 * child tables, then write ConfigLog and flag HelpDeskConfig as updated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using Rebex.Net;
using System.Data;
using System.Web;
using System.Web.UI;
using Newtonsoft.Json;
using Rebex;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using GARTATRO;
using GARTATRO.WS.Exclude;
using System.Web.Script.Serialization;
namespace GARTATRO.CF
{
    public partial class HelpdeskEmailActions
    {
        /// <summary>
        /// Saves a template's body and subject in one UPDATE. On success the written result has no
        /// rows and no error; nothing is logged to ConfigLog and no UpdateController item is
        /// flagged.
        /// </summary>
        private static void changetemplatetext()
        {
            HttpContext context = HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject jsReturnObject = new GARTATRO.WS.Exclude.JsReturnObject();
            Page Page = (Page)HttpContext.Current.Handler;

            int templateId = 0;
            string body = "";
            string subject = "";
            IDbDataParameter[] parameters;

            // These reads sit outside the try, so a missing or non-numeric id throws out of the
            // handler before any response is written.
            templateId = int.Parse(context.Request["id"]);
            body = context.Request["text"];
            subject = context.Request["subject"];

            try
            {
                string sql = @"UPDATE htblemailtemplates SET text=@p1, subject=@p2 WHERE templateid=@p3";
                parameters = new IDbDataParameter[3];
                parameters[0] = DB.NewDBParameter("@p1", body);
                parameters[1] = DB.NewDBParameter("@p2", subject);
                parameters[2] = DB.NewDBParameter("@p3", templateId);
                DB.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            Page.Response.Write(jsReturnObject.GetJson());
        }

        /// <summary>
        /// Builds one seven-field row per row of htblemailaccounts: account id, status code,
        /// address, display name, incoming message, outgoing message and formatted last-tried time.
        /// With method left false it also writes the JSON, so it can act as a page handler or be
        /// called directly for the object.
        /// </summary>
        public static GARTATRO.WS.Exclude.JsReturnObject TestEmailAccounts(bool method = false, string dateformattime = "")
        {
            GARTATRO.WS.Exclude.JsReturnObject jsReturnObject = new GARTATRO.WS.Exclude.JsReturnObject();
            // An empty format falls back to the current user's DateFormatTime, and "-1" picks a
            // fixed comma-separated layout. For example, "-1" renders a last-tried time as
            // "2020,01,31,14,05" in that layout; any other value is passed to DateTime.ToString as
            // given.
            dateformattime = dateformattime == "" ? User.Current().DateFormatTime : (dateformattime == "-1" ? "yyyy,MM,dd,HH,mm" : dateformattime);
            try
            {
                //test atservice
                object tmp = DB.ExecuteScalar(@"SELECT TOP 1 Servername FROM tsysASServers WHERE mailserver = 1");
                // When no mail server row exists, ServiceDown is given an empty name, but the loop
                // below tests tmp == null first, so that result is not used for status.
                bool atDown = General.ServiceDown(tmp == null ? "" : tmp.ToString());

                // The two added columns are scratch space that holds the mapped messages while
                // each row is handled; they are not written back to the database.
                DataTable dt = DB.ExecuteDataset("SELECT * FROM htblemailaccounts");
                dt.Columns.Add("emsgincoming", typeof(string));
                dt.Columns.Add("emsgoutgoing", typeof(string));
                

                // Status is chosen in order: "2" when no mail server is configured, "3" when that
                // service is down, "4" when the account has no lasttried value, and otherwise "0"
                // or "1" from the stored error codes. Only "0" and "1" rows carry a last-tried
                // time.
                foreach (DataRow r in dt.Rows)
                {
                    if (tmp == null)
                    {
                        jsReturnObject.AddedRows.Add(new string[]{
                            r["accountid"].ToString(), "2", r["address"].ToString(), r["displayname"].ToString(), "", "", ""});
                    }
                    else if (atDown)
                    {
                        jsReturnObject.AddedRows.Add(new string[]{
                            r["accountid"].ToString(), "3", r["address"].ToString(), r["displayname"].ToString(), "", "", ""});
                    }
                    else if (r["lasttried"].ToString() == "")
                    {
                        jsReturnObject.AddedRows.Add(new string[] {
                            r["accountid"].ToString(), "4", r["address"].ToString(), r["displayname"].ToString(), "", "", ""
                        });
                    }
                    else
                    {
                        // Maps the stored incoming error code to text; 0 means no error, and any
                        // code not listed gives "Unknown error.". A null or non-numeric value
                        // makes int.Parse throw, which ends the loop through the catch.
                        switch (int.Parse(r["errorincoming"].ToString()))
                        {
                            case 0: r["emsgincoming"] = ""; break;
                            case 1: r["emsgincoming"] = "Unknown error."; break;
                            case 2: r["emsgincoming"] = "Connection error."; break;
                            case 3: r["emsgincoming"] = "Inbox folder not found."; break;
                            case 4: r["emsgincoming"] = "Archive folder not found."; break;
                            case 5: r["emsgincoming"] = "Trash folder not found."; break;
                            case 6: r["emsgincoming"] = "Login error."; break;
                            case 7: r["emsgincoming"] = "Wrong encryption key."; break;
                            default: r["emsgincoming"] = "Unknown error."; break;
                        }

                        // The outgoing codes use a different numbering from the incoming ones.
                        // Connection and login errors are 8 and 9 here but 2 and 6 above, so an
                        // outgoing code of 2 gives "Unknown error.".
                        switch (int.Parse(r["erroroutgoing"].ToString()))
                        {
                            case 0: r["emsgoutgoing"] = ""; break;
                            case 1: r["emsgoutgoing"] = "Unknown error."; break;
                            case 3: r["emsgoutgoing"] = "Inbox folder not found."; break;
                            case 4: r["emsgoutgoing"] = "Archive folder not found."; break;
                            case 5: r["emsgoutgoing"] = "Trash folder not found."; break;
                            case 7: r["emsgoutgoing"] = "Wrong encryption key."; break;
                            case 8: r["emsgoutgoing"] = "Connection error."; break;
                            case 9: r["emsgoutgoing"] = "Login error."; break;
                            case 10: r["emsgoutgoing"] = "Security error"; break;
                            case 11: r["emsgoutgoing"] = "User password or/and SSL error."; break;
                            default: r["emsgoutgoing"] = "Unknown error."; break;
                        }

                        // Status "0" needs both messages empty, meaning both codes were 0. Any
                        // other code gives status "1", with both messages sent.
                        if (r["emsgincoming"].ToString() == "" && r["emsgoutgoing"].ToString() == "")
                        {
                            jsReturnObject.AddedRows.Add(new string[]
                            {
                                r["accountid"].ToString(), "0", r["address"].ToString(), r["displayname"].ToString(), "", "", ((DateTime)r["lasttried"]).ToString(dateformattime)
                            });
                        }
                        else
                        {
                            jsReturnObject.AddedRows.Add(new string[]
                            {
                                r["accountid"].ToString(), "1", r["address"].ToString(), r["displayname"].ToString(), r["emsgincoming"].ToString(), r["emsgoutgoing"].ToString(), ((DateTime)r["lasttried"]).ToString(dateformattime)
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows already added before the failure stay in the result beside the error flag.
                // This handler does not write to the file log.
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }

            // When method is true the caller gets the object and must do its own writing.
            if (!method)
            {
                Page Page = (Page)HttpContext.Current.Handler;
                Page.Response.Write(jsReturnObject.GetJson());
            }
            return jsReturnObject;
        }

        /// <summary>
        /// Returns a two-element array: "0" with a message on the first failed check, or "1" with
        /// "ok". The IMAP login comes first, then the archive, inbox and trash folders, then the
        /// SMTP greeting. Exceptions outside the guarded blocks, such as from GetFolderList or
        /// FolderExists, pass up to the caller.
        /// </summary>
        private static string[] ValidateMailConnections(string IMAPserver, bool IMAPssl, string username, string password, int port, string inboxFolders, string archiveFolder, string serverSMTP, int SMTPport, string trashFolder, string encoded)
        {
            HttpContext context = HttpContext.Current;
            CredentialEncryption cr = (CredentialEncryption)context.Application["CredentialEncryption"];
            CredentialEncryption.Crypt aesProvider = cr.CreateAESProvider();

            int? credentialEncryptionHash = cr.credentialEncryptionHash;

            // Only the exact string "1" sends the password through the application's
            // CredentialEncryption provider before login; any other value uses it as given.
            if (encoded == "1")
            {
                //Is an encoded password (off screen version)
                password = aesProvider.Format(password, credentialEncryptionHash);
            }


            
            Rebex.Net.Imap imap = new Rebex.Net.Imap();
            string[] result;


            try
            {
                try
                {
                    // The setup table stores the timeout in seconds and it is multiplied into
                    // milliseconds, so a stored 30 becomes 30000. This sits inside the guarded
                    // block, so a missing setup value is reported like a connection failure.
                    imap.Timeout = int.Parse(DB.ExecuteScalar(@"SELECT timeout FROM htblemailsetup").ToString())*1000;
                    imap.Connect(IMAPserver, port, IMAPssl ? Rebex.Net.SslMode.Implicit : Rebex.Net.SslMode.None);
                    imap.Login(username, password);
                }
                catch(Exception ex)
                {
                    // A connect or login failure returns the exception's own message; the outer
                    // finally still disposes the IMAP client.
                    result = new string[2] { "0", ex.Message };
                    return result;
                }

                
                Rebex.Net.ImapFolderCollection imapFolderCollection;

                imapFolderCollection = imap.GetFolderList();
                // Joins every folder name on the server into one list used in the error messages
                // below. For example, folders INBOX and Sent give "INBOX, Sent".
                string f = "";
                foreach (Rebex.Net.ImapFolder imf in imapFolderCollection)
                {
                    if (f != "")
                        f += ", ";
                    f += imf.Name;
                }

                // Each comma-separated name is used without trimming, so "Archive, Old" checks
                // "Archive" and " Old". A missing folder is created, and only a failed create
                // returns an error naming the folder.
                foreach (string name in archiveFolder.Split(','))
                {
                    if (!imap.FolderExists(name))
                        try
                        {
                            imap.CreateFolder(name);
                        }
                        catch {

                            result = new string[2] { "0", "Archive folder '" + name + "' not found. Possible foldernames are: " + f };
                            return result;
                        }
                }

                foreach (string name in inboxFolders.Split(','))
                {
                    if (!imap.FolderExists(name)) {
                        try
                        {
                            imap.CreateFolder(name);
                        }
                        catch {
                            result = new string[2] { "0", "Inbox folder '" + name + "' not found. Possible foldernames are: " + f };
                            return result;
                        }
                    }
                }

                // The trash folder is a single name and is not split, unlike the archive and inbox
                // lists.
                if (!imap.FolderExists(trashFolder))
                {
                    try
                    {
                        imap.CreateFolder(trashFolder);
                    }
                    catch {
                        result = new string[2] { "0", "The folder '" + trashFolder + "' not found. Possible foldernames are: " + f };
                        return result;
                    }
                }

                //Test SMTP connection
                TcpClient tcp = new TcpClient();

                // This checks only that the server's first line contains "220". No SMTP command is
                // sent and no login is tried.
                try
                {
                    tcp.Connect(serverSMTP, SMTPport);

                    if (tcp.Connected)
                    {
                        NetworkStream ns = tcp.GetStream();
                        StreamReader sr = new StreamReader(ns);

                        // The reader is not disposed on its own; closing the TcpClient in the
                        // finally ends the connection.
                        if (!sr.ReadLine().Contains("220"))
                        {
                            result = new string[2] { "0", "Cannot connect to the SMTP server '" + serverSMTP + "' on port " + SMTPport + "." };
                            return result;
                        }
                    }
                }
                catch (Exception ex)
                {
                        result = new string[2] { "0", "Cannot connect to the SMTP server '" + serverSMTP + "' on port " + SMTPport + ". " + ex.Message };
                        return result;
                }
                finally
                {
                    tcp.Close();
                }

                result = new string[2] { "1", "ok" };
                return result;
            }
            finally
            {
                // Runs on every return path above, including the early returns from the folder and
                // SMTP checks.
                if (imap != null)
                    imap.Dispose();
            }
        }

        /// <summary>
        /// Sends back only the message part of the check, "ok" or the failure text. A failed check
        /// is not flagged as Error; Error is set only when parsing the ports or the check itself
        /// throws.
        /// </summary>
        private static void TestMailServerSettings()
        {
            HttpContext context = HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject jsReturnObject = new GARTATRO.WS.Exclude.JsReturnObject();
            Page Page = (Page)HttpContext.Current.Handler;

            try
            {
                // Both ports go through int.Parse, so a missing or non-numeric port throws and
                // lands in the catch below.
                string[] testResult = ValidateMailConnections(
                    context.Request["mailserver"],
                    context.Request["ssl"] == "1",
                    context.Request["username"],
                    context.Request["password"],
                    int.Parse(context.Request["serverport"].ToString()),
                    context.Request["inboxfolders"],
                    context.Request["archivefolder"],
                    context.Request["SMTPserver"],
                    int.Parse(context.Request["SMTPport"].ToString()),
                    context.Request["trashfolder"],
                    context.Request["encoded"]
                );

                jsReturnObject.AddedRows.Add(
                    new string[]
                    {
                        testResult[1]
                    }
                );

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            Page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Creates a dispatching rule from form fields numbered 1..nrofconditions and
        /// 1..nrofactions, then inserts its conditions, actions and task rows. It returns one table
        /// row whose HTML cells hold the id, name, description, order arrows, checkboxes and an
        /// edit link. No transaction wraps the inserts, so rows written before a later throw stay
        /// in the database.
        /// </summary>
        private static void AddDispatchingRule()
        {
            HttpContext context = HttpContext.Current;
            Page Page = (Page)HttpContext.Current.Handler;

            GARTATRO.WS.Exclude.JsReturnObject jsReturnObject = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                string name = "";
                string desc = "";
                int nrOfConditions = 0;
                int nrOfActions = 0;
                int q;
                IDbDataParameter[] parameters;
                bool stopdispatching = false;

                name = context.Request["name"];
                desc = context.Request["description"];
                nrOfConditions = int.Parse(context.Request["nrofconditions"]);
                nrOfActions = int.Parse(context.Request["nrofactions"]);                
                stopdispatching = (context.Request["stopdispatching"] ?? "") == "on";

                // An empty name or a checksum that fails over name plus the first condition's text
                // skips all work. The response then carries neither rows nor an error.
                if (name != "" && General.ValidChecksum(context.Request["chksm"], name + context.Request["conditiontext1"]))
                {
                    int sortorder = 0;
                    try
                    {
                        // The new rule goes to the end of the order. An empty table gives MAX as
                        // NULL, TryParse fails and leaves 0, so the rule gets sortorder 1; an
                        // existing maximum of 4 gives 5. Any exception here is swallowed and
                        // sortorder stays 0.
                        int.TryParse(DB.ExecuteScalar("SELECT MAX(sortorder) FROM htblspecialrules").ToString(), out sortorder);
                    } catch { }
                    
                    string sql = "INSERT INTO htblspecialrules (name, description, sortorder, stopdispatching, enabled) VALUES (@p1, @p2, @p3, @p4, 1)";
                    parameters = new IDbDataParameter[4];
                    parameters[0] = DB.NewDBParameter("@p1", name);
                    parameters[1] = DB.NewDBParameter("@p2", desc);
                    parameters[2] = DB.NewDBParameter("@p3", sortorder + 1);                    
                    parameters[3] = DB.NewDBParameter("@p4", stopdispatching ? 1 : 0);
                    // The id that ExecuteInsert returns through q is the ruleid for every
                    // condition, action and task inserted below, and the id in the returned row.
                    DB.ExecuteInsert(sql, out q, parameters);

                    ConfigLog.Write((int)ChangeType.added, "Added new ticket dispatching rule: '" + name + "'. (Ticket dispatching)", name, User.Current());


                    ///Conditions
                    for (int i = 1; i <= nrOfConditions; i++)
                    {
                        // Indexes with no conditiontype value are skipped, so the client may leave
                        // gaps in the numbering. The three values are stored as the request gives
                        // them.
                        if (context.Request["conditiontype" + i] != null)
                        {
                            sql = "INSERT INTO htblspecialrulesconditions (ruleid, type, condition, text) VALUES (@p1,@p2,@p3,@p4)";
                            parameters = new IDbDataParameter[4];
                            parameters[0] = DB.NewDBParameter("@p1", q);
                            parameters[1] = DB.NewDBParameter("@p2", context.Request["conditiontype" + i]);
                            parameters[2] = DB.NewDBParameter("@p3", context.Request["conditioncondition" + i]);
                            parameters[3] = DB.NewDBParameter("@p4", context.Request["conditiontext" + i]);
                            DB.ExecuteDataset(sql, parameters);
                        }
                    }

                    ///Actions
                    for (int i = 1; i <= nrOfActions; i++)
                    {
                        // Action types 6, 7 and 8 have their own storage; any other type stores
                        // actiontype and actionaction as given.
                        if (context.Request["actiontype" + i] != null)
                        {
                            if (context.Request["actiontype" + i] == "6")
                            { // action type 6 aka the tasks just got really advanced
                                // The CustomException becomes the error message sent to the client
                                // and is not written to the file log. The rule and any rows
                                // already inserted for it are kept.
                                if (context.Request["tasktypeselect" + i] == null)
                                {
                                    throw new GARTATRO.Exceptions.CustomException("No event type selected. If there are none, please create one at 'Configuration > General Settings'");
                                }

                                sql = "INSERT INTO htblspecialrulestasks (ruleid, typeid, minutesdelay, minutesrequired, title, description, allday, showtoteam) VALUES (@p1,@p3,@p4,@p5,@p6,@p7,@p8,@p9)";
                                parameters = new IDbDataParameter[8];
                                parameters[0] = DB.NewDBParameter("@p1", q);
                                parameters[1] = DB.NewDBParameter("@p3", context.Request["tasktypeselect" + i]);
                                parameters[2] = DB.NewDBParameter("@p4", context.Request["taskdelay" + i]);
                                parameters[3] = DB.NewDBParameter("@p5", context.Request["taskrequired" + i]);
                                parameters[4] = DB.NewDBParameter("@p6", context.Request["tasktitle" + i]);
                                parameters[5] = DB.NewDBParameter("@p7", context.Request["taskdescription" + i]);
                                parameters[6] = DB.NewDBParameter("@p8", context.Request["allday" + i] == "on" ? 1 : 0);
                                parameters[7] = DB.NewDBParameter("@p9", context.Request["showtoteam" + i] == "on" ? 1 : 0);
                                int result;
                                DB.ExecuteInsert(sql, out result, parameters);

                                //do the agents related to the task too
                                Dictionary<int, Dictionary<string, Object>> agents = JsonConvert.DeserializeObject<Dictionary<int, Dictionary<string, Object>>>(context.Request["agents" + i]);

                                // The agents value is JSON mapping keys to objects with "id" and
                                // "editAllowed". A JSON null deserializes to null and adds no
                                // agent rows.
                                if (agents != null)
                                {
                                    foreach (Dictionary<string, Object> agent in agents.Values)
                                    {
                                        // Json.NET reads JSON integers into object slots as long,
                                        // so the value is unboxed as long before narrowing to int.
                                        // A non-boolean editAllowed makes the bool cast throw.
                                        int id = (int)(long)agent["id"];
                                        bool edit = (bool)agent["editAllowed"];

                                        string sql2 = "INSERT INTO htblspecialrulestaskagents (ruletaskid,agentid,editallowed) VALUES (@taskid, @agentid, @editallowed)";
                                        parameters = new IDbDataParameter[3];
                                        parameters[0] =  DB.NewDBParameter("@taskid", result);
                                        parameters[1] = DB.NewDBParameter("@agentid", id);
                                        parameters[2] =  DB.NewDBParameter("@editallowed", edit);

                                        DB.ExecuteNonQuery(sql2, parameters);
                                    }
                                }

                                //teams
                                Dictionary<int, Dictionary<string, Object>> teams = JsonConvert.DeserializeObject<Dictionary<int, Dictionary<string, Object>>>(context.Request["teams" + i]);

                                // Teams use the same JSON shape and casts as agents and link to
                                // the same task id in result.
                                if (teams != null)
                                {
                                    foreach (Dictionary<string, Object> team in teams.Values)
                                    {
                                        int id = (int)(long)team["id"];
                                        bool edit = (bool)team["editAllowed"];

                                        string sql2 = "INSERT INTO htblspecialrulestaskteams (ruletaskid, teamid, editallowed) VALUES (@taskid, @teamid, @editallowed)";
                                        parameters = new IDbDataParameter[3];
                                        parameters[0] = DB.NewDBParameter("@taskid", result);
                                        parameters[1] = DB.NewDBParameter("@teamid", id);
                                        parameters[2] = DB.NewDBParameter("@editallowed", edit);

                                        DB.ExecuteNonQuery(sql2, parameters);
                                    }
                                }
                            }
                            else if (context.Request["actiontype" + i] == "7")
                            {
                                sql = "INSERT INTO htblspecialrulesactions (ruleid, type, typeid) VALUES (@p1,@p2,@p3)";
                                parameters = new IDbDataParameter[3];
                                parameters[0] = DB.NewDBParameter("@p1", q);
                                parameters[1] = DB.NewDBParameter("@p2", 7);
                                // A followuptype of "0" stores -99999 as typeid; otherwise the
                                // followupdays value is stored.
                                parameters[2] = DB.NewDBParameter("@p3", (context.Request["followuptype" + i] == "0" ? "-99999" : context.Request["followupdays" + i]));
                                DB.ExecuteDataset(sql, parameters);
                            }
                            //1 hour response!
                            else if (context.Request["actiontype" + i] == "8")
                            {
                                sql = "INSERT INTO htblspecialrulesactions (ruleid, type, typeid) VALUES (@p1,@p2,@p3)";
                                parameters = new IDbDataParameter[3];
                                parameters[0] = DB.NewDBParameter("@p1", q);
                                parameters[1] = DB.NewDBParameter("@p2", 8);
                                // Type 8 always stores typeid 1 and takes nothing else from the
                                // request.
                                parameters[2] = DB.NewDBParameter("@p3", 1);
                                DB.ExecuteDataset(sql, parameters);
                            }
                            else
                            {
                                sql = "INSERT INTO htblspecialrulesactions (ruleid, type, typeid) VALUES (@p1,@p2,@p3)";
                                parameters = new IDbDataParameter[3];
                                parameters[0] = DB.NewDBParameter("@p1", q);
                                parameters[1] = DB.NewDBParameter("@p2", context.Request["actiontype" + i]);
                                parameters[2] = DB.NewDBParameter("@p3", context.Request["actionaction" + i]);
                                DB.ExecuteDataset(sql, parameters);
                            }
                        }

                    }

                    // Name and description are HTML-encoded because the cells go into the page as
                    // markup. Enabled is always shown checked, matching the enabled=1 insert
                    // above.
                    jsReturnObject.AddedRows.Add(
                        new string[] {
                            q.ToString(),
                            HttpUtility.HtmlEncode(name),
                            HttpUtility.HtmlEncode(desc), 
                            "<a href=\"#\" class=\"down\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_down.png\" /></a><a href=\"#\" class=\"up\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_up.png\" /></a>",
                            "<input type=\"checkbox\" title=\"enabled\" name=\"enabled\" checked=\"checked\"/>",                            
                            "<input type=\"checkbox\" title=\"stopdispatching\" name=\"stopdispatching\" " + (stopdispatching ? "checked=\"checked\"" : "") + "/>",
                            "<a href=\"#\" class=\"editdispatchingrule\" rel=\"" + q + "\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/edit.png\"/></a>"
                        }
                    );

                    // Reached only when the guard passed and every insert succeeded.
                    UpdateController.Update(UpdateItem.HelpDeskConfig);
                }

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            Page.Response.Write(jsReturnObject.GetJson());
        }

        /// <summary>
        /// Returns id and name pairs for one lookup table chosen by type 1 to 5. They are put in
        /// ReturnValues as a dictionary keyed by the id's string form.
        /// </summary>
        private static void GetLookupList()
        {
            string sql = "";
            GARTATRO.WS.Exclude.JsReturnObject jsReturnObject = new GARTATRO.WS.Exclude.JsReturnObject();
            Page Page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            // Parsed outside the try, so a missing or non-numeric type throws before any response
            // is written.
            int type = int.Parse(context.Request["type"]);

            try
            {
                // A type outside 1 to 5 leaves sql empty, and the response is a success with no
                // ReturnValues.
                switch (type)
                {
                    case 1: 
                        sql = "SELECT tickettypeid AS id, typename AS name FROM htbltickettypes ORDER BY name";
                        break;
                    case 2:
                        sql = "SELECT ticketstateid AS id, statename AS name FROM htblticketstates ORDER BY name";
                        break;
                    case 3:
                        sql = "SELECT priority AS id, name AS name FROM htblpriorities ORDER BY name";
                        break;
                    case 4:
                        sql = "SELECT teamid AS id, teamname AS name FROM htblteams ORDER BY name";
                        break;
                    case 5:
                        // Agents are joined to their user rows for the name. Only users with
                        // userid above 0 are listed, and active is selected for the extra field
                        // below.
                        sql = @"SELECT htblagents.agentid AS id, htblusers.name, htblagents.active
                                    FROM htblagents JOIN htblusers ON htblagents.userid = htblusers.userid WHERE htblusers.userid > 0 ORDER BY htblusers.name";
                        break;
                }

                if (sql != "")
                {
                    DataTable dt = DB.ExecuteDataset(sql);

                    var valFromJsonUnnamed = new Dictionary<string, Object>();

                    foreach (DataRow dr in dt.Rows)
                    {
                        var valFromJson = new Dictionary<string, Object>();
                        valFromJson.Add("id", dr["id"].ToString());
                        // The name is HTML-encoded before it is sent. A NULL name makes the string
                        // cast throw, and the whole lookup becomes an error result.
                        valFromJson.Add("name", System.Web.HttpUtility.HtmlEncode((string)dr["name"]));
                        if (type == 5) //agents
                        {
                            valFromJson.Add("active", (bool)dr["active"]);
                        }
                        // Keys must be unique. A repeated id makes Add throw an ArgumentException,
                        // which becomes an error result.
                        valFromJsonUnnamed.Add(dr["id"].ToString(), valFromJson);
                    }

                    jsReturnObject.ReturnValues = valFromJsonUnnamed;
                }

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            Page.Response.Write(jsReturnObject.GetJson());
        }

        /// <summary>
        /// Deletes one rule row by ruleid and logs its name. A success writes a result with no
        /// rows.
        /// </summary>
        private static void DeleteDispatchingRule()
        {
            HttpContext context = HttpContext.Current;
            Page Page = (Page)HttpContext.Current.Handler;

            GARTATRO.WS.Exclude.JsReturnObject jsReturnObject = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                int id = int.Parse(context.Request["ruleid"]);
                // The name is read before the delete because the row is gone afterwards, and the
                // log entry needs it.
                string name = (string)DB.ExecuteScalar("Select name from htblspecialrules where ruleid=@p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", id) });

                string sql = "DELETE FROM htblspecialrules WHERE ruleid=@p1";
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0] = DB.NewDBParameter("@p1", id);
                DB.ExecuteNonQuery(sql, parameters);

                ConfigLog.Write((int)ChangeType.deleted, "Deleted ticket dispatching rule: '" + name + "'. (E-mail account)", name, User.Current());


                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            Page.Response.Write(jsReturnObject.GetJson());
        }

        /// <summary>
        /// Changes a rule's name or description from an inline edit. The response echoes the
        /// HTML-encoded "value" field on success and "originalvalue" on failure, so the client can
        /// show the new text or restore the old one.
        /// </summary>
        private static void UpdateDispatchingRule()
        {
            HttpContext context = HttpContext.Current;
            Page Page = (Page)HttpContext.Current.Handler;

            GARTATRO.WS.Exclude.JsReturnObject jsReturnObject = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                int id = int.Parse(context.Request["ruleid"]);
                // The inline edit names the column it edits (name or description); a column the
                // request does not name keeps its stored text.
                string newname = context.Request["name"];
                string newdesc = context.Request["description"];
                IDbDataParameter[] parameters;

                // Only the old name is read, for the log message; the new values are not written
                // to ConfigLog.
                string rulename = (string)DB.ExecuteScalar("Select name from htblspecialrules where ruleid=@p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", id) });
                
                string sql = "UPDATE htblspecialrules SET name=COALESCE(@p1, name), description=COALESCE(@p2, description) WHERE ruleid=@p3";
                parameters = new IDbDataParameter[3];
                parameters[0] = DB.NewDBParameter("@p1", (object)newname ?? DBNull.Value);
                parameters[1] = DB.NewDBParameter("@p2", (object)newdesc ?? DBNull.Value);
                parameters[2] = DB.NewDBParameter("@p3", id);
                DB.ExecuteNonQuery(sql, parameters);

                // The echoed cell comes from "value", not from name or description, so the client
                // must send the edited text in that field as well.
                jsReturnObject.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(context.Request["value"]) });

                ConfigLog.Write((int)ChangeType.updated, "Altered ticket dispatching rule: '" + rulename + "'. (Ticket dispatching)", User.Current());


                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;

                // This row is added after Error is set, so a failed edit still returns one cell
                // the client can put back in place.
                jsReturnObject.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(context.Request["originalvalue"]) });
            }
            Page.Response.Write(jsReturnObject.GetJson());
        }
    }
}
