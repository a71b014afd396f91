/*
 * Builds the per-ticket data that the helpdesk pages show: thumbnail URLs for the people on a
 * ticket, the ticket's custom field values and the HTML rows for its custom fields, plus a request
 * handler that sets the personal flag on tickets. The thumbnail mosaic is cached in a dictionary
 * in application state, guarded by a lock object stored beside it. Custom field values are cached
 * in a MemoryCache: LoadTicketCustomFields fills it, and GetCachedTicketCustomFields reads it.
 * Passing refresh skips either cache and overwrites its entry. SetTicketsPersonal takes its input
 * from the current request and writes a JSON result to the response instead of returning a value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using System.Data;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.Web.Security;
using System.Security;
using System.Xml.Linq;
using System.DirectoryServices;
using System.Drawing;
using GARTATRO.WS.Exclude;

using GARTATRO.Controllers;
using GARTATRO.Models;
using Exceptions = GARTATRO.Exceptions;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Returns four thumbnail URLs for a ticket: the requester in slot 0, the agent in slot 1
        /// and up to two other note authors in slots 2 and 3, with an empty string in any unused
        /// slot. Unless refresh is set, the cached array for the ticket is returned as the same
        /// instance held in the dictionary, so a caller that changes it changes the cached entry.
        /// Otherwise the slots are rebuilt from the database, sized so they tile into one square,
        /// and written back to the cache.
        /// </summary>
        internal static string[] GetTicketMosaicThumbnails(int ticketId, bool refresh)
        {
            var context = HttpContext.Current;
            var thumbnails = new string[4];
            string[] result = new string[] { };
            var mosaicCache = new Dictionary<int, string[]>();
            // The fetch of the shared dictionary and the lookup run under the lock, the same
            // lock writers use to add and remove.
            string[] cachedThumbnails = null;
            lock (context.Application["lock_ticketmozaiek"])
            {
                mosaicCache = (Dictionary<int, string[]>)context.Application["ticketmozaiek"];
                // For a ticket that is not in the dictionary, TryGetValue leaves cachedThumbnails
                // null, and the code below takes the rebuild branch.
                mosaicCache.TryGetValue(ticketId, out cachedThumbnails);
            }
            {
                if (cachedThumbnails != null && !refresh)
                {
                    result = cachedThumbnails;
                }
                else
                {
                    try
                    {
                        System.Data.DataTable ticketData = new System.Data.DataTable();
                        // Reads the requester and, through the agent table, the agent's user
                        // record. Because the agent joins are left outer joins, a ticket with no
                        // agent still gives one row, with null agent columns.
                        ticketData = DB.ExecuteDataset(@"SELECT htblticket.fromuserid, htblusers.username, htblusers.userdomain, htblusers.name, htblusers.img, htblagents.userid,  
                                                    htblusers_1.username AS agentusername, htblusers_1.userdomain AS agentuserdomain, htblusers_1.name AS agentname, htblusers_1.img AS agentimg,
                                                    htblusers_1.userid AS agentuserid FROM htblticket
                                                    INNER JOIN htblusers ON htblusers.userid = htblticket.fromuserid LEFT OUTER JOIN htblagents ON htblticket.agentid = htblagents.agentid 
                                                    LEFT OUTER JOIN htblusers AS htblusers_1 ON htblusers_1.userid = htblagents.userid
                                                    WHERE ticketid = @p1", true, DB.NewDBParameter("@p1", ticketId)); System.Data.DataTable noteUsers = new System.Data.DataTable();
                        // Selects at most three distinct note authors, leaving out the requester,
                        // the agent's user and notes of type 3. Only the first two rows are used
                        // below.
                        noteUsers = DB.ExecuteDataset(@"SELECT DISTINCT TOP 3 htblusers.userid, htblusers.username, htblusers.name, htblusers.userdomain, htblusers.img FROM htblnotes INNER JOIN
                                                            htblusers ON htblnotes.userid = htblusers.userid WHERE htblnotes.userid <> @p1 AND htblnotes.userid <> @p2 AND htblnotes.ticketid=@p3 AND htblnotes.notetype <> 3", true, DB.NewDBParameter("@p1", ticketData.Rows[0]["fromuserid"]), DB.NewDBParameter("@p2", ticketData.Rows[0]["userid"]), DB.NewDBParameter("@p3", ticketId));
                        // Each slot is a query string. It holds user and domain when the login
                        // name and domain are both present, and otherwise user set to the display
                        // name. '#' is removed first. For example, login abc, domain XYZ, user id
                        // 12 and name "A B" give "user=abc&domain=XYZ&uid=12&name=A+B" before the
                        // version text is added. The domain is not URL-encoded.
                        thumbnails[0] = (ticketData.Rows[0]["username"].ToString() != "" && ticketData.Rows[0]["userdomain"].ToString() != "") ? "user=" + HttpUtility.UrlEncode(ticketData.Rows[0]["username"].ToString().Replace("#", "")) + "&domain=" + ticketData.Rows[0]["userdomain"].ToString().Replace("#", "") : "user=" + HttpUtility.UrlEncode(ticketData.Rows[0]["name"].ToString().Replace("#", ""));
                        thumbnails[0] = thumbnails[0] + "&uid=" + ticketData.Rows[0]["fromuserid"] + "&name=" + HttpUtility.UrlEncode(ticketData.Rows[0]["name"].ToString().Replace("#", ""));
                        // Whatever GetUserImageVersion returns is appended directly to the
                        // requester's query string.
                        thumbnails[0] += GetUserImageVersion(ticketData.Rows[0]["fromuserid"].ToString(), ticketData.Rows[0]["userdomain"].ToString(), ticketData.Rows[0]["username"].ToString());
                        // The agent slot stays empty when the agent's user record is the
                        // requester, so the same person is not shown twice.
                        if (ticketData.Rows[0]["fromuserid"].ToString() == ticketData.Rows[0]["userid"].ToString())
                        { thumbnails[1] = ""; }
                        else
                        {
                            // An unassigned ticket gives null agent columns, and these convert to
                            // empty strings. The empty agent name then leaves slot 1 empty, and
                            // the parameters below are added only when the slot was filled.
                            thumbnails[1] = ticketData.Rows[0]["agentname"].ToString() == "" ? "" : (ticketData.Rows[0]["agentusername"].ToString() != "" && ticketData.Rows[0]["agentuserdomain"].ToString() != "") ? "user=" + HttpUtility.UrlEncode(ticketData.Rows[0]["agentusername"].ToString().Replace("#", "")) + "&domain=" + ticketData.Rows[0]["agentuserdomain"].ToString().Replace("#", "") : "user=" + HttpUtility.UrlEncode(ticketData.Rows[0]["agentname"].ToString().Replace("#", ""));
                            if ((thumbnails[1] != ""))
                            {
                                thumbnails[1] = thumbnails[1] + "&uid=" + ticketData.Rows[0]["userid"] + "&name=" + HttpUtility.UrlEncode(ticketData.Rows[0]["agentname"].ToString().Replace("#", ""));
                                thumbnails[1] = thumbnails[1] + GetUserImageVersion(ticketData.Rows[0]["agentuserid"].ToString(), ticketData.Rows[0]["agentuserdomain"].ToString(), ticketData.Rows[0]["agentusername"].ToString());
                            }
                        }
                        thumbnails[2] = "";
                        thumbnails[3] = "";
                        // Slots 2 and 3 take the first and second note authors in query order, and
                        // stay empty when there are fewer authors.
                        if ((noteUsers.Rows.Count > 0))
                        {
                            thumbnails[2] = (noteUsers.Rows[0]["username"].ToString() != "" && noteUsers.Rows[0]["userdomain"].ToString() != "") ? "user=" + HttpUtility.UrlEncode(noteUsers.Rows[0]["username"].ToString().Replace("#", "")) + "&domain=" + noteUsers.Rows[0]["userdomain"].ToString().Replace("#", "") : "user=" + HttpUtility.UrlEncode(noteUsers.Rows[0]["name"].ToString().Replace("#", ""));
                            thumbnails[2] = thumbnails[2] + "&uid=" + noteUsers.Rows[0]["userid"] + "&name=" + HttpUtility.UrlEncode(noteUsers.Rows[0]["name"].ToString().Replace("#", ""));
                            thumbnails[2] = thumbnails[2] + GetUserImageVersion(noteUsers.Rows[0]["userid"].ToString(), noteUsers.Rows[0]["userdomain"].ToString(), noteUsers.Rows[0]["username"].ToString());
                        }
                        if ((noteUsers.Rows.Count > 1))
                        {
                            thumbnails[3] = (noteUsers.Rows[1]["username"].ToString() != "" && noteUsers.Rows[1]["userdomain"].ToString() != "") ? "user=" + HttpUtility.UrlEncode(noteUsers.Rows[1]["username"].ToString().Replace("#", "")) + "&domain=" + noteUsers.Rows[1]["userdomain"].ToString().Replace("#", "") : "user=" + HttpUtility.UrlEncode(noteUsers.Rows[1]["name"].ToString().Replace("#", ""));
                            thumbnails[3] = thumbnails[3] + "&uid=" + noteUsers.Rows[1]["userid"] + "&name=" + HttpUtility.UrlEncode(noteUsers.Rows[1]["name"].ToString().Replace("#", ""));
                            thumbnails[3] = thumbnails[3] + GetUserImageVersion(noteUsers.Rows[1]["userid"].ToString(), noteUsers.Rows[1]["userdomain"].ToString(), noteUsers.Rows[1]["username"].ToString());
                        }
                        // The size parameters make the filled slots tile together. Requester
                        // alone: size=50. Requester with one other person: each gets
                        // half=1&size=51. Requester, agent and one note author: the requester gets
                        // half=1&size=51, and the other two get size=25. Requester and two note
                        // authors without an agent: the requester gets a half, and both authors
                        // get size=25. All four filled: every slot gets size=25.
                        if ((thumbnails[0] != ""))
                        {
                            if (((thumbnails[1] != "") && thumbnails[3] == ""))
                            {
                                thumbnails[0] = thumbnails[0] + "&half=1&size=51";
                            }
                            else if (((thumbnails[2] != "") && thumbnails[3] == ""))
                            {
                                thumbnails[0] = thumbnails[0] + "&half=1&size=51";
                            }
                            else if (((thumbnails[1] != "") && thumbnails[3] != ""))
                            {
                                thumbnails[0] = thumbnails[0] + "&size=25";
                            }
                            else if (((thumbnails[1] == "") && thumbnails[2] != ""))
                            {
                                thumbnails[0] = thumbnails[0] + "&size=51&half=1";
                            }
                            else
                            {
                                thumbnails[0] = thumbnails[0] + "&size=50";
                            }
                            if ((thumbnails[1] != ""))
                            {
                                if ((thumbnails[2] == ""))
                                {
                                    thumbnails[1] = thumbnails[1] + "&half=1&size=51";
                                }
                                else
                                {
                                    thumbnails[1] = thumbnails[1] + "&size=25";
                                }
                            }
                            if (((thumbnails[2] != "") && thumbnails[1] == "" && thumbnails[3] == ""))
                            {
                                thumbnails[2] = thumbnails[2] + "&half=1&size=51";
                            }
                            else if (((thumbnails[2] != "")))
                            {
                                thumbnails[2] = thumbnails[2] + "&size=25";
                            }
                            if ((thumbnails[3] != ""))
                            {
                                thumbnails[3] = thumbnails[3] + "&size=25";
                            }
                        }
                        else
                        { thumbnails[0] = "name=" + ticketData.Rows[0]["name"] + "&size=50&user=" + HttpUtility.UrlEncode(ticketData.Rows[0]["username"].ToString().Replace("#", "")) + "&domain=" + ticketData.Rows[0]["userdomain"].ToString().Replace("#", ""); thumbnails[0] += GetUserImageVersion(noteUsers.Rows[0]["userid"].ToString(), noteUsers.Rows[0]["userdomain"].ToString(), noteUsers.Rows[0]["userdomain"].ToString()); }
                        // Each filled slot has double quotes replaced with %22 and becomes a full
                        // Thumbnail.aspx URL under the application's path prefix. Empty slots stay
                        // empty strings.
                        for (int n = 0; n < 4; n++)
                        {
                            if (thumbnails[n] != "")
                            {
                                thumbnails[n] = thumbnails[n].Replace("\"", "%22");
                                thumbnails[n] = General.PathPrefix() + "Thumbnail.aspx?" + thumbnails[n];
                            }
                        }
                    }
                    catch (Exception ex) { ErrorLogging.LogToFile(ex, ""); thumbnails[0] = General.PathPrefix() + "Thumbnail.aspx?user=?&domain=?&uid=0&name=?&size=50&half=0"; thumbnails[1] = ""; thumbnails[2] = ""; thumbnails[3] = ""; }
                    // After an exception, slot 0 holds a placeholder thumbnail URL and the other
                    // slots are empty. This fallback is cached like a normal result and is
                    // returned until a call with refresh rebuilds it.
                    result = thumbnails;
                    // Remove followed by Add replaces any entry for the ticket. Dictionary.Remove
                    // returns false for a missing key, and Add throws on a key that already
                    // exists, so the Remove has to come first.
                    lock (context.Application["lock_ticketmozaiek"])
                    {
                        try
                        {
                            ((Dictionary<int, string[]>)context.Application["ticketmozaiek"]).Remove(ticketId);
                        }
                        catch { }
                        ((Dictionary<int, string[]>)context.Application["ticketmozaiek"]).Add(ticketId, thumbnails);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the ticket's custom field values from the cache, or from LoadTicketCustomFields
        /// when refresh is set or no entry exists; that path also caches them. The result is always
        /// a new list filled with the result of Clone on each item, so adding or removing entries
        /// never changes the cached list.
        /// </summary>
        internal static KeyValuePair<int, List<TicketCustomField>> GetTicketCustomFieldValues(int ticketId, bool refresh)
        {
            KeyValuePair<int, List<TicketCustomField>> customFields;
            System.Runtime.Caching.CacheItem cachedItem = GetCachedTicketCustomFields(ticketId);

            if (cachedItem != null && !refresh)
            {
                // The cached value is the bare list that LoadTicketCustomFields stored, and the
                // key of the pair is rebuilt from ticketId.
                customFields = new KeyValuePair<int, List<TicketCustomField>>(ticketId, (List<TicketCustomField>)(cachedItem.Value));
            }
            else
            {
                customFields = LoadTicketCustomFields(ticketId);
            }
            List<TicketCustomField> clonedFields = new List<TicketCustomField>();

            foreach (TicketCustomField item in customFields.Value)
            {
                clonedFields.Add(item.Clone());
            }

            return new KeyValuePair<int, List<TicketCustomField>>(ticketId, clonedFields);
        }

        /// <summary>
        /// Looks the ticket up in the custom-field MemoryCache under its id as a string, and
        /// returns null when there is no entry.
        /// </summary>
        private static System.Runtime.Caching.CacheItem GetCachedTicketCustomFields(int ticketId)
        {
            System.Runtime.Caching.MemoryCache cache = (System.Runtime.Caching.MemoryCache)CacheController.GetFromCache(GARTATRO.Enums.CacheItem.TicketCustomField);
            System.Runtime.Caching.CacheItem cacheItem = cache.GetCacheItem(ticketId.ToString());
            return cacheItem;
        }

        private static KeyValuePair<int, List<TicketCustomField>> LoadTicketCustomFields(int ticketId)
        {
            List<TicketCustomField> values = new List<TicketCustomField>();
            // For field types 4, 5 and 10, the join with htblcustomfieldvalues gives one row per
            // defined value. A row whose value differs from the ticket's data gets fieldid 0, and
            // DISTINCT merges identical rows. For example, data "Green" on a type 10 field with
            // values Red and Green gives one row with the real fieldid and Green's colours, and
            // one with fieldid 0 and Red's colours. Only type 10 takes colours from the value
            // table; the other types get '#ffffff'. ORDER BY puts fieldid 0 rows first.
            DataTable ticketCustomFieldsData = DB.ExecuteDataset(@"SELECT DISTINCT CASE WHEN (htblcustomfields.type = 4 OR htblcustomfields.type = 5 OR htblcustomfields.type = 10) AND htblticketcustomfield.data <> htblcustomfieldvalues.value THEN 0 ELSE htblcustomfields.fieldid END AS fieldid, 
                                                                    htblcustomfields.name, CASE WHEN htblcustomfields.type = 10 THEN htblcustomfieldvalues.color ELSE '#ffffff' END AS color, htblcustomfields.type,
                                                                    CASE WHEN htblcustomfields.type = 10 THEN htblcustomfieldvalues.color2 ELSE '#ffffff' END AS color2, htblticketcustomfield.data AS value
                                                                    FROM htblcustomfields LEFT OUTER JOIN
                                                                    htblcustomfieldvalues ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid RIGHT OUTER JOIN
                                                                    htblticketcustomfield ON htblcustomfields.fieldid = htblticketcustomfield.fieldid
                                                                    WHERE (htblticketcustomfield.ticketid = @p1)
                                                                    ORDER BY fieldid", true, DB.NewDBParameter("@p1", ticketId));
            // A ticket value whose field no longer exists gives a null fieldid and type under the
            // right outer join; such rows are skipped.
            foreach (DataRow dr in ticketCustomFieldsData.Rows)
            {
                if (dr.IsNull("fieldid") || dr.IsNull("type")) continue;
                // The check above rules out a null fieldid or type here. A null value or name
                // becomes an empty string through ToString. Rows with fieldid 0 are not null, so
                // they are added like the others.
                values.Add(new TicketCustomField() { Value = dr["value"].ToString(), Name = dr["name"].ToString(), Color = dr["color"].ToString(), Color2 = dr["color2"].ToString(), FieldId = int.Parse(dr["fieldid"].ToString()), Type = int.Parse(dr["type"].ToString()) });
            }
            // Writes happen under a separate lock object from the cache controller, so two loads
            // of the same ticket cannot both take the Add path. A new entry gets a 24-hour sliding
            // expiration, so it stays as long as it is read at least once a day. An existing entry
            // is overwritten through the indexer.
            lock (CacheController.GetFromCache(GARTATRO.Enums.CacheItem.TicketCustomField_lock))
            {
                KeyValuePair<int, List<TicketCustomField>> kv = new KeyValuePair<int, List<TicketCustomField>>(ticketId, values);
                System.Runtime.Caching.MemoryCache cache = (System.Runtime.Caching.MemoryCache)CacheController.GetFromCache(GARTATRO.Enums.CacheItem.TicketCustomField);
                System.Runtime.Caching.CacheItem cacheItem = cache.GetCacheItem(ticketId.ToString());
                if (cacheItem != null)
                {
                    cache[ticketId.ToString()] = kv.Value;
                }
                else
                {
                    cache.Add(ticketId.ToString(), kv.Value, new System.Runtime.Caching.CacheItemPolicy()
                    {
                        SlidingExpiration = TimeSpan.FromHours(24)
                    });
                }
                return kv;
            }
        }

        /// <summary>
        /// Handles a request that sets the personal flag on tickets. The request field "type" holds
        /// the new flag value and "ids" holds ticket ids separated by '|'. Edit rights are checked
        /// for every ticket first; if any check fails, nothing is updated and the error names every
        /// refused ticket. The JSON result is written to the response in all cases, with Error and
        /// Emsg set when anything threw.
        /// </summary>
        private static void SetTicketsPersonal()
        {
            var page = (Page)HttpContext.Current.Handler;
            HttpContext context = System.Web.HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject returnObject = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                int personalType = int.Parse(context.Request["type"]);
                // A missing "ids" or "type" field, or an id that is not a number, throws. The
                // exception is caught below and reported in the JSON. A bad id fails in the rights
                // loop, before any update runs.
                string[] ids = context.Request["ids"].Split(new char[] { '|' });
                StringBuilder noRights = new StringBuilder();
                bool success = true;
                foreach (var id in ids)
                {
                    int ticketId = int.Parse(id);
                    if (!TicketController.HasEditRights(ticketId))
                    {
                        // For example, refused tickets 5 and 9 give the message "...to ticket: #5,
                        // #9" once the trailing comma and space are trimmed.
                        noRights.Append("#" + ticketId + ", ");
                        success = false;
                        continue;
                    }
                }
                if (success == false)
                {
                    throw new Exceptions.CustomException("You have no edit rights to ticket: " + noRights.ToString().TrimEnd(new char[] { ',', ' ' }));
                }
                // Each ticket runs three separate statements in order: the flag update, the
                // history insert and the history stamp. A failure partway stops the loop, and
                // tickets already processed keep their changes.
                foreach (var id in ids)
                {
                    DB.ExecuteNonQuery(@"UPDATE htblticket SET ispersonal = @p1 WHERE ticketid = @p2", DB.NewDBParameter("@p1", personalType), DB.NewDBParameter("@p2", id));
                    // The outer join on htblticketteam still gives a row for a ticket without a
                    // team, with a null teamid.
                    System.Data.DataTable ticketData = DB.ExecuteDataset(@"SELECT htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket LEFT OUTER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", id));
                    int historyId = 0;
                    // The history type id is 43 minus the flag value, so type 1 records 42 and
                    // type 0 records 43. Status is fixed at 1, and the acting user is the current
                    // user. A ticket with several team rows records only the first row's teamid.
                    DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p3,@p2,@p4,@p5,@p6,@p7,@p8,@p9,1)", out historyId,
                        DB.NewDBParameter("@p1", User.Current().UserID),
                        DB.NewDBParameter("@p2", 43 - personalType),
                        DB.NewDBParameter("@p3", id),
                        DB.NewDBParameter("@p4", ticketData.Rows[0]["ticketstateid"]),
                        DB.NewDBParameter("@p5", ticketData.Rows[0]["tickettypeid"]),
                        DB.NewDBParameter("@p6", ticketData.Rows[0]["priority"]),
                        DB.NewDBParameter("@p7", ticketData.Rows[0]["teamid"]),
                        DB.NewDBParameter("@p8", ticketData.Rows[0]["agentid"]),
                        DB.NewDBParameter("@p9", ticketData.Rows[0]["fromuserid"])
                        );
                    // Points histid at the history row just inserted, using the id returned
                    // through historyId, and sets updated to the database server's current time.
                    DB.ExecuteNonQuery(@"UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid", DB.NewDBParameter("@tid", id), DB.NewDBParameter("@p1", historyId));
                }
            }
            catch (Exception ex) { ErrorLogging.LogToFile(ex, ""); returnObject.Error = true; returnObject.Emsg = ex.Message; }
            page.Response.Write(returnObject.GetJson());
        }

        /// <summary>
        /// Builds the HTML table rows for a ticket's custom fields of the given type: first the
        /// fields from GetTicketCustomFields, then the independent fields. A divider row separates
        /// the two groups only when counter is non-zero after the first group. counter is shared
        /// with BuildCustomFieldHtml by reference and is reset to zero before the second group. The
        /// addInfoDots flag reaches only the first group; independent fields always pass true.
        /// </summary>
        public static string RenderTicketCustomFields(int ticketid, int typeID, bool addInfoDots = true)
        {
            StringBuilder sb = new StringBuilder();
            Dictionary<int, HDCustomField> customFields = new Dictionary<int, HDCustomField>();
            Dictionary<int, HDCustomField> independantCustomFields = new Dictionary<int, HDCustomField>();
            customFields = HDCustomFieldController.GetTicketCustomFields(ticketid, typeID);
            independantCustomFields = HDCustomFieldController.GetIndependantCustomFields(ticketid, typeID);
            int counter = 0;
            // Linked fields are skipped at the top level here; BuildCustomFieldHtml receives the full
            // dictionary along with each field.
            if (customFields.Values.Count != 0)
            {
                foreach (HDCustomField cField in customFields.Values)
                {
                    if (!cField.Linked)
                    {
                        sb.AppendLine(BuildCustomFieldHtml(cField, -1, typeID, false, ref counter, ticketid, customFields, null, addInfoDots));
                    }
                }
            }
            if (independantCustomFields.Values.Count != 0)
            {
                if (counter != 0)
                {
                    sb.AppendLine("<tr><td colspan='5'><div style='margin:5px 0px;border-bottom: 1px solid rgba(0,60,180,0.15);'></div></td></tr>");
                }
                counter = 0;
                foreach (HDCustomField icField in independantCustomFields.Values)
                {
                    sb.AppendLine(BuildCustomFieldHtml(icField, -1, typeID, true, ref counter, ticketid, independantCustomFields, null, true));
                }
            }
            return sb.ToString();
        }


    }
}
