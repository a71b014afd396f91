/*
 * Builds one page of a helpdesk ticket summary from settings stored as the first row of a
 * DataTable in the session under "ticketssummary". It first fixes a date range, either from a
 * numbered preset relative to the current time or from stored custom dates. It then reads the
 * summary's saved filters in filterorder and turns them into a parameterized WHERE clause over a
 * ticket query joined to teams, custom fields, assets, agents, history, subscribers and user
 * relations. If no more than 10000 joined rows come back, each distinct ticket gets further
 * queries for its first agent note, SLA response and resolve times with colors, tracked work time
 * and note counts, followed by cached display names and summary custom fields. The rows are then
 * sorted by the chosen column and the requested page is flattened into string arrays on the
 * returned object, whose Emsg carries the total ticket count or "too many".
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Linq;
using System.Data;
using System.Web.Script.Services;
using System.Web.Services;
using System.Web.Security;
using System.Globalization;
using System.DirectoryServices;
using System.Security.Principal;
using GARTATRO.WS;
using GARTATRO.WS.Exclude;
using GARTATRO.Models;
using GARTATRO.Controllers;
using HtmlAgilityPack;
using System.Linq.Expressions;

namespace GARTATRO.WS
{
	public partial class HelpdeskActions
	{

        /// <summary>
        /// Every setting is read from row 0 of the session DataTable through direct casts, so the
        /// session entry must exist with at least one row and with correctly typed columns such as
        /// int for amount, page, standardtime and summaryid and bool for customtime and endtoday,
        /// or a cast exception is thrown.
        /// </summary>
        public static JsReturnObject Ticketssummary()
        {
            // 10000 limit

            HttpContext current = HttpContext.Current;
            // amount is the page size and page is the 1-based page number. The paging loop at the
            // end emits the rows from index (page - 1) * amount up to, but not including, page *
            // amount.
            int amount = (int)((DataTable)current.Session["ticketssummary"]).Rows[0]["amount"];
            int page = (int)((DataTable)current.Session["ticketssummary"]).Rows[0]["page"];
            JsReturnObject retObj = new JsReturnObject();
            
            // a1 and a2 are the inclusive bounds bound later as @d1 and @d2 in the BETWEEN test on
            // htblticket.date. Every branch below assigns both of them.
            DateTime a1 = new DateTime();
            DateTime a2 = new DateTime();

            // When customtime is false, the preset number in standardtime chooses a range relative
            // to the current time. Otherwise the stored time1 and time2, or endtoday, give the
            // range.
            if (!(bool)((DataTable)current.Session["ticketssummary"]).Rows[0]["customtime"])
            {

                // today is midnight of the current date and now is the full clock time. Presets
                // that count whole days start from today so that their bounds fall exactly on
                // midnight.
                var today = DateTime.Today;
                var now = DateTime.Now;

                int standard = (int)((DataTable)current.Session["ticketssummary"]).Rows[0]["standardtime"];

                switch (standard)
                {
                    // Case 1 covers the 24 hours that end with the current hour. At 14:37:20, a1
                    // steps back 23 hours and drops the minutes and seconds to reach 15:00:00 the
                    // day before, and a2 drops them, adds an hour and subtracts a second to reach
                    // 14:59:59 today.
                    case 1: //per tijdseenheid telkens van het eerste uur
                        {
                            a1 = now.AddHours(-23);
                            a1 = a1.AddMinutes(now.Minute * -1);
                            a1 = a1.AddSeconds(now.Second * -1);
                            a2 = now.AddMinutes(now.Minute * -1);
                            a2 = a2.AddSeconds((double)(now.Second * -1));
                            a2 = a2.AddHours(1);
                            a2 = a2.AddSeconds(-1);
                        }
                        break;
                    // Case 3 is the whole of yesterday, from its midnight to the last tick before
                    // today's midnight.
                    case 3:
                        {
                            a1 = today.AddDays(-1);
                            a2 = today.AddTicks(-1);
                        }
                        break;
                    case 4:
                        {
                            // DayOfWeek counts from Sunday as 0; shifted by 6 modulo 7 Monday is 0 and
                            // Sunday 6, the last day of the week that began the Monday before.
                            // On a Wednesday, dow is 2 and the range runs from Monday 00:00 to
                            // the last tick of Sunday.
                            int dow = (Convert.ToInt32(today.DayOfWeek) + 6) % 7;
                            a1 = today.AddDays(-dow);
                            a2 = today.AddDays(7 - dow).AddTicks(-1);
                        }
                        break;
                    // Case 5 is seven days counting today. On the 10th, the range runs from the
                    // 4th at 00:00 to the last tick of the 10th.
                    case 5: //laatste 7d
                        {
                            a1 = today.AddDays(-6);
                            DateTime temp = today.AddDays(1);
                            a2 = temp.AddTicks(-1);
                        }
                        break;
                    // Case 6 is the current calendar month. On the 17th of a 30-day month, dom is
                    // 16, so a1 lands on the 1st. a2 moves forward 30 - 1 - 16 = 13 days to the
                    // 30th, then to the last tick of that day.
                    case 6:
                        {
                            int dom = today.Day - 1;
                            a1 = today.AddDays(-dom);
                            a2 = today.AddDays(DateTime.DaysInMonth(today.Year, today.Month) - 1 - dom);
                            a2 = a2.AddDays(1);
                            a2 = a2.AddTicks(-1);
                        }
                        break;
                    // Case 7 is 30 days counting today: 29 earlier days plus today, ending at
                    // today's last tick.
                    case 7: //laatste 30d
                        {
                            a1 = today.AddDays(-29);
                            a2 = today.AddDays(1);
                            a2 = a2.AddTicks(-1);
                        }
                        break;
                    // Case 8 is the current calendar year, from 1 January at 00:00 to the last
                    // tick of 31 December.
                    case 8:
                        {
                            a1 = new DateTime(today.Year, 1, 1);
                            DateTime temp = new DateTime(today.Year, 12, 31);
                            a2 = temp.AddDays(1);
                            a2 = a2.AddTicks(-1);
                        }
                        break;
                    // Case 9 spans twelve months including the current one. On 17 April, temp is
                    // 17 May of the previous year and stepping back 16 days gives 1 May. a2 ends
                    // at the last tick of 30 April.
                    case 9: //laatste 12m
                        {
                            DateTime temp = today.AddMonths(-11);
                            a1 = temp.AddDays(-1 * (today.Day - 1));

                            a2 = today.AddDays(DateTime.DaysInMonth(today.Year, today.Month) - today.Day);
                            a2 = a2.AddDays(1);
                            a2 = a2.AddTicks(-1);
                        }
                        break;
                    // Case 10 is the whole previous calendar year.
                    case 10: //vorige jaar
                        {
                            a1 = new DateTime(today.Year - 1, 1, 1);
                            DateTime temp = new DateTime(today.Year - 1, 12, 31);
                            a2 = temp.AddDays(1);
                            a2 = a2.AddTicks(-1);
                        }
                        break;
                    // Case 11 covers five calendar years including the current one, from 1 January
                    // four years back to the end of this year.
                    case 11: //laatste 5j
                        {
                            a1 = new DateTime(today.Year - 4, 1, 1);
                            DateTime temp = new DateTime(today.Year, 12, 31);
                            a2 = temp.AddDays(1);
                            a2 = a2.AddTicks(-1);
                        }
                        break;
                    // Any other number, including 2, gives today from midnight to its last tick.
                    default:
                        {
                            a1 = today;
                            DateTime temp = today.AddDays(1);
                            a2 = temp.AddTicks(-1);
                        }
                        break;
                }

            }
            else
            {

                // In custom mode, time1 is the start. When endtoday is set, the end is the current
                // time; otherwise it is time2.
                a1 = (DateTime)((DataTable)current.Session["ticketssummary"]).Rows[0]["time1"];
                DateTime timebuffer = (bool)((DataTable)current.Session["ticketssummary"]).Rows[0]["endtoday"] ? DateTime.Now
                                                                                                                                    : (DateTime)((DataTable)current.Session["ticketssummary"]).Rows[0]["time2"];
                a2 = timebuffer;

                // Both ends are widened to whole days: the start is set to 00:00:00 and the end to
                // 23:59:59, so tickets from any time on the end day are included.
                a1 = new DateTime(a1.Year, a1.Month, a1.Day, 0, 0, 0);
                a2 = new DateTime(a2.Year, a2.Month, a2.Day, 23, 59, 59);

            }

            DataTable dtfilters = new DataTable();

            // summaryid selects which saved filter rows belong to this summary.
            int id = (int)((DataTable)current.Session["ticketssummary"]).Rows[0]["summaryid"];

            // Each filter row supplies a table and field to test, a value, an operator (1 joins to
            // the previous filter with AND, any other value with OR), a comparator number and a
            // group key. The ORDER BY on filterorder fixes the sequence in which the clause text
            // is built.
            string query = @"SELECT tablefilter,field,filtervalue,operator,comparator, grouped FROM htblticketsfilter as filters Inner Join htblticketssummaryfilter as summary   on filters.filterid = summary.filterid WHERE summaryid=@p1 ORDER BY summary.filterorder asc";

            IDbDataParameter[] p = new IDbDataParameter[1];

            p[0] = DB.NewDBParameter("@p1", id);

            dtfilters = DB.ExecuteDataset(query, p);

            // The date range test always applies. Any filters are appended after it inside a
            // single AND( ... ) block.
            string where = " WHERE htblticket.date BETWEEN @d1 AND @d2 ";

            // amountfilters1 counts the filters processed so far. It decides whether a connective
            // is written and also numbers the parameter names, so the third filter uses @f2 and
            // @c2 and no two filters share a name.
            int amountfilters1 = 0;
            
            // closeddate is filled only on history rows of type 1 or 30 that carry state 1, and is
            // NULL on other rows. Because htblhistory and other tables are joined, one ticket can
            // appear on many rows; the loop further down handles this. datenow is the database
            // server's time and stands in for the end time of tickets that are still open.
            string select = "SELECT htblticket.ticketid, htblticket.subject, htblticket.date, htblticket.ticketstateid, " +
                "htblticket.slaname, htblticket.slainitial, htblticket.slaresolved, " +
                "CASE WHEN htblticket.resolvecalc = 1 THEN 1 ELSE 0 END AS res, " +
                "CASE WHEN (htblhistory.typeid = 1 OR htblhistory.typeid = 30) AND htblhistory.ticketstateid = 1 THEN htblhistory.date ELSE NULL END AS closeddate, htblticket.tickettypeid, htblticket.ticketstateid, htblusers.img, GETDATE() AS datenow, htblticket.fromuserid, htblticket.agentid, htblagents.userid AS agentuserid ";
            
            // groupid holds the group key of the previous filter. Starting at "0" means a first
            // filter in any other group opens a new bracket.
            string groupid ="0";
            
            // WasTrue records whether the previous filter was a custom-field filter. filterparams
            // collects each filter's parameters in the order they are written into the clause.
            bool WasTrue = false;
            List<IDbDataParameter> filterparams = new List<IDbDataParameter>();
            if (dtfilters.Rows.Count > 0)
            {
                where += "AND(";
                
                // When a filter's group key differs from the previous one and a filter has already
                // been written, a ")" closes the previous group or sub-select. For example, plain
                // filters in groups 1 and 2 joined with AND give AND( ( a = @f0 ) AND ( b = @f1
                // )), with the two final brackets added after the loop.
                foreach (DataRow dr in dtfilters.Rows)
                {
                    
                    // resetten bij nieuwe groep
                    if (groupid != dr["grouped"].ToString() && WasTrue != false)
                    {
                        where += ") ";
                        
                    }
                    else if (groupid != dr["grouped"].ToString() && amountfilters1 > 0)
                    {
                        where += ") ";
                        
                    }
                    
                    // The connective is written before this filter. This means the first filter's
                    // operator is never written.
                    string op = dr["operator"].ToString() == "1" ? " AND " : " OR ";

                    if (amountfilters1 > 0)
                    {
                        where += op + " ";
                    }

                    // fp names the value parameter. fc names the custom field id parameter, which
                    // only custom-field filters use.
                    string fp = "@f" + amountfilters1;
                    string fc = "@c" + amountfilters1;
                    decimal numericvalue;
                    // lessvalue is the filter value as a decimal when it parses under the
                    // invariant culture with any number style, so "12.5" becomes 12.5m; otherwise
                    // it stays the raw string. Only the After and Before comparators bind it.
                    object lessvalue = decimal.TryParse(dr["filtervalue"].ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out numericvalue) ? (object)numericvalue : dr["filtervalue"].ToString();

                // Custom-field filters test htblticketcustomfield rows, matching on the field id
                // bound as @c and on the row's data.
                if (dr["tablefilter"].ToString() == "htblticketcustomfield")
                    {
                        // The first filter of a new group opens a sub-select of ticket ids. Later
                        // custom filters in the same group add their bracketed conditions inside
                        // that same sub-select.
                        if (groupid != dr["grouped"].ToString())
                            where += " htblticket.ticketid in( Select htblticket.ticketid from htblticket " +
                            " LEFT OUTER JOIN htblticketcustomfield on htblticketcustomfield.ticketid = htblticket.ticketid " +
                            "WHERE ";

                        where += " ( ";
                        // Comparator 6 only requires that the field has non-empty data, so no
                        // value parameter is bound.
                        if (dr["comparator"].ToString() == "6")
                        {
                            where += dr["tablefilter"] + ".fieldid  = " + fc + " AND " + dr["tablefilter"] +
                        ".data <> ''";
                            filterparams.Add(DB.NewDBParameter(fc, dr["field"]));
                        }
                        else
                        {

                            where += dr["tablefilter"] + ".fieldid  = " + fc + " AND " + dr["tablefilter"] + ".data ";
                            filterparams.Add(DB.NewDBParameter(fc, dr["field"]));

                            // int.Parse throws a FormatException when the comparator text is not
                            // an integer. The cases compare the data column against the bound
                            // parameter.
                            switch (int.Parse(dr["comparator"].ToString()))
                            {
                                case (int)Enums.TicketFilterComparators.EqualTo:
                                    where += " = " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, dr["filtervalue"].ToString()));
                                    break;
                                case (int)Enums.TicketFilterComparators.DifferentFrom:
                                    where += " <> " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, dr["filtervalue"].ToString()));
                                    break;
                                // Contains builds the wildcard pattern in SQL by concatenating '%'
                                // around the parameter. The filter value itself therefore stays a
                                // bound parameter and is never pasted into the clause text.
                                case (int)Enums.TicketFilterComparators.Contains:
                                    where += " like '%' + " + fp + " + '%'";
                                    filterparams.Add(DB.NewDBParameter(fp, dr["filtervalue"].ToString()));
                                    break;
                                case (int)Enums.TicketFilterComparators.After:
                                    where += " < " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, lessvalue));
                                    break;
                                case (int)Enums.TicketFilterComparators.Before:
                                    where += " < " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, lessvalue));
                                    break;

                            }

                        }

                        where += " ) ";

                        // Marking this filter as a custom-field filter lets the next group change
                        // close the sub-select opened above.
                        WasTrue = true;
                    }
                    else
                    {
                        // Non-custom filters only open a plain bracket when a new group starts.
                        if (groupid != dr["grouped"].ToString())
                        {
                            where += " ( ";
                        }

                        // Comparator 6 means "has a value" here. It tests for an assigned agent, a
                        // user relation of type 1, a linked asset, or otherwise that the named
                        // column is not null and greater than zero.
                        if (dr["comparator"].ToString() == "6")
                        {
                            if (dr["field"].ToString() == "agentid")
                            {
                                where += " htblticket.agentid > 0 ";
                            }
                            else if (dr["tablefilter"].ToString() == "htblticketuserrelation")
                            {
                                where += " htblticketuserrelation.userid > 0 AND htblticketuserrelation.type = 1 ";
                            }
                            else if (dr["tablefilter"].ToString() == "htblticketasset")
                            {
                                where += " htblticketasset.assetid > 0 ";
                            }
                            else
                            {
                                where += dr["tablefilter"] + "." + dr["field"] + " IS NOT NULL AND " + dr["tablefilter"] + "." + dr["field"] + " > 0";
                            }
                        }
                        else if (dr["field"].ToString() == "agentid")
                        {
                            where += "htblticket.ticketid in (SELECT ticketid from htblticket " +
                                "LEFT OUTER JOIN htblagents ON htblagents.agentid = htblticket.agentid " +
                                "LEFT OUTER JOIN htblusers ON htblusers.userid = htblagents.userid " +
                                "WHERE name ";
                            // An agent filter compares the name of the assigned agent's user,
                            // found through a sub-select over htblagents and htblusers, rather
                            // than the numeric agentid.
                            switch (int.Parse(dr["comparator"].ToString()))
                            {
                                case (int)Enums.TicketFilterComparators.EqualTo:
                                    where += " = " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, dr["filtervalue"].ToString()));
                                    break;
                                case (int)Enums.TicketFilterComparators.DifferentFrom:
                                    where += " <> " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, dr["filtervalue"].ToString()));
                                    break;
                                case (int)Enums.TicketFilterComparators.Contains:
                                    where += " like '%' + " + fp + " + '%'";
                                    filterparams.Add(DB.NewDBParameter(fp, dr["filtervalue"].ToString()));
                                    break;
                                case (int)Enums.TicketFilterComparators.After:
                                    where += " < " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, lessvalue));
                                    break;
                                case (int)Enums.TicketFilterComparators.Before:
                                    where += " < " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, lessvalue));
                                    break;

                            }

                            where += ")";
                        }
                        else if(dr["tablefilter"].ToString() == "htblticketsubscribers")
                        {
                            where += "(htblticket.ticketid in (SELECT ticketid from htblticketsubscribers" +
                                " LEFT OUTER JOIN htblagents on htblagents.agentid = htblticketsubscribers.agentid" +
                                " LEFT OUTER JOIN htblusers on htblusers.userid = htblagents.userid " +
                                "WHERE name ";

                            // A subscriber filter keeps tickets that have at least one subscribed
                            // agent whose user name matches.
                            switch (int.Parse(dr["comparator"].ToString()))
                            {
                                case (int)Enums.TicketFilterComparators.EqualTo:
                                    where += " = " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, dr["filtervalue"].ToString()));
                                    break;
                                case (int)Enums.TicketFilterComparators.DifferentFrom:
                                    where += " <> " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, dr["filtervalue"].ToString()));
                                    break;
                                case (int)Enums.TicketFilterComparators.Contains:
                                    where += " like '%' + " + fp + " + '%'";
                                    filterparams.Add(DB.NewDBParameter(fp, dr["filtervalue"].ToString()));
                                    break;
                                case (int)Enums.TicketFilterComparators.After:
                                    where += " < " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, lessvalue));
                                    break;
                                case (int)Enums.TicketFilterComparators.Before:
                                    where += " < " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, lessvalue));
                                    break;

                            }

                            where += " ) )";
                        }
                        else if (dr["tablefilter"].ToString() == "htblticketasset")
                        {
                            where += " htblticket.ticketid in (SELECT ticketid from htblticketasset INNER JOIN tblAssets on tblAssets.AssetID = htblticketasset.assetid " +
                                "WHERE AssetUnique ";

                            // An asset filter matches on the AssetUnique column of the assets
                            // linked to the ticket.
                            switch (int.Parse(dr["comparator"].ToString()))
                            {
                                case (int)Enums.TicketFilterComparators.EqualTo:
                                    where += " = " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, dr["filtervalue"].ToString()));
                                    break;
                                case (int)Enums.TicketFilterComparators.DifferentFrom:
                                    where += " <> " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, dr["filtervalue"].ToString()));
                                    break;
                                case (int)Enums.TicketFilterComparators.Contains:
                                    where += " like '%' + " + fp + " + '%'";
                                    filterparams.Add(DB.NewDBParameter(fp, dr["filtervalue"].ToString()));
                                    break;
                                case (int)Enums.TicketFilterComparators.After:
                                    where += " < " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, lessvalue));
                                    break;
                                case (int)Enums.TicketFilterComparators.Before:
                                    where += " < " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, lessvalue));
                                    break;

                            }

                            where += " ) ";
                        }
                        else
                        {

                            where += dr["tablefilter"] + "." + dr["field"];

                            // Any other filter compares the named table column directly with the
                            // bound parameter.
                            switch (int.Parse(dr["comparator"].ToString()))
                            {
                                case (int)Enums.TicketFilterComparators.EqualTo:
                                    where += " = " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, dr["filtervalue"].ToString()));
                                    break;
                                case (int)Enums.TicketFilterComparators.DifferentFrom:
                                    where += " <> " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, dr["filtervalue"].ToString()));
                                    break;
                                case (int)Enums.TicketFilterComparators.Contains:
                                    where += " like '%' + " + fp + " + '%'";
                                    filterparams.Add(DB.NewDBParameter(fp, dr["filtervalue"].ToString()));
                                    break;
                                case (int)Enums.TicketFilterComparators.After:
                                    where += " < " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, lessvalue));
                                    break;
                                case (int)Enums.TicketFilterComparators.Before:
                                    where += " < " + fp;
                                    filterparams.Add(DB.NewDBParameter(fp, lessvalue));
                                    break;
                            }
                        }

                        // Clearing WasTrue records that the last written filter was a plain one.
                        WasTrue = false;
                    }

                    // The group key is updated only after the row is written, so the next filter
                    // compares against this filter's group.
                    groupid = dr["grouped"].ToString();

                    amountfilters1++;

                }

            }

            // All joins are LEFT OUTER, so tickets without teams, custom fields, assets, history
            // or subscribers still match. The filter text can refer to columns of any joined
            // table, but the joins also multiply the rows returned per ticket.
            string from = select + " FROM htblticket " +
                " LEFT OUTER JOIN htblticketteam on htblticketteam.ticketid = htblticket.ticketid " +
                " LEFT OUTER JOIN htblticketcustomfield on htblticket.ticketid = htblticketcustomfield.ticketid " +
                " LEFT OUTER JOIN htblticketasset on htblticket.ticketid = htblticketasset.ticketid " +
                " LEFT OUTER JOIN htblagents ON htblticket.agentid = htblagents.agentid LEFT OUTER JOIN htblusers ON htblagents.userid = htblusers.userid " +
                " LEFT OUTER JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid" +
                " LEFT OUTER JOIN htblticketsubscribers ON htblticket.ticketid = htblticketsubscribers.ticketid" +
                " LEFT OUTER JOIN htblticketuserrelation ON htblticketuserrelation.ticketid = htblticket.ticketid" +
                where;
            // The appended brackets close the last open group or sub-select and the AND( that
            // opened the filter block. Without filters, neither was opened.
            if (dtfilters.Rows.Count > 0)
            {
                from = from + " ))";
            }


            string query2 = from;
            bool hasparams = true;
            // The date bounds come first and the filter parameters follow in the order they were
            // added, matching the names written into the clause.
            p = new IDbDataParameter[2];

            p[0] = DB.NewDBParameter("@d1", a1);
            p[1] = DB.NewDBParameter("@d2", a2);
            p = p.Concat(filterparams).ToArray();

            var tickets = DB.ExecuteDataset(query2, hasparams, p);
            
            // The limit counts joined rows, not distinct tickets. A large result therefore skips
            // every per-ticket query below and only reports "too many".
            if (tickets.Rows.Count < 10001)
            {

                // These columns hold computed values. firstnote is typed DateTime so it is
                // formatted as a date at output, and workedminutes, time1full and time2full are
                // int so that sorting on them is numeric rather than textual.
                tickets.Columns.Add("firstnote", typeof(DateTime));
                tickets.Columns.Add("time1");
                tickets.Columns.Add("time2");
                tickets.Columns.Add("color1");
                tickets.Columns.Add("color2");
                tickets.Columns.Add("color3");
                tickets.Columns.Add("worked");
                tickets.Columns.Add("clientnotes");
                tickets.Columns.Add("agentnotes");
                tickets.Columns.Add("customs");
                tickets.Columns.Add("workedminutes", typeof(int));
                tickets.Columns.Add("time1full", typeof(int));
                tickets.Columns.Add("time2full", typeof(int));

                // Clone copies only the schema, including the columns added above, and no rows.
                // focustickets then receives exactly one row per kept ticket.
                var focustickets = tickets.Clone();
                // ticketsingrid lists the ticket ids already kept. respens1 and respens2 map each
                // kept ticket id to its formatted response and resolve times for use in the second
                // pass.
                List<int> ticketsingrid = new List<int>();
                Dictionary<int, string> respens1 = new Dictionary<int, string>();
                Dictionary<int, string> respens2 = new Dictionary<int, string>();
                for (int i = 0; i < tickets.Rows.Count; i++)
                {
                    // Later rows of an already kept ticket are skipped.
                    if (ticketsingrid.Contains(int.Parse(tickets.Rows[i]["ticketid"].ToString()))) continue;

                    // A non-empty s3 works as a case-insensitive substring filter on the client's
                    // cached name. For example, "ab" keeps a client named "Abc".
                    if (((DataTable)current.Session["ticketssummary"]).Rows[0]["s3"].ToString() != "" &&
                        !CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Client, GARTATRO.Enums.TranslationAttribute.Name,
                        tickets.Rows[i]["fromuserid"].ToString()).ToLower().Contains(((DataTable)current.Session["ticketssummary"]).Rows[0]["s3"].ToString().ToLower()))
                    {
                        continue;
                    }

                    // buf keeps the ticket id before i is advanced by the loop below.
                    int buf =  int.Parse(tickets.Rows[i]["ticketid"].ToString());
                    // Among adjacent rows of the same ticket, i moves forward until it reaches a
                    // row that has a closeddate or the last row of that run. All values below are
                    // taken from that row.
                    while (i + 1 < tickets.Rows.Count &&
                        tickets.Rows[i]["closeddate"].ToString() == "" &&
                        tickets.Rows[i]["ticketid"].ToString() == tickets.Rows[i + 1]["ticketid"].ToString()) i++;

                    ticketsingrid.Add(buf);


                    // This query finds the earliest type-1 note on the ticket written by any user
                    // who appears in htblagents.
                    string query3 = @"SELECT TOP 1 date FROM htblnotes WHERE notetype = 1 AND userid IN (SELECT userid FROM htblagents) AND ticketid = @p1 
                    ORDER BY date ASC";

                    bool hasparams2 = true;

                    p = new IDbDataParameter[1];

                    p[0] = DB.NewDBParameter("@p1", tickets.Rows[i]["ticketid"]);

                    DataTable ticketnotes = DB.ExecuteDataset(query3, hasparams2, p);
                    if (ticketnotes.Rows.Count > 0)
                    {
                        tickets.Rows[i]["firstnote"] = ticketnotes.Rows[0][0];
                    }
                    else
                    {
                        tickets.Rows[i]["firstnote"] = DBNull.Value;
                    }

                    // color3 acts as a row background. It stays white unless either computed time
                    // is negative.
                    tickets.Rows[i]["color3"] = "ffffff";

                    // timeresponse1 is measured in minutes. With an slainitial deadline, it is the
                    // time left before the deadline at the first agent note, at closing, or now,
                    // so a negative value means late. Without a deadline, it is the time elapsed
                    // from creation to the first of those. For example, a deadline of 10:00 with a
                    // note at 09:15 gives 45.
                    int timeresponse1 = 0;

                    if (tickets.Rows[i]["slainitial"].ToString() != "")
                    {
                        if (tickets.Rows[i]["firstnote"].ToString() != "")
                        {
                            TimeSpan ts = (DateTime)tickets.Rows[i]["slainitial"] - (DateTime)tickets.Rows[i]["firstnote"];
                            timeresponse1 = (int)ts.TotalMinutes;
                        }
                        else if (tickets.Rows[i]["closeddate"].ToString() != "")
                        {
                            TimeSpan ts = (DateTime)tickets.Rows[i]["slainitial"] - (DateTime)tickets.Rows[i]["closeddate"];
                            timeresponse1 = (int)ts.TotalMinutes;

                        }
                        else
                        {
                            TimeSpan ts = (DateTime)tickets.Rows[i]["slainitial"] - (DateTime)tickets.Rows[i]["datenow"];
                            timeresponse1 = (int)ts.TotalMinutes;
                        }

                    }
                    else if (tickets.Rows[i]["firstnote"].ToString() != "")
                    {
                        TimeSpan ts = (DateTime)tickets.Rows[i]["firstnote"] - (DateTime)tickets.Rows[i]["date"];
                        timeresponse1 = (int)ts.TotalMinutes;
                    }
                    else if (tickets.Rows[i]["closeddate"].ToString() != "")
                    {
                        TimeSpan ts = (DateTime)tickets.Rows[i]["closeddate"] - (DateTime)tickets.Rows[i]["date"];
                        timeresponse1 = (int)ts.TotalMinutes;

                    }
                    else
                    {
                        TimeSpan ts = (DateTime)tickets.Rows[i]["datenow"] - (DateTime)tickets.Rows[i]["date"];
                        timeresponse1 = (int)ts.TotalMinutes;
                    }

                    // The minutes are split into days, hours and minutes, with zero parts left
                    // out. 1545 gives 1d 1h 45m, and -90 gives -1h -30m. Zero minutes produces an
                    // empty string.
                    int day = timeresponse1 / 60 / 24;
                    int hour = timeresponse1 / 60 - day * 24;
                    int min = timeresponse1 - day * 24 * 60 - hour * 60;
                    tickets.Rows[i]["time1"] = (day != 0 ? day + "d " : "") + (hour != 0 ? hour + "h " : "") + (min != 0 ? min + "m " : "");
                    // The ticketsingrid check means each buf reaches this point only once, so Add
                    // never meets a duplicate key.
                    respens1.Add(buf, (day != 0 ? day + "d " : "") + (hour != 0 ? hour + "h " : "") + (min != 0 ? min + "m " : ""));

                    if (timeresponse1 < 0)
                    {
                        tickets.Rows[i]["color3"] = "#ffeded";
                    }

                    tickets.Rows[i]["time1full"] = timeresponse1;

                    // With an SLA name set, color1 is red when there is no first note or when it
                    // came after slainitial, and green otherwise. Without an SLA name it is black.
                    // The cast requires slainitial to be set whenever slaname is.
                    if (tickets.Rows[i]["slaname"].ToString() != "")
                    {
                        if (tickets.Rows[i]["firstnote"].ToString() == "" || (DateTime)tickets.Rows[i]["firstnote"] > (DateTime)tickets.Rows[i]["slainitial"])
                        {
                            tickets.Rows[i]["color1"] = "#ff0000";
                        }
                        else
                        {
                            tickets.Rows[i]["color1"] = "#009900";
                        }
                    }
                    else
                    {
                        tickets.Rows[i]["color1"] = "#000000";
                    }

                    // When slaresolved falls after slainitial, timeresponse2 is the minutes left
                    // before slaresolved at closing or now. Otherwise it is the minutes elapsed
                    // from creation to closing or now.
                    int timeresponse2 = 0;

                    if (tickets.Rows[i]["slaresolved"].ToString() != "")
                    {
                        TimeSpan tsd = (DateTime)tickets.Rows[i]["slaresolved"] - (DateTime)tickets.Rows[i]["slainitial"];

                        if (tsd.TotalSeconds > 0)
                        {
                            if (tickets.Rows[i]["closeddate"].ToString() != "")
                            {
                                TimeSpan ts = (DateTime)tickets.Rows[i]["slaresolved"] - (DateTime)tickets.Rows[i]["closeddate"];
                                timeresponse2 = (int)ts.TotalMinutes;
                            }
                            else
                            {
                                TimeSpan ts = (DateTime)tickets.Rows[i]["slaresolved"] - (DateTime)tickets.Rows[i]["datenow"];
                                timeresponse2 = (int)ts.TotalMinutes;

                            }
                        }
                        else if (tickets.Rows[i]["closeddate"].ToString() != "")
                        {
                            TimeSpan ts = (DateTime)tickets.Rows[i]["closeddate"] - (DateTime)tickets.Rows[i]["date"];
                            timeresponse2 = (int)ts.TotalMinutes;

                        }
                        else
                        {
                            TimeSpan ts = (DateTime)tickets.Rows[i]["datenow"] - (DateTime)tickets.Rows[i]["date"];
                            timeresponse2 = (int)ts.TotalMinutes;

                        }


                    }
                    else if (tickets.Rows[i]["closeddate"].ToString() != "")
                    {
                        TimeSpan ts = (DateTime)tickets.Rows[i]["closeddate"] - (DateTime)tickets.Rows[i]["date"];
                        timeresponse2 = (int)ts.TotalMinutes;

                    }
                    else
                    {
                        TimeSpan ts = (DateTime)tickets.Rows[i]["datenow"] - (DateTime)tickets.Rows[i]["date"];
                        timeresponse2 = (int)ts.TotalMinutes;
                    }

                    day = timeresponse2 / 60 / 24;
                    hour = timeresponse2 / 60 - day * 24;
                    min = timeresponse2 - day * 24 * 60 - hour * 60;
                    tickets.Rows[i]["time2"] = (day != 0 ? day + "d " : "") + (hour != 0 ? hour + "h " : "") + (min != 0 ? min + "m " : "");
                    respens2.Add(buf, (day != 0 ? day + "d " : "") + (hour != 0 ? hour + "h " : "") + (min != 0 ? min + "m " : ""));

                    tickets.Rows[i]["time2full"] = timeresponse2;

                    if (timeresponse2 < 0)
                    {
                        tickets.Rows[i]["color3"] = "#ffeded";
                    }

                    // datedone is the closing time, or the server time for open tickets. When res
                    // is 1, the deadline is slaresolved itself; otherwise the span from 1 January
                    // 1900 to slainitial is added to slaresolved. color2 is red past the deadline,
                    // green within it, and black without an SLA name.
                    if (tickets.Rows[i]["slaname"].ToString() != "")
                    {
                        DateTime datedone = tickets.Rows[i]["closeddate"].ToString() == "" ? (DateTime)tickets.Rows[i]["datenow"] : (DateTime)tickets.Rows[i]["closeddate"];
                        DateTime dateresolved = new DateTime();
                        if (tickets.Rows[i]["res"].ToString() == "1")
                        {
                            dateresolved = (DateTime)tickets.Rows[i]["slaresolved"];
                        }
                        else
                        {
                            dateresolved = ((DateTime)tickets.Rows[i]["slaresolved"]).Add((DateTime)tickets.Rows[i]["slainitial"] - new DateTime(1900, 1, 1, 0, 0, 0));
                        }

                        if (datedone > dateresolved)
                        {
                            tickets.Rows[i]["color2"] = "#ff0000";
                        }
                        else
                        {
                            tickets.Rows[i]["color2"] = "#009900";
                        }
                    }
                    else
                    {
                        tickets.Rows[i]["color2"] = "#000000";
                    }

                    //WORK
                    string query4 = @"SELECT htblhistory.date, htblhistory.ticketstateid, htblticketstates.trackaswork, GETDATE() AS datenow FROM htblhistory 
                        INNER JOIN htblticketstates ON htblticketstates.ticketstateid = htblhistory.ticketstateid 
                        WHERE (htblhistory.ticketid = @p1) AND (htblhistory.typeid = 1 OR htblhistory.typeid = 13 OR htblhistory.typeid = 30 OR htblhistory.typeid = 31) ORDER BY htblhistory.date ASC";

                    bool hasparams3 = true;

                    p = new IDbDataParameter[1];

                    p[0] = DB.NewDBParameter("@p1", tickets.Rows[i]["ticketid"]);

                    // Work time comes from history entries of types 1, 13, 30 and 31 in date
                    // order. Each gap between one entry and the next counts when the earlier
                    // entry's state is tracked as work, and a tracked final state counts up to the
                    // server's current time. For example, tracked at 09:00, untracked at 09:40,
                    // tracked at 10:00 and now at 10:30 gives 70 minutes.
                    DataTable workedticket = DB.ExecuteDataset(query4, hasparams3, p);

                    if (workedticket.Rows.Count == 0)
                    {
                        tickets.Rows[i]["worked"] = "";
                        tickets.Rows[i]["workedminutes"] = 0;
                    }
                    else
                    {
                        DateTime prevDate = (DateTime)workedticket.Rows[0]["date"];
                        TimeSpan workedts = new TimeSpan(0);
                        for (int j = 1; j < workedticket.Rows.Count; j++)
                        {
                            // bool.Parse reads the column's text, so values such as "True" and
                            // "False" parse, while any other text throws.
                            if (bool.Parse(workedticket.Rows[j - 1]["trackaswork"].ToString()))
                            {
                                workedts = workedts.Add(((DateTime)workedticket.Rows[j]["date"]).Subtract(prevDate));
                            }

                            prevDate = (DateTime)workedticket.Rows[j]["date"];
                        }

                        if (bool.Parse(workedticket.Rows[workedticket.Rows.Count - 1]["trackaswork"].ToString()))
                        {
                            workedts = workedts.Add(((DateTime)workedticket.Rows[0]["datenow"]).Subtract(prevDate));
                        }

                        // The total is split as for the response times. The fractional minutes are
                        // truncated both in the text and in workedminutes.
                        int day2 = (int)(workedts.TotalMinutes / 60 / 24);
                        int hour2 = (int)(workedts.TotalMinutes / 60 - day2 * 24);
                        int min2 = (int)(workedts.TotalMinutes - day2 * 24 * 60 - hour2 * 60);
                        tickets.Rows[i]["worked"] = (day2 != 0 ? day2 + "d " : "") + (hour2 != 0 ? hour2 + "h " : "") + (min2 != 0 ? min2 + "m " : "");
                        tickets.Rows[i]["workedminutes"] = (int)workedts.TotalMinutes;
                    }


                    // Both counts use type-1 notes on the ticket. clientnotes counts those by the
                    // ticket's creator and agentnotes counts those by the assigned agent's user.
                    tickets.Rows[i]["clientnotes"] = DB.ExecuteScalar(@"SELECT COUNT(noteid) FROM htblnotes WHERE ticketid = @p1 AND userid = @p2 AND notetype = 1", true, DB.NewDBParameter("@p1", tickets.Rows[i]["ticketid"]), DB.NewDBParameter("@p2", tickets.Rows[i]["fromuserid"]));
                    tickets.Rows[i]["agentnotes"] = DB.ExecuteScalar(@"SELECT COUNT(noteid) FROM htblnotes WHERE ticketid = @p1 AND userid = @p2 AND notetype = 1", true, DB.NewDBParameter("@p1", tickets.Rows[i]["ticketid"]), DB.NewDBParameter("@p2", tickets.Rows[i]["agentuserid"]));
                    var customs = GetTicketCustomFieldValues(int.Parse(tickets.Rows[i]["ticketid"].ToString()), false);

                    string custom = "";

                    foreach (GARTATRO.Models.TicketCustomField customf in customs.Value)
                    {
                        if (customf.FieldId.ToString() != "0")
                        {

                            if (custom != "")
                            {
                                custom += "||||";
                            }

                            if (customf.Name.ToString() != "" && customf.Value.ToString() != "" && customf.Color.ToString() != "")
                            {
                                custom += customf.Name + "|||"+customf.Value+"|||"+customf.Color+"|||"+customf.Color2;
                            }
                        }
                    }
                    tickets.Rows[i]["customs"] = "";

                    // ImportRow copies the chosen row, with its computed values, into
                    // focustickets, so each kept ticket appears there exactly once.
                    focustickets.ImportRow(tickets.Rows[i]);
                }
                // These display columns are added after the import, so every row starts with them
                // empty and they are filled in the loop below.
                focustickets.Columns.Add("statecolor");
                focustickets.Columns.Add("statename");
                focustickets.Columns.Add("userdomain");
                focustickets.Columns.Add("username");
                focustickets.Columns.Add("name");
                focustickets.Columns.Add("agentuserdomain");
                focustickets.Columns.Add("agentusername");
                focustickets.Columns.Add("agentname");
                focustickets.Columns.Add("typeicon");
                focustickets.Columns.Add("typename");
                focustickets.Columns.Add("slainitialresponse");
                focustickets.Columns.Add("slaresolvedresponse");

                // One column is added per custom field shown in the summary, named after the
                // field. Columns.Add rejects a name already in the table, so these names must
                // differ from each other and from the existing columns.
                var fields = DB.ExecuteDataset(@"select fieldid, name from htblcustomfields where showinsummary = 1", true);

                foreach (DataRow cr in fields.Rows)
                {
                    focustickets.Columns.Add(cr["name"].ToString());
                }

                foreach (DataRow row in focustickets.Rows)
                {
                    // State, client, agent and type display values come from the cache and are
                    // keyed by the ids stored on the row.
                    row["statecolor"] = GetTicketStateStyle(row["ticketstateid"].ToString());
                    row["statename"] = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Name, row["ticketstateid"].ToString());
                    row["userdomain"] = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Client, GARTATRO.Enums.TranslationAttribute.UserDomain, row["fromuserid"].ToString());
                    row["username"] = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Client, GARTATRO.Enums.TranslationAttribute.UserName, row["fromuserid"].ToString());
                    row["name"] = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Client, GARTATRO.Enums.TranslationAttribute.Name, row["fromuserid"].ToString());
                    row["agentuserdomain"] = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Client, GARTATRO.Enums.TranslationAttribute.UserDomain, row["agentuserid"].ToString());
                    row["agentusername"] = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Client, GARTATRO.Enums.TranslationAttribute.UserName, row["agentuserid"].ToString());
                    row["agentname"] = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Client, GARTATRO.Enums.TranslationAttribute.Name, row["agentuserid"].ToString());
                    row["typeicon"] = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Icon, row["tickettypeid"].ToString());
                    row["typename"] = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, row["tickettypeid"].ToString());
   

                    // Every row in focustickets had its id added to both dictionaries during the
                    // first pass, so these lookups find a value.
                    row["slainitialresponse"] = respens1[int.Parse(row["ticketid"].ToString())];
                    row["slaresolvedresponse"] = respens2[int.Parse(row["ticketid"].ToString())];

                    // This query fetches the ticket's data for custom fields shown in the summary.
                    // Each result row is written into the column named after its field, and a
                    // later row for the same field overwrites an earlier one.
                    string query6 = @"SELECT htblcustomfields.fieldid, htblcustomfields.name as customname, htblticketcustomfield.ticketid, htblticketcustomfield.data
                                FROM htblcustomfields LEFT OUTER JOIN
                                htblcustomfieldvalues ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid RIGHT OUTER JOIN
                                htblticketcustomfield ON htblcustomfields.fieldid = htblticketcustomfield.fieldid
                                WHERE (htblcustomfields.showinsummary = 1) AND (htblticketcustomfield.ticketid = @p1)
                                ORDER BY fieldid";

                    bool hasparams6 = true;

                    p = new IDbDataParameter[1];

                    p[0] = DB.NewDBParameter("@p1", row["ticketid"]);

                    DataTable cust = DB.ExecuteDataset(query6, hasparams6, p);

                    foreach (DataRow rw in cust.Rows)
                    {
                        row[rw["customname"].ToString()] = rw["data"];
                    }


                }

                // An order of "0" sorts ascending and any other value descending. The same
                // direction applies to both the main and the secondary sort key.
                string order = ((DataTable)current.Session["ticketssummary"]).Rows[0]["order"].ToString() == "0" ? "ASC" : "DESC";
                string sortcol = "ticketid";
                string extra = "";

                // Sort codes 2 through 11 pick a column, and any other code, including "1", keeps
                // ticketid. Codes 2 and 3 break ties on firstnote and closeddate respectively.
                switch (((DataTable)current.Session["ticketssummary"]).Rows[0]["sort"].ToString())
                {
                    case "2":
                        sortcol = "time1full";
                        extra = "firstnote " + order;
                        break;
                    case "3":
                        sortcol = "time2full";
                        extra = "closeddate " + order;
                        break;
                    case "4":
                        sortcol = "workedminutes";
                        break;
                    case "5":
                        sortcol = "statename";
                        break;
                    case "6":
                        sortcol = "name";
                        break;
                    case "7":
                        sortcol = "clientnotes";
                        break;
                    case "8":
                        sortcol = "agentname";
                        break;
                    case "9":
                        sortcol = "agentnotes";
                        break;
                    case "10":
                        sortcol = "typename";
                        break;
                    case "11":
                        sortcol = "customs";
                        break;

                }


                // ToTable materializes the sorted view as a new table. For example, sort "3" with
                // order "1" gives "time2full DESC, closeddate DESC".
                focustickets.DefaultView.Sort = sortcol + " " + order + (extra == "" ? "" : (", " + extra));
                focustickets = focustickets.DefaultView.ToTable();

                // max is the smaller of the row count and page * amount. With 45 rows, amount 20
                // and page 3, rows 40 to 44 are emitted, and a page past the end emits nothing. A
                // page below 1 makes the start index negative.
                int max = focustickets.Rows.Count > page * amount ? amount * page : focustickets.Rows.Count;

                for(int i = (page - 1) * amount; i < max; i++)
                {
                    List<string> content = new List<string>();

                    foreach(DataColumn xcol in focustickets.Columns)
                    {
                        // DateTime values are formatted with the current user's DateFormatTime.
                        // Everything else uses ToString, so DBNull becomes an empty string. Each
                        // array follows the column order of focustickets.
                        if (xcol.DataType == typeof(DateTime) && focustickets.Rows[i][xcol.ColumnName].ToString() != "")
                        {
                            content.Add(((DateTime)focustickets.Rows[i][xcol.ColumnName]).ToString(User.Current().DateFormatTime));
                        }
                        else {
                            content.Add(focustickets.Rows[i][xcol.ColumnName].ToString()); 
                        }
                    }

                    retObj.AddedRows.Add(content.ToArray());
                }

                // Emsg carries the number of distinct tickets kept after the s3 filter, not the
                // number of rows on this page.
                retObj.Emsg = focustickets.Rows.Count.ToString(); 

            }
            else
            {
                // Above the row limit, the returned object carries no rows, only this message.
                retObj.Emsg = "too many";
            }

            return retObj;

        }
	}
}
