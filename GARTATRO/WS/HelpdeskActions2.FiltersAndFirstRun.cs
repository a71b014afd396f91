/*
 * These handlers serve helpdesk web requests: they save, delete and reorder a user's custom ticket
 * filter tabs, finish the first-run helpdesk setup, mark notifications as read and remember the
 * chosen template category. Each one reads its input from the current HttpContext request and
 * reports back through a JsReturnObject serialized to JSON on the page response, putting caught
 * exception text into Emsg. Filter tabs live in a Dictionary<int, DataRow> keyed by tab position,
 * held in session "filtertabs" and in the Tabs cache entry for the same session id. Code that
 * changes those tabs does so under the session's WebUser TabsLock, then stores the same dictionary
 * in both places.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Data.OleDb;
using System.IO.Compression;
using System.Net.Cache;
using Newtonsoft.Json;
using System.Globalization;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Web.Security;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Data.Odbc;
using Lucene.Net.QueryParsers;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Util;
using GARTATRO.Controllers;
using GARTATRO.Enums;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions2
    {
        /// <summary>
        /// Creates a new filter or overwrites an existing one, then puts it in the caller's tab at
        /// position fid. A filter is stored as one header row in htblcustomticketfilters plus item
        /// rows in htblcustomticketfilteritems.
        /// </summary>
        private static void savefilter2()
        {
            var con = HttpContext.Current;
            // Collects the result for the client; the catch block below sets Error and Emsg on it
            // instead of letting exceptions escape.
            var RDS = new GARTATRO.WS.Exclude.JsReturnObject();
            var serializer = new JavaScriptSerializer();
            try
            {
                // fid is the tab position that will show the saved filter; a missing or
                // non-numeric value throws here and is reported through the catch block.
                int fid = int.Parse(con.Request["fid"]);
                #region first parse all filters selected
                // The whole filter form arrives as one JSON object of string pairs, posted under
                // the request key returned by Tr.Do("Save").
                Dictionary<string, string> post = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(con.Request[Tr.Do("Save")]);
                // Zero means a new filter; any other value is the id of the filter to overwrite.
                int filterid = int.Parse(con.Request["overwritefilter"]);
                string title = con.Request["title"];

                if (filterid != 0)
                {
                    // A null result and a NULL userid both end up as an empty string, and both are
                    // treated as a global filter.
                    object owner = DB.ExecuteScalar("SELECT userid FROM htblcustomticketfilters WHERE filterid = @p1", DB.NewDBParameter("@p1", filterid));
                    string ownerId = owner == null ? "" : owner.ToString();
                    if (ownerId == "")
                    {
                        if (!User.Current().IsInRole(Permission.EditConfiguration))
                            throw new GARTATRO.Exceptions.CustomException("Only someone with helpdesk configuration access can overwrite a global filter.");
                    }
                    else if (ownerId != User.Current().UserID.ToString())
                    {
                        // A filter owned by another user cannot be overwritten, even by someone
                        // with configuration access.
                        throw new GARTATRO.Exceptions.CustomException(Tr.Do("You can only overwrite your own filters") + "!");
                    }
                }

                // Titles must be unique only among the current user's own filters; the filter
                // being overwritten is excluded so it can keep its title.
                DataTable existingtitle = DB.ExecuteDataset("SELECT filterid FROM htblcustomticketfilters WHERE title = @p1 AND userid = @p2 AND filterid <> @p3", DB.NewDBParameter("@p1", title), DB.NewDBParameter("@p2", User.Current().UserID), DB.NewDBParameter("@p3", filterid));

                if (existingtitle.Rows.Count > 0)
                    throw new GARTATRO.Exceptions.CustomException(Tr.Do("This title is already used") + "!");
                
                // Each of these keys must be present and numeric; a missing key or a bad number
                // throws and the whole save is aborted before anything is written.
                int flagged = int.Parse(post["flagged"]);
                int assigned = int.Parse(post["assigned"]);
                int unassigned = int.Parse(post["unassigned"]);
                int related = int.Parse(post["related"]);
                int spam = int.Parse(post["isspam"]);
                int slaovf = int.Parse(post["slaovertime"]);
                int subscribed = int.Parse(post["subscribed"]);
                int agentinit = int.Parse(post["agentinit"]);
                int unanswered = int.Parse(post["unanswered"]);
                int sort = int.Parse(post["sort"]);
                string order = post["order"];
                int top = int.Parse(post["top"]);

                // Custom field ids come pipe-separated with empty parts dropped, so "4||9|" gives
                // ["4","9"].
                string[] customfieldsshown = post["customfieldsshown"].Split(new string[1] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                // Array positions are significant: the index becomes the item [type] stored below.
                // Positions 4 (agents) and 5 (clients) are saved as header columns instead, and
                // type 8 is used for shown custom field columns.
                Dictionary<string, string>[] filters = new Dictionary<string, string>[8]
                {
                    serializer.Deserialize<Dictionary<string, string>>(post["statusfilters"]),
                    serializer.Deserialize<Dictionary<string, string>>(post["typefilters"]),
                    serializer.Deserialize<Dictionary<string, string>>(post["priorityfilters"]),
                    serializer.Deserialize<Dictionary<string, string>>(post["teamfilters"]),
                    serializer.Deserialize<Dictionary<string, string>>(post["agentfilters"]),
                    serializer.Deserialize<Dictionary<string, string>>(post["clientfilters"]),
                    serializer.Deserialize<Dictionary<string, string>>(post["sourcefilters"]),
                    serializer.Deserialize<Dictionary<string, string>>(post["customfields"])
                };


                // A date bound is kept only when it parses. Spaces are stripped, " 00:00" is
                // appended, and the text must match the user's DateFormat plus " HH:mm"; otherwise
                // it stays DBNull and is saved as NULL.
                string search = post["search"];
                object dateFrom = DBNull.Value;
                DateTime dateFromdt;
                if (DateTime.TryParseExact(post["datefrom"].Replace(" ", "") + " 00:00", User.Current().DateFormat + " HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out dateFromdt))
                    dateFrom = dateFromdt;
                object dateTo = DBNull.Value;
                DateTime dateTodt;
                if (DateTime.TryParseExact(post["dateto"].Replace(" ", "") + " 00:00", User.Current().DateFormat + " HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out dateTodt))
                    dateTo = dateTodt;
                // Rejects a filter that selects nothing. sort, order and top are not counted, so a
                // filter that only changes sorting or row count is refused.
                if (search == "" && flagged == 0 && assigned == 0 && unassigned == 0 && related == 0 && spam == 0 && slaovf == 0 && subscribed == 0 && unanswered == 0 && filters[0].Count == 0 && filters[1].Count == 0 && filters[2].Count == 0 && filters[3].Count == 0 && filters[4].Count == 0 && filters[5].Count == 0 && filters[6].Count == 0 && filters[7].Count == 0 && dateFrom == DBNull.Value && dateTo == DBNull.Value && agentinit == 0 && customfieldsshown.Length == 0)
                    throw new GARTATRO.Exceptions.CustomException(Tr.Do("No filters selected") + "!");
                #endregion



                #region insert all the different items
                int filterID;
                // Overwrite path. Old item rows are deleted first because the loops below insert
                // the full item set again.
                if (filterid != 0)
                {
                    filterID = filterid;
                    DB.ExecuteNonQuery("DELETE FROM htblcustomticketfilteritems WHERE filterid = @p1", DB.NewDBParameter("@p1", filterID));
                    // Agent and client ids are stored as keys joined with "//", e.g. keys "3" and
                    // "7" become "3//7". userid is set to the caller, so a global filter
                    // overwritten by a configuration editor becomes that editor's filter.
                    DB.ExecuteNonQuery("UPDATE htblcustomticketfilters SET title = @p1, agents = @p2, clients = @p3, flagged = @p4, datefrom = @p5, dateto = @p6, spam = @p7, userid = @p8, \r\n" +
                                        "                                        slaovertime = @p9, assigned = @p10, unassigned  = @p11, related = @p12, subscribed = @p13, agentinit = @p14, [search] = @p15, unanswered = @p16,\r\n" +
                                        "                                        [sort] = @p17, [order] = @p18, [top] = @p19 WHERE filterid = @px",
                        DB.NewDBParameter("@p1", title),
                        DB.NewDBParameter("@p2", string.Join("//", filters[4].Keys.ToArray())),
                        DB.NewDBParameter("@p3", string.Join("//", filters[5].Keys.ToArray())),
                        DB.NewDBParameter("@p4", flagged),
                        DB.NewDBParameter("@p5", dateFrom),
                        DB.NewDBParameter("@p6", dateTo),
                        DB.NewDBParameter("@p7", spam),
                        DB.NewDBParameter("@p8", User.Current().UserID),
                        DB.NewDBParameter("@p9", slaovf),
                        DB.NewDBParameter("@p10", assigned),
                        DB.NewDBParameter("@p11", unassigned),
                        DB.NewDBParameter("@p12", related),
                        DB.NewDBParameter("@p13", subscribed),
                        DB.NewDBParameter("@p14", agentinit),
                        DB.NewDBParameter("@p15", search),
                        DB.NewDBParameter("@px", filterID),
                        DB.NewDBParameter("@p16", unanswered),
                        DB.NewDBParameter("@p17", sort),
                        DB.NewDBParameter("@p18", order),
                        DB.NewDBParameter("@p19", top));
                }
                else
                {
                    // Insert path; ExecuteInsert returns the new filter id through filterID, which
                    // the item rows and the tab use below.
                    DB.ExecuteInsert("INSERT htblcustomticketfilters (title, agents, clients, flagged, datefrom, dateto, spam, userid, slaovertime, assigned, unassigned, related, subscribed, \r\n" +
                                        "                                        agentinit, [search], unanswered, [sort], [order], [top]) VALUES (@p1, @p3, @p4, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20, @p21)",
                                    out filterID,
                                    DB.NewDBParameter("@p1", title),
                                    DB.NewDBParameter("@p3", string.Join("//", filters[4].Keys.ToArray())),
                                    DB.NewDBParameter("@p4", string.Join("//", filters[5].Keys.ToArray())),
                                    DB.NewDBParameter("@p6", flagged),
                                    DB.NewDBParameter("@p7", dateFrom),
                                    DB.NewDBParameter("@p8", dateTo),
                                    DB.NewDBParameter("@p9", spam),
                                    DB.NewDBParameter("@p10", User.Current().UserID),
                                    DB.NewDBParameter("@p11", slaovf),
                                    DB.NewDBParameter("@p12", assigned),
                                    DB.NewDBParameter("@p13", unassigned),
                                    DB.NewDBParameter("@p14", related),
                                    DB.NewDBParameter("@p15", subscribed),
                                    DB.NewDBParameter("@p16", agentinit),
                                    DB.NewDBParameter("@p17", search),
                                    DB.NewDBParameter("@p18", unanswered),
                                    DB.NewDBParameter("@p19", sort),
                                    DB.NewDBParameter("@p20", order),
                                    DB.NewDBParameter("@p21", top));
                }
                // Writes one item row per selected entry for every category except agents (4) and
                // clients (5), which already went into header columns.
                for (int i = 0; i < 8; i++)
                {
                    if (i != 4 && i != 5)
                    {
                        foreach (KeyValuePair<string, string> item in filters[i])
                        {
                            // Key and value are stored as given, with the array index as [type];
                            // for example a status entry goes in with type 0.
                            DB.ExecuteNonQuery("INSERT htblcustomticketfilteritems (filterid, [type], itemid, [value]) VALUES (@p1,@p2,@p3,@p4)",
                                DB.NewDBParameter("@p1", filterID),
                                DB.NewDBParameter("@p2", i),
                                DB.NewDBParameter("@p3", item.Key),
                                DB.NewDBParameter("@p4", item.Value));
                        }
                    }
                }

                foreach (string item in customfieldsshown)
                {
                    // Shown custom field columns are stored as type 8 rows that have no value.
                    DB.ExecuteNonQuery("INSERT htblcustomticketfilteritems (filterid, [type], itemid) VALUES (@p1,@p2,@p3)",
                        DB.NewDBParameter("@p1", filterID),
                        DB.NewDBParameter("@p2", 8),
                        DB.NewDBParameter("@p3", item));
                }
                #endregion
                
                // The WebUsers cache must hold an entry for this session id, or the indexer throws
                // before the lock is taken.
                lock (((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[con.Session.SessionID].TabsLock)
                {
                    var tabs = (Dictionary<int, DataRow>)con.Session["filtertabs"];
                    // The tab at fid is replaced with a fresh session row pointing at the saved
                    // filter; every other argument is left at its default.
                    tabs[fid] = AddSessionFilter(filterID, 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false, null);
                    // The same dictionary instance is assigned to both session and the Tabs cache
                    // so they stay identical.
                    con.Session["filtertabs"] = ((Dictionary<string, Dictionary<int, DataRow>>)CacheController.GetFromCache(CacheItem.Tabs))[con.Session.SessionID] = tabs;

                    // Persists the updated tabs while the lock is still held.
                    SaveFilterTabs();
                }

                // Sends back the filter id and title.
                RDS.AddedRows.Add(new string[] { filterID.ToString(), title });

            }
            catch (Exception ex)
            {
                // Any failure is logged, including parse errors and the custom validation
                // exceptions above, and its message is returned to the client.
                ErrorLogging.LogToFile(ex, "");
                RDS.Error = true;
                RDS.Emsg = ex.Message;
            }

            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            // The response is written whether or not the save succeeded.
            page.Response.Write(RDS.GetJson());

        }

        /// <summary>
        /// Deletes the filter with id "id" and removes the tab at position "fid" from the session
        /// tabs.
        /// </summary>
        private static void deletefilter()
        {
            var con = HttpContext.Current;
            var RDS = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                int id = int.Parse(con.Request["id"]);
                int pos = int.Parse(con.Request["fid"]);

                // Configuration editors may delete any filter; everyone else goes through the
                // ownership check.
                if (!User.Current().IsInRole(Permission.EditConfiguration))
                {
                    // As in savefilter2, an empty owner id marks a global filter.
                    string ownerId = DB.ExecuteScalar("SELECT userid FROM htblcustomticketfilters WHERE filterid = @p1", DB.NewDBParameter("@p1", id)).ToString();
                    if (ownerId == "")
                    {
                        throw new GARTATRO.Exceptions.CustomException("Only someone with helpdesk configuration access can delete a global filter.");
                    }
                    else if (ownerId != User.Current().UserID.ToString())
                    {
                        throw new GARTATRO.Exceptions.CustomException("You can only delete your own filters!");
                    }
                }

                // The header row is deleted directly by id once the checks have passed.
                DB.ExecuteNonQuery("DELETE FROM htblcustomticketfilters WHERE filterid=@p1", DB.NewDBParameter("@p1", id));

                lock (((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[con.Session.SessionID].TabsLock)
                {
                    var tabs = (Dictionary<int, DataRow>)con.Session["filtertabs"];
                    // Other tab keys are not renumbered, so removing position 2 of {0,1,2,3}
                    // leaves {0,1,3}.
                    tabs.Remove(pos);
                    // Position 0 is never left empty: it gets a blank filter row with id 0 in
                    // place of the deleted one.
                    if (pos == 0) tabs.Add(0, AddSessionFilter(0, 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false, null));
                    con.Session["filtertabs"] = ((Dictionary<string, Dictionary<int, DataRow>>)CacheController.GetFromCache(CacheItem.Tabs))[con.Session.SessionID] = tabs;

                }

            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                RDS.Error = true;
                RDS.Emsg = ex.Message;
            }

            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(RDS.GetJson());



        }

        /// <summary>
        /// Reorders the session filter tabs from "order", a comma-separated list of current tab
        /// positions in their new sequence.
        /// </summary>
        private static void savefilterorder()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var filter = HttpContext.Current;

            var RDS = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                // The WebUsers entry for this session must exist or the lock expression throws.
                lock (((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[filter.Session.SessionID].TabsLock)
                {
                    var newtabs = new Dictionary<int, DataRow>();
                    var tabs = (Dictionary<int, DataRow>)filter.Session["filtertabs"];
                    var newOrder = filter.Request["order"].Split(',');
                    int counter = 0;
                    // Builds a new dictionary keyed 0..n-1. With tabs {0,2,5} and order "2,0,5",
                    // tab 2 becomes 0, tab 0 becomes 1 and tab 5 becomes 2.
                    foreach (var table in newOrder)
                    {
                        var t = int.Parse(table);
                        // Unknown positions are skipped, and tabs missing from the list are
                        // dropped from the new set.
                        if (tabs.ContainsKey(t))
                        {
                            var row = tabs[t];
                            // The row's sortorder column is rewritten to match its new key.
                            row["sortorder"] = counter;
                            newtabs.Add(counter++, row);
                        }
                    }
                    // Replaces the session and cache tabs with the rebuilt dictionary.
                    filter.Session["filtertabs"] = ((Dictionary<string, Dictionary<int, DataRow>>)CacheController.GetFromCache(CacheItem.Tabs))[filter.Session.SessionID] = newtabs;

                    // Refreshes the user's cached tab data under its own Cache_lock, taken while
                    // TabsLock is still held.
                    lock (User.Current().Cache_lock)
                    {
                        User.Current().Cache.RefreshTabs(null);
                    }
                    SaveFilterTabs();
                }

            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                RDS.Error = true;
                // A fixed message is returned instead of the exception text, asking the user to
                // refresh.
                RDS.Emsg = "Something went wrong with the helpdesk tabs.<br> Please refresh before using the helpdesk tabs again.";

            }
            page.Response.Write(RDS.GetJson());

        }

        /// <summary>
        /// Finishes the first-run setup. Depending on the form it may make the caller an agent in
        /// every team, create a default mail account linked to every team, choose mail scan servers
        /// and backfill ticket history, and then clears the firstrun flag.
        /// </summary>
        private static void completeconfig2()
        {
            var filter = HttpContext.Current;
            var RDS = new GARTATRO.WS.Exclude.JsReturnObject();
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;

            try
            {
                // This is the first run only if the caller is not an agent and htblagents holds no
                // rows at all.
                bool firstRun1 = !User.Current().IsAgent() && DB.ExecuteDataset("SELECT agentid FROM htblagents").Rows.Count == 0;

                // dsend is checked for "x" (make agent) and "y" (create account); when it is
                // missing, the Contains calls throw and everything up to the catch block is
                // skipped.
                string dsend = filter.Request["dsend"];

                // An account is created only when "noaccnow" is not "on" and dsend contains "y".
                bool create = filter.Request["noaccnow"] != "on" && dsend.Contains("y");

                // Teams are read once and used both for agent memberships and for mail account
                // links.
                DataTable teams = DB.ExecuteDataset("SELECT teamid FROM htblteams");

                if (firstRun1 && dsend.Contains("x"))
                {
                    // The caller gets the first role row returned; if tsysroles is empty, roleid
                    // is set to NULL.
                    DataTable roles = DB.ExecuteDataset("SELECT TOP 1 roleid FROM tsysroles");
                    //Add rights to this person
                    DB.ExecuteNonQuery("UPDATE htblUsers SET roleid = @roleid WHERE userid = @userid",
                        DB.NewDBParameter("@userid", User.Current().UserID),
                        DB.NewDBParameter("@roleid", roles.Rows.Count > 0 ? roles.Rows[0]["roleid"] : DBNull.Value));

                    int agentid;
                    //Make agent
                    DB.ExecuteInsert("INSERT htblAgents (userid,active) VALUES (@p1,1)",
                        out agentid,
                        DB.NewDBParameter("@p1", User.Current().UserID));

                    // The new agent starts with every email notification option set to 0.
                    DB.ExecuteNonQuery("INSERT htblagentconfig ([agentid],[emailonassigned],[emailonagentupdate],[emailonclientupdate],[emailonstatechange],[emailonmyupdate],[emailoncreation]) VALUES (@p1,0,0,0,0,0,0)",
                        DB.NewDBParameter("@p1", agentid));



                    // The agent becomes a member of each existing team, all with the same
                    // webroleid.
                    foreach (DataRow team in teams.Rows)
                    {
                        //Put agent in team
                        DB.ExecuteNonQuery("INSERT htblagentteam (agentid,teamid,webroleid) VALUES (@p1,@p2,@p3)",
                            DB.NewDBParameter("@p1", agentid),
                            DB.NewDBParameter("@p2", team["teamid"]),
                            DB.NewDBParameter("@p3", 2));
                    }
                    // Updates the cached user so later calls in this request see the new agent id;
                    // clearing "opentabs" makes the session rebuild its tabs.
                    User.Current().AgentID = agentid;
                    filter.Session["opentabs"] = null;

                    //Add agentconfig item
                    DataTable cfgConfig = DB.ExecuteDataset("SELECT * FROM htblagentconfig WHERE agentid = @p1",
                        DB.NewDBParameter("@p1", User.Current().AgentID));
                    // If no config row is found, one is inserted, and the in-memory copy is built
                    // with every column set to 1.
                    if (cfgConfig.Rows.Count == 0)
                    {
                        DB.ExecuteNonQuery("INSERT htblagentconfig ([agentid],[emailonassigned],[emailonagentupdate],[emailonclientupdate],[emailonstatechange],[emailonmyupdate],[emailoncreation]) VALUES (@p1,0,0,0,0,0,0)",
                            DB.NewDBParameter("@p1", User.Current().AgentID));
                        cfgConfig.Rows.Add(cfgConfig.NewRow());
                        foreach (DataColumn column in cfgConfig.Columns)
                        {
                            cfgConfig.Rows[0][column.ColumnName] = 1;
                        }
                    }
                    // The session keeps the config table read or built above.
                    filter.Session["agentconfig"] = cfgConfig;

                    // Runs the rest of the new-agent setup for the caller's user id, parsed from
                    // its string form.
                    GARTATRO.CF.HelpdeskUsersActions.SetupNewAgent(int.Parse(User.Current().UserID.ToString()));
                }

                //Create the new account
                if (create)
                {
                    string SMTPserver;
                    string incomingmailserver;
                    string emailadres;
                    string displayname;
                    int ssl;
                    int authentication;
                    string username;
                    string password;
                    int SMTPport;
                    int serverport;
                    int defaultaccount;
                    int protocol;
                    string inboxfolders;
                    string archivefolder;
                    string ignoredfolders;
                    string aliases;

                    // SMTPport and serverport must be numeric, or int.Parse throws and the account
                    // is not created.
                    SMTPserver = filter.Request["SMTPserver"];
                    incomingmailserver = filter.Request["mailserver"];
                    emailadres = filter.Request["address"];
                    displayname = filter.Request["displayname"];
                    // Checkbox fields send "on" when ticked; any other value or a missing field
                    // gives 0.
                    ssl = (filter.Request["ssl"] ?? "") == "on" ? 1 : 0;
                    authentication = (filter.Request["authentication"] ?? "") == "on" ? 1 : 0;
                    username = filter.Request["username"] ?? "";
                    password = filter.Request["password"] ?? "";
                    SMTPport = int.Parse(filter.Request["SMTPport"]);
                    serverport = int.Parse(filter.Request["serverport"]);
                    // The new account is always marked default and uses protocol 2.
                    defaultaccount = 1;
                    protocol = 2;
                    inboxfolders = filter.Request["inboxfolders"] ?? "";
                    archivefolder = filter.Request["archivefolder"] ?? "";
                    ignoredfolders = filter.Request["ignoredfolder"] ?? "";
                    aliases = filter.Request["aliases"] ?? "";
                    // Aliases are split on Environment.NewLine and ";" with empty parts dropped,
                    // then joined with ";", so "a;;b" + NewLine + "c" becomes "a;b;c".
                    aliases = string.Join(";", aliases.Split(new string[] { Environment.NewLine, ";" }, StringSplitOptions.RemoveEmptyEntries));

                    // The CredentialEncryption instance is read from Application state; its
                    // encryptor encrypts the password before it is stored.
                    CredentialEncryption ce = ((CredentialEncryption)filter.Application["CredentialEncryption"]);

                    var encryptor = ce.GetEncryptor();
                    // The hash stored with the row in PasswordKeyHash comes from the same
                    // CredentialEncryption instance that encrypts the password.
                    var passwordKeyVersion = ce.credentialEncryptionHash;

                    int teamaccount;
                    // The value read from "ignoredfolder" is written to the trashfolder column;
                    // ExecuteInsert returns the new account id in teamaccount.
                    DB.ExecuteInsert("INSERT INTO htblemailaccounts(SMTPserver, incomingmailserver, address,displayname,ssl, authentication, username, password, SMTPport, serverport, [default], protocol, inboxfolders, archivefolder, trashfolder, aliases, PasswordKeyHash) \r\n" +
                                    "                                    VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@hash)",
                                    out teamaccount,
                                    DB.NewDBParameter("@p1", SMTPserver),
                                    DB.NewDBParameter("@p2", incomingmailserver),
                                    DB.NewDBParameter("@p3", emailadres),
                                    DB.NewDBParameter("@p4", displayname),
                                    DB.NewDBParameter("@p5", ssl),
                                    DB.NewDBParameter("@p6", authentication),
                                    DB.NewDBParameter("@p7", username),
                                    DB.NewDBParameter("@p8", encryptor.Encrypt(password)),
                                    DB.NewDBParameter("@p9", SMTPport),
                                    DB.NewDBParameter("@p10", serverport),
                                    DB.NewDBParameter("@p11", defaultaccount),
                                    DB.NewDBParameter("@p12", protocol),
                                    DB.NewDBParameter("@p13", inboxfolders),
                                    DB.NewDBParameter("@p14", archivefolder),
                                    DB.NewDBParameter("@p15", ignoredfolders),
                                    DB.NewDBParameter("@p16", aliases),
                                    DB.NewDBParameter("@hash", passwordKeyVersion));

                    // Links the new account to each existing team.
                    foreach (DataRow team in teams.Rows)
                    {
                        DB.ExecuteNonQuery("INSERT htblemailaccountsteams (teamid,accountid) VALUES (@p1,@p2)",
                                    DB.NewDBParameter("@p1", team["teamid"]),
                                    DB.NewDBParameter("@p2", teamaccount));
                    }

                }

                // With a chosen server, only that server has mailserver set to 1; without one,
                // every server is set to 1.
                if (filter.Request["scanserver"] != null)
                {
                    //reset all servers to non default
                    DB.ExecuteNonQuery("UPDATE tsysASServers SET mailserver = 0");
                    // set the selected server to default
                    DB.ExecuteNonQuery("UPDATE tsysASServers SET mailserver = 1 WHERE Servername = @p1", DB.NewDBParameter("@p1", filter.Request["scanserver"]));
                }
                else
                {
                    //just set all servers to default
                    DB.ExecuteNonQuery("UPDATE tsysASServers SET mailserver = 1");
                }

                //Add all of the previous tickets to the history so every row has a state -----------
                DataTable alltickets = DB.ExecuteDataset("SELECT * FROM htblticket WHERE htblticket.ticketid NOT IN (SELECT ticketid FROM htblhistory)");
                // alltickets is read before this update, so the history rows below still carry the
                // old fromuserid, which may be NULL for tickets that this statement changes.
                string sql = "UPDATE htblticket SET fromuserid = @p1 WHERE fromuserid IS NULL";
                DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", User.Current().UserID));

                // Each ticket with no history row yet gets one, with typeid 13 and teamid 1,
                // holding its current state, type, priority and agent.
                foreach (DataRow t in alltickets.Rows)
                {
                    DB.ExecuteNonQuery("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2) VALUES (@p1,@p3,@p2,@p4,@p5,@p6,@p7,@p8,@p9)",
                         DB.NewDBParameter("@p1", User.Current().UserID),
                         DB.NewDBParameter("@p2", 13),
                         DB.NewDBParameter("@p3", t["ticketid"]),
                         DB.NewDBParameter("@p4", t["ticketstateid"]),
                         DB.NewDBParameter("@p5", t["tickettypeid"]),
                         DB.NewDBParameter("@p6", t["priority"]),
                         DB.NewDBParameter("@p7", 1),
                         DB.NewDBParameter("@p8", t["agentid"]),
                         DB.NewDBParameter("@p9", t["fromuserid"]));
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                RDS.Error = true;
                RDS.Emsg = ex.Message;
            }

            // This runs outside the try block, so firstrun is cleared even when a setup step
            // failed.
            DB.ExecuteNonQuery("UPDATE htblsetup set firstrun = 0");

            // Reloads the setup row cached in Application state so other requests see the cleared
            // firstrun flag.
            filter.Application["hdsetup"] = DB.ExecuteDataset("SELECT htblsetup.*, htblemailsetup.allowkblinks FROM htblsetup, htblemailsetup"); //update cached value

            page.Response.Write(RDS.GetJson());

        }

        /// <summary>
        /// Marks one notification as read for the caller and returns the remaining notification
        /// count.
        /// </summary>
        private static void deletenotification()
        {
            var RDS = new GARTATRO.WS.Exclude.JsReturnObject();
            var con = HttpContext.Current;
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;

            try
            {
                int histid;
                // A missing or non-numeric id leaves histid at 0, which skips the update but still
                // returns the current count.
                int.TryParse(con.Request["id"], out histid);

                var cache = User.Current().Cache;
                if (histid != 0)
                {
                    try
                    {
                        // Errors from this insert are swallowed, so a failed or duplicate insert
                        // still removes the notification from the cache.
                        DB.ExecuteNonQuery("INSERT htblnotificationschecked (userid, histid) VALUES (@p1, @p2)",
                            DB.NewDBParameter("@p1", User.Current().UserID),
                            DB.NewDBParameter("@p2", histid));
                    }
                    catch (Exception) { }

                    // Flags the session so the helpdesk cache is treated as changed.
                    con.Session["hdcacheupdate"] = true;
                    lock (User.Current().Cache_lock)
                    {
                        // Removal happens under Cache_lock so other requests don't see the
                        // notification list mid-change.
                        cache.RemoveNotification(histid);
                    }
                }

                // The count is read after the removal, so it already excludes this notification.
                RDS.AddedRows.Add(new string[] { cache.NotificationCount.ToString() });

            }
            catch (Exception ex)
            {
                // The type check is exact, so only CustomException itself skips logging;
                // subclasses and all other exceptions are logged with the raw id.
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "HistoryID: " + con.Request["id"]);
                }

                RDS.Error = true;
                RDS.Emsg = ex.Message;
            }
            page.Response.Write(RDS.GetJson());

        }

        /// <summary>
        /// Remembers the template category the user last clicked.
        /// </summary>
        private static void saveclickedtemplatecategory()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var RDS = new GARTATRO.WS.Exclude.JsReturnObject();
            var filter = HttpContext.Current;

            try
            {
                // The raw "cid" value is stored unparsed; a missing value stores null.
                filter.Session["hdtemplatescategory"] = filter.Request["cid"];
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                RDS.Error = true;
                RDS.Emsg = ex.Message;
            }
            // Writes the result as JSON even though no data is returned on success.
            page.Response.Write(RDS.GetJson());

        }
    }
}
