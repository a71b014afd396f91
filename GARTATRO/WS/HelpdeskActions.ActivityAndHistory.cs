/*
 * Ajax handlers of the helpdesk that read ticket history and custom fields from the database and
 * answer with a JsReturnObject serialized to JSON. GetRecentActivity builds an activity feed
 * across tickets, filtered by the user's role. GetTicketHistory lists one ticket's history and
 * totals the minutes spent in work-tracking states. GetTicketCustomFields pairs a ticket type's
 * fields with one ticket's stored values, and GetUpdatedTickets reports which of a list of ticket
 * ids changed after a given time. Each method reads its input from the current request, runs
 * parameterised queries through DB, fills in names, icons and colours from CacheController and
 * puts string arrays into AddedRows. Exceptions raised inside each method's main try block set
 * Error and Emsg instead of escaping.
 */
namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Builds the recent activity list. result is always replaced by a new JsReturnObject, so
        /// whatever the caller passed in is discarded. With returnOnly set, nothing is written to
        /// the response and the caller reads the rows from result. Otherwise the JSON is written
        /// through the current page.
        /// </summary>
        internal static void GetRecentActivity(ref GARTATRO.WS.Exclude.JsReturnObject result, bool returnOnly)
        {
            string[] rowValues;
            object[] queryParts;
            System.Web.HttpContext context;

            string whereClause, top;
            System.Data.IDbDataParameter[] parameters;
            System.Data.DataTable history;
            bool teamView;

            // The current handler must be a Page. The cast throws outside the try if it is not,
            // and the final response is written through this page.
            var page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            context = System.Web.HttpContext.Current;
            result = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                // This 500 cap applies only in the default, non-agent branch. The team and agent
                // branches below replace it with the request's top value.
                top = "500";
                // Team view needs team=1 in the request and a user without the AccessAllTickets
                // permission. A user who holds that permission falls through to the agent or
                // default filter even when asking for the team view.
                teamView = ((context.Request["team"] != null) && (context.Request["team"] == "1") && !User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets));
                // Reads the first row of the helpdesk setup table cached in Application state. Its
                // showpriority flag decides whether priority entries (typeid 3) are listed.
                var showPriority = (bool)((System.Data.DataTable)context.Application["hdsetup"]).Rows[0]["showpriority"];
                // This is the default filter for users who are not agents. It keeps only tickets
                // the user created, entries of the last 14 days, and no typeid 20 or 21. It also
                // keeps only entries whose date equals the newest date of their ticket among
                // entries that are not typeid 6, so each ticket normally contributes only its
                // latest change.
                whereClause = "WHERE (a.fromuserid = @p2) AND (htblhistory.date > GETDATE() - 14) AND htblhistory.typeid <> 20 AND htblhistory.typeid <> 21 AND\r\n                            (htblhistory.date IN (SELECT TOP 1 date FROM htblhistory AS htblhistory_1 WHERE (ticketid = a.ticketid) AND typeid <> 6 ORDER BY date DESC)) ";
                if (teamView)
                {
                    // Team view drops the creator, date and latest-entry limits. It returns every
                    // entry of tickets belonging to a team the agent is in. htblagentteam only
                    // exists in the query when the extra join further down is added.
                    whereClause = "WHERE htblagentteam.agentid = @p1";
                    top = context.Request["top"];
                }
                else if (User.Current().IsAgent())
                {
                    // Agents get the team join, narrowed to tickets they created, are assigned to,
                    // subscribe to, or are related to as a user through htblticketuserrelation.
                    whereClause = "WHERE htblagentteam.agentid = @p1 AND (a.fromuserid = @p2 OR a.agentid = @p1 OR a.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @p1 AND ticketid IS NOT NULL) OR a.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p2 AND ticketid IS NOT NULL))";
                    top = context.Request["top"];
                }

                // The clause is appended after the branch choice, so it applies to all three
                // filters.
                if (!showPriority)
                {
                    whereClause += " AND typeid != 3";
                }

                // An empty top keeps 500. Otherwise the request value is parsed as an integer, and
                // a value that is not a number throws into the catch below. For example, top=50
                // produces SELECT DISTINCT TOP 50.
                int topCount = 500;
                if (top != "")
                {
                    topCount = int.Parse(top);
                }

                // custname and name come back empty and are filled per row from the caches. isnew
                // is 0 when the entry's agent has checked notifications after the entry's date,
                // else 1. For typeid 10, iconcolor depends on action and type: action '0' gives
                // grey; otherwise type below 0 gives blue, below 3 red, below 16 yellow, below 31
                // orange, and anything else purple. So type 20 gives orange. The agent-team join
                // is added only for team view or agents, because only their WHERE clauses refer to
                // htblagentteam.
                queryParts = new object[]{"SELECT DISTINCT TOP ", topCount, " htblhistory.histid, htblhistory.action, htblhistory.userid, htblhistory.ticketid, htblhistory.date, htblhistory.typeid, " +
                    @"
                                    htblhistory.status, htblhistory.reason, htblhistory.ticketstateid, htblhistory.tickettypeid, htblhistory.priority, htblhistory.teamid, htblhistory.agentid, " +
                    @"
                                    htblhistory.assetid, htblhistory.scheduleid, htblhistory.noteid, htblhistory.fieldid, htblhistory.ruleid, htblhistory.userid2, htblhistory.userid3, a.subject, htblspecialrules.name AS rulename,
                                    htblhistory.agentid2, htblhistory.type, '' AS custname, '' AS name, CASE WHEN htblagents.notificationschecked > htblhistory.date THEN 0 ELSE 1 END AS isnew, CASE WHEN htblhistory.typeid = 7 OR htblhistory.typeid = 14 THEN tblAssets.AssetName ELSE '' END AS actionname,
                                    CASE WHEN htblhistory.typeid = 7 OR htblhistory.typeid = 14 THEN tsysAssetTypes.AssetTypeIcon16 
                                    WHEN htblhistory.typeid = 10 THEN (CASE WHEN htblhistory.action = '0' THEN 'grey' WHEN htblhistory.type  < 0 THEN 'blue' 
                                    WHEN htblhistory.type < 3 THEN 'red' WHEN htblhistory.type < 16 THEN 'yellow' WHEN htblhistory.type < 31 THEN 'orange' ELSE 'purple' END) ELSE '' END AS iconcolor
                                    FROM htblhistory                          
                                    INNER JOIN htblticket AS a ON htblhistory.ticketid = a.ticketid INNER JOIN 
                                    htblticketteam ON htblticketteam.ticketid = a.ticketid
                                    LEFT OUTER JOIN htblagents ON htblagents.agentid = htblhistory.agentid
                                    LEFT OUTER JOIN tblAssets ON tblAssets.AssetID = htblhistory.assetid
                                    LEFT OUTER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType
                                    LEFT OUTER JOIN htblspecialrules ON htblspecialrules.ruleid = htblhistory.ruleid ",
                        ((teamView || User.Current().IsAgent()) ? "INNER JOIN htblticketteam AS htblticketteam_2 ON htblticketteam_2.ticketid = htblhistory.ticketid INNER JOIN htblagentteam ON htblagentteam.teamid = htblticketteam_2.teamid " : " "), whereClause, " ORDER BY htblhistory.histid DESC, actionname DESC"
                    };
                string query = string.Concat(queryParts);
                bool option = true;
                parameters = new System.Data.IDbDataParameter[2];
                // @p1 is the agent id, or "0" for users who are not agents. The default WHERE
                // clause uses only @p2, so that placeholder value is never compared.
                parameters[0] = DB.NewDBParameter("@p1", (!User.Current().IsAgent() ? "0" : User.Current().AgentID.ToString()));
                parameters[1] = DB.NewDBParameter("@p2", User.Current().UserID);
                history = DB.ExecuteDataset(query, option, parameters);
                // The first pass hands every row's userid to the client cache update before any
                // name is read in the second pass. The (int) cast requires userid to be a non-null
                // integer.
                foreach (System.Data.DataRow userRow in history.Rows)
                {
                    GARTATRO.Controllers.CacheController.UpdateCacheItem(GARTATRO.Enums.CacheItem.Client, (int)userRow["userid"], false);
                }

                foreach (System.Data.DataRow row in history.Rows)
                {
                    // The display name of the entry's user comes from the client cache, not from
                    // the query.
                    row["name"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Client, GARTATRO.Enums.TranslationAttribute.Name, row["userid"].ToString());
                    // For custom-field entries (typeid 16, 17 and 18), custname holds the field's
                    // cached name, which the switch below copies into actionname.
                    if (((row["typeid"].ToString() == "16") || (row["typeid"].ToString() == "17")) || (row["typeid"].ToString() == "18"))
                    {
                        row["custname"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.HDCustomField, GARTATRO.Enums.TranslationAttribute.Name, row["fieldid"].ToString());
                    }

                    // Each case picks the id column that matches the entry type and looks up its
                    // cached name. Rows that match no case keep the SQL value of actionname: the
                    // asset name for typeid 7 and 14, or empty otherwise.
                    switch (row["typeid"].ToString())
                    {
                        case "1":
                        case "30":
                            row["actionname"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Name, row["ticketstateid"].ToString());
                            break;
                        case "2":
                            row["actionname"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, row["tickettypeid"].ToString());
                            break;
                        case "3":
                            row["actionname"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Priority, GARTATRO.Enums.TranslationAttribute.Name, row["priority"].ToString());
                            break;
                        case "4":
                            row["actionname"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Team, GARTATRO.Enums.TranslationAttribute.Name, row["teamid"].ToString());
                            break;
                        case "6":
                            try
                            {
                                // For typeid 6, action holds a timestamp in yyyy-MM-dd
                                // HH:mm:ss.fff form. It is redisplayed in the user's
                                // DateFormatTime. If parsing fails, the exception is swallowed and
                                // actionname keeps its SQL value.
                                row["actionname"] = System.DateTime.ParseExact(row["action"].ToString(), "yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture).ToString(User.Current().DateFormatTime, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                            }

                            break;
                        case "35":
                            // typeid 35 names the agent in agentid, while the group below uses
                            // agentid2.
                            row["actionname"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Agent, GARTATRO.Enums.TranslationAttribute.Name, row["agentid"].ToString());
                            break;
                        case "5":
                        case "31":
                        case "32":
                        case "33":
                        case "34":
                            row["actionname"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Agent, GARTATRO.Enums.TranslationAttribute.Name, row["agentid2"].ToString());
                            break;
                        case "16":
                        case "17":
                        case "18":
                            row["actionname"] = row["custname"].ToString();
                            break;
                        case "19":
                            row["actionname"] = row["rulename"].ToString();
                            break;
                        case "25":
                        case "36":
                        case "37":
                        case "45":
                            // These types name the user in userid3.
                            row["actionname"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Client, GARTATRO.Enums.TranslationAttribute.Name, row["userid3"].ToString());
                            break;
                        case "50":
                            row["actionname"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Name, row["ticketstateid"].ToString());
                            break;
                    }

                    // The second switch overwrites iconcolor. State entries get the state style,
                    // types get their icon, priorities and teams get their colour. Types 36, 37,
                    // 40, 41 and 45 put the cached name of userid2 into this column instead of a
                    // colour. All other rows keep the SQL value: the asset icon or the typeid 10
                    // colour.
                    switch (row["typeid"].ToString())
                    {
                        case "1":
                        case "30":
                            row["iconcolor"] = GetTicketStateStyle(row["ticketstateid"].ToString());
                            break;
                        case "2":
                            row["iconcolor"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Icon, row["tickettypeid"].ToString());
                            break;
                        case "3":
                            row["iconcolor"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Priority, GARTATRO.Enums.TranslationAttribute.Color, row["priority"].ToString());
                            break;
                        case "4":
                            row["iconcolor"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Team, GARTATRO.Enums.TranslationAttribute.Color, row["teamid"].ToString());
                            break;
                        case "36":
                        case "37":
                        case "40":
                        case "41":
                        case "45":
                            row["iconcolor"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Client, GARTATRO.Enums.TranslationAttribute.Name, row["userid2"].ToString());
                            break;
                        case "50":
                            row["iconcolor"] = GetTicketStateStyle(row["ticketstateid"].ToString());
                            break;
                    }

                    // Each AddedRows entry has 13 columns in this fixed order. Text that can hold
                    // names or free input is HTML-encoded, while ids, typeid, status, type and the
                    // isnew flag are passed as they are. The date is formatted with the user's
                    // DateFormatTime pattern under the invariant culture.
                    rowValues = new[]{row["typeid"].ToString(), System.Web.HttpUtility.HtmlEncode(row["name"].ToString()), ((System.DateTime)row["date"]).ToString(User.Current().DateFormatTime, System.Globalization.CultureInfo.InvariantCulture),
                        System.Web.HttpUtility.HtmlEncode(row["actionname"].ToString()), System.Web.HttpUtility.HtmlEncode(row["iconcolor"].ToString()), System.Web.HttpUtility.HtmlEncode(row["reason"].ToString()), row["status"].ToString(), System.Web.HttpUtility.HtmlEncode(row["action"].ToString()),
                        row["type"].ToString(), row["ticketid"].ToString(), System.Web.HttpUtility.HtmlEncode(row["subject"].ToString()), row["userid"].ToString(), row["isnew"].ToString()};
                    result.AddedRows.Add(rowValues);
                }
            }
            catch (System.Exception ex)
            {
                // The comparison is on the exact type, so only CustomException itself skips the
                // log file; subclasses are still logged. Every exception ends as an error result.
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }

                result.Error = true;
                result.Emsg = ex.Message;
            }

            if (!returnOnly)
            {
                page.Response.Write(result.GetJson());
            }
        }

        /// <summary>
        /// Returns every visible history entry of the ticket given in the request's tid. Emsg
        /// carries the minutes the ticket has spent in states tracked as work, not an error text,
        /// unless Error is set.
        /// </summary>
        private static void GetTicketHistory()
        {
            System.Data.DataRow row;
            string[] rowValues;
            System.Data.DataTable stateHistory;
            GARTATRO.WS.Exclude.JsReturnObject result = new GARTATRO.WS.Exclude.JsReturnObject();
            int index;
            System.Data.IDbDataParameter[] parameters;
            int rowIndex;
            System.Web.HttpContext context;
            System.DateTime previousDate;
            var page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            context = System.Web.HttpContext.Current;
            string sortOrder;
            System.Data.DataTable history;
            System.Data.IDbDataParameter[] stateParameters;
            // The access check and the int.Parse of tid run before the try. A tid that is not a
            // number therefore throws out of the method rather than into result.
            bool hasAccess = GARTATRO.Controllers.TicketController.HasTicketAccess(int.Parse(context.Request["tid"]), false);
            if (!hasAccess)
            {
                // Response.End stops the request here, so a user without access receives no rows.
                page.Response.End();
            }

            try
            {
                // The user's sort setting orders both histid and the actionname tiebreaker.
                sortOrder = User.Current().SortAscending ? "ASC" : "DESC";
                // For typeid 30 and 13, action is replaced by the noteid as text. actionname is
                // chosen in SQL from the joined agent, asset, custom field, rule or user names.
                // For typeid 11 and 12, iconcolor carries the noteid. Entries whose note has
                // notetype 2 are hidden unless the current agent has a team that serves the ticket
                // type, is assigned to the ticket, subscribes to it, is in one of its teams, or
                // @showall is 1.
                string query = "SELECT DISTINCT htblhistory.histid, CASE WHEN htblhistory.typeid = 30 OR htblhistory.typeid = 13 THEN convert(nvarchar(255), htblhistory.noteid) ELSE htblhistory.action END AS action, htblhistory.userid, htblhistory.ticketid, htblhistory.date, htblhistory.typeid, " +
                    @"
                                    htblhistory.status, htblhistory.reason, htblhistory.ticketstateid, htblhistory.tickettypeid, htblhistory.priority, htblhistory.teamid, htblhistory.agentid, 
                                    htblhistory.assetid, htblhistory.scheduleid, htblhistory.noteid, htblhistory.fieldid, htblhistory.ruleid, htblhistory.userid2, htblhistory.userid3, 
                                    htblhistory.agentid2, htblhistory.type, htblusers.name, CASE WHEN htblhistory.typeid = 5 OR htblhistory.typeid = 31 OR htblhistory.typeid = 32 OR htblhistory.typeid = 33 OR htblhistory.typeid = 34 OR htblhistory.typeid = 35 THEN htblusers_ag2.name
                                    WHEN htblhistory.typeid = 7 OR htblhistory.typeid = 14 THEN tblAssets.AssetName 
                                    WHEN htblhistory.typeid = 16 OR htblhistory.typeid = 17 OR htblhistory.typeid = 18 THEN htblcustomfields.name
                                    WHEN htblhistory.typeid = 19 THEN htblspecialrules.name
                                    WHEN htblhistory.typeid = 25 OR htblhistory.typeid = 36 OR htblhistory.typeid = 37 OR htblhistory.typeid = 45 THEN htblusers_3.name
                                    ELSE '' END AS actionname, CASE WHEN htblhistory.typeid = 7 OR htblhistory.typeid = 14 THEN tsysAssetTypes.AssetTypeIcon16 
                                    WHEN htblhistory.typeid = 10 THEN (CASE WHEN htblhistory.action = '0' THEN 'grey' WHEN htblhistory.type < 0 THEN 'blue' WHEN htblhistory.type < 3 THEN 'red' WHEN htblhistory.type < 16 THEN 'yellow' WHEN htblhistory.type < 31 THEN 'orange' ELSE 'purple' END)                                    
                                    WHEN htblhistory.typeid = 36 OR htblhistory.typeid = 40  OR htblhistory.typeid = 41 OR htblhistory.typeid = 37 OR htblhistory.typeid = 45 THEN htblusers_2.name
                                    WHEN htblhistory.typeid = 11 OR htblhistory.typeid = 12 THEN convert(nvarchar(255), htblhistory.noteid) ELSE '' END AS iconcolor, htblhistory.newvalue, htblcustomfields.type AS cftype
                                    FROM htblhistory
                                    JOIN htblticket ON htblticket.ticketid = htblhistory.ticketid
                                    LEFT JOIN htblagents ON htblagents.agentid = htblhistory.agentid
                                    LEFT JOIN htblusers AS htblusers_ag ON htblusers_ag.userid = htblagents.userid
                                    LEFT JOIN htblagents AS htblagents_2 ON htblagents_2.agentid = htblhistory.agentid2
                                    LEFT JOIN htblusers AS htblusers_ag2 ON htblusers_ag2.userid = htblagents_2.userid
                                    LEFT JOIN htblusers ON htblusers.userid = htblhistory.userid
                                    LEFT JOIN htblusers AS htblusers_2 ON htblusers_2.userid = htblhistory.userid2
                                    LEFT JOIN htblusers AS htblusers_3 ON htblusers_3.userid = htblhistory.userid3
                                    LEFT JOIN tblAssets ON tblAssets.AssetID = htblhistory.assetid
                                    LEFT JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType
                                    LEFT JOIN htblcustomfields ON htblcustomfields.fieldid = htblhistory.fieldid
                                    LEFT JOIN htblspecialrules ON htblspecialrules.ruleid = htblhistory.ruleid
                                    LEFT JOIN htblnotes ON htblnotes.noteid = htblhistory.noteid
                                    LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                                    WHERE (htblhistory.ticketid = @tid) 
                                    AND (htblnotes.notetype <> 2 OR htblnotes.notetype IS NULL
                                        or htblticket.tickettypeid in (select distinct htbltickettypeteams.tickettypeid from htblagentteam JOIN htbltickettypeteams ON htbltickettypeteams.teamid = htblagentteam.teamid WHERE htblagentteam.agentid = @CurrentAgentID)
                                        or htblticket.agentid = @CurrentAgentID 
                                        or htblticket.ticketid in (select ticketid from htblticketsubscribers where agentid=@CurrentAgentID)
                                        or htblticketteam.teamid in (select teamid from htblagentteam where agentid=@CurrentAgentID)
                                        or @showall = 1)
                                    ORDER BY htblhistory.histid " + sortOrder + ", actionname " + sortOrder;
                bool option = true;
                parameters = new System.Data.IDbDataParameter[4];
                parameters[0] = DB.NewDBParameter("@tid", context.Request["tid"]);
                parameters[1] = DB.NewDBParameter("@CurrentAgentID", User.Current().AgentID);
                parameters[2] = DB.NewDBParameter("@CurrentUserID", User.Current().UserID);
                // @showall is true only for agents that hold AccessAllTickets.
                parameters[3] = DB.NewDBParameter("@showall", (User.Current().IsAgent() && User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets)));
                history = DB.ExecuteDataset(query, option, parameters);
                for (rowIndex = 0; rowIndex < history.Rows.Count; rowIndex++)
                {
                    row = history.Rows[rowIndex];
                    // Custom field values are HTML only once FormatFieldValue has encoded them; a field that no longer exists has no type and its values stay plain text.
                    bool fieldValuesFormatted = false;
                    // If any lookup or format step below throws, the row keeps its SQL values and
                    // fieldValuesFormatted stays false, so every column of that row is
                    // HTML-encoded.
                    try
                    {
                        switch (row["typeid"].ToString())
                        {
                            // These cases override the SQL actionname and iconcolor with cached
                            // names, icons, colours and state styles.
                            case "1":
                            case "30":
                                row["actionname"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Name, row["ticketstateid"].ToString());
                                row["iconcolor"] = GetTicketStateStyle(row["ticketstateid"].ToString());
                                break;

                            case "2":
                                row["actionname"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, row["tickettypeid"].ToString());
                                row["iconcolor"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Icon, row["tickettypeid"].ToString());
                                break;

                            case "3":
                                row["actionname"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Priority, GARTATRO.Enums.TranslationAttribute.Name, row["priority"].ToString());
                                row["iconcolor"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Priority, GARTATRO.Enums.TranslationAttribute.Color, row["priority"].ToString());
                                break;

                            case "4":
                                row["actionname"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Team, GARTATRO.Enums.TranslationAttribute.Name, row["teamid"].ToString());
                                row["iconcolor"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Team, GARTATRO.Enums.TranslationAttribute.Color, row["teamid"].ToString());
                                break;

                            case "6":
                                try
                                {
                                    row["actionname"] = System.DateTime.ParseExact(row["action"].ToString(), "yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture).ToString(User.Current().DateFormatTime, System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                }

                                break;

                            case "50":
                                row["actionname"] = GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Name, row["ticketstateid"].ToString());
                                row["iconcolor"] = GetTicketStateStyle(row["ticketstateid"].ToString());
                                break;

                            case "23":
                                // For typeid 23, action holds an event id, and the cached event's
                                // title becomes the action name.
                                row["actionname"] = GARTATRO.Controllers.EventController.GetCachedEvent(int.Parse(row["action"].ToString())).Title;
                                break;

                            case "16":
                            case "18":
                                // typeid 16 and 18 format newvalue here, and typeid 17 and 18
                                // format action below, so typeid 18 formats both.
                                row["newvalue"] = FormatFieldValue((GARTATRO.Enums.CustomFieldType)row["cftype"], row["newvalue"].ToString());
                                break;
                        }

                        if (((row["typeid"].ToString() == "18") || (row["typeid"].ToString() == "17")))
                        {
                            row["action"] = FormatFieldValue((GARTATRO.Enums.CustomFieldType)row["cftype"], row["action"].ToString());
                        }

                        // This line is reached only when no step above has thrown.
                        fieldValuesFormatted = true;
                    }
                    catch
                    {
                    }

                    // Each row has 10 columns. action (typeid 17 and 18) and newvalue (typeid 16
                    // and 18) are passed unencoded only when FormatFieldValue produced them. Every
                    // other text column, including status and type, is HTML-encoded.
                    rowValues = new[]{row["typeid"].ToString(), System.Web.HttpUtility.HtmlEncode(row["name"].ToString()), ((System.DateTime)row["date"]).ToString(User.Current().DateFormatTime, System.Globalization.CultureInfo.InvariantCulture),
                        System.Web.HttpUtility.HtmlEncode(row["actionname"].ToString()), System.Web.HttpUtility.HtmlEncode(row["iconcolor"].ToString()),
                        System.Web.HttpUtility.HtmlEncode(row["reason"].ToString()), System.Web.HttpUtility.HtmlEncode(row["status"].ToString()), (fieldValuesFormatted && (row["typeid"].ToString() == "18" || row["typeid"].ToString() == "17") ? row["action"].ToString() : System.Web.HttpUtility.HtmlEncode(row["action"].ToString())), System.Web.HttpUtility.HtmlEncode(row["type"].ToString()), (fieldValuesFormatted && (row["typeid"].ToString() == "16" || row["typeid"].ToString() == "18") ? row["newvalue"].ToString() : System.Web.HttpUtility.HtmlEncode(row["newvalue"].ToString()))};
                    result.AddedRows.Add(rowValues);
                }

                // Time in work-tracking states is measured between consecutive state-related
                // entries of the ticket.
                System.TimeSpan workTime;
                try
                {
                    // Selects entries of typeid 1, 13, 30 and 31 in date order, joined to their
                    // state's trackaswork flag. datenow is the database server's current time, so
                    // the open interval is measured on the same clock as the stored dates.
                    string stateQuery = "SELECT htblhistory.date, htblhistory.ticketstateid, htblticketstates.trackaswork, GETDATE() AS datenow FROM htblhistory INNER JOIN htblticketstates ON htblticketstates.ticketstateid = htblhistory.ticketstateid WHERE (htblhistory.ticketid = @p1) AND (htblhistory.typeid = 1 OR htblhistory.typeid = 13 OR htblhistory.typeid = 30 OR htblhistory.typeid = 31) ORDER BY htblhistory.date ASC";
                    bool stateOption = true;
                    stateParameters = new System.Data.IDbDataParameter[1];
                    stateParameters[0] = DB.NewDBParameter("@p1", context.Request["tid"]);
                    stateHistory = DB.ExecuteDataset(stateQuery, stateOption, stateParameters);
                    // With no matching rows, Rows[0] throws and the catch reports 0 minutes.
                    previousDate = (System.DateTime)stateHistory.Rows[0]["date"];
                    workTime = new System.TimeSpan(0);
                    // Each gap between one entry and the next counts only if the earlier entry's
                    // state tracks work. For example, entries at minute 0 (work), 60 (not work)
                    // and 150 (work), with now at minute 180, give 60 plus the open interval
                    // below.
                    for (index = 1; index < stateHistory.Rows.Count; index++)
                    {
                        if (bool.Parse(stateHistory.Rows[index - 1]["trackaswork"].ToString()))
                        {
                            workTime = workTime.Add(((System.DateTime)stateHistory.Rows[index]["date"]).Subtract(previousDate));
                        }

                        previousDate = (System.DateTime)stateHistory.Rows[index]["date"];
                    }

                    // The last state is still current, so when it tracks work the time up to
                    // datenow is added. In the example that adds 30, for a total of 90 minutes.
                    if (bool.Parse(stateHistory.Rows[stateHistory.Rows.Count - 1]["trackaswork"].ToString()))
                    {
                        workTime = workTime.Add(((System.DateTime)stateHistory.Rows[0]["datenow"]).Subtract(previousDate));
                    }

                    // TotalMinutes is a double and may have a fraction. It is turned into text
                    // with the server's current culture.
                    result.Emsg = workTime.TotalMinutes.ToString();
                }
                catch
                {
                    // Any failure in the calculation, such as no state entries or an unparsable
                    // trackaswork, reports 0 instead of an error.
                    result.Emsg = "0";
                }
            }
            catch (System.Exception ex)
            {
                // Unlike GetRecentActivity, every exception type is logged here.
                ErrorLogging.LogToFile(ex, "");
                result.Error = true;
                result.Emsg = ex.Message;
            }

            page.Response.Write(result.GetJson());
        }

        /// <summary>
        /// Here tid is the ticket type id and tick is the ticket id. The method lists the type's
        /// fields, each with the value stored for that ticket.
        /// </summary>
        private static void GetTicketCustomFields()
        {
            System.Data.DataRow field;
            string[] rowValues;
            GARTATRO.WS.Exclude.JsReturnObject result = new GARTATRO.WS.Exclude.JsReturnObject();
            System.Collections.IEnumerator enumerator;
            System.Web.HttpContext context;
            string value;
            System.Data.IDbDataParameter[] typeParameters, ticketParameters;
            System.IDisposable disposable;
            var page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            context = System.Web.HttpContext.Current;
            try
            {
                int ticketTypeId = int.Parse(context.Request["tid"]);
                int ticketId = int.Parse(context.Request["tick"]);
                // Only fields with linked = 0 are listed, in the type's orderindex order.
                string fieldQuery = "SELECT htbltickettypecustomfield.tickettypecustomfieldid, htbltickettypecustomfield.fieldid, htblcustomfields.name, htblcustomfields.type, htblcustomfields.labeltext, htblcustomfields.editable, htbltickettypecustomfield.requiredoncreation, htbltickettypecustomfield.requiredonclosing, htbltickettypecustomfield.agentonly " +
                    @"
                                        FROM htbltickettypecustomfield INNER JOIN htblcustomfields ON 
                                        htbltickettypecustomfield.fieldid = htblcustomfields.fieldid WHERE htbltickettypecustomfield.tickettypeid = @tid AND htbltickettypecustomfield.linked = 0 ORDER BY htbltickettypecustomfield.orderindex ASC";
                typeParameters = new System.Data.IDbDataParameter[1];
                typeParameters[0] = DB.NewDBParameter("@tid", ticketTypeId);
                var fields = DB.ExecuteDataset(fieldQuery, typeParameters);
                // Reads the ticket's stored values together with their ticket-type field id, which
                // is the key used to match them to the fields below.
                string valueQuery = "SELECT htbltickettypecustomfield.tickettypecustomfieldid, htblticketcustomfield.data, htblticketcustomfield.fieldid, htblcustomfields.type, htblcustomfieldvalues.color, htblcustomfieldvalues.color2, 0 AS sortorder FROM htblticketcustomfield " +
                    @"
						JOIN htbltickettypecustomfield ON htbltickettypecustomfield.tickettypecustomfieldid = htblticketcustomfield.tickettypefieldid 
						JOIN htblcustomfields ON htblcustomfields.fieldid = htbltickettypecustomfield.fieldid 
						LEFT OUTER JOIN htblcustomfieldvalues ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid AND htblticketcustomfield.data = htblcustomfieldvalues.value
                                        WHERE (htblticketcustomfield.ticketid = @tid)";
                ticketParameters = new System.Data.IDbDataParameter[1];
                ticketParameters[0] = DB.NewDBParameter("@tid", ticketId);
                var values = DB.ExecuteDataset(valueQuery, ticketParameters);
                // The explicit enumerator with Dispose in the finally block behaves like a foreach
                // over the field rows.
                enumerator = fields.Rows.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        field = (System.Data.DataRow)enumerator.Current;
                        // Fields marked agentonly are hidden from users who are not agents.
                        // bool.Parse reads the flag from its text form.
                        if (User.Current().IsAgent() || !bool.Parse(field["agentonly"].ToString()))
                        {
                            value = "";
                            // A linear search over all stored values. The first value with the
                            // same tickettypecustomfieldid wins, and a field with no stored value
                            // is sent with an empty value.
                            foreach (System.Data.DataRow valueRow in values.Rows)
                            {
                                if (valueRow["tickettypecustomfieldid"].ToString() == field["tickettypecustomfieldid"].ToString())
                                {
                                    value = valueRow["data"].ToString();
                                    break;
                                }
                            }

                            // Each row has 8 columns. The field name and label come from the
                            // custom-field cache rather than from the query's name and labeltext
                            // columns.
                            rowValues = new[]{field["tickettypecustomfieldid"].ToString(), GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.HDCustomField, GARTATRO.Enums.TranslationAttribute.Name, field["fieldid"].ToString()),
                                field["type"].ToString(), GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.HDCustomField, GARTATRO.Enums.TranslationAttribute.LabelText, field["fieldid"].ToString()),
                                field["editable"].ToString(), value, field["requiredoncreation"].ToString(), field["requiredonclosing"].ToString()};
                            result.AddedRows.Add(rowValues);
                        }
                    }
                }
                finally
                {
                    disposable = enumerator as System.IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                result.Error = true;
                result.Emsg = ex.Message;
            }

            page.Response.Write(result.GetJson());
        }

        /// <summary>
        /// Takes a comma-separated list of ticket ids in ids and a time in loaded. It returns, one
        /// per row, the ids of tickets updated after that time that are not marked as spam. For ids
        /// "12,null,15" where only 15 changed, AddedRows becomes [["15"]].
        /// </summary>
        private static void GetUpdatedTickets()
        {
            GARTATRO.WS.Exclude.JsReturnObject result = new GARTATRO.WS.Exclude.JsReturnObject();
            System.Data.IDbDataParameter[] parameters;
            System.Web.HttpContext context;
            char[] separators;
            string[] rowValues;
            var page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            context = System.Web.HttpContext.Current;
            try
            {
                string ids = context.Request["ids"];
                separators = new[]{','};
                // A missing ids parameter makes Split throw, which ends in an error result.
                string[] idList = ids.Split(separators);
                // loaded is parsed with the server's current culture, so its text format must
                // match that culture.
                System.DateTime loaded = System.DateTime.Parse(context.Request["loaded"]);
                foreach (string id in idList)
                {
                    // The literal text null is skipped, so no query runs for it.
                    if (id != "null")
                    {
                        string query = "SELECT ticketid FROM htblticket WHERE ticketid=@p1 AND updated > @p2 AND spam <> 1";
                        bool option = true;
                        parameters = new System.Data.IDbDataParameter[2];
                        parameters[0] = DB.NewDBParameter("@p1", id);
                        parameters[1] = DB.NewDBParameter("@p2", loaded);
                        // One query runs per id, so the number of database calls grows with the
                        // length of the list.
                        System.Data.DataTable updated = DB.ExecuteDataset(query, option, parameters);
                        if (updated.Rows.Count > 0)
                        {
                            rowValues = new[]{id};
                            result.AddedRows.Add(rowValues);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                result.Error = true;
                result.Emsg = ex.Message;
            }

            page.Response.Write(result.GetJson());
        }
    }
}
