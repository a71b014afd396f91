/*
 * Handles helpdesk requests that add and remove users related to a ticket, rename a user's saved
 * filter and reset a note's viewed status, plus helpers for summary lookups, date formatting,
 * state colour CSS and required custom field checks. The five private handlers read their inputs
 * from HttpContext.Current.Request, run parameterised SQL through DB, and write a JsReturnObject
 * as JSON to the current page's response, setting Error and Emsg when any step throws. Each
 * relation change is paired with an htblhistory row that copies the ticket's state, type,
 * priority, team and agent. The id of the last history row written is then stored on htblticket
 * together with a fresh updated time. The required field check walks a ticket's custom fields and
 * recurses through linked child fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using System.Data;
using System.Xml.XPath;
using System.Net.Mail;
using System.DirectoryServices;
using GARTATRO.WS.Exclude;
using System.Net.Sockets;
using System.Web.UI;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Copies each Active Directory user listed in adclientid into htblusers, merges their new
        /// ids with the helpdesk ids from clientid, and relates all of them to the ticket. Success
        /// returns an empty JsReturnObject; any failure, such as a missing ticket or AD row, ends
        /// in the catch and returns Error with the message.
        /// </summary>
        private static void MoveAssoUsers()
        {
            // The handler is taken as a Page so the JSON result can be written through its
            // Response at the end.
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext sct = HttpContext.Current;
            JsReturnObject a = new JsReturnObject();
            try
            {
                // clientid holds existing helpdesk user ids as a comma list and may be empty.
                string userids = sct.Request["clientid"];

                string adclientids = sct.Request["adclientid"];

                string[] adclientidsarray = adclientids.Split(',');

                DataRow adUserToUse;
                // An empty adclientid means there are no AD users to import, so only the ids
                // already in clientid are related.
                if (adclientids != "")
                {
                    foreach (string adindex in adclientidsarray)
                    {
                        string cmdTextAD = "SELECT username, userdomain, Displayname, Email, UPN, Description, Telephone, Fax, Mobile, Company, Department, Street, Zip, City, Country FROM tblADusers WHERE aduserid=@aduserid";
                        // Rows[0] throws when the AD id has no row, which aborts the request and
                        // leaves any users already inserted by earlier passes of this loop in
                        // place.
                        adUserToUse = DB.ExecuteDataset(cmdTextAD, new System.Data.IDbDataParameter[] { DB.NewDBParameter("@aduserid", adindex) }).Rows[0];

                        string userName;
                        if (adUserToUse["Displayname"] != DBNull.Value && (string)adUserToUse["Displayname"] != "")
                        {
                            userName = (string)adUserToUse["Displayname"];
                        }
                        else
                        {
                            userName = adUserToUse["userdomain"] + @"\" + adUserToUse["username"];
                        }

                        string cmdTextInsert = "INSERT INTO htblusers(username, userdomain, name, email, upn, description, telephone, fax, mobile, company, department, address) VALUES (@username,@userdomain,@name, @email, @upn, @description, @telephone, @fax, @mobile, @company, @department,@address)";
                        // The address joins street, zip and city with single spaces; DBNull parts
                        // concatenate as empty strings, so missing parts leave only the spaces.
                        IDbDataParameter[] parInsert = new IDbDataParameter[]{
                        DB.NewDBParameter("@username",adUserToUse["username"]),
                        DB.NewDBParameter("@userdomain",adUserToUse["userdomain"]),
                        DB.NewDBParameter("@name",userName),
                        DB.NewDBParameter("@email",adUserToUse["Email"]),
                        DB.NewDBParameter("@upn",adUserToUse["UPN"]),
                        DB.NewDBParameter("@description",adUserToUse["Description"]),
                        DB.NewDBParameter("@telephone",adUserToUse["Telephone"]),
                        DB.NewDBParameter("@fax",adUserToUse["Fax"]),
                        DB.NewDBParameter("@mobile",adUserToUse["Mobile"]),
                        DB.NewDBParameter("@company",adUserToUse["Company"]),
                        DB.NewDBParameter("@department",adUserToUse["Department"]),
                        DB.NewDBParameter("@address",adUserToUse["Street"]+" "+adUserToUse["Zip"]+" "+adUserToUse["City"])};

                        int newID;
                        DB.ExecuteInsert(cmdTextInsert, out newID, parInsert);
                        // Appends the new id to the comma list without a leading comma when the
                        // list starts empty, e.g. "5" plus new ids 40 and 41 gives "5,40,41",
                        // while "" gives "40,41".
                        if (userids != "") { userids += ","; }
                        userids += newID;
                    }
                }
                string[] clientsArray = userids.Split(',');
                // ticketid must parse as an integer; otherwise int.Parse throws after the AD users
                // have already been inserted.
                int ticketid = int.Parse(sct.Request["ticketid"]);
                string cmdText;
                int histid = 0;
                // The ticket row is read once before the loop, joined with its team, so every
                // history row copies the same state, type, priority, team and agent; a ticket
                // without an htblticketteam row returns no result and Rows[0] throws.
                cmdText = "SELECT htblticket.*, htblticketteam.teamid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                DataRow dr = DB.ExecuteDataset(cmdText, DB.NewDBParameter("@p1", ticketid)).Rows[0];
                foreach (string userid in clientsArray)
                {
                    // The relation is written with type 1, the same value SetCCRelations inserts.
                    string updatecmdText = "INSERT htblticketuserrelation (ticketid, userid, type) VALUES (@p1,@p2,1)";
                    IDbDataParameter[] updatepar = { DB.NewDBParameter("@p1", ticketid), DB.NewDBParameter("@p2", userid) };
                    DB.ExecuteNonQuery(updatecmdText, updatepar);
                    string insertcmdText = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,1)";
                    IDbDataParameter[] insertpar = {DB.NewDBParameter("@p1", User.Current().UserID),
													  DB.NewDBParameter("@p2", ticketid),
													  DB.NewDBParameter("@p3", (int)HistoryType.UserRelationAdded),
													  DB.NewDBParameter("@p4", dr["ticketstateid"]),
													  DB.NewDBParameter("@p5", dr["tickettypeid"]),
													  DB.NewDBParameter("@p6", dr["priority"]),
													  DB.NewDBParameter("@p7", dr["teamid"]),
													  DB.NewDBParameter("@p8", dr["agentid"]),
                                                      DB.NewDBParameter("@p9", userid)};
                    // histid is overwritten on each pass, so after the loop it holds the id of the
                    // last history row inserted.
                    DB.ExecuteInsert(insertcmdText, out histid, insertpar);
                }
                // The ticket's histid then points at that last history row, and updated is set to
                // the database server's current time.
                cmdText = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                IDbDataParameter[] parameters = { DB.NewDBParameter("@tid", ticketid), DB.NewDBParameter("@p1", histid) };
                DB.ExecuteNonQuery(cmdText, parameters);
            }
            catch (Exception e)
            {
                ErrorLogging.LogToFile(e, "");
                a.Error = true;
                a.Emsg = e.Message;
            }
            page.Response.Write(a.GetJson());
        }

        /// <summary>
        /// Renames one of the current user's saved ticket filters after checking that the new title
        /// is not already used by another filter of that user; on success Emsg echoes the new title
        /// back.
        /// </summary>
        private static void ChangeFilterTitle()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext sct = HttpContext.Current;
            JsReturnObject a = new JsReturnObject();
            try
            {
                // fid must be an integer, or int.Parse throws and its message is returned in Emsg.
                int id = int.Parse(sct.Request["fid"]);
                string newtitle = sct.Request["newtitle"];
                string titlesql = "SELECT filterid FROM htblcustomticketfilters WHERE title = @p1 AND userid = @userid";
                // The duplicate check is scoped to the current user, so two users may share a
                // title; renaming a filter to its own current title also counts as a duplicate
                // because that filter's row matches.
                if (DB.ExecuteDataset(titlesql, DB.NewDBParameter("@p1", newtitle), DB.NewDBParameter("@userid", User.Current().UserID)).Rows.Count > 0)
                {
                    // The translated message reaches the caller through Emsg in the catch below.
                    throw new Exception(Tr.Do("This title is already used") + "!");
                }
                // The userid condition limits the update to filters owned by the caller; a
                // filterid owned by someone else updates no row and still reports success.
                string cmdText = "UPDATE htblcustomticketfilters SET title = @p1 WHERE filterid = @p2 AND userid = @userid";
                IDbDataParameter[] parameters = { DB.NewDBParameter("@p1", newtitle), DB.NewDBParameter("@p2", id), DB.NewDBParameter("@userid", User.Current().UserID) };
                DB.ExecuteNonQuery(cmdText, parameters);
                a.Emsg = newtitle;
            }
            catch (Exception e)
            {
                ErrorLogging.LogToFile(e, "");
                a.Error = true;
                a.Emsg = e.Message;
            }            
            page.Response.Write(a.GetJson());
        }

        /// <summary>
        /// Removes the users in the comma-separated clients value from ticket tid, writing a
        /// UserRelationRemoved history row for each one.
        /// </summary>
        private static void RemoveUserRelation()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext sct = HttpContext.Current;
            JsReturnObject a = new JsReturnObject();
            try
            {
                int ticketid = int.Parse(sct.Request["tid"]);
                string[] clients = sct.Request["clients"].Split(',');

                string cmdText;
                int histid = 0;

                // Loaded once, so each history row copies the ticket's current state, type,
                // priority, team and agent.
                cmdText = "SELECT htblticket.*, htblticketteam.teamid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                DataRow dr = DB.ExecuteDataset(cmdText, DB.NewDBParameter("@p1", ticketid)).Rows[0];

                foreach (string client in clients)
                {
                    // Empty entries, such as the one produced by the trailing comma in "3,7,", are
                    // skipped, so no delete or history row is written for them.
                    if (client != "")
                    {
                        cmdText = "DELETE FROM htblticketuserrelation WHERE ticketid = @p1 AND userid = @p2";
                        IDbDataParameter[] parameters = { DB.NewDBParameter("@p1", ticketid), DB.NewDBParameter("@p2", client) };
                        DB.ExecuteNonQuery(cmdText, parameters);

                        string insertcmdText = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,1)";
                        IDbDataParameter[] insertpar = {DB.NewDBParameter("@p1", User.Current().UserID),
													  DB.NewDBParameter("@p2", ticketid),
													  DB.NewDBParameter("@p3", (int)HistoryType.UserRelationRemoved),
													  DB.NewDBParameter("@p4", dr["ticketstateid"]),
													  DB.NewDBParameter("@p5", dr["tickettypeid"]),
													  DB.NewDBParameter("@p6", dr["priority"]),
													  DB.NewDBParameter("@p7", dr["teamid"]),
													  DB.NewDBParameter("@p8", dr["agentid"]),
                                                      DB.NewDBParameter("@p9", client)};
                        DB.ExecuteInsert(insertcmdText, out histid, insertpar);
                    }
                }

                // histid stays 0 when every entry was empty, and then the ticket keeps its updated
                // time and histid unchanged.
                if (histid != 0)
                {
                    cmdText = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                    IDbDataParameter[] parameters = { DB.NewDBParameter("@tid", ticketid), DB.NewDBParameter("@p1", histid) };
                    DB.ExecuteNonQuery(cmdText, parameters);
                }
            }
            catch (Exception e)
            {
                ErrorLogging.LogToFile(e, "");
                a.Error = true;
                a.Emsg = e.Message;
            }            
            page.Response.Write(a.GetJson());
        }

        /// <summary>
        /// Adds the users in cctoadd as related users of ticket id, but only for callers who pass
        /// the ticket access check with its flag set to true, and returns the number of parsed ids
        /// in Emsg.
        /// </summary>
        private static void SetCCRelations()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext sct = HttpContext.Current;
            JsReturnObject a = new JsReturnObject();
            try
            {
                //pull in ticket id.
                int id = int.Parse(sct.Request["id"]);
                bool isAManager = GARTATRO.Controllers.TicketController.HasTicketAccess(id, true, null, null, null);
                if (!isAManager)
                {
                    // Response.End stops the request here for callers without that access, so none
                    // of the inserts below run.
                    page.Response.End();
                }
                string ccUsers = sct.Request["cctoadd"];
                
                string[] splitOn = new string[] {","};
                // RemoveEmptyEntries drops blanks, e.g. ",4,,9," yields {"4","9"}, and Emsg later
                // reports 2.
                string[] CCarray = ccUsers.Split(splitOn, StringSplitOptions.RemoveEmptyEntries);
                string cmdText;

                cmdText = "SELECT htblticket.*, htblticketteam.teamid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                DataRow dr = DB.ExecuteDataset(cmdText, DB.NewDBParameter("@p1", id)).Rows[0];
                int histid = 0;
                foreach (string user in CCarray)
                {
                    if(user != "")
                    {
                        // Despite the variable's name, the command inserts the relation row with
                        // type 1, matching MoveAssoUsers.
                        string deleteText = "INSERT htblticketuserrelation (userid, ticketid, [type]) VALUES (@p2,@p1,1)";
                        IDbDataParameter[] pars = { DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", user) };
                        DB.ExecuteNonQuery(deleteText, pars);
                    }

                    // A history row is written for each entry, and the last one's id is stored on
                    // the ticket below.
                    string insertcmdText = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,1)";
                    IDbDataParameter[] insertpar = {DB.NewDBParameter("@p1", User.Current().UserID),
													  DB.NewDBParameter("@p2", id),
													  DB.NewDBParameter("@p3", (int)HistoryType.UserRelationAdded),
													  DB.NewDBParameter("@p4", dr["ticketstateid"]),
													  DB.NewDBParameter("@p5", dr["tickettypeid"]),
													  DB.NewDBParameter("@p6", dr["priority"]),
													  DB.NewDBParameter("@p7", dr["teamid"]),
													  DB.NewDBParameter("@p8", dr["agentid"]),
                                                      DB.NewDBParameter("@p9", user)};
                    DB.ExecuteInsert(insertcmdText, out histid, insertpar);
                }
                if (histid != 0)
                {
                    cmdText = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                    IDbDataParameter[] parameters = { DB.NewDBParameter("@tid", id), DB.NewDBParameter("@p1", histid) };
                    DB.ExecuteNonQuery(cmdText, parameters);
                }
                a.Emsg = CCarray.Length.ToString();
            }
            catch (Exception e)
            {
                ErrorLogging.LogToFile(e, "");
                a.Error = true;
                a.Emsg = e.Message;
            }
            page.Response.Write(a.GetJson());
        }

        /// <summary>
        /// Sets a note's history rows to status 0 when the first matching row has status 2; any
        /// other status leaves the rows untouched.
        /// </summary>
        private static void SetUnviewed()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext sct = HttpContext.Current;
            JsReturnObject a = new JsReturnObject();
            try
            {
                int noteid = int.Parse(sct.Request["nid"]);
                // TOP 1 has no ORDER BY, so which matching row is read is left to the database;
                // the same typeid list appears in both queries, so the read and the update cover
                // the same rows.
                string cmdText = "SELECT TOP 1 status FROM htblhistory WHERE noteid = @p1 AND (typeid = 11 OR typeid = 30 OR typeid = 13 OR typeid = 12)";
                // The scalar is compared as text, so a status of 2 stored as an integer becomes
                // "2".
                string status = DB.ExecuteScalar(cmdText, DB.NewDBParameter("@p1", noteid)).ToString();
                if(status == "2")
                {
                    // Every matching history row of the note is reset, not only the one read
                    // above.
                    cmdText = "UPDATE htblhistory SET status = 0 WHERE noteid = @p1 AND (typeid = 11 OR typeid = 30 OR typeid = 13 OR typeid = 12)";
                    IDbDataParameter[] parameters = { DB.NewDBParameter("@p1", noteid) };
                    DB.ExecuteNonQuery(cmdText, parameters);
                }
            }
            catch (Exception e)
            {
                ErrorLogging.LogToFile(e, "");
                a.Error = true;
                a.Emsg = e.Message;
            }            
            page.Response.Write(a.GetJson());
        }

        /// <summary>
        /// Fills fieldValues with one lookup table per custom field id and per magic field id from
        /// CMagicUserID, and sets customfieldHeaders to the names of fields flagged showinsummary;
        /// customfieldValues is not touched. Dictionary.Add throws on an existing key, so
        /// fieldValues must arrive without these keys, and no custom fieldid may equal a magic id.
        /// </summary>
        public static void LoadTicketSummary(ref Dictionary<int, DataTable> fieldValues, ref DataTable customfieldValues, ref DataTable customfieldHeaders)
        {
            //Get all custom fields for dropdown
            DataTable cfDT = DB.ExecuteDataset("SELECT fieldid, name, type from htblcustomfields", true);
            //put this datatable in the dictionary. we can use this.
            foreach (DataRow cf in cfDT.Rows)
            {
                // Predefined values are loaded first; both this query and the fallback return the
                // columns fieldid and value, so callers can read either source the same way.
                DataTable dt = DB.ExecuteDataset("select fieldid, value from htblcustomfieldvalues WHERE fieldid = @p1", true, DB.NewDBParameter("@p1", cf["fieldid"]));

                // With fewer than two predefined values, e.g. a free text field with none or a
                // field with only one, the list is built instead from the distinct non-empty data
                // stored on tickets for that field.
                if(dt.Rows.Count < 2)
                {
                    dt = DB.ExecuteDataset("select fieldid, data as value from htblticketcustomfield WHERE fieldid = @p1 AND data != '' GROUP BY data, fieldid", true, DB.NewDBParameter("@p1", cf["fieldid"]));
                }
                    fieldValues.Add(int.Parse(cf["fieldid"].ToString()), dt);
            }
            //Add here all magic fields...

            DataTable ownerTable = DB.ExecuteDataset("select htblusers.userid, name from htblusers inner join htblagents on htblusers.userid = htblagents.userid WHERE name is not null", true);
            // Owner choices are agents that have a name.
            fieldValues.Add((int)CMagicUserID.Owner, ownerTable);
            
            // CC choices are agents subscribed to any ticket; DISTINCT lists an agent subscribed
            // to many tickets only once.
            DataTable ccTable = DB.ExecuteDataset("select DISTINCT htblusers.userid, name from htblusers inner join htblagents on htblusers.userid = htblagents.userid inner join htblticketsubscribers on htblticketsubscribers.agentid = htblagents.agentid WHERE htblusers.name is not null", true);
            fieldValues.Add((int)CMagicUserID.CC, ccTable);

            DataTable teamTable = DB.ExecuteDataset("SELECT teamid, teamname from htblteams", true);
            fieldValues.Add((int)CMagicUserID.Team, teamTable);

            DataTable prioTable = DB.ExecuteDataset("SELECT priority, name from htblpriorities", true);
            fieldValues.Add((int)CMagicUserID.Priority, prioTable);

            DataTable stateTable = DB.ExecuteDataset("SELECT ticketstateid, statename from htblticketstates", true);
            fieldValues.Add((int)CMagicUserID.State, stateTable);
            
            // Only assets linked to some ticket are listed, and an asset linked to several tickets
            // appears once per link.
            DataTable assetTable = DB.ExecuteDataset("select tblAssets.AssetID, AssetName from tblAssets inner join htblticketasset on tblAssets.AssetID = htblticketasset.assetid", true);
            fieldValues.Add((int)CMagicUserID.Asset, assetTable);

            DataTable sourceTable = DB.ExecuteDataset("SELECT sourceid, name from htblsource", true);
            fieldValues.Add((int)CMagicUserID.Source, sourceTable);
            
            DataTable typeTable = DB.ExecuteDataset("SELECT tickettypeid, typename from htbltickettypes", true);
            fieldValues.Add((int)CMagicUserID.Type, typeTable);

            // SLA choices come from names already used on tickets, and the table has the single
            // column slaname rather than an id and name pair.
            DataTable slaTable = DB.ExecuteDataset(" SELECT Distinct(slaname) from htblticket LEFT OUTER JOIN htblsla on htblsla.name = htblticket.slaname  where slaname is not null and slaname != ''", true);
            fieldValues.Add((int)CMagicUserID.SLA, slaTable);

            customfieldHeaders = DB.ExecuteDataset("select name from htblcustomfields where showinsummary = 1", true);
        }

        /// <summary>
        /// Parses the text with DateTime.TryParse under the current culture and renders it again
        /// with the user's DateFormat, e.g. "{0:dd/MM/yyyy}"; input that cannot be parsed yields an
        /// empty string.
        /// </summary>
        public static String FormatDateTime(String date)
        {
            DateTime d;
            if (DateTime.TryParse(date, out d))
            {
                return String.Format("{0:" + User.Current().DateFormat + "}", d);
            }
            return "";
        }

        /// <summary>
        /// Builds inline CSS for a ticket state badge from the state colour in the cache. Each
        /// channel c becomes c + (255 - c) * k, so a positive k moves it toward white and a
        /// negative k toward black. With R = 100, k = 0.2 gives 131 for the gradient top, k = -0.1
        /// gives 84.5, truncated to 84, for the border, and k = 0.3 gives 146.5, truncated to 146,
        /// for the highlight.
        /// </summary>
        public static string GetTicketStateStyle(string ticketstateid, WebUser user)
        {
            string myColorStr = CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Color, ticketstateid, user);
            // FromHtml accepts forms such as "#RRGGBB" or a known colour name, and its R, G and B
            // values drive every derived shade.
            var col = System.Drawing.ColorTranslator.FromHtml(myColorStr);
            // Indexes 0 to 2 are the lighter gradient top, with blue lightened by 0.3 instead of
            // 0.2; indexes 3 to 5 are the darker border; indexes 6 to 8 are the inset highlight
            // and text shadow.
            float[] adjustedColor = 
            { 
                (255-col.R)*0.2f+col.R, (255-col.G)*0.2f+col.G, (255-col.B)*0.3f+col.B, 
                (255-col.R)*-0.1f+col.R, (255-col.G)*-0.1f+col.G, (255-col.B)*-0.1f+col.B,
                (255-col.R)*0.3f+col.R, (255-col.G)*0.3f+col.G, (255-col.B)*0.3f+col.B               
            };

            // Clamping keeps each value within a byte for the X2 format; for example, a channel of
            // 0 with k = -0.1 gives -25.5 and is set to 0.
            for (int i = 0; i < adjustedColor.Length; i++)
            {
                if (adjustedColor[i] > 255) { adjustedColor[i] = 255; }
                if (adjustedColor[i] < 0) { adjustedColor[i] = 0; }
            }          
            
            string css = "background-color: " + myColorStr + ";";
            // The gradient is added only for these browsers; others keep just the flat background
            // colour, while the border and shadows are always emitted.
            if(user.Browser.Contains("Firefox") || user.Browser.Contains("Chrome") || user.UserAgent.Contains("Trident"))
            {
                // X2 prints two uppercase hex digits, so a grey of (100, 100, 100) gives a
                // gradient top of (131, 131, 146), written as #838392.
                css += "background:linear-gradient(to bottom, " + String.Format("#{0:X2}{1:X2}{2:X2}", (int)adjustedColor[0], (int)adjustedColor[1], (int)adjustedColor[2]) + " 5%, " + myColorStr + " 100%);"; 
            }
            css += "border: 1px solid " + String.Format("#{0:X2}{1:X2}{2:X2}", (int)adjustedColor[3], (int)adjustedColor[4], (int)adjustedColor[5]) + ";";
            css += "box-shadow: 2px 2px 2px #ccc, inset 0px 1px 0px 0px " + String.Format("#{0:X2}{1:X2}{2:X2}", (int)adjustedColor[6], (int)adjustedColor[7], (int)adjustedColor[8]) + "; text-shadow:0px 1px 0px " + String.Format("#{0:X2}{1:X2}{2:X2}", (int)adjustedColor[6], (int)adjustedColor[7], (int)adjustedColor[8]) + ";";
            return css;
        }

        /// <summary>
        /// Produces the same CSS as the overload above, but reads the browser type and user agent
        /// from the current request and passes a null user to the cache lookup.
        /// </summary>
        public static string GetTicketStateStyle(string ticketstateid)
        {
            string userAgent = HttpContext.Current.Request.UserAgent;
            string browser = HttpContext.Current.Request.Browser.Type;
            string myColorStr = CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Color, ticketstateid, null);
            var col = System.Drawing.ColorTranslator.FromHtml(myColorStr);
            float[] adjustedColor = 
            { 
                (255-col.R)*0.2f+col.R, (255-col.G)*0.2f+col.G, (255-col.B)*0.3f+col.B, 
                (255-col.R)*-0.1f+col.R, (255-col.G)*-0.1f+col.G, (255-col.B)*-0.1f+col.B,
                (255-col.R)*0.3f+col.R, (255-col.G)*0.3f+col.G, (255-col.B)*0.3f+col.B               
            };

            for (int i = 0; i < adjustedColor.Length; i++)
            {
                if (adjustedColor[i] > 255) { adjustedColor[i] = 255; }
                if (adjustedColor[i] < 0) { adjustedColor[i] = 0; }
            }
            
            string css = "background-color: " + myColorStr + ";";
            if (browser.Contains("Firefox") || browser.Contains("Chrome") || userAgent.Contains("Trident"))
            {
                css += "background:linear-gradient(to bottom, " + String.Format("#{0:X2}{1:X2}{2:X2}", (int)adjustedColor[0], (int)adjustedColor[1], (int)adjustedColor[2]) + " 5%, " + myColorStr + " 100%);"; 
            }        
            css += "border: 1px solid " + String.Format("#{0:X2}{1:X2}{2:X2}", (int)adjustedColor[3], (int)adjustedColor[4], (int)adjustedColor[5]) + ";";
            css += "box-shadow: 2px 2px 2px #ccc, inset 0px 1px 0px 0px " + String.Format("#{0:X2}{1:X2}{2:X2}", (int)adjustedColor[6], (int)adjustedColor[7], (int)adjustedColor[8]) + "; text-shadow:0px 1px 0px " + String.Format("#{0:X2}{1:X2}{2:X2}", (int)adjustedColor[6], (int)adjustedColor[7], (int)adjustedColor[8]) + ";";
            return css;
        }

        /// <summary>
        /// Reports whether any required custom field of a ticket is unfilled, checking ticketid_In,
        /// else the ticketid request value, else each key of the ticketids JSON object. When
        /// returnResponse_In is set, the result is also written to the response as True or False.
        /// </summary>
        internal static bool HasHelpdeskTicketRequiredCustomFields(int ticketid_In = 0, bool returnResponse_In = true)
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext sct = HttpContext.Current;
            bool requiresCustomFields = false;
            // Only top-level fields (linked = 0) are selected, in form order, and linked child
            // fields are reached through the recursive check; the LEFT JOIN yields empty data for
            // fields the ticket holds no value for.
            string cmdText = @"SELECT htblticket.ticketid, htblcustomfields.fieldid, htblcustomfields.type, htblcustomfields.editable, htbltickettypecustomfield.agentonly, htblticketcustomfield.data, htbltickettypecustomfield.tickettypeid, htbltickettypecustomfield.requiredoncreation, htbltickettypecustomfield.requiredonclosing
                            FROM htbltickettypecustomfield 
                            INNER JOIN htblcustomfields ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid 
                            JOIN htblticket ON htblticket.tickettypeid = htbltickettypecustomfield.tickettypeid
                            LEFT JOIN htblticketcustomfield ON htblticketcustomfield.ticketid = htblticket.ticketid AND htblticketcustomfield.fieldid = htblcustomfields.fieldid 
                            LEFT OUTER JOIN htblcustomfieldvalues ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid AND htblticketcustomfield.data = htblcustomfieldvalues.value
                            WHERE htblticket.ticketid = @ticketid AND htbltickettypecustomfield.linked = 0
                            ORDER BY htbltickettypecustomfield.orderindex ASC";

            // A non-numeric or missing ticketid leaves ticketid_In at 0, which switches to the
            // batch path.
            if (ticketid_In == 0)
                int.TryParse(sct.Request["ticketid"], out ticketid_In);

            if (ticketid_In != 0)
            {
                DataTable dt = DB.ExecuteDataset(cmdText, true, DB.NewDBParameter("@ticketid", ticketid_In));
                if (getCustomFieldResults(dt, ticketid_In))
                    requiresCustomFields = true;
            }
            else
            {
                var jss = new JavaScriptSerializer();
                // Keys are ticket ids, e.g. {"12":"x","15":"y"} checks tickets 12 and 15; the
                // values are ignored, and a non-numeric key throws from int.Parse.
                Dictionary<string, string> data = jss.Deserialize<Dictionary<string, string>>(sct.Request["ticketids"]);
                foreach (var key in data.Keys)
                {
                    DataTable dt = DB.ExecuteDataset(cmdText, true, DB.NewDBParameter("@ticketid", int.Parse(key)));
                    // ticketid_In is 0 here, so each row supplies its own ticketid to the row
                    // check.
                    if (getCustomFieldResults(dt, ticketid_In))
                    {
                        requiresCustomFields = true;
                        // Stops at the first ticket with a missing field, since one is enough for
                        // a true result.
                        break;
                    }
                }
            }

            if (returnResponse_In)
                page.Response.Write(requiresCustomFields);

            return requiresCustomFields;
        }

        /// <summary>
        /// Returns true as soon as any row, or any of its linked descendants, is missing a required
        /// value; an empty table gives false.
        /// </summary>
        internal static bool getCustomFieldResults(DataTable dt_In, int ticketId_In)
        {
            foreach (DataRow row in dt_In.Rows)
            {
                if (getCustomFieldResults(row, ticketId_In))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks one field row and then recurses into the fields linked to it; a ticketid_In of 0
        /// means the ticket id is read from the row's ticketid column.
        /// </summary>
        internal static bool getCustomFieldResults(DataRow row_In, int ticketid_In = 0)
        {
            try
            {
                ticketid_In = ticketid_In == 0 ? int.Parse(row_In["ticketid"].ToString()) : ticketid_In;

                // If is a checkbox and required when closing or creating then this works :)
                if (((CustomFieldType)row_In["type"]) == CustomFieldType.Checkbox)
                {
                    // A required checkbox counts as missing when its data is "0" as well as when
                    // it is empty.
                    if ((bool.Parse(row_In["requiredoncreation"].ToString()) || bool.Parse(row_In["requiredonclosing"].ToString()))
                        && (row_In["data"].ToString() == "" || row_In["data"].ToString() == "0"))
                    {
                        return true;
                    }
                }
                // if anything is filled in, check if it has a link to something empty
                if ((bool.Parse(row_In["requiredoncreation"].ToString()) || bool.Parse(row_In["requiredonclosing"].ToString()))
                    && row_In["data"].ToString() == "")
                {
                    // Reached for any required field whose data is empty, including DBNull from
                    // the LEFT JOIN, which prints as an empty string.
                    return true;
                }

                // Handle links
                string childCmdText = @"SELECT * FROM htbltickettypecustomfield 
                        JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid
                        JOIN htblcustomfields ON htblcustomfields.fieldid = htbltickettypecustomfield.fieldid
                        JOIN htblcustomfieldvalues ON htblcustomfieldvalues.fieldvalueid = htblcustomfieldvaluelinks.fieldvalueid
                        LEFT JOIN htblticketcustomfield ON htblticketcustomfield.tickettypefieldid = htbltickettypecustomfield.tickettypecustomfieldid AND htblticketcustomfield.ticketid = @ticketid
                        WHERE htblcustomfieldvalues.value = @value AND htbltickettypecustomfield.tickettypeid = @ticketType AND htblcustomfieldvaluelinks.parentfieldid = @parentid";
                // Once the field holds any value, child fields linked to the parent value "Filled
                // In" are checked, so those children apply whatever the parent holds.
                if (row_In["data"].ToString() != "")
                {
                    DataTable dtChild = DB.ExecuteDataset(childCmdText, true, DB.NewDBParameter("@value", "Filled In"), DB.NewDBParameter("@ticketType", row_In["tickettypeid"].ToString()), DB.NewDBParameter("@parentid", row_In["fieldid"].ToString()), DB.NewDBParameter("@ticketid", ticketid_In));
                    // Child rows go back through the table overload with the same ticket id, so
                    // links can chain to any depth.
                    if (getCustomFieldResults(dtChild, ticketid_In))
                        return true;
                }

                // For choice-type fields, children linked to the exact stored value are checked,
                // e.g. a combobox set to "Hardware" looks up links whose value is "Hardware", and
                // a checkbox uses its stored data such as "1".
                List<CustomFieldType> hasChild = new List<CustomFieldType>() { CustomFieldType.Checkbox, CustomFieldType.ColorCombobox, CustomFieldType.Combobox, CustomFieldType.Radiobuttons, CustomFieldType.MultiSelect };
                if (hasChild.Contains((CustomFieldType)row_In["type"]))
                {
                    DataTable dtChild = DB.ExecuteDataset(childCmdText, true, DB.NewDBParameter("@value", row_In["data"].ToString()), DB.NewDBParameter("@ticketType", row_In["tickettypeid"].ToString()), DB.NewDBParameter("@parentid", row_In["fieldid"].ToString()), DB.NewDBParameter("@ticketid", ticketid_In));
                    if (getCustomFieldResults(dtChild, ticketid_In))
                        return true;
                }
            }
            catch (Exception exception)
            {
                // Any exception while checking a row, such as a flag that bool.Parse cannot read,
                // is logged, and the row then counts as not missing.
                ErrorLogging.LogToFile(exception, "");
            }

            return false;
        }
    }
}
