/*
 * Counts the tickets that a session's saved ticket tab would show and returns that count in a
 * JsReturnObject. AllTickets reads the tab's filter row under the user's tab lock. It then turns
 * each setting of that row into a condition on one WHERE clause, collecting DB parameters as it
 * goes. The settings are dates, relation to the agent, SLA, spam, unanswered, flagged, agent and
 * client names, and typed filter rows. Agents without access to all tickets are further limited by
 * GetTeamLimitation, and search text narrows the count to ticket ids from TicketSearch. The clause
 * runs as a single COUNT query, and any exception becomes an error result.
 */
namespace GARTATRO.WS
{
    using GARTATRO;
    using GARTATRO.Controllers;
    using GARTATRO.Enums;
    using GARTATRO.Exceptions;
    using GARTATRO.Models;
    using GARTATRO.WS;
    using GARTATRO.WS.Exclude;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;

    public partial class HelpdeskActions
    {
        /// <summary>
        /// On success Emsg holds the count and a flag joined by a comma, such as "42,0", or just
        /// "0" when a search finds nothing. On failure Error is set and Emsg holds the exception
        /// message. filterid picks the session's tab.
        /// </summary>
        public static JsReturnObject AllTickets(WebUser user, string sessionID, int filterid = 0)
        {
            object tabLock;
            JsReturnObject jsReturnObject = new JsReturnObject();
            // Non-agents always get true here, but the value is only used together with IsAgent,
            // so team limits apply just to agents lacking the AccessAllTickets permission.
            bool limitToTeams = user.IsAgent() ? !user.IsInRole(Permission.AccessAllTickets) : true;
            // Picks the LIKE wildcards to escape in custom-field values. On SQL Server _, % and [
            // are later wrapped in brackets; on other databases only % is escaped, with a
            // backslash and an ESCAPE clause.
            Regex regex = (bool)CacheController.GetFromCache(CacheItem.IsSqlServer) ? new Regex(@"[_%\[]") : new Regex("[%]");
            try
            {
                DataRow dr;
                // The lock object belongs to the session's WebUser; a session missing from the
                // cache throws here and ends in the catch block as an error result.
                tabLock = ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[sessionID].TabsLock;
                Monitor.Enter(tabLock);
                try
                {
                    Dictionary<string, Dictionary<int, DataRow>> tabsOfUsers = (Dictionary<string, Dictionary<int, DataRow>>)CacheController.GetFromCache(CacheItem.Tabs);
                    Dictionary<int, DataRow> tabsOfUser = tabsOfUsers[sessionID];
                    // An unknown tab id falls back to tab 0, which the next lines expect every
                    // session to have.
                    if (!tabsOfUser.ContainsKey(filterid))
                    {
                        filterid = 0;
                    }

                    // A detached copy of the tab row is made inside the lock so the rest of the
                    // method can read it after the lock is released. Array.Clone is shallow, so
                    // the filters DataTable in the copy is still the cached one; its rows are
                    // copied again below.
                    dr = tabsOfUser[filterid].Table.NewRow();
                    dr.ItemArray = tabsOfUser[filterid].ItemArray.Clone() as object[];
                }
                finally
                {
                    Monitor.Exit(tabLock);
                }

                bool searching = dr["search"].ToString() != "";

                StringBuilder queryWhere = new StringBuilder();

                int count = 0;

                DataTable tablefilters = new DataTable();

                int[] filterRequired = new int[8];
                for (int i = 0; i < 8; i++)
                {
                    filterRequired[i] = 0;
                }

                // Every condition below is appended with a leading AND; the surplus AND after
                // WHERE is removed once the clause is complete.
                queryWhere.Append(" WHERE ");

                List<IDbDataParameter> sqlParameters = new List<IDbDataParameter>();



                // An empty or unparseable date leaves its condition out, but the @datefrom and
                // @dateto parameters are still added later with wide defaults.
                bool dateFromValid = DateTime.TryParse(dr["datefrom"].ToString(), out DateTime dfValue);
                bool dateToValid = DateTime.TryParse(dr["dateto"].ToString(), out DateTime dtValue);

                bool usingUnanswered = false;
                bool filteringAgents = false;
                bool filteringClients = false;
                List<int> teamIds = new List<int>();
                List<string> teamUsernames = new List<string>();
                DateTime defaultDate = new DateTime(1900, 1, 1);

                // These are the items we are doing a custom field search for
                Dictionary<int, HDCustomField> customFields = HDCustomFieldController.GetClonedCachedCustomFields();
                if (dateFromValid)
                {
                    queryWhere.Append(" AND htblticket.[date] >= @datefrom");
                                       }
                if (dateToValid)
                {
                    queryWhere.Append(" AND htblticket.[date] <= @dateto");
                                       }
                // Non-agents with a user id only count tickets they raised themselves.
                if (!user.IsAgent() && user.UserID != 0)
                {
                    queryWhere.Append(" AND htblticket.fromuserid=@userid");
                                       }

                StringBuilder relatedString = new StringBuilder();
                // The related, assigned, unassigned and subscribed options are ORed inside one
                // group. The first one set opens it with AND ( and later ones join with OR, so
                // assigned plus unassigned yields AND (agentid = @agentid OR agentid IS NULL OR
                // agentid = '0'). An option counts as set when its value is "1" or parses as true.
                if (dr["related"].ToString() == "1" || bool.Parse(dr["related"].ToString()))
                {
                    relatedString.Append((relatedString.ToString() == "" ? " AND (" : " OR ") + @"htblticket.agentid = @agentid OR htblticket.fromuserid= @userid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentid AND ticketid IS NOT NULL) OR htblticket.ticketid IN (SELECT ticketid FROM htblnotes WHERE userid = @userid)");
                                    }

                if (dr["assigned"].ToString() == "1" || bool.Parse(dr["assigned"].ToString()))
                {
                    relatedString.Append((relatedString.ToString() == "" ? " AND (" : " OR ") + @"htblticket.agentid = @agentid ");
                                       }

                if (dr["unassigned"].ToString() == "1" || bool.Parse(dr["unassigned"].ToString()))
                {
                    relatedString.Append((relatedString.ToString() == "" ? " AND (" : " OR ") + @"htblticket.agentid IS NULL OR htblticket.agentid = '0'");
                    
                }
                if (dr["subscribed"].ToString() == "1" || bool.Parse(dr["subscribed"].ToString()))
                {
                    relatedString.Append((relatedString.ToString() == "" ? " AND (" : " OR ") + @"htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentid AND ticketid IS NOT NULL)");
                    
                }
                // The group is closed only if one of the four options opened it.
                queryWhere.Append(relatedString.ToString() == "" ? "" : relatedString + ")");

                if (bool.Parse(dr["slaovertime"].ToString()))
                {
                    // Keeps tickets with an SLA whose time left is negative. The deadline is
                    // slainitial while resolvecalc is 0 and slaresolved otherwise. It is measured
                    // against the history row's date for tickets in state 1 and against GETDATE()
                    // for the rest. In SQL Server datetime subtraction, a result before the
                    // 1900-01-01 base means the deadline has passed.
                    queryWhere.Append(@" AND (htblticket.slaname != '' AND htblticket.slaname IS NOT NULL AND CASE WHEN htblticket.resolvecalc = 0 THEN (CASE WHEN htblticket.ticketstateid = 1 THEN (htblticket.slainitial - htblhistory.date) ELSE (htblticket.slainitial - GETDATE()) END) ELSE (CASE WHEN htblticket.ticketstateid = 1 THEN (htblticket.slaresolved - htblhistory.date) ELSE (htblticket.slaresolved - GETDATE()) END) END < '1900-01-01 00:00:00.000')");
                    // For tickets in state 1, the history row joined by histid must have type 1 or
                    // 30 and state 1, so the date used above comes from such an entry.
                    queryWhere.Append(@" AND (htblticket.ticketstateid <> 1 OR ((htblhistory.typeid = 1 OR htblhistory.typeid = 30) AND htblhistory.ticketstateid = 1))");
                    
                }
                if (dr["agentinit"].ToString() == "1" || bool.Parse(dr["agentinit"].ToString()))
                {
                    queryWhere.Append(" AND htblticket.agentinitiated = 1");
                }

                // Spam is always filtered one way or the other, so the clause always gains at
                // least one condition.
                if (bool.Parse(dr["spam"].ToString()))
                {
                    queryWhere.Append(" AND htblticket.spam = 1");
                                    }
                else
                {
                    queryWhere.Append(" AND htblticket.spam <> 1");
                                    }
                // Tab rows without an unanswered column skip this option. A ticket counts when its
                // sender is no agent, its state is not 4, and its last note came from the sender
                // or from a non-agent. usingUnanswered makes the final query add the htblagents
                // and htblagents_lastnote joins this condition reads.
                if (dr.Table.Columns.Contains("unanswered") && bool.Parse(dr["unanswered"].ToString()))
                {
                    usingUnanswered = true;
                    queryWhere.Append(@" AND ((htblagents.userid IS NULL OR htblticket.fromuserid <> htblagents.userid) AND htblticket.ticketstateid <> 4 AND (htblticket.fromuserid = htblticket.userid_lastnote OR htblagents_lastnote.agentid IS NULL))");
                                    }
                // Value 1 keeps flagged tickets, 2 keeps flagged tickets whose flag date has
                // passed, and 3 keeps unflagged ones; any other value adds nothing.
                switch (dr["flagged"].ToString())
                {
                    case "1":
                        queryWhere.Append(" AND htblticket.flagged = 1");
                        
                        break;
                    case "2":
                        queryWhere.Append(" AND htblticket.flagged = 1 AND GETDATE() > htblticket.flaggeddate");
                        
                        break;
                    case "3":
                        queryWhere.Append(" AND htblticket.flagged = 0");
                        
                        break;
                }
                StringBuilder agentQuery = new StringBuilder();
                // Agent names are separated by // and empty pieces are skipped. Each name becomes
                // an ORed substring match on the agent's user name. With count 0, "ann//bob" gives
                // (htblusers_1.name LIKE @pusr0) OR (htblusers_1.name LIKE @pusr1) with values
                // %ann% and %bob%.
                if (dr["agents"].ToString() != "")
                {
                    filteringAgents = true;
                    foreach (string agent in dr["agents"].ToString().Split(new[] { "//" }, StringSplitOptions.None))
                    {
                        if (agent != "")
                        {
                            if (agentQuery.ToString() != "")
                            {
                                agentQuery.Append(" OR");
                            }
                            agentQuery.Append(" (htblusers_1.name LIKE @pusr" + count + ")");
                            // count numbers the agent, client, custom-field and non-agent
                            // parameters and is handed to GetTeamLimitation, so each name built
                            // from it stays distinct.
                            sqlParameters.Add(DB.NewDBParameter("@pusr" + count, "%" + agent + "%"));
                            count++;
                        }
                    }
                    queryWhere.Append(" AND (" + agentQuery + ")");
                                    }

                agentQuery.Clear();
                // Client names work like agent names but match the ticket sender through
                // htblusers, which filteringClients adds as a join; agentQuery is reused as a
                // scratch buffer.
                if (dr["clients"].ToString() != "")
                {
                    filteringClients = true;
                    foreach (string client in dr["clients"].ToString().Split(new[] { "//" }, StringSplitOptions.None))
                    {
                        if (client != "")
                        {
                            if (agentQuery.ToString() != "")
                            {
                                agentQuery.Append(" OR");
                            }
                            agentQuery.Append(" ( htblusers.name LIKE @pusr" + count + ")");
                            sqlParameters.Add(DB.NewDBParameter("@pusr" + count, "%" + client + "%"));
                            count++;
                        }
                    }
                    queryWhere.Append(" AND (" + agentQuery + ")");
                                    }

                // The filter rows are copied into a new table with the same schema, so the loops
                // below work on rows detached from the cached tab.
                tablefilters = (dr["filters"] as DataTable).Clone();
                foreach (DataRow filterRow in (dr["filters"] as DataTable).Rows)
                {
                    var newfilterRow = tablefilters.NewRow();
                    newfilterRow.ItemArray = filterRow.ItemArray;
                    tablefilters.Rows.Add(newfilterRow);
                }

                agentQuery.Clear();
                // counter numbers the @pf parameters of non-custom filters and records how many
                // filter rows have been consumed, so each outer pass resumes where the last one
                // stopped.
                int counter = 0;
                // Groups filter rows by type, so rows are expected to be sorted by type. Pass i
                // takes rows of type at most i, starting at counter, and flushes the group on
                // meeting a higher type. For types 0,0,2, pass 0 builds ticketstateid = @pf00 OR
                // ticketstateid = @pf01 and flushes it at the type 2 row. Pass 2 then builds
                // priority = @pf22, which is flushed after the loop.
                for (int i = 0; i < 8; i++)
                {
                    // Types 5 and 6 get no pass of their own.
                    if (i == 5 || i == 6)
                    {
                        continue;
                    }
                    for (int d = counter; d < tablefilters.Rows.Count; d++)
                    {
                        // Type 8 rows add no condition and do not advance counter.
                        if (tablefilters.Rows[d]["type"].ToString() == "8")
                        {
                            continue;
                        }
                        var type = tablefilters.Rows[d]["type"].ToString();
                        if (i < int.Parse(tablefilters.Rows[d]["type"].ToString()))
                        {
                            if (agentQuery.ToString() != "")
                            {
                                queryWhere.Append(" AND (" + agentQuery + ")");
                                filterRequired[int.Parse(tablefilters.Rows[d]["type"].ToString())] = 1;
                            }

                            agentQuery.Clear();
                        }
                        else
                        {
                            if (agentQuery.ToString() != "")
                            {
                                // Rows of one type are ORed, except custom-field rows on pass 7,
                                // which are ANDed so that each custom-field filter must hold.
                                agentQuery.Append(i == 7 ? " AND " : " OR ");
                            }

                            switch (type)
                            {
                                case "0":
                                    agentQuery.Append("htblticket.ticketstateid = @pf" + type + counter);
                                    break;
                                case "1":
                                    agentQuery.Append("htblticket.tickettypeid = @pf" + type + counter);
                                    break;
                                case "2":
                                    agentQuery.Append("htblticket.priority = @pf" + type + counter);
                                    break;
                                case "3":
                                    agentQuery.Append("htblticketteam.teamid = @pf" + type + counter);
                                    break;
                                case "4":
                                    agentQuery.Append("htblticket.sourceid = @pf" + type + counter);
                                    break;
                                case "7":
                                    // A custom-field itemid holds the field id and the value
                                    // separated by |||.
                                    string[] text = tablefilters.Rows[d]["itemid"].ToString().Split(new[] { "|||" }, StringSplitOptions.None);
                                    // A missing value or No Value matches tickets whose data for
                                    // that field is empty or null; Filled In, handled next,
                                    // matches the opposite.
                                    if (text.Length <= 1 || text[1] == "No Value")
                                    {
                                        agentQuery.Append("htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + type + count + " AND (data = '' or data is null))");

                                        sqlParameters.Add(DB.NewDBParameter("@pf" + type + count, text[0]));
                                        count++;
                                        break;
                                    }

                                    if (text[1] == "Filled In")
                                    {
                                        agentQuery.Append("htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + type + count + " AND (data NOT LIKE '' AND data IS NOT NULL))");

                                        sqlParameters.Add(DB.NewDBParameter("@pf" + type + count, text[0]));
                                        count++;
                                        break;
                                    }

                                    int id = int.Parse(text[0]);
                                    string data = text[1];
                                    // The field type is looked up in the cached custom fields by
                                    // the id parsed from the filter.
                                    CustomFieldType fieldType = customFields[id].Type;
                                    switch (fieldType)
                                    {
                                        case CustomFieldType.Date:
                                            {
                                                // A date typed in the current user's format is
                                                // reparsed and written back with DateTime.ToString,
                                                // so the LIKE pattern uses that text form. Text that
                                                // does not parse is searched as typed.
                                                if (DateTime.TryParseExact(data.Trim(), User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out DateTime date))
                                                {
                                                    data = date.ToString();
                                                }
                                            }
                                            break;
                                        case CustomFieldType.DateTime:
                                            if (DateTime.TryParseExact(data.Trim(), User.Current().DateFormat + " HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out DateTime datetime))
                                            {
                                                data = datetime.ToString();
                                            }
                                            break;
                                    }
                                    if (fieldType != CustomFieldType.MultiSelect)
                                    {
                                        agentQuery.Append("htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf7" + count + " AND data LIKE @pf7" + (count + 1) + (!(bool)CacheController.GetFromCache(CacheItem.IsSqlServer) ? " ESCAPE '\\'" : "") + ")");
                                        sqlParameters.Add(DB.NewDBParameter("@pf7" + count, id));
                                        // The value is escaped for LIKE and wrapped in %, giving a
                                        // substring match. The input 5_% becomes %5[_][%]% on SQL
                                        // Server and %5_\%% elsewhere. An empty value gives %%,
                                        // which matches any data.
                                        sqlParameters.Add(DB.NewDBParameter("@pf7" + (count + 1), "%" + (data.Length > 0 ? (bool)CacheController.GetFromCache(CacheItem.IsSqlServer) ? regex.Replace(data, "[$&]") : regex.Replace(data, @"\$&") : "") + "%"));
                                        count += 2;
                                    }
                                    else
                                    {
                                        StringBuilder temp = new StringBuilder();
                                        // Multi-select values are split on commas, and every value
                                        // must appear in the same data row as ANDed LIKE matches.
                                        var tempdata = data.Split(new[] { "," }, StringSplitOptions.None).ToList();

                                        int keyCount = 0;
                                        if (tempdata.Count > 0)
                                            temp.Append(" AND (");
                                        foreach (var t in tempdata)
                                        {
                                            temp.Append(" data LIKE @pfd7" + count + keyCount + (!(bool)CacheController.GetFromCache(CacheItem.IsSqlServer) ? " ESCAPE '\\'" : "") + " AND ");
                                            sqlParameters.Add(DB.NewDBParameter("@pfd7" + count + (keyCount), "%" + (t.Length > 0 ? (bool)CacheController.GetFromCache(CacheItem.IsSqlServer) ? regex.Replace(t, "[$&]") : regex.Replace(t, @"\$&") : "") + "%"));
                                            count += 2;
                                            keyCount++;
                                        }
                                        if (tempdata.Count > 0)
                                        {
                                            temp.Append(')');
                                            // The loop leaves a trailing AND before the closing
                                            // bracket. Removing four characters starting five from
                                            // the end drops "AND ", so " data LIKE @pfd700 AND )"
                                            // becomes " data LIKE @pfd700 )".
                                            temp.Remove(temp.Length - 5, 4);
                                        }

                                        // The value group is tied to the field id test inside one
                                        // subquery, with the id bound to @pfct7 plus count.
                                        agentQuery.Append("htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pfct7" + count + temp + ") ");
                                        sqlParameters.Add(DB.NewDBParameter("@pfct7" + count, id));
                                        count++;
                                    }
                                    break;
                            }

                            // Custom-field rows add their own parameters above; every other type
                            // binds its itemid to @pf plus type plus counter.
                            if (type != "7")
                            {
                                sqlParameters.Add(DB.NewDBParameter("@pf" + type + counter, tablefilters.Rows[d]["itemid"]));
                            }

                            // counter advances only for rows taken into a group, never for rows
                            // left for a later pass.
                            counter++;
                        }

                        // For non-agent users, each type 1 row adds the cached ticket type with
                        // that id, and each type 0 row adds every state that is neither Closed nor
                        // Suspended. Both are ORed into the group being built. count advances
                        // for each one added.
                        if (!user.IsAgent() && i >= int.Parse(type))
                        {
                            if (type == "1")
                            {
                                IEnumerable<KeyValuePair<int, TicketType>> ticketTypes = TicketTypeController.GetClonedCachedTicketTypes().AsEnumerable().Where(ticketType1 => ticketType1.Key == Convert.ToInt32(tablefilters.Rows[d]["itemid"]));
                                List<KeyValuePair<int, TicketType>> ticketTypes2 = ticketTypes.ToList();
                                foreach (var ticketType2 in ticketTypes2)
                                {
                                    if (agentQuery.ToString() != "")
                                    {
                                        agentQuery.Append(" OR ");
                                    }
                                    agentQuery.Append("htblticket.tickettypeid = @pfu" + type + count);
                                    sqlParameters.Add(DB.NewDBParameter("@pfu" + type + count, ticketType2.Value.TicketTypeID));
                                    count++;
                                }
                            }

                            if (type == "0")
                            {
                                IEnumerable<KeyValuePair<int, State>> states = StateController.GetClonedCachedStates().AsEnumerable().Where(state => state.Value.Type != EStateTypes.Closed && state.Value.Type != EStateTypes.Suspended);
                                List<KeyValuePair<int, State>> states2 = states.ToList();
                                foreach (var state in states2)
                                {
                                    if (agentQuery.ToString() != "")
                                    {
                                        agentQuery.Append(" OR ");
                                    }
                                    agentQuery.Append("htblticket.ticketstateid = @pfu" + type + count);
                                    sqlParameters.Add(DB.NewDBParameter("@pfu" + type + count, state.Value.StateID));
                                    count++;
                                }
                            }
                        }
                    }
                }

                // Flushes the last group, which the loop leaves open when no higher-type row
                // follows it.
                if (agentQuery.ToString() != "")
                {
                    queryWhere.Append(" AND (" + agentQuery + ")");
                                    }

                // empty becomes "-1" only when the tab sets none of the relation or SLA options,
                // sets spam, has flagged "0", lists no agents and has no filter rows. Otherwise it
                // stays "0". It is returned after the count.
                string empty = "0";
                if (!(dr["related"].ToString() == "1" || bool.Parse(dr["related"].ToString())
                      || dr["assigned"].ToString() == "1"
                      || bool.Parse(dr["assigned"].ToString())
                      || dr["unassigned"].ToString() == "1"
                      || bool.Parse(dr["unassigned"].ToString())
                      || dr["subscribed"].ToString() == "1"
                      || bool.Parse(dr["subscribed"].ToString())
                      || bool.Parse(dr["slaovertime"].ToString()))
                      && bool.Parse(dr["spam"].ToString()) && dr["flagged"].ToString() == "0"
                      && dr["agents"].ToString() == "" && dr["agents"].ToString() == "" && tablefilters.Rows.Count == 0) empty = "-1";

                if (user.IsAgent() && limitToTeams)
                {
                    // count is passed by reference so team parameters continue the same numbering.
                    // The returned array holds the SQL fragment first and its parameter list
                    // second.
                    object[] obj = GetTeamLimitation(ref count, user, sessionID);

                    queryWhere.Append(obj[0].ToString());

                    sqlParameters = sqlParameters.Concat((List<IDbDataParameter>)obj[1]).ToList();
                }

                // CHECK FOR SEARCHING
                Dictionary<string, DataRow> searchResults = new Dictionary<string, DataRow>();
                if (searching)
                {
                    // For team-limited agents, the search also gets the agent's team ids and each
                    // team's usernames, split from a comma-separated cached string.
                    if (user.IsAgent() && limitToTeams)
                    {
                        Models.Agent agent = AgentController.GetCachedAgent(user.AgentID);
                        Dictionary<int, Models.Team> agentTeams = agent.Teams;
                        foreach (Models.Team team in agentTeams.Values)
                        {
                            teamIds.Add(team.TeamID);

                            string[] teamAgents = CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.AgentsUsernameList, team.TeamID.ToString(), user).Split(',');
                            foreach (string agent2 in teamAgents)
                            {
                                teamUsernames.Add(agent2);
                            }
                        }
                    }

                    searchResults = TicketSearch.GetSearchResults(dr["search"].ToString().Trim(),
                        user.IsAgent(), limitToTeams,
                        teamIds.ToArray(), teamUsernames.ToArray(), user, sessionID);

                    StringBuilder search = new StringBuilder();
                    int localCount = 0;
                    // The search result keys are joined into an IN list, such as ( 12,15,20 ) for
                    // three hits. Outside SQL Server the list stops after 2500 ids.
                    foreach (KeyValuePair<string, DataRow> row in searchResults)
                    {
                        localCount++;
                        if (!(bool)CacheController.GetFromCache(CacheItem.IsSqlServer) && localCount > 2500) break;

                        if (search.Length == 0)
                        {
                            search.Append(" ( ");
                        }
                        else
                        {
                            search.Append(',');
                        }

                        search.Append(row.Key);
                    }
                    if (search.Length != 0)
                    {
                        queryWhere.Append(" AND htblticket.ticketid IN " + search + ")");
                    }
                }
                // END OF CHECK FOR SEARCHING

                sqlParameters.Add(DB.NewDBParameter("@dateto", (!dateToValid) ? DateTime.Now.AddYears(1) : dtValue.AddDays(1).Date.AddSeconds(0)));
                // Every fixed parameter is added even when its condition was left out. A valid end
                // date becomes midnight of the following day so that the whole day counts: 5 March
                // becomes 6 March 00:00. Without valid dates the bounds are a year ahead and 200
                // years back.
                sqlParameters.Add(DB.NewDBParameter("@datefrom", (!dateFromValid) ? DateTime.Now.AddYears(-200) : dfValue.Date));
                sqlParameters.Add(DB.NewDBParameter("@agentid", user.AgentID));
                sqlParameters.Add(DB.NewDBParameter("@userid", user.UserID));
                sqlParameters.Add(DB.NewDBParameter("@lastupdated", defaultDate));

                // Because the spam condition is always present, the clause starts with " WHERE
                // AND ". It is rebuilt from " WHERE " and the tail returned by Strings.Mid,
                // dropping that first AND.
                if (Strings.Left(queryWhere.ToString(), 12) == " WHERE  AND ")
                {
                    string tempQueryWhere = queryWhere.ToString();
                    queryWhere.Clear();
                    queryWhere.Append(" WHERE " + Strings.Mid(tempQueryWhere, 11));
                }

                // Counts over htblticket joined to its team rows and its current history entry.
                // The agent, last-note and client joins are added only when a condition above uses
                // their aliases.
                string query = "SELECT count(htblticket.ticketid) as total FROM htblticket JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid " + ((filteringAgents || usingUnanswered) ? "LEFT JOIN htblagents ON htblticket.agentid = htblagents.agentid " : "") + ((filteringAgents) ? "LEFT JOIN htblusers AS htblusers_1 ON htblagents.userid = htblusers_1.userid  " : "") + (usingUnanswered ? "LEFT JOIN htblagents AS htblagents_lastnote ON htblagents_lastnote.userid = htblticket.userid_lastnote " : "") + (filteringClients ? "LEFT JOIN htblusers ON htblticket.fromuserid = htblusers.userid  " : "") + " JOIN htblhistory ON htblhistory.histid = htblticket.histid";
                // When a search found nothing, the query is skipped and Emsg is just "0".
                // Otherwise it is the count in invariant format, a comma and empty.
                jsReturnObject.Emsg = (!searching || searchResults.Count != 0) ? ((int)DB.ExecuteScalar(query + queryWhere, true, sqlParameters.ToArray())).ToString(CultureInfo.InvariantCulture) + "," + empty : "0";
            }
            catch (Exception ex)
            {
                // Only exceptions whose exact type is not CustomException are written to the log
                // file; all of them become an error result carrying their message.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            return jsReturnObject;
        }
    }
}
