/*
 * Handles three helpdesk jobs on the current HTTP request: folding the quoted history of an HTML
 * mail into a collapsible block, saving a posted ticket filter into the session's filter tabs, and
 * setting SLA deadlines. The mail filters are regex patterns built once from database settings and
 * then kept in application state for later calls. The SLA code checks rights, writes new deadlines
 * to htblticket, and records each change as a htblhistory row that the ticket's histid then points
 * to. InitSlaTimer works out deadlines from a start time and a duration, counting either whole
 * calendar days or opening hours from the cached businesshours row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.Web.UI;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Text.RegularExpressions;
using GARTATRO.Exceptions;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.WS.Exclude;

using System.Xml.Serialization;




using System.Linq.Expressions;
using System.Runtime.Remoting;

using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.SqlServerCe;


using HtmlAgilityPack;
using System.Xml.XPath;
using System.Net.Mail;
using System.Web.Script.Serialization;

namespace GARTATRO.WS
{
public partial class HelpdeskActions
{
    /// <summary>Wraps the quoted part of an HTML mail in a collapsible block</summary>
    internal static string Filter(string html)
    {

        // Holds the regex patterns in the order they are tried, either copied from the cache or
        // built below.
        List<String> filters = new List<String>();
        //load in custom filters or default;
                      
        if (HttpContext.Current.Application["filtermailregex"] != null)
        {
            // Copies the cached list so that a later change to the local list cannot reach the
            // shared application entry.
            filters = new List<String>((List<String>)HttpContext.Current.Application["filtermailregex"]);
        }
        else
        {
            // The ticket subject prefix is passed through Regex.Escape below, so any regex
            // characters in it are matched as literal text.
            string emailprefix = DB.ExecuteScalar("SELECT TOP 1 emailprefix FROM htblemailsetup").ToString();
            // Each mail account's display name yields two extra patterns, so the filter list grows
            // by two per row.
            DataTable emailaccounts = DB.ExecuteDataset("SELECT displayname FROM htblemailaccounts");
            //fil_From_Date_To_Grey_Block
            filters.Add(@"<hr(\n|.)*?>");                           
            //introduced_by_Outlook_incl_CC
            filters.Add(@"From:\s[-0-9a-zA-Z.+_]+\@[-0-9a-zA-Z.+_]+\.[a-zA-Z]{2,4}[\s\S]*Date:\s\w\w\w, \d\d? \w\w\w \d\d\d\d \d\d?\:\d\d\:\d\d \+\d\d\d\d[\s\S]*?");
            //introduced_by_Apple_incl_CC
            filters.Add(@"Date:\s\w\w\w, \d\d? \w\w\w \d\d\d\d \d\d?\:\d\d\:\d\d \+\d\d\d\d[\s\S]*?From:\s[-0-9a-zA-Z.+_]+\@[-0-9a-zA-Z.+_]+\.[a-zA-Z]{2,4}[\s\S]*?To:\s[-0-9a-zA-Z.+_]+\@[-0-9a-zA-Z.+_]+\.[a-zA-Z]{2,4}[\s\S]*?Subject:\s.*?\[\[" + Regex.Escape(emailprefix) + @" Ticket #([0-9]+)\]\][\s\S]*?");
            //introduced_by_Thunderbird_excl_cc
            filters.Add(@"On\s...,[\s\S]*?<[-0-9a-zA-Z.+_]+\@[-0-9a-zA-Z.+_]+\.[a-zA-Z]{2,4}>\swrote:[\s\S]*");
            //fwd_default
            filters.Add(@"---------- Forwarded message ----------");
            //replace_fwd_outlook_Dutch
            filters.Add(@"From:\s+[-0-9a-zA-Z.+_&]+\s\[mailto:[-0-9a-zA-Z.+_]+\@[-0-9a-zA-Z.+_]+\.[a-zA-Z]{2,4}\]\]?");
            //regex for each agents name
            foreach (DataRow row in emailaccounts.Rows)
            {
                //introduced_by_Outlook_excl_CC_Dutch
                filters.Add(@"From:\s" + Regex.Escape(row["displayname"].ToString())+ @"\s\[mailto:[-0-9a-zA-Z.+_]+\@[-0-9a-zA-Z.+_]+\.[a-zA-Z]{2,4}\][\s\S]*?Sent:\s\d\d\s[a-zA-Z]{3,9}\s\d\d\d\d\s\d\d\:\d\d\s\w\w");
                //introduced_by_Outlook_excl_CC_Engels
                filters.Add(@"From:\s" + Regex.Escape(row["displayname"].ToString()) + @"\s\[mailto:[-0-9a-zA-Z.+_]+\@[-0-9a-zA-Z.+_]+\.[a-zA-Z]{2,4}\][\s\S]*?Sent:\s[a-zA-Z]{3,9},\s[a-zA-Z]{3,9}\s\d\d,\s\d\d\d\d\s\d\d\:\d\d\s\w\w");                
            }
#region Generic TCL filters
            //generic_TCL
            filters.Add(@"(<[^>]*>)?From:(</[^>]*>)?\s[-0-9a-zA-Z.+_&]+[^\n<>]*\<[-0-9a-zA-Z.+_]+\@[-0-9a-zA-Z.+_]+\.[a-zA-Z]{2,4}\>\]?\r?\n(<[^>]*>)?Date:(</[^>]*>)?\s[a-zA-Z]{3,9},\s\d\d?\s[a-zA-Z]{3,9}\s\d\d\d?\d?\s\d\d?:\d\d?:\d\d?[^\n]*\n");
            //replace_fwd_outlook_2007_TCL_English
            filters.Add(@"(<[^>]*>)?From:(</[^>]*>)?\s[^\[]*\s\[mailto:[-0-9a-zA-Z.+_]+\@[-0-9a-zA-Z.+_]+\.[a-zA-Z]{2,4}\]\r\n(<[^>]*>)?Sent:(</[^>]*>)?\s[^\r?\n]*\r?\n(<[^>]*>)?To:(</[^>]*>)?\s[^\r?\n]*\r?\n(<[^>]*>)?Subject:(</[^>]*>)?\s?");
            // Stores a separate copy in application state, so every later call skips the two
            // database queries and goes straight to matching.
            HttpContext.Current.Application["filtermailregex"] = new List<String>(filters); //Caching the filters
            #endregion
        }
        // Order matters: the first pattern that matches decides the split point, even if a later
        // pattern would match earlier in the text.
        foreach (string ft in filters)
        {
            // IgnoreCase lets header labels match in any case, and Singleline lets '.' cross line
            // breaks, so a quoted header spread over several lines still matches.
            Match res = Regex.Match(html, ft, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (res.Success)
            {
                // Keeps the text before the match and wraps everything from the match onward in
                // the expandable block. For example, with a 500-character mail and a match at
                // index 120, the first 120 characters stay visible and the remaining 380 go inside
                // the inner div.
                html = html.Substring(0, res.Index) + "<div><div class=\"expandablenotediv\"><span class=\"expandablenotespan\" data-expanded=\"0\"><img alt=\"expand\" src=\"" + General.PathPrefix() + "images/expand.gif\" width=\"9\" height=\"9\"/>&nbsp;------------------------------------------------------------------------------------------------------------------------</span><div>" + html.Substring(res.Index, html.Length - res.Index) + "</div></div></div>";
                // Only one block is inserted, so the quoted part is wrapped once and not nested.
                break;

            }
        }
        // Returns the input unchanged when no pattern matches.
        return html;
    }


    /// <summary>
    /// Builds one filter tab from the posted form values and stores it in the session's filtertabs
    /// dictionary under the posted fid.
    /// </summary>
    private static void UpdateCustomFilter()
    {
        HttpContext context = HttpContext.Current;

        // Each posted filter is a JSON object. Only its keys are used as item ids, and its values
        // are ignored.
        JavaScriptSerializer serializer = new JavaScriptSerializer();         

        // The array index becomes the numeric filter type: 0 status, 1 type, 2 priority, 3 team, 4
        // source, 5 client, 6 agent. Only indexes 0 to 4 go into the filter table, while clients
        // and agents are stored as joined strings.
        Dictionary<string, string>[] filters = new Dictionary<string, string>[7];
        filters[0] = serializer.Deserialize<Dictionary<string, string>>(context.Request["statusfilters"]);
        filters[1] = serializer.Deserialize<Dictionary<string, string>>(context.Request["typefilters"]);
        filters[2] = serializer.Deserialize<Dictionary<string, string>>(context.Request["priorityfilters"]);
        filters[3] = serializer.Deserialize<Dictionary<string, string>>(context.Request["teamfilters"]);
        filters[6] = serializer.Deserialize<Dictionary<string, string>>(context.Request["agentfilters"]);
        filters[5] = serializer.Deserialize<Dictionary<string, string>>(context.Request["clientfilters"]);
        // Sources sit at index 4 even though they are read last, so that they fall inside the 0 to
        // 4 loop below.
        filters[4] = serializer.Deserialize<Dictionary<string, string>>(context.Request["sourcefilters"]);


        // Locks on the TabsLock of this session's WebUser, so that two requests from the same
        // session cannot change the filtertabs dictionary at the same time.
        lock (((Dictionary<String, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID].TabsLock)
        {
            // This is the same dictionary object held in session state, so the assignment at the
            // end of the method changes the session directly.
            Dictionary<int, DataRow> FilterTabs = (Dictionary<int, DataRow>)context.Session["filtertabs"];

            // The query is used for the column layout of htblcustomticketfilters, so that NewRow
            // below gets the stored filter columns. The three added columns exist only on the
            // session row.
            DataTable table = DB.ExecuteDataset("SELECT * FROM htblcustomticketfilters WHERE filterid = 0");

            table.Columns.Add("page");
            table.Columns.Add("filters", typeof(DataTable));
            table.Columns.Add("sortorder", typeof(int));



            // The new row is never added to the table; it stays detached and lives only in the
            // session dictionary.
            DataRow row = table.NewRow();

            row["title"] = "";
            // Agent ids are joined with "//", so agents "3" and "7" give the string "3//7".
            row["agents"] = string.Join("//", filters[6].Select(x => x.Key).ToArray());
            row["clients"] = string.Join("//", filters[5].Select(x => x.Key).ToArray());
            row["flagged"] = (context.Request["flagged"] ?? "-1");
            // Spaces are stripped from the posted date before it is converted for storage.
            row["datefrom"] = General.GetSaveDate(context.Request["datefrom"].Replace(" ", ""), true);
            row["dateto"] = General.GetSaveDate(context.Request["dateto"].Replace(" ", ""), true);
            row["spam"] = (context.Request["isspam"] == "1");
            row["slaovertime"] = (context.Request["slaovertime"] == "1");
            row["assigned"] = (context.Request["assigned"] == "1");
            row["unassigned"] = (context.Request["unassigned"] == "1");
            row["related"] = (context.Request["related"] == "1");
            row["subscribed"] = (context.Request["subscribed"] == "1");
            row["unanswered"] = (context.Request["unanswered"] == "1");
            row["top"] = context.Request["top"];
            // An empty page value falls back to the first page.
            row["page"] = (context.Request["page"] == "" ? "1" : context.Request["page"]);

            row["order"] = context.Request["order"];
            int sort = 0;
            // A missing or non-numeric sort value leaves sort at 0.
            int.TryParse(context.Request["sort"], out sort);
            row["sort"] = sort;
            row["search"] = "";
            row["agentinit"] = (context.Request["agentinit"] == "1");
            // Keeps the existing tab's position when this fid is already present, so editing a tab
            // does not move it; a new tab gets 0. A non-numeric fid makes int.Parse throw.
            row["sortorder"] = (FilterTabs.ContainsKey(int.Parse(context.Request["fid"])) ? (int)FilterTabs[int.Parse(context.Request["fid"])]["sortorder"] : 0);
            DataTable filtertable = new DataTable();
            filtertable.Columns.Add("type");
            filtertable.Columns.Add("itemid");


            // Covers only status, type, priority, team and source, which become rows of the nested
            // table.
            for (int i = 0; i < 5; i++)
            {

                foreach (string itemid in filters[i].Select(x => x.Key).ToArray())
                {
                    // Empty keys are skipped, so a posted {"": ""} adds no row.
                    if (itemid != "")
                    {
                        DataRow filterrow = filtertable.NewRow();

                        // The type column holds the array index as text, so a team filter gets
                        // "3".
                        filterrow["type"] = i.ToString();
                        filterrow["itemid"] = itemid;

                        filtertable.Rows.Add(filterrow);
                    }
                }
            }

            row["filters"] = filtertable;

            // Adds a new tab or replaces the existing one with the same fid.
            FilterTabs[int.Parse(context.Request["fid"])] = row;
        }
    }

                    


    //Main SLA setter function
    private static void SetTicketSla()
    {
        DataTable dt;
        // The response is written through the current page handler, so this method only works when
        // the handler is a Page.
        Page Aspx_Page = (Page)HttpContext.Current.Handler;
        
        HttpContext context = HttpContext.Current;
        // Collects the error state. It is always serialized and written at the end, whether the
        // update succeeded or failed.
        JsReturnObject returnobject = new JsReturnObject();

        try
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();  
            // Day, hour and minute must all be whole numbers. A missing or bad value throws and
            // ends up as the returned error message.
            int iDay = int.Parse(context.Request["sladay"]);
            int iHour = int.Parse(context.Request["slahour"]);
            int iMin = int.Parse(context.Request["slaminute"]);

            // The ticket ids are the keys of a JSON object read from a request field whose name is
            // the translated text for "Alter" with its first letter upper-cased.
            Dictionary<string, string> ticketids = serializer.Deserialize<Dictionary<string, string>>(context.Request[Strings.UCaseFirst(Strings.UCaseFirst(Tr.Do("Alter")))]);

            int histid = 0;
            StringBuilder IllegalEditIDs = new StringBuilder();
            // Becomes false as soon as any ticket lacks edit rights, so all such tickets can be
            // reported together after the loop.
            bool rightsignored = true;

            // The rights checks are skipped entirely for the user named "unauthenticated" in
            // domain "..".
            if (!(User.Current().UserDomain == ".." && User.Current().UserName.ToLower() == "unauthenticated"))
            {
                foreach (KeyValuePair<string, string> entry in ticketids)
                {
                    int IDticket = int.Parse(entry.Key);
                    // True when the current agent is in one of the ticket's teams with webroleid
                    // 2.
                    bool IsTechShared = (DB.ExecuteDataset("SELECT htblagentteam.webroleid FROM htblagentteam " +
                                                        "JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid " +
                                                        "WHERE htblagentteam.webroleid = 2 AND htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3",
                                                        DB.NewDBParameter("@p3", IDticket),
                                                        DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0);
                    // True when the current agent is in any of the ticket's teams, whatever the
                    // role.
                    bool Agentofteam = (DB.ExecuteDataset("SELECT htblagentteam.webroleid FROM htblagentteam " +
                                                     "JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid " +
                                                     "WHERE htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3",
                                                     DB.NewDBParameter("@p3", IDticket),
                                                     DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0);
                    // Tickets without edit rights are only collected here, so the loop goes on and
                    // can list them all.
                    if (!TicketController.HasEditRights(IDticket))
                    {
                        IllegalEditIDs.Append("#" + IDticket+", ");
                        rightsignored = false;
                    }
                    else
                    {
                        // Allowed when the agent is in the ticket's team with webroleid 2, or is
                        // in the ticket's team and also holds the AlterSla permission; otherwise
                        // the whole request stops at this ticket.
                        if ((!(Agentofteam) || !(User.Current().IsInRole(Permission.AlterSla))) && !(IsTechShared))
                        {
                            throw new CustomException("No permission to alter the sla.");
                        }
                    }
                }
            }

            // All checks run before any update, so a rights failure changes no ticket.
            if (!rightsignored)
            {
                // The trailing comma and space are trimmed, giving for example "#12, #15".
                throw new CustomException("You have no edit rights to ticket: " + IllegalEditIDs.ToString().TrimEnd(',',' '));
            }
              
            // There is no transaction here, so an error part-way through leaves the tickets before
            // it already updated.
            foreach (KeyValuePair<string, string> entry in ticketids)
            {
                // Reads the database clock together with the ticket, so the new deadline is based
                // on server time and not on web server time.
                DataRow tickettimerow = DB.ExecuteDataset("SELECT slainitial, slaresolved, resolvecalc, GETDATE() AS datenow from htblticket WHERE ticketid = @p1",
                    DB.NewDBParameter("@p1", entry.Key)).Rows[0];

                // resolvecalc says which deadline is currently running. The new deadline replaces
                // the resolve deadline when it is set, and the initial-response deadline
                // otherwise.
                if (bool.Parse(tickettimerow["resolvecalc"].ToString()))
                {                
                    // The offset is in minutes. For example, 1 day, 2 hours and 30 minutes gives
                    // 30 + 120 + 1440 = 1590 minutes after the database time.
                    DB.ExecuteNonQuery("UPDATE htblticket SET slaresolved = @p1 WHERE ticketid = @p2",
                        DB.NewDBParameter("@p1", ((DateTime)tickettimerow["datenow"]).AddMinutes(iMin + iHour*60 + iDay*24*60)), 
                        DB.NewDBParameter("@p2", entry.Key));
                }
                else
                {
                    DB.ExecuteNonQuery("UPDATE htblticket SET slainitial = @p1 WHERE ticketid = @p2",
                        DB.NewDBParameter("@p1", ((DateTime)tickettimerow["datenow"]).AddMinutes(iMin + iHour*60 + iDay*24*60)), 
                        DB.NewDBParameter("@p2", entry.Key));
                }
        #region History

                // TOP 1 with the team join takes a single team row when a ticket belongs to
                // several teams. A ticket with no team row gives no row, and Rows[0] below then
                // throws.
                dt = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, " +
                                                 "htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1",
                                                  DB.NewDBParameter("@p1", entry.Key));

                // Writes history type 27 with the new deadline as the action value, so the log
                // records which time was set.
                DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)",
                                out histid,
                                DB.NewDBParameter("@p1", User.Current().UserID),
                                DB.NewDBParameter("@p2", entry.Key),
                                DB.NewDBParameter("@p3", 27),
                                DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]),
                                DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]),
                                DB.NewDBParameter("@p6", dt.Rows[0]["priority"]),
                                DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]),
                                DB.NewDBParameter("@p8", User.Current().AgentID),
                                DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]),
                                DB.NewDBParameter("@p10", ((DateTime)tickettimerow["datenow"]).AddMinutes(iMin + iHour*60 + iDay*24*60)));         

                // Points the ticket at the history row just inserted.
                DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid",
                                    DB.NewDBParameter("@tid", entry.Key),
                                    DB.NewDBParameter("@p1", histid));
        #endregion          
            }  
        }
        catch (Exception ex)
        {
             // Any failure, including a rights refusal, is logged and returned as JSON with its
             // message instead of being thrown to the caller.
             ErrorLogging.LogToFile(ex, "");
             returnobject.Error = true;
             returnobject.Emsg = ex.Message;
        }        
        // Always writes a reply, so the client gets an error flag and message instead of an empty
        // response.
        Aspx_Page.Response.Write(returnobject.GetJson());       
    }
 
    /// <summary>
    /// Works out and stores the SLA deadlines for one ticket. The bh values are the
    /// initial-response duration, used while the ticket has no note of type 1. The sla values are
    /// the resolve duration, used once such a note exists. slacalculation 0 counts calendar days;
    /// any other value counts opening hours.
    /// </summary>
    private static void InitSlaTimer(int ctticket, string slaname, int slacalculation, int intbhday, int intbhhour, int intbhminutes, int intsladay, int intslahour, int intslaminute, bool inittimer)
    {
        // Reads the shared business-hours row from application state. Each day has a "not" flag
        // that marks it as skipped, and the opening-hours mode also reads start and end times for
        // each day.
        DataRow businesshours = (DataRow)HttpContext.Current.Application["businesshours"];  
        
        // True only when all seven days are flagged "not". In that case the whole computation is
        // skipped, because both loops would otherwise go on forever looking for a day that counts.
        bool useallday = (bool.Parse(businesshours["sunnot"].ToString())&&bool.Parse(businesshours["monnot"].ToString()) && bool.Parse(businesshours["tuenot"].ToString()) && bool.Parse(businesshours["wednot"].ToString()) && bool.Parse(businesshours["thunot"].ToString()) && bool.Parse(businesshours["frinot"].ToString()) ? bool.Parse(businesshours["satnot"].ToString()) : false);

        
        if (!useallday)
        {
            // The earliest note of type 1, if there is one, decides which duration runs and where
            // counting starts.
            DataTable previousnotes = DB.ExecuteDataset("SELECT TOP 1 date from htblnotes WHERE notetype = 1 AND ticketid = @p1 ORDER BY date ASC", DB.NewDBParameter("@p1", ctticket));
            DataRow ticketrow = DB.ExecuteDataset("SELECT date, GETDATE() AS datenow FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", ctticket)).Rows[0];   
            
            if (slacalculation == 0)
            {
                TimeSpan ts;

                // Subtracting the same base date turns the minute count into a plain TimeSpan.
                // With a note present it uses the resolve duration; without one it uses the
                // initial-response duration.
                ts = DateTime.Parse("1900-01-01 00:00:00.000").AddMinutes((previousnotes.Rows.Count != 0 ? intslaminute + intslahour * 60 + intsladay * 24 * 60 : intbhminutes + intbhhour * 60 + intbhday * 24 * 60)) - DateTime.Parse("1900-01-01 00:00:00.000");           

                // When inittimer is set, counting starts at the database's current time. Otherwise
                // it starts at the first note's date or, if there is none, the ticket's creation
                // date.
                DateTime dt = (!inittimer ? ( previousnotes.Rows.Count!=0 ? (DateTime)previousnotes.Rows[0]["date"] : (DateTime)ticketrow["date"]) : (DateTime)ticketrow["datenow"]);
                
                // The array follows DayOfWeek order, Sunday = 0 through Saturday = 6, so it can be
                // indexed by the cast day.
                bool[] dtbool = {bool.Parse(businesshours["sunnot"].ToString()), bool.Parse(businesshours["monnot"].ToString()), bool.Parse(businesshours["tuenot"].ToString()), bool.Parse(businesshours["wednot"].ToString()), bool.Parse(businesshours["thunot"].ToString()), bool.Parse(businesshours["frinot"].ToString()), bool.Parse(businesshours["satnot"].ToString())};                

                
                // Uses up whole 24-hour blocks on days that count, passes over skipped days, then
                // adds the remaining part of a day. For example, 2 days 3 hours from Friday 10:00
                // with weekends skipped: Friday uses a day, moving to Saturday 10:00; Saturday and
                // Sunday are passed over; Monday uses a day, moving to Tuesday 10:00; then 3 hours
                // gives Tuesday 13:00.
                while (ts.Ticks > 0)
                {
                    if (dtbool[(int)dt.DayOfWeek])
                    {
                        dt = dt.AddDays(1);
                    }
                    else
                    {
                        if (ts.TotalHours >= 24)
                        {
                            //one day calculation
                            ts = ts.Add(new TimeSpan(-1, 0, 0, 0));
                            dt = dt.AddDays(1);
                        }
                        else
                        {
                            dt = dt.Add(ts);
                            ts = new TimeSpan(0, 0, 0, 0);
                        }
                    }
                }
                // If the final time lands on a skipped day, it is moved forward to the next day
                // that counts, keeping the time of day.
                while (dtbool[(int)dt.DayOfWeek])
                {
                    dt = dt.AddDays(1);
                }

                // Once a note exists, the initial response counts as done: slainitial is set to
                // now and the computed time becomes the resolve deadline.
                if (previousnotes.Rows.Count > 0)
                {
                    DB.ExecuteNonQuery("UPDATE htblticket SET slainitial = GETDATE(), slaresolved = @p2, slaname = @p3, resolvecalc = 1, slabusiness = 0, updated = GETDATE() WHERE ticketid = @id",
                                        DB.NewDBParameter("@p2", dt),
                                        DB.NewDBParameter("@p3", slaname),
                                        DB.NewDBParameter("@id", ctticket));
                }                
                else
                {                    
                    // Without a note, the computed time becomes the initial-response deadline.
                    // slaresolved holds the resolve duration as an offset from 1900-01-01 for a
                    // later run, and resolvecalc = 0 marks the initial deadline as the one
                    // running.
                    DB.ExecuteNonQuery("UPDATE htblticket SET slainitial = @p1, slaresolved = @p2, slaname = @p3, resolvecalc = 0, slabusiness = 0, updated = GETDATE() WHERE ticketid = @id",
                                        DB.NewDBParameter("@p1", dt),
                                        DB.NewDBParameter("@p2", DateTime.Parse("1900-01-01 00:00:00.000").AddMinutes(intslaminute + intslahour * 60 + intsladay * 24 * 60)),
                                        DB.NewDBParameter("@p3", slaname),
                                        DB.NewDBParameter("@id", ctticket));
                }
            }
            else
            {
                TimeSpan ts;

                // The same duration and start-time choice as the calendar mode, but time is only
                // used up inside each day's opening window.
                ts = DateTime.Parse("1900-01-01 00:00:00.000").AddMinutes((previousnotes.Rows.Count != 0 ? intslaminute + intslahour * 60 + intsladay * 24 * 60 : intbhminutes + intbhhour * 60 + intbhday * 24 * 60)) - DateTime.Parse("1900-01-01 00:00:00.000");
      
                DateTime dt = (!inittimer ? (previousnotes.Rows.Count != 0 ? (DateTime)previousnotes.Rows[0]["date"] : (DateTime)ticketrow["date"]) : (DateTime)ticketrow["datenow"]);
                
                string day;
                while (ts.Ticks > 0)
                {
                    //correct day of dw
                    day = "mon";
                    // day starts as "mon" and the Monday case leaves it unchanged, so every day
                    // maps to a three-letter prefix of the businesshours columns.
                    switch (dt.DayOfWeek)
                    {
                        case System.DayOfWeek.Sunday:
                            day = "sun";
                            break;
                        case System.DayOfWeek.Monday:
                            break;
                        case System.DayOfWeek.Tuesday:
                            day = "tue";
                            break;
                        case System.DayOfWeek.Wednesday:
                            day = "wed";
                            break;
                        case System.DayOfWeek.Thursday:
                            day = "thu";
                            break;
                        case System.DayOfWeek.Friday:
                            day = "fri";
                            break;
                        case System.DayOfWeek.Saturday:
                            day = "sat";
                            break;
                    }
                    // The start time is in column "<day>" and the end time in "<day>2". Only their
                    // hour and minute are used.
                    DateTime favdatefrom = (DateTime)businesshours[day];
                    DateTime favdateto = (DateTime)businesshours[day + "2"];

                    if (!bool.Parse(businesshours[day+"not"].ToString()))
                    {
                        // Before opening time, the clock jumps to the opening hour and minute.
                        // Seconds are dropped here and in the other branch.
                        if (dt.Hour < favdatefrom.Hour)
                        {
                            dt = new DateTime(dt.Year, dt.Month, dt.Day, favdatefrom.Hour, favdatefrom.Minute, 0);
                        }
                        else
                        {
                            //within the start hour but before the start minute: move to the start minute
                            dt = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, ((((dt.Hour == favdatefrom.Hour) && (dt.Minute < favdatefrom.Minute)) ? favdatefrom.Minute : dt.Minute)), 0);
                        }

                        // Closing time on the current date. If the clock is already at or past it,
                        // no time is used up that day.
                        DateTime daylastmoment = new DateTime(dt.Year, dt.Month, dt.Day, favdateto.Hour, favdateto.Minute, 0);
                        if (dt < daylastmoment)
                        {
                            TimeSpan calc = daylastmoment - dt;
                            // Worked example, opening 09:00 to 17:00 with 4 hours left at 15:30:
                            // 1:30 is used, leaving 2:30; the next day starts at 00:00, moves to
                            // 09:00, and ends at 11:30.
                            if (calc >= ts)
                            {
                                dt = dt.AddMinutes(ts.TotalMinutes);
                                ts = new TimeSpan(0);
                            }
                            else
                            {
                                ts = ts - calc;
                            }
                        }
                    }
                    // While time is left, the next day begins at midnight, so the following pass
                    // moves it to that day's opening time.
                    if (ts.Ticks > 0)
                    {
                        dt = dt.AddDays(1);
                        dt = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
                    }
                }            

                // Same split as the calendar mode; slabusiness = 1 records that the deadline was
                // counted in opening hours.
                if (previousnotes.Rows.Count>0)
                {
                    DB.ExecuteNonQuery("UPDATE htblticket SET slainitial = GETDATE(), slaresolved = @p2, slaname = @p3, resolvecalc = 1, slabusiness = 1, updated = GETDATE() WHERE ticketid = @id",
                                        DB.NewDBParameter("@p2", dt),
                                        DB.NewDBParameter("@p3", slaname),
                                        DB.NewDBParameter("@id", ctticket));
                }                
                else
                {
                    DB.ExecuteNonQuery("UPDATE htblticket SET slainitial = @p1, slaresolved = @p2, slaname = @p3, resolvecalc = 0, slabusiness = 1, updated = GETDATE() WHERE ticketid = @id",
                                        DB.NewDBParameter("@p1", dt),
                                        DB.NewDBParameter("@p2", DateTime.Parse("1900-01-01 00:00:00.000").AddMinutes(intslaminute + intslahour * 60 + intsladay * 24 * 60)),
                                        DB.NewDBParameter("@p3", slaname),
                                        DB.NewDBParameter("@id", ctticket));
                }
            }
            int histid = 0;


            // Takes a single ticket-and-team row to fill the history entry. A ticket with no team
            // row makes Rows[0] below throw.
            DataTable dt2 = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, " +
                                                    "htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1",
                                                      DB.NewDBParameter("@p1", ctticket));
            // History type 28 records that the SLA was started, with the SLA name as its action
            // value.
            DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)",
                        out histid,
                        DB.NewDBParameter("@p1", User.Current().UserID),
                        DB.NewDBParameter("@p2", ctticket),
                        DB.NewDBParameter("@p3", 28),
                        DB.NewDBParameter("@p4", dt2.Rows[0]["ticketstateid"]),
                        DB.NewDBParameter("@p5", dt2.Rows[0]["tickettypeid"]),
                        DB.NewDBParameter("@p6", dt2.Rows[0]["priority"]),
                        DB.NewDBParameter("@p7", dt2.Rows[0]["teamid"]),
                        DB.NewDBParameter("@p8", User.Current().AgentID),
                        DB.NewDBParameter("@p9", dt2.Rows[0]["fromuserid"]),
                        DB.NewDBParameter("@p10", slaname));
            
            // Links the ticket to this newest history entry.
            DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid",
                                DB.NewDBParameter("@tid", ctticket),
                                DB.NewDBParameter("@p1", histid));
        }
    }    
}
}
