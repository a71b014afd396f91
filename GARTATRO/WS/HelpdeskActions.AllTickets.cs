/*
 * Builds the helpdesk ticket list for one request and returns it as a JsReturnObject. The filter
 * comes either from a saved filter tab kept in session, on first run, or from request values. Both
 * paths grow one SQL WHERE string and the shared pronly list, where every clause starts with " AND
 * " and each parameter gets a counter-numbered name. Team limits and optional TicketSearch hits
 * then narrow the result. Rows are paged in memory and turned into positional string arrays. The
 * total goes into Emsg and the user's filter cache, and the JSON is written to the response except
 * on first run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using Vereyon.Web;
using System.Drawing;
using System.Net.Mail;
using System.Security.Principal;
using System.Web.Script.Serialization;
using Lucene.Net.QueryParsers;
using System.Linq;
using GARTATRO.Models;
using System.DirectoryServices.Protocols;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web.SessionState;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Returns one page of tickets, or only their count when countonly is set. With update,
        /// only rows that changed since the client's lastupdated value, or that the client does not
        /// yet hold in currenttickets, are resent, and ErrorType lists the ids the client should
        /// drop. With firstrun, the filter is read from the session tab keyed by filterid and
        /// nothing is written to the response. filterid also keys the cached ticket total through
        /// SetFilterAmount.
        /// </summary>
        public static Exclude.JsReturnObject AllTickets(bool update, bool firstrun = false, int filterid = 0, bool countonly = false)
        {
            // jsro fields carry more than their names suggest. Emsg holds
            // "total,currentAgentsUIds" on success, and ErrorType holds the dropped ticket ids, or
            // "known" for the too-large-result message.
            Exclude.JsReturnObject jsro = new Exclude.JsReturnObject();

            System.Web.HttpContext lscontext = HttpContext.Current;
            // This cast runs before the try block, so a handler that is not a Page throws straight
            // to the caller instead of being logged.
            Page lspage = (Page)HttpContext.Current.Handler;
            JavaScriptSerializer serializer = new JavaScriptSerializer();

            // For an agent this is true only when the agent lacks AccessAllTickets. Non-agents
            // always get true. A true value later adds the team limitation and passes the agent's
            // teams and banned categories to the search.
            var agentpermitted = User.Current().IsAgent() ? !User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets) : true;
            var filterHasBeenSaved = false;

            // Picks the characters that act as LIKE wildcards so user text can be matched
            // literally. On SQL Server each of _, % and [ is wrapped in brackets, so "50%" becomes
            // "50[%]". Elsewhere only % is matched, and it is prefixed with a backslash to pair
            // with ESCAPE '\', giving "50\%".
            Regex containsSpecialSearchCharRegex = ((Boolean)HttpContext.Current.Application["IsSqlServer"]) ? new Regex(@"[_%\[]") : new Regex(@"[%]");

            try
            {
                // Left null and filled on first use through the ?? assignment further down, so the
                // predicate is built once per call.
                Func<KeyValuePair<int, HDCustomField>, bool> whereHDCustomField = null;

                DateTime dateFrom = default(DateTime);
                // These flags do two jobs. In the saved-tab path they add separate date clauses.
                // In the request path they switch on the combined range clause. In both paths they
                // decide whether @datefrom and @dateto get the real dates or the wide defaults.
                bool dateFromFromRequest = false;
                DateTime dateTo = default(DateTime);
                bool dateToFromRequest = false;
                String sqlGetColumns;
                // Invariant: every clause appended to where begins with " AND ", and a leading "
                // WHERE  AND " is collapsed just before the query runs.
                String where = "";
                // pronly collects every parameter referenced in where, join or searchWhere.
                // plCount numbers the @pusr and @p names, and further numbers are consumed by the
                // team limitation, so each name stays distinct within one query.
                List<IDbDataParameter> pronly = new List<IDbDataParameter>();
                int plCount = 0;
                // Holds one deserialized dictionary per filter type in the request path. Keys are
                // ids or names, and for custom fields the key is the field id and the value is the
                // text to match.
                Dictionary<FilterType, Dictionary<String, String>> filters = new Dictionary<FilterType, Dictionary<String, String>>();
                // In the saved-tab path this receives a copy of the tab's filter rows, each with a
                // "type" and an "itemid" column.
                DataTable filterSelection = new DataTable();

                // startRow is zero-based and derived from the one-based page number. top is the
                // page size, and the slicing happens in memory after the query.
                int startRow = 0;
                int top = 0;
                // Sent as the second half of Emsg. It stays "0" unless every filter option is at
                // its default, in which case it becomes "-1".
                String currentAgentsUIds = "0";

                List<string> agents = new List<string>();
                List<string> clients = new List<string>();

                Dictionary<int, DataRow> _HDCustomFields = new Dictionary<int, DataRow>();
                // A row from a throwaway table so oRow is never null. The request path only reads
                // it when a saved tab was loaded.
                DataRow oRow = new DataTable().NewRow();
                // These flags decide which optional joins are added, because the agent, client and
                // unanswered clauses reference htblusers_1, htblusers and htblagents_lastnote.
                bool hasAgentsFilter = false;
                bool hasClientsFilter = false;
                bool hasUnansweredFilter = false;

                // Filled only for restricted agents who search. They are handed to
                // TicketSearch.Search to narrow full-text hits.
                List<int> teams = new List<int>();
                List<string> bannedCategoryIds = new List<string>();

                // A cloned copy of the custom field definitions, used to look up each filtered
                // field's type (date, date-time, multi-select).
                var dbHDCustomFields = GARTATRO.Controllers.HDCustomFieldController.GetClonedCachedCustomFields();
                // Ids of custom fields to include as columns, kept only if the field exists in the
                // cache. They are matched later against the displayable fields.
                List<string> withHDCustomFields = new List<string>();
                // Full-text hits keyed by ticket id as a string. The same keys are later used to
                // fetch each row's highlight data.
                Dictionary<String, System.Data.DataRow> Search_Tickets_data = new Dictionary<string, System.Data.DataRow>();

                // The per-session TabsLock guards Session["filtertabs"] while the saved tab is
                // read and copied.
                object tabsLock = null;
                bool tabsLockTaken = false;
                try
                {
                    // A session id missing from the cached WebUsers dictionary makes this indexer
                    // throw. The exception reaches the outer catch and the call returns with Error
                    // set.
                    tabsLock = ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[lscontext.Session.SessionID].TabsLock;
                    Monitor.Enter(tabsLock, ref tabsLockTaken);

                    // A saved-tab load counts as a saved filter, so sort and order are also read
                    // from the tab row further down.
                    if (firstrun)
                    {
                        filterHasBeenSaved = true;
                        _HDCustomFields = (Dictionary<int, DataRow>)lscontext.Session["filtertabs"];
                        // An unknown tab id falls back to tab 0. If tab 0 is also absent, the next
                        // indexer throws.
                        if (!_HDCustomFields.ContainsKey(filterid))
                        {
                            filterid = 0;
                        }
                        // Copies the tab's values into a new detached row. The rest of the method
                        // can then read them after the lock is released, without depending on
                        // later edits to the stored row.
                        oRow = _HDCustomFields[filterid].Table.NewRow();
                        oRow.ItemArray = ((object[])((_HDCustomFields[filterid]).ItemArray.Clone()));
                    }
                    else if (lscontext.Request["fid"] != null)
                    {
                        // A value that fails to parse sets filterid to 0, since TryParse writes 0
                        // on failure.
                        Int32.TryParse(lscontext.Request["fid"], out filterid);
                    }
                }
                finally
                {
                    if (tabsLockTaken)
                    {
                        Monitor.Exit(tabsLock);
                    }
                }
                // Default for @lastupdated. Set to the client's lastupdated on update, so the
                // needsupdate column is 1 only for tickets updated after that moment.
                DateTime emptyDate = new DateTime(1900, 1, 1);
                // Any non-empty search text turns on full-text search. A null request value also
                // compares unequal to "", so only an explicit empty value turns it off.
                var use_search = firstrun ? (oRow["search"].ToString() != "" ? true : false) : (lscontext.Request["search"] != "" ? true : false);

                if (firstrun)
                {
                    // Both branches start the column text the same way. The columns are appended
                    // later only when rows, not a count, are wanted.
                    sqlGetColumns = "SELECT ";

                    where = "";
                    where += " WHERE ";

                    // The saved tab stores dates as text. A value DateTime.TryParse cannot read
                    // leaves its flag false, so no clause is added and the wide default fills that
                    // parameter.
                    dateFromFromRequest = DateTime.TryParse(oRow["datefrom"].ToString(), out dateFrom);
                    dateToFromRequest = DateTime.TryParse(oRow["dateto"].ToString(), out dateTo);
                    if (dateFromFromRequest)
                    {
                        where += " AND htblticket.[date] >= @datefrom";
                    }
                    if (dateToFromRequest)
                    {
                        where += " AND htblticket.[date] <= @dateto";
                    }
                    // Non-agents only see tickets they raised or are linked to through
                    // htblticketuserrelation.
                    if (!User.Current().IsAgent())
                    {
                        where += " AND (htblticket.fromuserid=@userid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @userid))";
                    }

                    // Gathers the related, assigned, unassigned and subscribed options into one OR
                    // group. With assigned and unassigned both set, this yields " AND
                    // (htblticket.agentid = @agentid  OR htblticket.agentid IS NULL OR
                    // htblticket.agentid = '0')".
                    var logic = "";
                    // Each flag accepts "1", or any text bool.Parse reads such as "True". Other
                    // text, including "0" or an empty value, makes bool.Parse throw into the outer
                    // catch.
                    if (oRow["related"].ToString() == "1" || bool.Parse(oRow["related"].ToString()))
                    {
                        logic = logic + (logic == "" ? " AND (" : " OR ") + "htblticket.agentid = @agentid OR htblticket.fromuserid= @userid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentid AND ticketid IS NOT NULL) OR htblticket.ticketid IN (SELECT ticketid FROM htblnotes WHERE userid = @userid)";
                    }
                    if (oRow["assigned"].ToString() == "1" || bool.Parse(oRow["assigned"].ToString()))
                    {
                        logic = logic + (logic == "" ? " AND (" : " OR ") + "htblticket.agentid = @agentid ";
                    }
                    if (oRow["unassigned"].ToString() == "1" || bool.Parse(oRow["unassigned"].ToString()))
                    {
                        logic = logic + (logic == "" ? " AND (" : " OR ") + "htblticket.agentid IS NULL OR htblticket.agentid = '0'";
                    }
                    if (oRow["subscribed"].ToString() == "1" || bool.Parse(oRow["subscribed"].ToString()))
                    {
                        logic = logic + (logic == "" ? " AND (" : " OR ") + "htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentid AND ticketid IS NOT NULL)";
                    }

                    where += (logic == "") ? "" : logic + ")";

                    // The CASE yields the SLA deadline minus a reference time: the history date
                    // for state 1, now otherwise. It picks slainitial when resolvecalc is 0 and
                    // slaresolved otherwise. SQL Server datetime subtraction gives a value
                    // relative to its 1900 base, so a result before that base means the deadline
                    // has passed.
                    if (bool.Parse(oRow["slaovertime"].ToString()))
                    {
                        where += " AND (htblticket.slaname != '' AND htblticket.slaname IS NOT NULL AND CASE WHEN htblticket.resolvecalc = 0 THEN (CASE WHEN htblticket.ticketstateid = 1 THEN (htblticket.slainitial - htblhistory.date) ELSE (htblticket.slainitial - GETDATE()) END) ELSE (CASE WHEN htblticket.ticketstateid = 1 THEN (htblticket.slaresolved - htblhistory.date) ELSE (htblticket.slaresolved - GETDATE()) END) END < '1900-01-01 00:00:00.000')";
                        where += " AND (htblticket.ticketstateid <> 1 OR ((htblhistory.typeid = 1 OR htblhistory.typeid = 30) AND htblhistory.ticketstateid = 1))";
                    }
                    if (oRow["agentinit"].ToString() == "1" || bool.Parse(oRow["agentinit"].ToString()))
                    {
                        where += " AND htblticket.agentinitiated = 1";
                    }
                    // A spam clause is always added, either only spam or everything but spam. This
                    // guarantees where holds at least one " AND " clause in the non-popup paths.
                    if (bool.Parse(oRow["spam"].ToString()))
                    {
                        where += " AND htblticket.spam = 1";
                    }
                    else
                    {
                        where += " AND htblticket.spam <> 1";
                    }
                    // The saved row may lack an "unanswered" column, and then this filter stays
                    // off. The condition is the same expression that produces the "blue" column in
                    // the select list.
                    if (oRow.Table.Columns.Contains("unanswered") && bool.Parse(oRow["unanswered"].ToString()))
                    {
                        hasUnansweredFilter = true;
                        where += " AND ((htblagents.userid IS NULL OR htblticket.fromuserid <> htblagents.userid) AND htblticket.ticketstateid <> 4 AND (htblticket.fromuserid = htblticket.userid_lastnote OR htblagents_lastnote.agentid IS NULL))";
                    }
                    // "1" means flagged, "2" means flagged with the flag date already past, and
                    // "3" means not flagged. Any other value adds nothing.
                    switch (oRow["flagged"].ToString())
                    {
                        case "1":
                            where += " AND htblticket.flagged = 1";
                            break;
                        case "2":
                            where += " AND htblticket.flagged = 1 AND GETDATE() > htblticket.flaggeddate";
                            break;
                        case "3":
                            where += " AND htblticket.flagged = 0";
                            break;
                    }

                    var statusString = "";
                    // Agent names are stored joined by "//". Each non-empty part becomes a
                    // substring LIKE on the agent's user name, and the parts are OR-ed. "Ann//Bob"
                    // gives " AND ( (htblusers_1.name LIKE @pusr0) OR (htblusers_1.name LIKE
                    // @pusr1))" when plCount starts at 0.
                    if (oRow["agents"].ToString() != "")
                    {
                        hasAgentsFilter = true;
                        foreach (String i in oRow["agents"].ToString().Split(new string[] { @"//" }, StringSplitOptions.None))
                        {
                            if (i != "")
                            {
                                if (statusString != "")
                                {
                                    statusString += " OR";
                                }
                                statusString += @" (htblusers_1.name LIKE @pusr" + plCount + @")";
                                pronly.Add(DB.NewDBParameter("@pusr" + plCount, "%" + i + "%"));
                                plCount++;
                            }
                        }
                        where = where + " AND (" + statusString + ")";
                    }

                    statusString = "";
                    // Same pattern as the agent names but on the client's name. It continues the
                    // same plCount so the @pusr names do not collide with the agent ones.
                    if (oRow["clients"].ToString() != "")
                    {
                        hasClientsFilter = true;
                        foreach (String i in oRow["clients"].ToString().Split(new string[] { @"//" }, StringSplitOptions.None))
                        {
                            if (i != "")
                            {
                                if (statusString != "")
                                {
                                    statusString += " OR";
                                }
                                statusString += @" ( htblusers.name LIKE @pusr" + plCount + @")";
                                pronly.Add(DB.NewDBParameter("@pusr" + plCount, "%" + i + "%"));
                                plCount++;
                            }
                        }
                        where = where + " AND (" + statusString + ")";
                    }

                    // Clone copies only the schema, so the rows are copied one by one into
                    // filterSelection.
                    filterSelection = ((DataTable)(oRow["filters"])).Clone();
                    foreach (DataRow dr in ((DataTable)(oRow["filters"])).Rows)
                    {
                        var newRow = filterSelection.NewRow();
                        newRow.ItemArray = dr.ItemArray;
                        filterSelection.Rows.Add(newRow);
                    }

                    statusString = "";
                    int plCount2 = 0;
                    int plCount3 = 0;
                    // Walks the filter types in enum order to turn filterSelection into one AND
                    // group per type, with rows inside a group OR-ed (AND-ed for custom fields).
                    // For rows of types t1 < t2, the pass for t1 adds both t1 rows. The first t2
                    // row then flushes "a OR b" as " AND (...)". The pass for t2 resumes at that
                    // row. The groups come out this way only when the rows are ordered by
                    // ascending type.
                    foreach (FilterType ft in (FilterType[])Enum.GetValues(typeof(FilterType)))
                    {
                        if (ft != FilterType.Client && ft != FilterType.Agent)
                        {
                            Func<KeyValuePair<int, TicketType>, bool> whereTicketType = null;
                            Func<KeyValuePair<int, State>, bool> whereState = null;
                            // plCount2 counts processed rows, so it is both the resume index for
                            // the next type's pass and the numeric suffix of that row's @pf name.
                            for (int j = plCount2; j < filterSelection.Rows.Count; j++)
                            {
                                FilterType fType = (FilterType)Int32.Parse(filterSelection.Rows[j]["type"].ToString());

                                // A row of a later type closes the current group. statusString is
                                // appended as its own AND group and reset, and the row is left for
                                // a later pass.
                                if ((int)ft < int.Parse(filterSelection.Rows[j]["type"].ToString()))
                                {
                                    if (statusString != "")
                                    {
                                        where = where + " AND (" + statusString + ")";
                                    }
                                    statusString = "";
                                }
                                else
                                {
                                    // ShownCustomField rows do not filter anything. Their itemid
                                    // is a "|"-joined list of field ids to show as columns, and
                                    // each id still present in the cache is collected.
                                    if (ft == FilterType.ShownCustomField)
                                    {
                                        foreach (string shownCustomFieldId in filterSelection.Rows[j]["itemid"].ToString().Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries))
                                        {
                                            if (GARTATRO.Controllers.HDCustomFieldController.ExistsInCache(Int32.Parse(shownCustomFieldId)))
                                            {
                                                withHDCustomFields.Add(shownCustomFieldId);
                                            }
                                        }
                                    }

                                    // Rows of one type are OR-ed, except custom-field rows, which
                                    // are AND-ed so that every chosen field condition must hold.
                                    if (statusString != "")
                                    {
                                        statusString += (ft == FilterType.CustomField) ? " AND " : " OR ";
                                    }
                                    // Parameter names join "@pf", the numeric filter type and
                                    // plCount2 as text. Type 2 at count 3 gives "@pf23", and the
                                    // row's itemid is bound to that name below.
                                    switch (fType)
                                    {
                                        case FilterType.State:
                                            statusString = statusString + "htblticket.ticketstateid = @pf" + (int)fType + plCount2;
                                            break;
                                        case FilterType.Type:
                                            statusString = statusString + "htblticket.tickettypeid = @pf" + (int)fType + plCount2;
                                            break;
                                        case FilterType.Priority:
                                            statusString = statusString + "htblticket.priority = @pf" + (int)fType + plCount2;
                                            break;
                                        case FilterType.Team:
                                            statusString = statusString + "htblticketteam.teamid = @pf" + (int)fType + plCount2;
                                            break;
                                        case FilterType.Source:
                                            statusString = statusString + "htblticket.sourceid = @pf" + (int)fType + plCount2;
                                            break;
                                        case FilterType.CustomField:
                                            // A custom-field itemid has the form
                                            // "fieldid|||value". Rows whose field is no longer in
                                            // the cache add no condition.
                                            string[] dataarray = filterSelection.Rows[j]["itemid"].ToString().Split(new string[] { "|||" }, StringSplitOptions.None);

                                            if (dataarray.Length > 0 && dbHDCustomFields.ContainsKey(int.Parse(dataarray[0])))
                                            {
                                                int hdcustomfieldid = int.Parse(dataarray[0]);
                                                // With no "|||" part the value is empty, which after
                                                // escaping becomes "%%" and matches any stored data
                                                // for that field.
                                                string hdcustomfieldvalue = dataarray.Count() == 1 ? "" : dataarray[1];

                                                // Two fixed texts act as special values. "No Value"
                                                // matches an empty or NULL data column, and "Filled
                                                // In" matches a non-empty one. Any other text is
                                                // matched as a substring.
                                                if (hdcustomfieldvalue != "No Value")
                                                {
                                                    if (hdcustomfieldvalue != "Filled In")
                                                    {
                                                        DateTime hdcustomvalueparsed;
                                                        // Date and date-time filters typed in the user's
                                                        // DateFormat (plus " HH:mm") are rewritten through
                                                        // DateTime.ToString() before matching. Text that
                                                        // does not parse is matched as typed.
                                                        switch (dbHDCustomFields[hdcustomfieldid].Type)
                                                        {
                                                            case CustomFieldType.Date:
                                                                if (DateTime.TryParseExact(hdcustomfieldvalue.Trim(), User.Current().DateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out hdcustomvalueparsed))
                                                                {
                                                                    hdcustomfieldvalue = hdcustomvalueparsed.ToString();
                                                                }
                                                                break;
                                                            case CustomFieldType.DateTime:
                                                                if (DateTime.TryParseExact(hdcustomfieldvalue.Trim(), User.Current().DateFormat + " HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out hdcustomvalueparsed))
                                                                {
                                                                    hdcustomfieldvalue = hdcustomvalueparsed.ToString();
                                                                }
                                                                break;
                                                        }

                                                        // Single-value fields use one subquery on
                                                        // htblticketcustomfield. @pf… carries the field id
                                                        // and @pfd… the escaped "%value%". The ESCAPE '\'
                                                        // suffix is added only when the database is not SQL
                                                        // Server, matching the backslash escaping.
                                                        if (dbHDCustomFields[hdcustomfieldid].Type != CustomFieldType.MultiSelect)
                                                        {
                                                            statusString = statusString + "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + (int)fType + plCount2 + " AND data LIKE @pfd" + (int)fType + plCount2 + (Boolean.Parse(HttpContext.Current.Application["IsSqlServer"].ToString()) ? "" : @" ESCAPE '\'") + ")";
                                                            pronly.Add(DB.NewDBParameter(@"@pf" + (int)fType + plCount2, hdcustomfieldid));
                                                            // Example on SQL Server: a filter value "a_b"
                                                            // becomes "%a[_]b%", so the underscore is matched
                                                            // literally instead of as a one-character wildcard.
                                                            pronly.Add(DB.NewDBParameter(@"@pfd" + (int)fType + plCount2, "%" + (hdcustomfieldvalue.Length > 0 ? (Boolean.Parse(HttpContext.Current.Application["IsSqlServer"].ToString()) ? containsSpecialSearchCharRegex.Replace(hdcustomfieldvalue, "[$&]") : containsSpecialSearchCharRegex.Replace(hdcustomfieldvalue, "\\$&")) : "") + "%"));
                                                        }
                                                        else
                                                        {
                                                            // Multi-select values are split on commas, and every
                                                            // listed value must appear in the same data column.
                                                            // Each value gets its own LIKE parameter, numbered
                                                            // from plCount2 + 1 followed by the value index.
                                                            StringBuilder customField = new StringBuilder();
                                                            List<string> customFieldValues = hdcustomfieldvalue.Split(',').ToList();
                                                            int hdcustomfieldValueCount = 0;

                                                            if (customFieldValues.Count > 0)
                                                            {
                                                                customField.Append(" AND (");
                                                            }
                                                            foreach (var customFieldValue in customFieldValues)
                                                            {
                                                                customField.Append(" data LIKE @pf" + (int)fType + (plCount2 + 1) + hdcustomfieldValueCount + (Boolean.Parse(HttpContext.Current.Application["IsSqlServer"].ToString()) ? "" : @" ESCAPE '\'") + " AND ");
                                                                pronly.Add(DB.NewDBParameter(@"@pf" + (int)fType + (plCount2 + 1) + hdcustomfieldValueCount, "%" + (customFieldValue.Length > 0 ? (Boolean.Parse(HttpContext.Current.Application["IsSqlServer"].ToString()) ? containsSpecialSearchCharRegex.Replace(customFieldValue, "[$&]") : containsSpecialSearchCharRegex.Replace(customFieldValue, "\\$&")) : "") + "%"));
                                                                hdcustomfieldValueCount++;
                                                            }

                                                            if (customFieldValues.Count > 0)
                                                            {
                                                                // The builder ends with " AND " (5 characters).
                                                                // Removing 4 characters from Length - 5 drops " AND"
                                                                // and keeps the trailing space before ')' is added.
                                                                // "a,b" thus yields " AND ( data LIKE …0 AND  data
                                                                // LIKE …1 )".
                                                                customField.Remove(customField.Length - 5, 4);
                                                                customField.Append(')');
                                                            }

                                                            // The @pfct name carries the field id for the
                                                            // multi-select subquery. A distinct prefix keeps it
                                                            // apart from the per-value LIKE names.
                                                            statusString = statusString + "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pfct" + (int)fType + plCount2 + customField + ") ";

                                                            pronly.Add(DB.NewDBParameter(@"@pfct" + (int)fType + plCount2, hdcustomfieldid));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        statusString = statusString + "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + (int)fType + plCount2 + " AND (data NOT LIKE '' AND data IS NOT NULL))";
                                                        pronly.Add(DB.NewDBParameter(@"@pf" + (int)fType + plCount2, hdcustomfieldid));
                                                    }
                                                }
                                                else
                                                {
                                                    statusString = statusString + "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + (int)fType + plCount2 + " AND (data = '' or data IS NULL))";
                                                    pronly.Add(DB.NewDBParameter(@"@pf" + (int)fType + plCount2, hdcustomfieldid));
                                                }
                                            }
                                            break;
                                    }
                                    // Custom-field rows already added their own parameters. Every
                                    // other row binds its itemid under the name used in the
                                    // switch.
                                    if (fType != FilterType.CustomField)
                                    {
                                        pronly.Add(DB.NewDBParameter(@"@pf" + (int)fType + plCount2, filterSelection.Rows[j]["itemid"]));
                                    }
                                    plCount2++;
                                }
                                // For non-agents, every visited row, whether just added or only
                                // flushing a group, may extend statusString with extra OR
                                // alternatives. These cover all permitted ticket types, or all
                                // visible states, using @pfa names numbered by plCount3 across the
                                // whole loop.
                                if (!User.Current().IsAgent())
                                {
                                    if (fType == FilterType.Type)
                                    {
                                        object ticketTypesLock = null;
                                        bool lockTaken = false;
                                        try
                                        {
                                            // The ticket type cache lock is held while the cloned
                                            // types are filtered and authorised, and is released
                                            // in finally only if it was taken.
                                            ticketTypesLock = CacheController.GetFromCache(CacheItem.TicketTypes_lock);
                                            Monitor.Enter(ticketTypesLock, ref lockTaken);
                                            // Keeps active types with Dept 0 that
                                            // IsAgentAuthorised accepts for the current user. The
                                            // predicate is built once per filter-type pass through
                                            // the ?? assignment.
                                            var suitable = TicketTypeController.GetClonedCachedTicketTypes().AsEnumerable().Where(whereTicketType ?? (whereTicketType = x => x.Value.Active == "1" && x.Value.Dept == 0 && User.Current().IsAgentAuthorised(x.Value, TicketAreaController.GetTicketAreas()) == true)).ToList();
                                            foreach (KeyValuePair<int, TicketType> item in suitable)
                                            {
                                                if (statusString != "")
                                                {
                                                    statusString += " OR ";
                                                }
                                                statusString = statusString + "htblticket.tickettypeid = @pfa" + (int)fType + plCount3;
                                                pronly.Add(DB.NewDBParameter(@"@pfa" + (int)fType + plCount3, item.Value.TicketTypeID));
                                                plCount3++;
                                            }
                                        }
                                        finally
                                        {
                                            if (lockTaken)
                                            {
                                                Monitor.Exit(ticketTypesLock);
                                            }
                                        }
                                    }
                                    // For filter type value 0, adds every active state, excluding
                                    // internal ones unless the user is an admin.
                                    if ((int)fType == 0)
                                    {
                                        var suitable = StateController.GetClonedCachedStates().AsEnumerable().Where(whereState ?? (whereState = x => (x.Value.Internal == false || User.Current().IsAdmin()) && x.Value.Active == "1")).ToList();
                                        foreach (KeyValuePair<int, State> item in suitable)
                                        {
                                            if (statusString != "")
                                            {
                                                statusString += " OR ";
                                            }
                                            statusString = statusString + "htblticket.ticketstateid = @pfa" + (int)fType + plCount3;
                                            pronly.Add(DB.NewDBParameter(@"@pfa" + (int)fType + plCount3, item.Value.StateID));
                                            plCount3++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Appends the last open group, which no later row of a higher type closed.
                    if (statusString != "")
                    {
                        where = where + " AND (" + statusString + ")";
                    }

                    // top must parse or the outer catch ends the call. A bad page value only
                    // leaves startRow at 0. Page 3 with top 25 gives startRow 50.
                    top = int.Parse(oRow["top"].ToString());
                    try
                    {
                        startRow = (int.Parse(oRow["page"].ToString()) - 1) * top;
                    }
                    catch { }

                    if (oRow["agents"].ToString() != "")
                    {
                        foreach (String i in oRow["agents"].ToString().Split(new string[] { @"//" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            agents.Add(i);
                        }
                    }
                    if (oRow["clients"].ToString() != "")
                    {
                        foreach (String i in oRow["clients"].ToString().Split(new string[] { @"//" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            clients.Add(i);
                        }
                    }

                    // When every saved option is off, spam is on, flagged is "0", no names are
                    // stored and there are no filter rows, the second half of Emsg becomes "-1".
                    if (!(oRow["related"].ToString() == "1") && !bool.Parse(oRow["related"].ToString())
                        && !(oRow["assigned"].ToString() == "1") && !bool.Parse(oRow["assigned"].ToString())
                        && !(oRow["unassigned"].ToString() == "1") && !bool.Parse(oRow["unassigned"].ToString())
                        && !(oRow["subscribed"].ToString() == "1") && !bool.Parse(oRow["subscribed"].ToString())
                        && !bool.Parse(oRow["slaovertime"].ToString()) && bool.Parse(oRow["spam"].ToString())
                        && oRow["flagged"].ToString() == "0" && oRow["agents"].ToString() == "" && oRow["clients"].ToString() == ""
                        && filterSelection.Rows.Count == 0)
                    {
                        currentAgentsUIds = "-1";
                    }
                }
                else
                {
                    // Popup requests and incremental updates skip the updateEmailbox call. Only a
                    // full, non-popup load runs it before querying.
                    if (lscontext.Request["popup"] == null || lscontext.Request["popup"] != "1")
                    {
                        if (!update)
                            updateEmailbox();
                    }
                    // Unlike page, a missing or non-numeric top is not caught here and ends in the
                    // outer catch.
                    top = int.Parse(lscontext.Request["top"]);
                    if (update)
                    {
                        try
                        {
                            // A missing or unreadable lastupdated keeps the 1900 default. Every
                            // ticket whose updated value is later then reports needsupdate 1.
                            emptyDate = DateTime.Parse(lscontext.Request["lastupdated"]);
                        }
                        catch { }
                    }
                    try
                    {
                        // A missing or non-numeric page leaves startRow at 0, so the first page is
                        // returned.
                        startRow = (int.Parse(lscontext.Request["page"]) - 1) * top;
                    }
                    catch { }
                    // The deserializations run in order inside one try. The first failure skips
                    // the rest, and a type left unset makes the filters[...] indexers used further
                    // down throw.
                    try
                    {
                        filters[FilterType.State] = serializer.Deserialize<Dictionary<String, String>>(lscontext.Request["statusfilters"]);
                        filters[FilterType.Type] = serializer.Deserialize<Dictionary<String, String>>(lscontext.Request["typefilters"]);
                        filters[FilterType.Priority] = serializer.Deserialize<Dictionary<String, String>>(lscontext.Request["priorityfilters"]);
                        filters[FilterType.Team] = serializer.Deserialize<Dictionary<String, String>>(lscontext.Request["teamfilters"]);
                        filters[FilterType.Agent] = serializer.Deserialize<Dictionary<String, String>>(lscontext.Request["agentfilters"]);
                        filters[FilterType.Client] = serializer.Deserialize<Dictionary<String, String>>(lscontext.Request["clientfilters"]);
                        filters[FilterType.Source] = serializer.Deserialize<Dictionary<String, String>>(lscontext.Request["sourcefilters"]);
                        filters[FilterType.CustomField] = serializer.Deserialize<Dictionary<String, String>>(lscontext.Request["customfields"]);
                    }
                    catch { }

                    if (lscontext.Request["popup"] == null || lscontext.Request["popup"] != "1")
                    {
                        // Spaces are removed before General.GetSaveDate is called. A DBNull.Value
                        // result means no usable date, and the flag stays false.
                        var qdatefrom = General.GetSaveDate(lscontext.Request["datefrom"].Replace(" ", ""), true);
                        var qdateto = General.GetSaveDate(lscontext.Request["dateto"].Replace(" ", ""), true);

                        if (qdatefrom != System.DBNull.Value)
                        {
                            dateFromFromRequest = true;
                            dateFrom = (DateTime)qdatefrom;
                        }
                        if (qdateto != System.DBNull.Value)
                        {
                            dateToFromRequest = true;
                            dateTo = (DateTime)qdateto;
                        }
                    }
                    // Popup lookups match "ticketid: subject" against @filter, built from
                    // Session["filter"] below. They ignore the date range.
                    if (lscontext.Request["popup"] != null && lscontext.Request["popup"] == "1")
                    {
                        where += " WHERE (CONVERT(NVARCHAR(50),htblticket.ticketid) + ': ' + htblticket.subject) like @filter";
                    }
                    else
                    {
                        // One combined clause is used when either date is given. The missing bound
                        // is filled by the wide defaults when @dateto and @datefrom are bound.
                        if (dateFromFromRequest || dateToFromRequest)
                        {
                            where += " WHERE htblticket.[date] <= @dateto AND htblticket.[date] >= @datefrom";
                        }
                        else
                        {
                            where += " WHERE ";
                        }
                    }

                    // Same restriction as in the saved-tab branch: non-agents see only their own
                    // or related tickets.
                    if (!User.Current().IsAgent())
                    {
                        where += " AND (htblticket.fromuserid=@userid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @userid))";
                    }

                    // Here only the exact text "1" turns an option on. Unlike the saved-tab
                    // branch, no bool parsing is done, so "True" is ignored.
                    var logic = "";
                    if (lscontext.Request["related"] == "1")
                    {
                        logic = logic + (logic == "" ? " AND (" : " OR ") + "htblticket.agentid = @agentid OR htblticket.fromuserid= @userid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentid AND ticketid IS NOT NULL) OR htblticket.ticketid IN (SELECT ticketid FROM htblnotes WHERE userid = @userid)";
                    }
                    if (lscontext.Request["assigned"] == "1")
                    {
                        logic = logic + (logic == "" ? " AND (" : " OR ") + "htblticket.agentid = @agentid ";
                    }
                    if (lscontext.Request["unassigned"] == "1")
                    {
                        logic = logic + (logic == "" ? " AND (" : " OR ") + "htblticket.agentid IS NULL OR htblticket.agentid = '0'";
                    }
                    if (lscontext.Request["subscribed"] == "1")
                    {
                        logic = logic + (logic == "" ? " AND (" : " OR ") + "htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentid AND ticketid IS NOT NULL)";
                    }

                    where += (logic == "") ? "" : logic + ")";

                    if (lscontext.Request["slaovertime"] == "1")
                    {
                        where += " AND (htblticket.slaname != '' AND htblticket.slaname IS NOT NULL AND CASE WHEN htblticket.resolvecalc = 0 THEN (CASE WHEN htblticket.ticketstateid = 1 THEN (htblticket.slainitial - htblhistory.date) ELSE (htblticket.slainitial - GETDATE()) END) ELSE (CASE WHEN htblticket.ticketstateid = 1 THEN (htblticket.slaresolved - htblhistory.date) ELSE (htblticket.slaresolved - GETDATE()) END) END < '1900-01-01 00:00:00.000')";
                        where += " AND (htblticket.ticketstateid <> 1 OR ((htblhistory.typeid = 1 OR htblhistory.typeid = 30) AND htblhistory.ticketstateid = 1))";
                    }
                    if (lscontext.Request["agentinit"] == "1")
                    {
                        where += " AND htblticket.agentinitiated = 1";
                    }
                    // The request key is "isspam", while the saved tab uses "spam". As in the
                    // saved-tab branch, one of the two spam clauses is always appended.
                    if (lscontext.Request["isspam"] == "1")
                    {
                        where += " AND htblticket.spam = 1";
                    }
                    else
                    {
                        where += " AND htblticket.spam <> 1";
                    }
                    if (lscontext.Request["unanswered"] == "1")
                    {
                        hasUnansweredFilter = true;
                        where += " AND ((htblagents.userid IS NULL OR htblticket.fromuserid <> htblagents.userid) AND htblticket.ticketstateid <> 4 AND (htblticket.fromuserid = htblticket.userid_lastnote OR htblagents_lastnote.agentid IS NULL))";
                    }
                    if (lscontext.Request["flagged"] != null)
                    {
                        switch (lscontext.Request["flagged"])
                        {
                            case "1":
                                where += " AND htblticket.flagged = 1";
                                break;
                            case "2":
                                where += " AND htblticket.flagged = 1 AND GETDATE() > htblticket.flaggeddate";
                                break;
                            case "3":
                                where += " AND htblticket.flagged = 0";
                                break;
                        }
                    }
                    // Each filter type present in the dictionary becomes one AND group. Entries
                    // inside a group are OR-ed, except custom-field entries, which are AND-ed.
                    foreach (FilterType k in filters.Keys)
                    {
                        string statusString = "";
                        if (filters[k] != null)
                        {
                            foreach (KeyValuePair<String, String> i in filters[k])
                            {
                                Func<KeyValuePair<int, TicketType>, bool> whereTicketType = null;
                                Func<KeyValuePair<int, State>, bool> whereState = null;
                                if (statusString != "")
                                {
                                    statusString += (k == FilterType.CustomField) ? " AND " : " OR ";
                                }
                                switch (k)
                                {
                                    case FilterType.State:
                                        // Request-path names are "@p" plus the shared plCount, so
                                        // they continue after the @pusr numbers used by the
                                        // saved-tab path. The dictionary key is the id bound.
                                        statusString = statusString + "htblticket.ticketstateid = @p" + plCount;
                                        pronly.Add(DB.NewDBParameter(@"@p" + plCount, i.Key));
                                        break;
                                    case FilterType.Type:
                                        statusString = statusString + "htblticket.tickettypeid = @p" + plCount;
                                        pronly.Add(DB.NewDBParameter(@"@p" + plCount, i.Key));
                                        break;
                                    case FilterType.Priority:
                                        statusString = statusString + "htblticket.priority = @p" + plCount;
                                        pronly.Add(DB.NewDBParameter(@"@p" + plCount, i.Key));
                                        break;
                                    case FilterType.Team:
                                        statusString = statusString + "htblticketteam.teamid = @p" + plCount;
                                        pronly.Add(DB.NewDBParameter(@"@p" + plCount, i.Key));
                                        break;
                                    // Agent and client entries are matched by name substring. They
                                    // set the flags that add the htblusers_1 or htblusers join to
                                    // the count query.
                                    case FilterType.Agent:
                                        hasAgentsFilter = true;
                                        statusString = statusString + "(htblusers_1.name like @p" + plCount + ")";
                                        pronly.Add(DB.NewDBParameter(@"@p" + plCount, "%" + i.Key + "%"));
                                        break;
                                    case FilterType.Client:
                                        hasClientsFilter = true;
                                        statusString = statusString + "(htblusers.name like @p" + plCount + ")";
                                        pronly.Add(DB.NewDBParameter(@"@p" + plCount, "%" + i.Key + "%"));
                                        break;
                                    case FilterType.Source:
                                        statusString = statusString + "htblticket.sourceid = @p" + plCount;
                                        pronly.Add(DB.NewDBParameter(@"@p" + plCount, i.Key));
                                        break;
                                    case FilterType.CustomField:

                                        // The key is the field id and the value is the text to
                                        // match. An id that is not in the cached definitions makes
                                        // the dbHDCustomFields indexer throw into the outer catch.
                                        int customfieldid = int.Parse(i.Key);
                                        string customfieldvalue = i.Value;

                                        // Same special values as in the saved-tab branch: "No
                                        // Value" matches empty or NULL data, and "Filled In"
                                        // matches non-empty data.
                                        if (customfieldvalue != "No Value")
                                        {
                                            if (customfieldvalue != "Filled In")
                                            {
                                                DateTime datetimefilter;
                                                switch (dbHDCustomFields[customfieldid].Type)
                                                {
                                                    case CustomFieldType.Date:
                                                        if (DateTime.TryParseExact(customfieldvalue.Trim(), User.Current().DateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out datetimefilter))
                                                        {
                                                            customfieldvalue = datetimefilter.ToString();
                                                        }
                                                        break;
                                                    case CustomFieldType.DateTime:
                                                        if (DateTime.TryParseExact(customfieldvalue.Trim(), User.Current().DateFormat + " HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out datetimefilter))
                                                        {
                                                            customfieldvalue = datetimefilter.ToString();
                                                        }
                                                        break;
                                                }

                                                if (dbHDCustomFields[customfieldid].Type != CustomFieldType.MultiSelect)
                                                {
                                                    // Uses two consecutive numbers. With plCount 4, the
                                                    // field id is bound as @pf<type>4 and the pattern as
                                                    // @pf<type>5. plCount then advances by 2 here and by
                                                    // 1 more after the switch, ending at 7.
                                                    statusString = statusString + "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + (int)k + plCount + " AND data LIKE @pf" + (int)k + (plCount + 1) + (Boolean.Parse(HttpContext.Current.Application["IsSqlServer"].ToString()) ? "" : @" ESCAPE '\'") + ")";
                                                    pronly.Add(DB.NewDBParameter(@"@pf" + (int)k + plCount, customfieldid));
                                                    pronly.Add(DB.NewDBParameter(@"@pf" + (int)k + (plCount + 1), "%" + (customfieldvalue.Length > 0 ? (Boolean.Parse(HttpContext.Current.Application["IsSqlServer"].ToString()) ? containsSpecialSearchCharRegex.Replace(customfieldvalue, "[$&]") : containsSpecialSearchCharRegex.Replace(customfieldvalue, "\\$&")) : "") + "%"));
                                                    plCount += 2;
                                                }
                                                else
                                                {
                                                    // Every comma-separated value must appear in the
                                                    // field's data. The @pfd names join the type,
                                                    // plCount and the value index.
                                                    StringBuilder customField = new StringBuilder();
                                                    List<string> customFieldValues = customfieldvalue.Split(',').ToList();
                                                    int hdcustomfieldValueCount = 0;

                                                    if (customFieldValues.Count > 0)
                                                    {
                                                        customField.Append(" AND (");
                                                    }
                                                    foreach (var customFieldValue in customFieldValues)
                                                    {
                                                        customField.Append(" data LIKE @pfd" + (int)k + plCount + hdcustomfieldValueCount + (Boolean.Parse(HttpContext.Current.Application["IsSqlServer"].ToString()) ? "" : @" ESCAPE '\'") + " AND ");
                                                        pronly.Add(DB.NewDBParameter(@"@pfd" + (int)k + plCount + hdcustomfieldValueCount, "%" + (customFieldValue.Length > 0 ? (Boolean.Parse(HttpContext.Current.Application["IsSqlServer"].ToString()) ? containsSpecialSearchCharRegex.Replace(customFieldValue, "[$&]") : containsSpecialSearchCharRegex.Replace(customFieldValue, "\\$&")) : "") + "%"));
                                                        hdcustomfieldValueCount++;
                                                    }

                                                    if (customFieldValues.Count > 0)
                                                    {
                                                        customField.Append(')');
                                                        // The order is reversed from the saved-tab branch
                                                        // but gives the same text. After ')' the builder
                                                        // ends in " AND )". Removing 4 characters from
                                                        // Length - 5 drops "AND ", leaving "… )".
                                                        customField.Remove(customField.Length - 5, 4);
                                                    }

                                                    statusString = statusString + "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pfct" + (int)k + plCount + customField + ") ";

                                                    pronly.Add(DB.NewDBParameter(@"@pfct" + (int)k + plCount, customfieldid));
                                                }
                                            }
                                            else
                                            {
                                                statusString = statusString + "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + (int)k + plCount + " AND (data NOT LIKE '' AND data IS NOT NULL))";
                                                pronly.Add(DB.NewDBParameter(@"@pf" + (int)k + plCount, customfieldid));
                                            }
                                        }
                                        else
                                        {
                                            statusString = statusString + "htblticket.ticketid IN (SELECT ticketid FROM htblticketcustomfield WHERE fieldid = @pf" + (int)k + plCount + " AND (data = '' or data IS NULL))";
                                            pronly.Add(DB.NewDBParameter(@"@pf" + (int)k + plCount, customfieldid));
                                        }
                                        break;

                                }
                                // Advances once per entry for every type. This keeps the next
                                // entry's name distinct, including after the custom-field case
                                // that already used extra numbers.
                                plCount++;

                                // For non-agents each entry is followed by OR alternatives for
                                // every permitted type or visible state, numbered from the same
                                // plCount.
                                if (!User.Current().IsAgent())
                                {
                                    if (k == FilterType.Type)
                                    {
                                        object ticketTypesLock = null;
                                        bool lockTaken = false;
                                        try
                                        {
                                            ticketTypesLock = CacheController.GetFromCache(CacheItem.TicketTypes_lock);
                                            Monitor.Enter(ticketTypesLock, ref lockTaken);
                                            // Unlike the saved-tab branch, Dept is not checked
                                            // here. Every active type that IsAgentAuthorised
                                            // accepts is added.
                                            var suitable = TicketTypeController.GetClonedCachedTicketTypes().AsEnumerable().Where(whereTicketType ?? (whereTicketType = x => x.Value.Active == "1" && User.Current().IsAgentAuthorised(x.Value, TicketAreaController.GetTicketAreas()) == true)).ToList();
                                            foreach (KeyValuePair<int, TicketType> item in suitable)
                                            {
                                                statusString = statusString + " OR htblticket.tickettypeid = @p" + plCount;
                                                pronly.Add(DB.NewDBParameter(@"@p" + plCount, item.Value.TicketTypeID));
                                                plCount++;
                                            }
                                        }
                                        finally
                                        {
                                            if (lockTaken)
                                            {
                                                Monitor.Exit(ticketTypesLock);
                                            }
                                        }
                                    }
                                    // Same state expansion as in the saved-tab branch: active
                                    // states, excluding internal ones unless the user is an admin.
                                    if ((int)k == 0)
                                    {
                                        var suitable = StateController.GetClonedCachedStates().AsEnumerable().Where(whereState ?? (whereState = x => (x.Value.Internal == false || User.Current().IsAdmin()) && x.Value.Active == "1")).ToList();
                                        foreach (KeyValuePair<int, State> item in suitable)
                                        {
                                            statusString = statusString + " OR htblticket.ticketstateid = @p" + plCount;
                                            pronly.Add(DB.NewDBParameter(@"@p" + plCount, item.Value.StateID));
                                            plCount++;
                                        }
                                    }
                                }
                            }

                            // Closes this filter type's group. Types with no entries add nothing.
                            if (statusString != "")
                            {
                                where = where + " AND (" + statusString + ")";
                            }
                        }
                    }

                    sqlGetColumns = "SELECT ";
                    // Requires every option to be sent as "0", isspam "1", flagged "0" and the
                    // non-custom filter lists to be empty. Custom-field filters are not checked
                    // here. A missing key in filters makes this throw into the outer catch.
                    if (lscontext.Request["related"] == "0" && lscontext.Request["assigned"] == "0" && lscontext.Request["unassigned"] == "0" && lscontext.Request["subscribed"] == "0" && lscontext.Request["slaovertime"] == "0" && lscontext.Request["isspam"] == "1" && lscontext.Request["flagged"] == "0" && filters[FilterType.State].Count == 0 && filters[FilterType.Type].Count == 0 && filters[FilterType.Priority].Count == 0 && filters[FilterType.Team].Count == 0 && filters[FilterType.Source].Count == 0 && filters[FilterType.Client].Count == 0 && filters[FilterType.Agent].Count == 0)
                    {
                        currentAgentsUIds = "-1";
                    }
                    // The ids of custom fields to show are sent "|"-joined. Only those still in
                    // the cache are kept.
                    var showCustomFields = lscontext.Request["customfieldsshown"];
                    foreach (string i in showCustomFields.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList())
                    {
                        if (GARTATRO.Controllers.HDCustomFieldController.ExistsInCache(int.Parse(i)))
                        {
                            withHDCustomFields.Add(i);
                        }
                    }
                }

                // agent limit
                if (User.Current().IsAgent())
                {
                    // Restricted agents get the team limitation. The first element is appended as
                    // SQL and the second supplies its parameters.
                    if (agentpermitted)
                    {
                        // plCount is passed by reference, so the helper can read and advance the
                        // shared numbering.
                        Object[] theteams = GetTeamLimitation(ref plCount);
                        where = where + theteams[0].ToString();
                        pronly = pronly.Concat((List<IDbDataParameter>)theteams[1]).ToList();
                    }
                }

                // Only "ASC" or "DESC", in any case, reaches the ORDER BY. Any other value becomes
                // empty, which sorts ascending.
                var orderField = filterHasBeenSaved ? oRow["order"].ToString() : lscontext.Request["order"];
                if (!String.Equals(orderField, "ASC", StringComparison.OrdinalIgnoreCase) && !String.Equals(orderField, "DESC", StringComparison.OrdinalIgnoreCase))
                {
                    orderField = "";
                }
                string order = "htblticket.ticketid";
                #region sort order
                // The sort code is mapped to fixed column expressions. Unknown or missing codes
                // keep the ticket id order.
                switch (filterHasBeenSaved ? oRow["sort"].ToString() : lscontext.Request["sort"])
                {
                    case "2":
                        order = "htblticket.subject";
                        break;
                    case "3":
                        order = "htblusers.name";
                        break;
                    case "4":
                        order = "htblticket.updated";
                        break;
                    case "5":
                        order = "htbltickettypes.typename";
                        break;
                    case "6":
                        order = "htblusers_1.name";
                        break;
                    case "7":
                        order = "htblticketstates.sortorder";
                        break;
                    case "8":
                        order = "htblpriorities.sortorder";
                        break;
                    case "9":
                        // slaorder is 0 for tickets with an SLA name, so they sort first. slatime
                        // then orders them by remaining time.
                        order = "slaorder, slatime";
                        break;
                    case "10":
                        // flagorder is 0 for flagged tickets, so they sort ahead of unflagged ones
                        // before flaggeddate is compared.
                        order = "flagorder, flaggeddate";
                        break;
                    case "11":
                        order = "htblticket.lastuserreply";
                        break;
                    default:
                        break;
                }
                #endregion
                // sqlTable is the count query. join and searchWhere carry the search restriction
                // and are added to both the row query and the count query.
                String sqlTable = "";
                String join = "";
                String searchWhere = "";
                #region Search tickets into database
                // searching
                if (use_search)
                {
                    //checking if agent has any permission to see permitted tickets from other teams
                    if (User.Current().IsAgent())
                    {
                        // Restricted agents pass their team ids and each team's banned category
                        // ids, read from the cache as a comma-separated string, so the search can
                        // narrow its hits.
                        if (agentpermitted)
                        {
                            var thisagent = AgentController.GetCachedAgent(User.Current().AgentID);
                            var teamsdic = thisagent.Teams;

                            foreach (Team i in teamsdic.Values)
                            {
                                teams.Add(i.TeamID);
                                bannedCategoryIds.AddRange(CacheController.GetItemFromCache(CacheItem.Team,
                                    TranslationAttribute.BannedCategories, i.TeamID.ToString()).Split(','));
                            }
                        }
                    }

                    // Uses the saved search text on first run and the request text otherwise,
                    // trimmed. The result maps ticket id strings to hit rows.
                    Search_Tickets_data = TicketSearch.Search((firstrun ? oRow["search"].ToString() : lscontext.Request["search"])
                                        .Trim(), User.Current().IsAgent(), agentpermitted, teams.ToArray(), bannedCategoryIds.ToArray(), User.Current(), null);

                    StringBuilder searchTicketIds = new StringBuilder();
                    int c = 0;
                    // SQL Server version 10 or later accepts a VALUES table constructor, so hits
                    // can be joined without a length cap. Other databases use a plain IN list.
                    bool MSSQLSupportsInValuesCount = (bool)CacheController.GetFromCache(CacheItem.IsSqlServer) && (int)CacheController.GetFromCache(CacheItem.SQLVersion) >= 10;
                    foreach (KeyValuePair<String, System.Data.DataRow> sr in Search_Tickets_data)
                    {
                        c++;

                        // if version is not higher than 2008 fallback to the old IN(id, id, id)
                        if (!MSSQLSupportsInValuesCount)
                        {
                            // The IN list keeps only the first 2500 hits. Later hits are dropped
                            // from the query, though they still count in Search_Tickets_data.
                            if (c > 2500)
                            {
                                break;
                            }

                            if (searchTicketIds.Length != 0)
                            {
                                searchTicketIds.Append(',');
                            }
                            searchTicketIds.Append(sr.Key);
                        }
                        else
                        {
                            // Builds "(5),(9)" for hits 5 and 9, which becomes " JOIN ( values
                            // (5),(9)) foundTickets (ticketid) on foundTickets.ticketid =
                            // htblticket.ticketid".
                            if (searchTicketIds.Length != 0)
                            {
                                searchTicketIds.Append(',');
                            }
                            searchTicketIds.Append("(");
                            searchTicketIds.Append(sr.Key);
                            searchTicketIds.Append(")");
                        }
                    }

                    if (searchTicketIds.Length != 0)
                    {
                        // if version is not higher than 2008 fallback to the old IN(id, id, id)
                        if (!MSSQLSupportsInValuesCount)
                        {
                            // Hits 5 and 9 give " AND htblticket.ticketid IN (5,9)".
                            searchWhere = searchWhere + " AND htblticket.ticketid IN (" + searchTicketIds + ")";
                        }
                        else
                        {
                            join = join + " JOIN ( values " + searchTicketIds + ") foundTickets (ticketid) on foundTickets.ticketid = htblticket.ticketid";
                        }
                    }

                }
                #endregion

                // The upper bound is the start of the day after dateTo, so the whole end day is
                // included: day D becomes midnight starting day D+1. Without a date, the bounds
                // are one year ahead and 200 years back, so they do not filter.
                pronly.Add(DB.NewDBParameter("@dateto", dateToFromRequest ? dateTo.AddDays(1).Date.AddSeconds(0) : DateTime.Now.AddYears(1)));
                pronly.Add(DB.NewDBParameter("@datefrom", dateFromFromRequest ? dateFrom.Date : DateTime.Now.AddYears(-200)));
                // Always bound, because the related, assigned, subscribed and non-agent clauses
                // reference @agentid and @userid.
                pronly.Add(DB.NewDBParameter("@agentid", User.Current().AgentID));
                pronly.Add(DB.NewDBParameter("@userid", User.Current().UserID));

                if (lscontext.Request["popup"] != null && lscontext.Request["popup"] == "1")
                {
                    // Popup lookups match the session's filter text as a substring. A null session
                    // value gives "%%".
                    pronly.Add(DB.NewDBParameter("@filter", "%" + (lscontext.Session["filter"] ?? "") + "%"));
                }
                // Referenced by the needsupdate column in the select list, so it is bound on every
                // call.
                pronly.Add(DB.NewDBParameter("@lastupdated", emptyDate));

                String[] currenttickets = new string[] { };
                if (update)
                {
                    // The ticket ids the client shows now, comma-separated. These drive which rows
                    // are resent and which are reported as dropped.
                    currenttickets = lscontext.Request["currenttickets"].Split(',');
                }
                List<String> existingTicketIds = new List<string>();
                DataTable resultdt = new DataTable();
                // Removes the stray " AND " left after a bare " WHERE ". " WHERE  AND
                // htblticket.spam <> 1" becomes " WHERE  htblticket.spam <> 1".
                if (where.Substring(0, 12) == " WHERE  AND ")
                {
                    where = " WHERE " + where.Substring(11);
                }

                int totalTickets = 0;

                // selecting tickets
                if (!countonly)
                {
                    // Besides the ticket columns, computed columns feed the row arrays.
                    // needsupdate compares updated with @lastupdated. fld is the number of days
                    // until the flag date. flagcolor is blue without a flag date, red under 3 days
                    // (including overdue), orange under 8, yellow under 31 and purple beyond. blue
                    // repeats the unanswered test.
                    sqlGetColumns += " htblticket.ticketid, htblticket.subject, htblticket.date , htblticket.priority, htblticket.ticketstateid,\r\n                                    "
                                   + "htblticket.fromuserid, htblticket.agentid, htblticket.tickettypeid, htblticket.deadline, dateadd(minute, datediff(minute, 0, GETDATE()), 0) AS datenow, htblticket.updated, \r\n                                    "
                                   + "htblticket.flagged, htblticket.spam, htblticket.ispersonal, htblticket.sourceid, htblsource.name AS srcname, htblsource.icon AS srcicon, htblticketteam.teamid, htblticket.date, htblticket.date AS dateadded,\r\n                                    "
                                   + "CASE WHEN htblticket.resolvecalc = 0 THEN dateadd(minute, datediff(minute, 0, htblticket.slainitial - GETDATE()), 0) ELSE dateadd(minute, datediff(minute, 0, htblticket.slaresolved - GETDATE()), 0) END AS slatime, \r\n                                    "
                                   + "htblticket.resolvecalc AS slatype, htblticket.slaname, CASE WHEN htblticket.slaname IS NULL OR htblticket.slaname = '' THEN 1 ELSE 0 END AS slaorder, htblusers.name AS clientname, htblusers.email AS clientemail,\r\n                                    "
                                   + "CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN '' ELSE DATEDIFF(day,GETDATE(),htblticket.flaggeddate) END AS fld, htblticket.flagged, htblusers.img AS clientimg, '' AS agentname,\r\n                                    "
                                   + "CASE WHEN htblticket.flagged = 0 THEN 1 ELSE 0 END AS flagorder, htblticket.flaggeddate, CASE WHEN htblticket.updated >  @lastupdated THEN 1 ELSE 0 END AS [needsupdate],\r\n                                    "
                                   + "CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN 'blue' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 3 THEN 'red' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 8 THEN 'orange' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 31 THEN 'yellow' ELSE 'purple' END AS flagcolor,\r\n                                    "
                                   + "htblhistory.userid AS userid_hist, CASE WHEN htblhistory.status = 1 THEN 1 ELSE 0 END AS resolved_hist, CASE WHEN (htblagents.userid IS NULL OR htblticket.fromuserid <> htblagents.userid) AND htblticket.ticketstateid <> 4 THEN (CASE WHEN htblticket.fromuserid = htblticket.userid_lastnote OR htblagents_lastnote.agentid IS NULL THEN 1 ELSE 0 END) ELSE 0 END AS blue\r\n                                    "
                                   + "FROM htblticket LEFT OUTER JOIN htblagents ON htblticket.agentid = htblagents.agentid ";
                    // These tables are joined only when the sort needs them. Being INNER joins,
                    // they also drop tickets with no matching row.
                    if (order.Contains("htblpriorities"))
                    {
                        sqlGetColumns += "INNER JOIN htblpriorities ON htblticket.priority = htblpriorities.priority ";
                    }
                    if (order.Contains("htbltickettypes"))
                    {
                        sqlGetColumns += "INNER JOIN htbltickettypes ON htblticket.tickettypeid = htbltickettypes.tickettypeid ";
                    }
                    // htblusers_1 is joined for the agent-name filter, for the unanswered filter
                    // and for sorting by agent name.
                    if (hasAgentsFilter || hasUnansweredFilter || order.Contains("htblusers_1.name"))
                    {
                        sqlGetColumns += " LEFT OUTER JOIN htblusers AS htblusers_1 ON htblagents.userid = htblusers_1.userid ";
                    }
                    if (order.Contains("htblticketstates"))
                    {
                        sqlGetColumns += "INNER JOIN htblticketstates ON htblticket.ticketstateid = htblticketstates.ticketstateid ";
                    }

                    // Joins always present in the row query. The INNER joins to htblticketteam,
                    // htblsource and htblhistory, and to htblusers_hist, keep only tickets that
                    // have matching rows.
                    sqlGetColumns += "INNER JOIN htblsource ON htblticket.sourceid = htblsource.sourceid \r\n                                    "
                                   + "INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid\r\n                                    "
                                   + "LEFT OUTER JOIN htblusers ON htblticket.fromuserid = htblusers.userid INNER JOIN htblhistory ON htblhistory.histid = htblticket.histid \r\n                                    "
                                   + "INNER JOIN htblusers AS htblusers_hist ON htblusers_hist.userid = htblhistory.userid \r\n                                    "
                                   + "LEFT OUTER JOIN htblagents AS htblagents_lastnote ON htblagents_lastnote.userid = htblticket.userid_lastnote";

                    // A search with no hits skips the database and yields an empty table, so the
                    // unfiltered list is not shown.
                    if (!use_search || Search_Tickets_data.Count != 0)
                    {
                        resultdt = DB.ExecuteDataset(sqlGetColumns + join + where + searchWhere + " ORDER BY " + order + " " + orderField, true, pronly.ToArray());
                    }
                    else
                    {
                        resultdt = new DataTable();
                    }
                    // The total counts every matching row before paging. The page is then cut in
                    // memory: with 120 rows, page 3 and top 25, rows 51–75 are kept.
                    totalTickets = resultdt.Rows.Count;
                    if (totalTickets > 0)
                    {
                        var dataRowsFromResultTable = resultdt.AsEnumerable().Skip(startRow);
                        // CopyToDataTable throws on an empty sequence, so a page past the end
                        // becomes an empty table.
                        resultdt = (dataRowsFromResultTable.Any()) ? dataRowsFromResultTable.Take(top).CopyToDataTable() : new DataTable();
                    }

                    if (use_search)
                    {
                        // Holds the highlighted note and subject from the search, filled per row
                        // further down.
                        resultdt.Columns.Add("description", typeof(string));
                        resultdt.Columns.Add("subject2", typeof(string));
                    }

                }
                else
                {
                    // The count query adds only the joins the active filters reference.
                    // htblticketteam and htblhistory are always joined because the team and SLA
                    // clauses use them.
                    sqlTable = "SELECT count(htblticket.ticketid) as total FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid "
                                        + (hasAgentsFilter || hasUnansweredFilter ? "LEFT OUTER JOIN htblagents ON htblticket.agentid = htblagents.agentid " : "")
                                        + (hasAgentsFilter ? "LEFT OUTER JOIN htblusers AS htblusers_1 ON htblagents.userid = htblusers_1.userid  " : "")
                                        + (hasUnansweredFilter ? "LEFT OUTER JOIN htblagents AS htblagents_lastnote ON htblagents_lastnote.userid = htblticket.userid_lastnote " : "")
                                        + (hasClientsFilter ? "LEFT OUTER JOIN htblusers ON htblticket.fromuserid = htblusers.userid  " : "")
                                        + "INNER JOIN htblhistory ON htblhistory.histid = htblticket.histid";

                    // Uses the same where, search join and parameters as the row query, so both
                    // give the same total for one filter.
                    totalTickets = (int)DB.ExecuteScalar(sqlTable + join + where + searchWhere, true, pronly.ToArray());
                }

                // Example: 42 matches with filters set gives "42,0". A search with no hits sends
                // only "0".
                jsro.Emsg = (use_search && Search_Tickets_data.Count == 0) ? "0" : totalTickets + "," + currentAgentsUIds;

                bool updatetime = false;
                try
                {
                    // Stores the total for this filter tab in the user's cache under Cache_lock.
                    // The lock is released in finally only if it was taken.
                    Monitor.Enter(User.Current().Cache_lock, ref updatetime);
                    User.Current().Cache.SetFilterAmount(filterid, int.Parse(jsro.Emsg.Split(',')[0]));
                }
                finally
                {
                    if (updatetime)
                    {
                        Monitor.Exit(User.Current().Cache_lock);
                    }
                }

                if (!countonly)
                {
                    // getting added rows
                    Func<KeyValuePair<int, HDCustomField>, bool> hdCustomFieldForDisplay = whereHDCustomField ?? (whereHDCustomField = x => x.Value.ShowInTicketlist || (x.Value.Required == true && x.Value.Type != CustomFieldType.Textbox && x.Value.Type != CustomFieldType.Checkbox));
                    var displayedCustomFields = GARTATRO.Controllers.HDCustomFieldController.GetClonedCachedCustomFields().AsEnumerable().Where(hdCustomFieldForDisplay)
                        .ToDictionary(x => x.Key, x => x.Value);
                    Dictionary<int, HDCustomField> includedCustomFields = new Dictionary<int, HDCustomField>();
                    // Keeps only the requested fields that are displayable. A repeated id makes
                    // Add throw into the outer catch.
                    foreach (var incCustId in withHDCustomFields)
                    {
                        if (displayedCustomFields.ContainsKey(int.Parse(incCustId)))
                        {
                            includedCustomFields.Add(int.Parse(incCustId), displayedCustomFields[int.Parse(incCustId)]);
                        }
                    }

                    // Each added row carries the ticket id of the row before it in the page,
                    // whether or not that row was resent, or 0 for the first row.
                    int plj = 0;
                    // Without AccessAssetManagement the client and agent user domains are sent
                    // empty.
                    bool agentsCanSeeAssetManagement = User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement);

                    // Agents with a running session here get the online icon in the last array
                    // entry.
                    var webUsersOnline = (Dictionary<string, WebUser>)(lscontext.Application["runningSessions"]);

                    foreach (DataRow dr in resultdt.Rows)
                    {
                        // On update, a ticket is sent only if it changed or is new to the client.
                        // With currenttickets "10,11" and a page of 10 (unchanged), 11 (changed)
                        // and 12, rows 11 and 12 are sent.
                        if (!update || dr["needsupdate"].ToString() == "1" || !currenttickets.Contains(dr["ticketid"].ToString()))
                        {
                            if (lscontext.Request["popup"] != null && lscontext.Request["popup"] == "1")
                            {
                                // Popup rows carry only the id and the subject, both HTML-encoded.
                                jsro.AddedRows.Add(new string[] {
                                       HttpUtility.HtmlEncode(dr["ticketid"].ToString()),
                                       HttpUtility.HtmlEncode(dr["subject"].ToString())});
                            }
                            else
                            {
                                DateTime updated = default(DateTime);
                                try
                                {
                                    // A NULL or non-date value leaves the default DateTime. That
                                    // matches the default dateadded when both fail, and then the
                                    // updated date and time are sent empty.
                                    updated = (DateTime)dr["updated"];
                                }
                                catch { }
                                DateTime dateadded = default(DateTime);
                                try
                                {
                                    dateadded = (DateTime)dr["dateadded"];
                                }
                                catch { }

                                String customFieldsString = "";

                                // customFieldsRowArray supplies four entries placed into the row
                                // unencoded. data holds the ticket's field values, with FieldId,
                                // Type, Value, Color and Color2.
                                var customFieldsRowArray = GARTATRO.WS.HelpdeskActions.GetTicketMosaicThumbnails(int.Parse(dr["ticketid"].ToString()), false);
                                var data = GARTATRO.WS.HelpdeskActions.GetTicketCustomFieldValues(int.Parse(dr["ticketid"].ToString()), false);

                                #region ticketCustomFields
                                // Fields are joined by "||||". A field with a colored value is
                                // written as "name|||value|||color|||color2", and otherwise by its
                                // name alone. A "Dept" value "Sales" with colors "#fff" and
                                // "#000", followed by an empty "Due", gives
                                // "Dept|||Sales|||#fff|||#000||||Due".
                                string ticketCustomFieldsString = "";
                                int shownCustomFieldCount = 0;
                                foreach (var customfield in includedCustomFields.Values)
                                {
                                    if (shownCustomFieldCount > 0)
                                    {
                                        ticketCustomFieldsString += "||||";
                                    }
                                    shownCustomFieldCount++;

                                    var anyDataEntered = false;
                                    foreach (var data_i in data.Value)
                                    {
                                        if (data_i.FieldId.ToString() != "0" && data_i.FieldId == customfield.HDCustomFieldID)
                                        {
                                            // replace values bool with 1 or 0
                                            if (data_i.Type.ToString() == "3" && data_i.Value.ToString() != "")
                                            {
                                                // Rewrites the shared data entry in place, with
                                                // Tr.Do("Yes") for "1" and Tr.Do("No") for any other
                                                // non-empty value.
                                                data_i.Value = (data_i.Value.ToString() == "1") ? Tr.Do("Yes") : Tr.Do("No");
                                            }

                                            // A field with an empty name stops scanning the
                                            // entries. anyDataEntered stays false, so only its
                                            // (empty) translated name is appended below.
                                            if (customfield.Name == "")
                                            {
                                                break;
                                            }

                                            ticketCustomFieldsString += customfield.GetNameTranslation();

                                            // The value is written only when both the value and
                                            // its color are set. Otherwise just the field name
                                            // appears for this entry.
                                            if (data_i.Value.ToString() != "" && data_i.Color.ToString() != "")
                                            {
                                                var colorValue = data_i.Value.ToString();

                                                if (customfield.Type == CustomFieldType.Date)
                                                {
                                                    DateTime customDateValue = DateTime.MinValue;
                                                    if (DateTime.TryParse(data_i.Value.ToString(), out customDateValue))
                                                    {
                                                        colorValue = customDateValue.ToString(User.Current().DateFormat);
                                                    }
                                                }
                                                else if (customfield.Type == CustomFieldType.DateTime)
                                                {
                                                    DateTime customDateTimeValue = DateTime.MinValue;
                                                    if (DateTime.TryParse(data_i.Value.ToString(), out customDateTimeValue))
                                                    {
                                                        colorValue = customDateTimeValue.ToString(User.Current().DateFormatTime);
                                                    }
                                                }

                                                ticketCustomFieldsString += "|||" + colorValue + "|||" + data_i.Color + "|||" + data_i.Color2;

                                            }
                                            anyDataEntered = true;
                                        }
                                    }

                                    // Fields with no matching entry still contribute their name,
                                    // so every included field keeps its place in the "||||" list.
                                    if (!anyDataEntered)
                                    {
                                        ticketCustomFieldsString += customfield.GetNameTranslation();
                                    }
                                }
                                #endregion
                                #region slatimes
                                bool hasSLA = true;
                                TimeSpan sla_time = new TimeSpan();
                                try
                                {
                                    if (dr["slatime"] != DBNull.Value)
                                    {
                                        // slatime is the remaining time as a datetime offset from
                                        // the 1900 base. Subtracting that base gives a signed
                                        // TimeSpan: 1900 base plus 20 minutes gives 20 minutes,
                                        // and one hour before it gives minus one hour.
                                        sla_time = ((DateTime)dr["slatime"]) - DateTime.Parse("1900-01-01 00:00:00.000");
                                    }
                                    else
                                    {
                                        hasSLA = false;
                                    }
                                }
                                catch
                                {
                                    hasSLA = false;
                                }

                                // The sign is applied to each component so negative times print as
                                // positive numbers after a "- " prefix. Minus one hour shows as "-
                                // 0d 1h 0m".
                                int sla_sign = (sla_time.Ticks < 0) ? -1 : 1;

                                String sladColor = "";

                                if (hasSLA)
                                {
                                    // The SLA time is red when the deadline has passed or less
                                    // than 31 minutes remain, so 20 minutes left is red. It is
                                    // black otherwise, and no color is set without an SLA.
                                    if ((sla_time.Days * sla_sign == 0 && sla_time.Hours * sla_sign == 0 && sla_time.Minutes * sla_sign < 31) || sla_sign == -1)
                                    {
                                        sladColor = "#ff0000";
                                    }
                                    else
                                    {
                                        sladColor = "#000000";
                                    }
                                }
                                #endregion
                                String clientTimeZone = "";
                                // Only state 1 tickets with an SLA name get the GetSlaDisplay
                                // text. That call needs a non-NULL updated value, since it is cast
                                // directly.
                                if (dr["ticketstateid"].ToString() == "1" && dr["slaname"].ToString() != "")
                                {
                                    clientTimeZone = GARTATRO.WS.HelpdeskActions.GetSlaDisplay((int)dr["ticketid"], (DateTime)dr["updated"]);
                                }

                                var agentId = int.Parse(dr["agentid"].ToString() == "" ? "0" : dr["agentid"].ToString());
                                // FirstOrDefault on a missing key yields a pair whose Value is
                                // null, so an unknown agent is treated as no agent.
                                var agent = agentId == 0 ? null : AgentController.GetClonedCachedAgents().AsEnumerable().Where(x => x.Key == agentId).FirstOrDefault().Value;

                                Client client;
                                int clientId;
                                // The client comes from the user on the ticket's current history
                                // row. An id that does not parse leaves clientId 0 and no client.
                                if (int.TryParse(dr["userid_hist"].ToString(), out clientId))
                                    client = ClientController.GetCachedClient(clientId);
                                else
                                    client = null;

                                // A client missing from the cache, or cached with id 0, is
                                // refreshed once through UpdateClient and read again. This is
                                // skipped for id 0.
                                if (client == null || client.ClientID == 0)
                                {
                                    if (clientId != 0)
                                    {
                                        ClientController.UpdateClient(clientId);
                                        client = ClientController.GetCachedClient(clientId);
                                    }
                                }

                                if (use_search)
                                {
                                    // Every row here came from the search hits, so its id is a key
                                    // of Search_Tickets_data.
                                    DataRow fullTextResult = Search_Tickets_data[dr["ticketid"].ToString()];

                                    //adding note
                                    fullTextResult = TicketSearch.Search((firstrun ? oRow["search"].ToString() : lscontext.Request["search"]).Trim(), fullTextResult, User.Current().IsAgent());

                                    // adding highlighted note content
                                    dr["description"] = (fullTextResult["noteHighlight"].ToString().Length > 350 ? HtmlSanitizer.CloseTags(fullTextResult["noteHighlight"].ToString().Substring(0, 350)) : HtmlSanitizer.CloseTags(fullTextResult["noteHighlight"].ToString()));
                                    // Highlighted text from the search is used as returned. Only
                                    // the database values used as fallback are HTML-encoded here.
                                    dr["subject2"] = (fullTextResult["subject"].ToString() == "" ? HttpUtility.HtmlEncode(dr["subject"].ToString()) : fullTextResult["subject"].ToString());
                                    dr["clientname"] = (fullTextResult["clientname"].ToString() == "" ? HttpUtility.HtmlEncode(dr["clientname"].ToString()) : fullTextResult["clientname"].ToString());
                                    dr["agentname"] = (fullTextResult["agentname"].ToString() == "" ? HttpUtility.HtmlEncode(dr["agentname"].ToString()) : fullTextResult["agentname"].ToString());

                                }
                                else
                                {
                                    // Names are encoded now because the row array uses a non-empty
                                    // name as is. agentname is always '' from the query, so the
                                    // array falls back to the cached agent name.
                                    dr["clientname"] = HttpUtility.HtmlEncode(dr["clientname"].ToString());
                                    dr["agentname"] = HttpUtility.HtmlEncode(dr["agentname"].ToString());
                                }

                                // The entries are positional, so inserting or reordering one
                                // shifts every later index. The names, the customFieldsRowArray
                                // items, the SLA markup, fld, flagcolor, clientTimeZone, plj,
                                // ispersonal, the description and the subject are placed without
                                // HtmlEncode. The last entry picks an icon: user.png without an
                                // agent, agent.png when online, inactive_agent.png when offline,
                                // and agent_disabled.png when disabled.
                                jsro.AddedRows.Add(new String[]{
                                     HttpUtility.HtmlEncode(dr["ticketid"].ToString())
                                    ,HttpUtility.HtmlEncode(dr["subject"].ToString())
                                    ,HttpUtility.HtmlEncode(updated == dateadded ? "" : updated.ToString(User.Current().DateFormat))    // "updated"
                                    ,HttpUtility.HtmlEncode(updated == dateadded ? "" : updated.ToString("HH:mm"))    // "updated"
                                    ,HttpUtility.HtmlEncode(dr["blue"])
                                    ,HttpUtility.HtmlEncode(dr["tickettypeid"].ToString())
                                    ,HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Name, dr["tickettypeid"].ToString()))
                                    ,HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Icon, dr["tickettypeid"].ToString()))
                                    ,HttpUtility.HtmlEncode(dr["priority"].ToString())
                                    ,HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Priority, TranslationAttribute.Name, dr["priority"].ToString()))
                                    ,HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Priority, TranslationAttribute.Color, dr["priority"].ToString()))
                                    ,HttpUtility.HtmlEncode(dr["ticketstateid"].ToString())
                                    ,HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, dr["ticketstateid"].ToString()))
                                    ,HttpUtility.HtmlEncode(GetTicketStateStyle(dr["ticketstateid"].ToString()))
                                    ,HttpUtility.HtmlEncode(dr["fromuserid"].ToString())
                                    ,dr["clientname"].ToString() == "" ? HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Client, TranslationAttribute.Name, dr["fromuserid"].ToString())) : dr["clientname"].ToString()
                                    ,HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Client, TranslationAttribute.Email, dr["fromuserid"].ToString()))
                                    ,HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Client, TranslationAttribute.Image, dr["fromuserid"].ToString()))
                                    ,HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Agent, TranslationAttribute.UserID, dr["agentid"].ToString()))
                                    ,HttpUtility.HtmlEncode(dr["agentid"].ToString())
                                    ,dr["agentname"].ToString() == "" ? HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Agent, TranslationAttribute.Name, dr["agentid"].ToString())) : dr["agentname"].ToString()
                                    ,HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Agent, TranslationAttribute.Email, dr["agentid"].ToString()))
                                    ,HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Agent, TranslationAttribute.Image, dr["agentid"].ToString()))
                                    ,HttpUtility.HtmlEncode(customFieldsString)  // "customfields"
                                    ,HttpUtility.HtmlEncode(updated.ToString())
                                    ,HttpUtility.HtmlEncode(("#000000"))
                                    ,HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Agent, TranslationAttribute.Active, dr["agentid"].ToString()))  // "agentactive"
                                    ,HttpUtility.HtmlEncode(dr["flagged"].ToString())
                                    ,HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Client, TranslationAttribute.UserName, dr["fromuserid"].ToString()))  // "clientusername"
                                    ,HttpUtility.HtmlEncode(agentsCanSeeAssetManagement ? CacheController.GetItemFromCache(CacheItem.Client, TranslationAttribute.UserDomain, dr["fromuserid"].ToString()) : "")  // "clientuserdomain"
                                    ,HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Agent, TranslationAttribute.UserName, dr["agentid"].ToString()))  // "agentusername"
                                    ,HttpUtility.HtmlEncode(agentsCanSeeAssetManagement ? CacheController.GetItemFromCache(CacheItem.Agent, TranslationAttribute.UserDomain, dr["agentid"].ToString()) : "")  // "agentuserdomain"
                                    ,HttpUtility.HtmlEncode(dr["updated"].ToString())
                                    ,HttpUtility.HtmlEncode(updated.ToString())
                                    ,HttpUtility.HtmlEncode(dr["srcname"].ToString())
                                    ,HttpUtility.HtmlEncode(dr["srcicon"].ToString())
                                    ,HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.Name, dr["teamid"].ToString()))
                                    ,HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.Color, dr["teamid"].ToString()))
                                    ,HttpUtility.HtmlEncode(dateadded.ToString(User.Current().DateFormat))
                                    ,HttpUtility.HtmlEncode(dateadded.ToString("HH:mm"))
                                    ,HttpUtility.HtmlEncode(client == null ? "" : client.Name)
                                    ,HttpUtility.HtmlEncode(client == null ? "" : client.Username)
                                    ,HttpUtility.HtmlEncode(agentsCanSeeAssetManagement ? (client == null ? "" : client.Userdomain) : "")
                                    ,customFieldsRowArray[0]
                                    ,customFieldsRowArray[1]
                                    ,customFieldsRowArray[2]
                                    ,customFieldsRowArray[3]
                                    ,HttpUtility.HtmlEncode(dr["resolved_hist"])
                                    ,HttpUtility.HtmlEncode(ticketCustomFieldsString)
                                    ,HttpUtility.HtmlEncode(client == null ? "" : client.ClientID.ToString())
                                    ,(dr["ticketstateid"].ToString() != "1")
                                     ? ((hasSLA && dr["slaname"].ToString() != "")
                                        ? "<span style=\"white-space: nowrap;\" title=\"" + (!Boolean.Parse(dr["slatype"].ToString()) ? Tr.Do("Initial response time") : Tr.Do("Resolve time")) + " (" + HttpUtility.HtmlEncode(dr["slaname"]) + ")\"><img style=\"margin-right: 5px;\" align=\"absbottom\" alt=\"\" src=\"" + General.PathPrefix() + "images/" + ((!Boolean.Parse(dr["slatype"].ToString())) ? "clock_green" : "alarm-clock-select-remain") + ".png\"/><b class=\"sladate\" style=\"margin-right: 2px; color: " + sladColor + ";\">" + (sla_sign < 0 ? "- " : "") + (sla_time.Days * sla_sign).ToString() + "d " + (sla_time.Hours * sla_sign).ToString() + "h " + (sla_time.Minutes * sla_sign).ToString() + "m</b></span>"
                                        : "")
                                     : ""
                                    ,(Boolean.Parse(dr["flagged"].ToString())) ? dr["fld"].ToString() : ""
                                    ,dr["flagcolor"].ToString()
                                    ,clientTimeZone
                                    ,plj.ToString()
                                    ,((bool)dr["ispersonal"]) ? "1" : "0"
                                    ,use_search == true && dr["description"].ToString() != "" ? dr["description"].ToString() : GetTicketDescription(int.Parse(dr["ticketid"].ToString()), false)
                                    ,use_search == true ? dr["subject2"].ToString() : HttpUtility.HtmlEncode(dr["subject"].ToString())
                                    ,((agent == null) ? "user.png" : ((agent.Active)
                                        ? ((webUsersOnline.Values.Any(z => z.UserID == agent.UserID)) ? "agent.png" : "inactive_agent.png")
                                        : "agent_disabled.png"))
                                });
                            }
                        }
                        // Updated for every page row, including rows not resent, so plj always
                        // holds the previous row's id.
                        plj = int.Parse(dr["ticketid"].ToString());

                        existingTicketIds.Add(dr["ticketid"].ToString());
                    }
                    // Ids the client holds that are not on this page are reported. With
                    // currenttickets "10,11,15" and a page of 10, 11 and 12, this is "15", which
                    // includes tickets that only moved to another page.
                    String deletedTickets = "";
                    if (update)
                    {
                        foreach (String sr in currenttickets)
                        {
                            if (!existingTicketIds.Contains(sr))
                            {
                                if (deletedTickets != "")
                                {
                                    deletedTickets += ',';
                                }
                                deletedTickets += sr;
                            }
                        }
                    }
                    // On success ErrorType carries the comma-separated dropped ids, which stays
                    // empty outside update mode.
                    jsro.ErrorType = deletedTickets;
                }

            }
            catch (Exception e)
            {
                // Any failure is logged and reported through Error instead of being thrown to the
                // caller. The Monitor locks above are released in their own finally blocks.
                ErrorLogging.LogToFile(e, "");
                jsro.Error = true;
                // A message mentioning maxClauseCount gets a fixed user-facing text built with
                // Tr.Do and ErrorType "known". Any other message is passed through unchanged.
                if (e.Message.Contains("maxClauseCount"))
                {
                    jsro.Emsg = " " + Tr.Do("Result set appears to be too large") + ". " + Tr.Do("Please try refining your search") + ".";
                    jsro.ErrorType = "known";
                }
                else
                    jsro.Emsg = e.Message;
            }

            // First-run callers only receive the object. All other calls also write its JSON to
            // the response, including on error.
            if (!firstrun)
                lspage.Response.Write(jsro.GetJson());
            return jsro;
        }
    }
}
