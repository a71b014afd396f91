/*
 * Builds the data behind a hover popup from the request's "comp" value, whose prefix chooses the
 * subject: "u||" for a directory user, "hdu||" for a helpdesk user, "hdi||" for a ticket, "cal||"
 * for a calendar event, and anything else for an asset id. Each branch runs its own SQL and
 * returns what it finds through the ref parameters of one static method, with type set to 1, 2, 3
 * or 4, or to 99 when nothing should be shown. A second step then loads relation rows: asset
 * relations while type is still 0, and the user's asset relations when type is 1. Any exception is
 * caught and ends with type 99, so the caller only ever sees filled outputs or the 99 marker.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Web.UI.HtmlControls;
using System.Net.Mail;
using System.Web.Security;
using GARTATRO.Exceptions;
using System.Data.Common;
using Newtonsoft.Json;
using GARTATRO.Controllers;


using GARTATRO.Enums;

namespace GARTATRO.WS
{
    /// <summary>
    /// Stateless holder for the hover loader; every result leaves through the ref parameters of
    /// Load rather than through fields.
    /// </summary>
    public class HoverAsset 
    {
        /// <summary>
        /// Reads the current request and fills the ref outputs for the hover kind chosen by the
        /// "comp" prefix. Only outputs that belong to the chosen branch are assigned, so the rest
        /// keep the values the caller passed in. type picks the layout: 1 directory user, 2
        /// helpdesk user, 3 ticket, 4 calendar event, 99 nothing to show; the asset branch never
        /// assigns it. The relations table and the user repeater are filled in a second step that
        /// reads type.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref DataTable dsAsset, ref int children, ref int type, ref DataTable lastlogon, ref int assetid, ref DataTable dsAssetRelations, ref int tasks, ref int notes, ref int agentnotes, 
            ref string[] metroimgs, ref string lastnote, ref DataTable subscribers, ref int subtype, ref HtmlTableRow assetrelationsdiv, ref HtmlTableRow userrelationsdiv, ref Repeater relationsrepeateruser, ref int comments, ref int docs, ref int deploym, ref bool showpriority, ref bool inlocation)
        {

            // The request comes from the ambient HttpContext, not from the sender or event
            // arguments.
            HttpContext context = HttpContext.Current;

            // Everything below, including int.Parse on the request value, runs inside this try, so
            // a malformed id ends in type 99 instead of an unhandled error.
            try
            {

                
                // When "comp" is absent no branch runs and type keeps its incoming value, which
                // still decides whether the relation step further down runs.
                if (context.Request["comp"] != null)
                {

                    // Directory user form: "u||DOMAIN||name", both parts URL-encoded. Substring(3)
                    // leaves "DOMAIN||name", and splitting on "||" gives parts[0] = domain and
                    // parts[1] = user name.
                    if (context.Request["comp"].Length >= 3 && context.Request["comp"].Substring(0, 3) == "u||")
                    {
                        // The asset management permission is checked before any directory data is
                        // read.
                        User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);

                        string exec = "SELECT username FROM htblusers WHERE userid = @p1";

                        // The current user's own user name is read here so that hovering over
                        // oneself can be told apart below.
                        string username = DB.ExecuteScalar(exec, true, DB.NewDBParameter("@p1", User.Current().UserID)).ToString();

                        string[] parts = context.Request["comp"].Substring(3, context.Request["comp"].Length - 3).Split(new string[] { "||" }, StringSplitOptions.None);

                        // A blank name, or the current user's own name, gives type 99 and no popup
                        // data.
                        if (!parts[1].Equals(username) && !String.IsNullOrWhiteSpace(parts[1]))
                        {
                            type = 1;

                            // The selected constant 1 AS isfound marks rows that really exist in
                            // the directory table.
                            dsAsset = DB.ExecuteDataset(@"SELECT Userdomain, Username, Displayname, Description, whenCreated, whenChanged, OU, email, Telephone, 1 AS [isfound], UPN FROM tblADusers
                                                WHERE (Userdomain = @userdomain) AND (Username = @username)", true,
                                DB.NewDBParameter("@userdomain", HttpUtility.UrlDecode(parts[0])), DB.NewDBParameter("@username", HttpUtility.UrlDecode(parts[1])));

                            // When the directory has no such user, a placeholder row is added with
                            // the decoded name as both user name and display name, so the popup
                            // still renders. Its isfound column stays DBNull, which is how it
                            // differs from a real match.
                            if (dsAsset.Rows.Count == 0)
                            {
                                DataRow newrow = dsAsset.NewRow();
                                newrow["Userdomain"] = HttpUtility.UrlDecode(parts[0]);
                                newrow["Username"] = HttpUtility.UrlDecode(parts[1]);
                                newrow["Displayname"] = HttpUtility.UrlDecode(parts[1]);
                                dsAsset.Rows.Add(newrow);
                            }


                            // Last logon data comes from the stored procedure
                            // Web50searchuserlogon, keyed by user name and domain.
                            lastlogon = DB.ExecuteObject("Web50searchuserlogon", true, DB.NewDBParameter("@username", parts[1]), DB.NewDBParameter("@userdomain", parts[0]));
                        }
                        else
                            type = 99;

                    }
                    else if (context.Request["comp"].Length >= 5 && context.Request["comp"].Substring(0, 5) == "hdu||")
                    {
                        // Helpdesk user hovers require the agent check instead of a role
                        // permission.
                        User.Current().CheckAgentRedirect();

                        string exec = "SELECT username FROM htblusers WHERE userid = @p1";

                        string username = DB.ExecuteScalar(exec, true, DB.NewDBParameter("@p1", User.Current().UserID)).ToString();

                        // Cutting 3 characters from "hdu||42" leaves "||42", so the split gives
                        // parts[0] = "" and parts[1] = "42"; the query below uses Substring(5),
                        // which is "42" as well.
                        string[] parts = context.Request["comp"].Substring(3, context.Request["comp"].Length - 3).Split(new string[] { "||" }, StringSplitOptions.None);

                        // A blank id, or a value equal to the current user's user name, gives type
                        // 99.
                        if (!parts[1].Equals(username) && !String.IsNullOrWhiteSpace(parts[1]))
                        {
                            type = 2;
                            
                            // The single user row is selected by the numeric user id that follows
                            // the five-character prefix.
                            dsAsset = DB.ExecuteDataset(@"SELECT htblusers.userid, htblusers.email, htblusers.img, htblusers.name, htblusers.upn, htblusers.username, 
                                                            htblusers.userdomain, htblusers.metrocolor, htblusers.description, htblusers.address, htblusers.telephone, 
                                                            htblusers.mobile, htblusers.fax, htblusers.company, htblusers.info, htblusers.department, htblusers.info 
                                                            FROM htblusers WHERE htblusers.userid = @p1", true, DB.NewDBParameter("@p1", context.Request["comp"].Substring(5)));
                            
                        }
                        else
                            type = 99;

                    }
                    else if (context.Request["comp"].Length >= 5 && context.Request["comp"].Substring(0, 5) == "hdi||")
                    {
                        // Ticket form: "hdi||<ticketid>". The same split as the user branches puts
                        // the ticket id in parts[1].
                        string exec = "SELECT username FROM htblusers WHERE userid = @p1";

                        string username = DB.ExecuteScalar(exec, true, DB.NewDBParameter("@p1", User.Current().UserID)).ToString();

                        string[] parts = context.Request["comp"].Substring(3, context.Request["comp"].Length - 3).Split(new string[] { "||" }, StringSplitOptions.None);

                        // Priority is shown to every agent, and to other users only when the
                        // showpriority flag in the first row of the application-level "hdsetup"
                        // table is set.
                        showpriority = User.Current().IsAgent() || (Boolean)(((DataTable)context.Application["hdsetup"]).Rows[0]["showpriority"]);

                        // Access is checked before any ticket data is loaded; without it the
                        // result is type 99. A non-numeric id makes int.Parse throw, which the
                        // outer catch also turns into 99.
                        if (TicketController.HasTicketAccess(int.Parse(context.Request["comp"].Substring(5)), false))
                        {
                            if (!parts[1].Equals(username) && !String.IsNullOrWhiteSpace(parts[1]))
                            {
                                // Type 3 is set only after both the access check and the id check
                                // have passed.
                                type = 3;

                                

                                // The description comes from the ticket's note with notetype 3,
                                // joined with an INNER JOIN, so a ticket without such a note
                                // returns no rows. slatime is the resolve deadline minus now when
                                // resolvecalc is 1, and the initial deadline minus now otherwise;
                                // slatype records which one was used. A flag date of 1900-01-01
                                // means no flag (blue). Otherwise the color comes from the days
                                // left: under 3 is red, under 8 orange, under 31 yellow, and
                                // anything else purple. For example, a flag date 5 days ahead
                                // gives DATEDIFF 5, which is orange.
                                dsAsset = DB.ExecuteDataset(@"SELECT TOP 1 GETDATE() AS datenow, htblticket.ticketid, htblticket.subject, htblticket.date, htblticket.priority, htblticket.ticketstateid, htblticket.fromuserid, htblticket.agentid, htblticket.tickettypeid, 
                                                htblticket.deadline, htblticket.sourceid, htblsource.icon AS sourceicon, htblticket.updated, htblnotes.note AS description, htblticket.flagged, htblusers.email AS fromemail, htblusers.img AS fromimg, 
                                                htblusers.name AS fromname, htblusers.upn AS fromupn, htblusers.username AS fromusername, htblticket.assetid, htblticket.spam, htblemailaccounts.displayname AS emailaccount,
                                                htblusers.userdomain AS fromuserdomain, htblteams.teamname, htblteams.color AS teamcolor, htblteams.img AS teamimg, htblusers_1.name AS agentname, htblusers.company, htblusers.department,
                                                htblusers_1.img AS agentimg, htblusers_1.email AS agentemail, htblusers_1.upn AS agentupn, htblusers_1.username AS agentusername, htblusers_1.userid AS agentuserid,
                                                htblusers_1.userdomain AS agentuserdomain, htblpriorities.name AS priorityname, htblpriorities.color AS prioritycolor, htblticketstates.statename, htblticket.ispersonal,
                                                htblticketstates.color AS statecolor, htblticketstates.description AS statedescription, htbltickettypes.typename, htbltickettypes.icon AS tickettypeicon, htblteams.teamid, htblticket.extradata,
                                                CASE WHEN htblticket.resolvecalc = 1 THEN htblticket.slaresolved - GETDATE() ELSE htblticket.slainitial - GETDATE() END AS slatime, CASE WHEN htblticket.resolvecalc = 1 THEN 1 ELSE 0 END AS slatype, htblticket.slaname,
                                                CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN '' ELSE DATEDIFF(day,GETDATE(),htblticket.flaggeddate) END AS fld, htblticket.flagged,
                                                CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN 'blue' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 3 THEN 'red' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 8 THEN 'orange' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 31 THEN 'yellow' ELSE 'purple' END AS flagcolor
                                                FROM htblagents RIGHT OUTER JOIN htblticket 
                                                INNER JOIN htblnotes ON htblnotes.ticketid = htblticket.ticketid 
                                                LEFT OUTER JOIN htblticketteam ON htblticket.ticketid = htblticketteam.ticketid 
                                                LEFT OUTER JOIN htblteams ON htblticketteam.teamid = htblteams.teamid 
                                                LEFT OUTER JOIN htblusers ON htblusers.userid = htblticket.fromuserid ON htblagents.agentid = htblticket.agentid 
                                                LEFT OUTER JOIN htblusers AS htblusers_1 ON htblagents.userid = htblusers_1.userid LEFT OUTER JOIN htblpriorities ON htblticket.priority = htblpriorities.priority 
                                                LEFT OUTER JOIN htblticketstates ON htblticket.ticketstateid = htblticketstates.ticketstateid 
                                                LEFT OUTER JOIN htbltickettypes ON htblticket.tickettypeid = htbltickettypes.tickettypeid 
                                                LEFT OUTER JOIN htblsource ON htblsource.sourceid = htblticket.sourceid 
                                                LEFT OUTER JOIN htblemailaccounts ON htblticket.accountid = htblemailaccounts.accountid
                                                WHERE htblticket.ticketid=@tid AND htblnotes.notetype = 3", true, DB.NewDBParameter("@tid", context.Request["comp"].Substring(5)));

                                // children
                                children = int.Parse(DB.ExecuteScalar("SELECT COUNT(assetid) FROM htblticketasset WHERE ticketid = @tid", true, DB.NewDBParameter("@tid", context.Request["comp"].Substring(5))).ToString());

                                // tasks
                                tasks = int.Parse(DB.ExecuteScalar("SELECT COUNT(scheduleid) FROM htblschedule WHERE ticketid = @tid", true, DB.NewDBParameter("@tid", context.Request["comp"].Substring(5))).ToString());

                                // notes
                                notes = int.Parse(DB.ExecuteScalar("SELECT COUNT(noteid) FROM htblnotes WHERE ticketid = @tid AND notetype = 1", true, DB.NewDBParameter("@tid", context.Request["comp"].Substring(5))).ToString());

                                // internal notes
                                agentnotes = User.Current().IsAgent() ? int.Parse(DB.ExecuteScalar("SELECT COUNT(noteid) FROM htblnotes WHERE ticketid = @tid AND notetype = 2", true, DB.NewDBParameter("@tid", context.Request["comp"].Substring(5))).ToString()) : 0;

                                // The mosaic thumbnails come from HelpdeskActions for the same
                                // ticket id.
                                metroimgs = HelpdeskActions.GetTicketMosaicThumbnails(int.Parse(context.Request["comp"].Substring(5)), false);

                                // Subscribers are joined through the agents table to users, so
                                // each row carries the subscribing agent's name and image.
                                subscribers = DB.ExecuteDataset(@"SELECT htblticketsubscribers.agentid, htblticketsubscribers.type, htblticketsubscribers.subscriberid, htblusers.username, htblusers.userdomain, htblusers.img, htblusers.name
                                            FROM  htblticketsubscribers INNER JOIN htblagents ON htblticketsubscribers.agentid = htblagents.agentid INNER JOIN htblusers ON htblagents.userid = htblusers.userid
                                            WHERE htblticketsubscribers.ticketid = @p1", true, DB.NewDBParameter("@p1", context.Request["comp"].Substring(5)));

                                // The subscription lookup runs only for an agent who is neither
                                // the assigned agent nor the requester, lacks the all-tickets
                                // permission, and is looking at a ticket that has a team. In every
                                // other case subtype keeps its incoming value.
                                if (User.Current().IsAgent() && dsAsset.Rows[0]["agentid"].ToString() != User.Current().AgentID.ToString() && dsAsset.Rows[0]["fromuserid"].ToString() != User.Current().UserID.ToString()
                                    && !User.Current().IsInRole(Permission.AccessAllTickets) && dsAsset.Rows[0]["teamid"].ToString() != "")
                                {
                                    exec = "SELECT agentid FROM htblagentteam WHERE agentid = @p1 AND teamid = @p2";

                                    // An agent who is a member of the ticket's team needs no
                                    // subscription type, so the lookup stops here for them.
                                    if (DB.ExecuteDataset(exec, true, DB.NewDBParameter("@p1", User.Current().AgentID), DB.NewDBParameter("@p2", dsAsset.Rows[0]["teamid"].ToString())).Rows.Count == 0)
                                    {
                                        exec = "SELECT subscriberid, [type] FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2";

                                        DataTable dsSubscriber = DB.ExecuteDataset(exec, true, DB.NewDBParameter("@p1", context.Request["comp"].Substring(5)), DB.NewDBParameter("@p2", User.Current().AgentID));
                                        if (dsSubscriber.Rows.Count > 0)
                                        {
                                            // subtype takes the stored subscriber type of the
                                            // first matching row, or -1 when the agent does not
                                            // subscribe to the ticket.
                                            subtype = int.Parse(dsSubscriber.Rows[0]["type"].ToString());
                                        }
                                        else
                                        {
                                            subtype = -1;
                                        }
                                    }
                                }
                            }
                            else
                                type = 99;
                        }
                        else
                            type = 99;

                    }
                    else if (context.Request["comp"].Length > 5 && context.Request["comp"].Substring(0, 5) == "cal||")
                    {

                        // Calendar form: "cal||<scheduleid>". The check uses Length > 5, so a bare
                        // "cal||" with no id falls through to the asset branch.
                        User.Current().CheckRoleRedirect(Permission.AccessCalendar);
                        // A non-numeric id makes int.Parse throw here, before any query runs.
                        int calID = int.Parse(context.Request["comp"].Substring(5));
                        // When the event is not visible to the current user, the response is ended
                        // and no event data is loaded.
                        if (!EventController.IsEventVisible(calID))
                            context.Response.End();

                        

                        // header data
                        type = 4;
                        // overdue is 1 only for an event that does not repeat and whose date is
                        // already past. Repeat columns come from a LEFT JOIN, so they are DBNull
                        // for events that do not repeat.
                        dsAsset = DB.ExecuteDataset(@"SELECT htblschedule.scheduleid, htblschedule.title, htblschedule.description, htblschedule.date, htblschedule.allday, htblscheduletypes.name, 
                                                    htblscheduletypes.color, htblschedulerepeat.repeatid, htblschedulerepeat.amount, htblschedulerepeat.repeattype, htblschedulerepeat.weekdays, 
                                                    CASE WHEN htblschedule.date < GETDATE() AND htblschedulerepeat.repeatid IS NULL THEN 1 ELSE 0 END AS overdue, htblschedulerepeat.dayofmonth, 
                                                    htblschedulerepeat.day, htblschedulerepeat.ends, htblschedulerepeat.occurrences, htblschedulerepeat.enddate AS enddate2, GETDATE() AS datenow,
                                                    htblschedule.enddate, htblschedule.ticketid, htblticket.subject, htblscheduleagents.nextreminder, htblschedule.reminder, htblschedule.createdby 
                                                    FROM htblschedule
                                                    LEFT JOIN htblscheduleagents ON htblschedule.scheduleid = htblscheduleagents.scheduleid 
                                                    JOIN htblscheduletypes ON htblschedule.typeid = htblscheduletypes.typeid
                                                    LEFT JOIN htblschedulerepeat ON htblschedule.scheduleid = htblschedulerepeat.scheduleid
                                                    LEFT JOIN htblticket ON htblticket.ticketid = htblschedule.ticketid
                                                    WHERE htblschedule.scheduleid = @p1", true, DB.NewDBParameter("@p1", calID));

                        // get the related agents
                        DataTable assignedAgents = DB.ExecuteDataset(@"SELECT htblscheduleagents.agentid, htblusers.name FROM htblscheduleagents 
                                                            JOIN htblagents ON htblagents.agentid = htblscheduleagents.agentid
                                                            JOIN htblusers on htblusers.userid = htblagents.userid
                                                            WHERE htblscheduleagents.scheduleid = @scheduleid AND htblagents.active = 1", true, DB.NewDBParameter("@scheduleid", calID));

                        // The computed columns below are added only when the event row exists.
                        if (dsAsset.Rows.Count > 0)
                        {
                            dsAsset.Columns.Add("agents");
                            // Names of active assigned agents are joined with ", "; two agents
                            // give a value such as "first, second", and none gives an empty
                            // string.
                            dsAsset.Rows[0]["agents"] = string.Join(", ", assignedAgents.AsEnumerable().Select(b => b.Field<string>("name")).ToList());

                            // repeat summary
                            string repeatsummary = "";
                            // A DBNull repeatid turns into "", which is how events that do not
                            // repeat are recognized and get an empty summary.
                            if (dsAsset.Rows[0]["repeatid"].ToString() != "")
                            {
                                // The direct casts expect the repeat columns to have exactly these
                                // CLR types (int, bool, DateTime); any other stored type would
                                // throw an InvalidCastException.
                                repeatsummary = GARTATRO.Controllers.EventController.GetScheduleRepeatSummary((int)dsAsset.Rows[0]["amount"], (int)dsAsset.Rows[0]["repeattype"], dsAsset.Rows[0]["weekdays"].ToString(), (bool)dsAsset.Rows[0]["dayofmonth"], dsAsset.Rows[0]["day"].ToString(), (int)dsAsset.Rows[0]["occurrences"], (DateTime)dsAsset.Rows[0]["enddate2"], (Boolean)dsAsset.Rows[0]["allday"], (int)dsAsset.Rows[0]["ends"]);
                            }

                            dsAsset.Columns.Add("summary");
                            dsAsset.Rows[0]["summary"] = repeatsummary;
                        }

                        // agents sharing a team with the current agent
                        DataTable dtAgentLimitation;

                        // For an agent, the list holds every agent in any team where that agent
                        // has webroleid 2; for anyone else it is an empty table.
                        if (User.Current().IsAgent())
                            dtAgentLimitation = DB.ExecuteDataset("SELECT agentid FROM htblagentteam WHERE teamid IN (SELECT teamid FROM htblagentteam WHERE webroleid = 2 AND agentid = @p1)", true, DB.NewDBParameter("@p1", User.Current().AgentID));
                        else
                            dtAgentLimitation = new DataTable();

                        // Every agent-to-event assignment across all events is loaded, and it is
                        // filtered in memory further down.
                        DataTable smartDS = DB.ExecuteDataset(@"SELECT htblscheduleagents.AgentID, htblscheduleagents.scheduleID FROM htblscheduleagents 
                                        JOIN htblagents on htblagents.agentid = htblscheduleagents.AgentID
                                        JOIN htblschedule on htblschedule.scheduleid = htblscheduleagents.ScheduleID", true);

                        

                        // is the current user allowed to see the event?

                        // did the current user create the task?
                        bool createdByCurrentAgent = dsAsset.Rows[0]["createdby"].ToString() == User.Current().AgentID.ToString();

                        // is the current agent assigned to this task?
                        bool isCurrentAgentAssigned = false;
                        // The creator check runs only when createdby is set. The filter string is
                        // built from that value, for example "agentid=7".
                        if(dsAsset.Rows[0]["createdby"] != DBNull.Value)
                            isCurrentAgentAssigned = dtAgentLimitation.Select("agentid=" + dsAsset.Rows[0]["createdby"]).Any();

                        // Field<T> needs the exact column types: agentid is read as int and
                        // scheduleID as Int64, so the comparison with calID happens in long
                        // arithmetic.
                        bool agentInEvent = smartDS.AsEnumerable().Any(b => b.Field<int>("agentid") == User.Current().AgentID && b.Field<Int64>("scheduleID") == calID);

                        // inlocation is true when the current agent created the event, when the
                        // creator is in one of the teams collected above, or when the current
                        // agent is assigned to the event.
                        inlocation = createdByCurrentAgent || isCurrentAgentAssigned || agentInEvent;
                    }
                    else if (context.Request["comp"] != "undefined")
                    {
                        // Any other value except the literal "undefined" is treated as an asset id
                        // and requires the asset management permission.
                        User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);

                        // The asset header row comes from the stored procedure web50hover.
                        dsAsset = DB.ExecuteObject("web50hover", true, DB.NewDBParameter("@assetid", context.Request["comp"]));

                        // children counts the relations in which this asset is the parent;
                        // TryParse sets it to 0 if the count cannot be parsed.
                        int.TryParse(DB.ExecuteDataset("SELECT COUNT(ChildAssetID) FROM tblAssetRelations WHERE ParentAssetID=@assetid", true, DB.NewDBParameter("@assetid", context.Request["comp"])).Rows[0][0].ToString(), out children);

                        List<IDbDataParameter> parameters = new List<IDbDataParameter>();

                        // lockdown applies only to agents who lack the all-tickets permission.
                        bool lockdown = !User.Current().IsInRole(Permission.AccessAllTickets);

                        string teamlimitation = "";
                        string userid = User.Current().UserID.ToString();

                        if (User.Current().IsAgent())
                        {
                            string agentid = !User.Current().IsAgent() ? "-5" : User.Current().AgentID.ToString();

                            int limitationtype = 2;
                            // GetTeamLimitation returns an SQL fragment at index 0 and its
                            // parameter list at index 1. The list is used as the base here, so
                            // @agentid, @userid and @comp are added after its parameters.
                            object[] dt = HelpdeskActions.GetTeamLimitation(ref limitationtype, null, null);

                            parameters = (List<IDbDataParameter>)dt[1];
                            teamlimitation = dt[0].ToString();
                            parameters.Add(DB.NewDBParameter("@agentid", agentid));
                        }

                        // @userid and @comp are added for every caller, even when the built query
                        // does not use @userid.
                        parameters.Add(DB.NewDBParameter("@userid", userid));

                        parameters.Add(DB.NewDBParameter("@comp", context.Request["comp"]));
                                                                                
                        // The ticket count uses one of three filters: restricted agents get the
                        // team limitation fragment appended, agents with the all-tickets
                        // permission get no extra filter, and non-agents count only tickets they
                        // raised. The LEFT JOIN to ticket teams lets that fragment refer to team
                        // columns.
                        tasks = int.Parse(DB.ExecuteScalar(@"SELECT COUNT(htblticketasset.ticketid) FROM htblticketasset INNER JOIN htblticket ON htblticket.ticketid = htblticketasset.ticketid 
                                                            LEFT OUTER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticketasset.assetid = @comp" + (User.Current().IsAgent() ? lockdown ? teamlimitation : "" : " AND htblticket.fromuserid = @userid"), true, parameters.ToArray()).ToString());


                        // comments
                        comments = int.Parse(DB.ExecuteScalar("SELECT COUNT(CommentID) FROM tblAssetComments WHERE AssetID = @p1", true, DB.NewDBParameter("@p1", context.Request["comp"])).ToString());
                        // documents
                        docs = int.Parse(DB.ExecuteScalar("SELECT COUNT(AssetID) FROM tblAssetDocs WHERE AssetID = @p1", true, DB.NewDBParameter("@p1", context.Request["comp"])).ToString());
                        // deployments
                        deploym = int.Parse(DB.ExecuteScalar("SELECT COUNT(p.PackageID) FROM tsysPackageLogs pl JOIN tsysPackages p ON p.PackageID = pl.PackageID WHERE AssetID = @p1", true, DB.NewDBParameter("@p1", context.Request["comp"])).ToString());

                        // inlocation is true when this asset is the child in at least one
                        // relation.
                        inlocation = DB.ExecuteDataset("SELECT ParentAssetID FROM tblAssetRelations WHERE ChildAssetID = @p1", true, DB.NewDBParameter("@p1", context.Request["comp"])).Rows.Count > 0;

                    }
                    else
                    {
                        // The literal "undefined" gives type 99, which also skips the relation
                        // step below.
                        type = 99;
                    }

                }
                // asset relations
                if (type == 0)
                {
                    // Three queries are merged. The first gives relations where this asset is the
                    // child, shown by the relation's Name and leaving out relation type 14. The
                    // second gives relations where it is the parent, shown by ReverseName. The
                    // third gives users linked to the asset, with otherassetid 0 and isuser 1.
                    // UNION drops duplicate rows.
                    dsAssetRelations = DB.ExecuteDataset(@"SELECT tblAssets_1.AssetName AS assetname, tblAssets_1.AssetName AS fullassetname, '' AS uname, '' AS udom, tblAssetRelations.Comments, tblAssetRelations.ParentAssetID AS otherassetid, 
                                            tsysAssetTypes_1.AssetTypeIcon16 AS icon, tsysAssetRelationTypes.Name AS Type, tsysAssetRelationTypes.RelationTypeIcon16 AS iconType, 0 AS isuser
                                            FROM         tblAssets AS tblAssets_1 INNER JOIN
                                                                  tblAssetRelations ON tblAssets_1.AssetID = tblAssetRelations.ParentAssetID INNER JOIN
                                                                  tsysAssetTypes AS tsysAssetTypes_1 ON tblAssets_1.Assettype = tsysAssetTypes_1.AssetType INNER JOIN
                                                                  tsysAssetRelationTypes ON tblAssetRelations.Type = tsysAssetRelationTypes.RelationTypeID
                                            WHERE     (tblAssetRelations.ChildAssetID = @assetid) AND (tsysAssetRelationTypes.RelationTypeID <> 14)
                                            UNION
                                            SELECT     tblAssets.AssetName AS assetname, tblAssets.AssetName AS fullassetname, '' AS uname, '' AS udom, tblAssetRelations_1.Comments, tblAssetRelations_1.ChildAssetID AS otherassetid, 
                                                                  tsysAssetTypes.AssetTypeIcon16 AS icon, tsysAssetRelationTypes_1.ReverseName AS Type, tsysAssetRelationTypes_1.RelationTypeIcon16 AS iconType, 
                                                                  0 AS isuser
                                            FROM         tblAssetRelations AS tblAssetRelations_1 INNER JOIN
                                                                  tblAssets AS tblAssets ON tblAssetRelations_1.ChildAssetID = tblAssets.AssetID INNER JOIN
                                                                  tsysAssetTypes AS tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType INNER JOIN
                                                                  tsysAssetRelationTypes AS tsysAssetRelationTypes_1 ON tblAssetRelations_1.Type = tsysAssetRelationTypes_1.RelationTypeID
                                            WHERE     (tblAssetRelations_1.ParentAssetID = @assetid)
                                            UNION
                                            SELECT     tblADusers.Name AS assetname, tblADusers.Name AS fullassetname, tblAssetUserRelations.Username AS uname, tblAssetUserRelations.Userdomain AS udom, tblAssetUserRelations.Comments, 
                                                                  0 AS otherassetid, '' AS icon, tsysAssetRelationTypes_2.Name AS Type, tsysAssetRelationTypes_2.RelationTypeIcon16 AS iconType, 1 AS isuser
                                            FROM         tblAssetUserRelations INNER JOIN
                                                                  tsysAssetRelationTypes AS tsysAssetRelationTypes_2 ON tblAssetUserRelations.Type = tsysAssetRelationTypes_2.RelationTypeID INNER JOIN
                                                                  tblADusers ON tblAssetUserRelations.Username = tblADusers.Username AND tblAssetUserRelations.Userdomain = tblADusers.Userdomain
                                            WHERE     (tblAssetUserRelations.AssetID = @assetid)", true, DB.NewDBParameter("@assetid", context.Request["comp"]));


                    // When there are no relations, the table row for them is hidden and the empty
                    // result is returned as it is.
                    if (dsAssetRelations.Rows.Count == 0)
                        assetrelationsdiv.Visible = false;
                    else
                    {
                        // Names longer than 20 characters are cut to 20 and followed by "..."; a
                        // 25-character name becomes 20 characters plus "...". fullassetname keeps
                        // the whole name.
                        foreach (DataRow dr in dsAssetRelations.Rows)
                            if(dr["assetname"].ToString().Length > 20)
                                dr["assetname"] = dr["assetname"].ToString().Substring(0, 20) + "...";

                        // Sorting happens after the cut, so names sort by their shortened form.
                        // ToTable returns a new sorted table, which replaces the output.
                        DataView dv = dsAssetRelations.DefaultView;
                        dv.Sort = "Type ASC, assetname asc";
                        dsAssetRelations = dv.ToTable();
                    }

                }
                // user relations need to have a seperate query for the second table
                else if (type == 1)
                {
                    // The "u||" value is split again here because parts from the user branch are
                    // local to that branch.
                    string[] parts = context.Request["comp"].Substring(3, context.Request["comp"].Length - 3).Split(new string[] { "||" }, StringSplitOptions.None);

                    // For a directory user, relation rows are linked assets shown by ReverseName.
                    // Names are shortened in SQL and the rows are already ordered by type and
                    // asset name.
                    dsAssetRelations = DB.ExecuteDataset(@"SELECT TOP 100000 tblAssetUserRelations.Comments, tblAssetUserRelations.AssetID AS otherassetid, CASE WHEN LEN(tblAssets.AssetName) > 20 THEN (SUBSTRING(tblAssets.AssetName, 0, 20) + '...') ELSE tblAssets.AssetName END AS assetname, tblAssets.AssetName AS assetnamefull, tsysAssetTypes.AssetTypeIcon16 AS icon, tsysAssetRelationTypes.ReverseName AS Type, tsysAssetRelationTypes.RelationTypeIcon16 AS iconType FROM tsysAssetRelationTypes INNER JOIN tblAssetUserRelations INNER JOIN tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType ON tblAssetUserRelations.AssetID = tblAssets.AssetID ON tsysAssetRelationTypes.RelationTypeID = tblAssetUserRelations.Type WHERE tblAssetUserRelations.Username=@username AND tblAssetUserRelations.Userdomain=@domain ORDER BY Type ASC, tblAssets.AssetName ASC", 
                        true, DB.NewDBParameter("@username", parts[1]), DB.NewDBParameter("@domain", parts[0]));

                    // An empty result hides the user relations row, but the repeater is still
                    // bound below.
                    if (dsAssetRelations.Rows.Count == 0)
                        userrelationsdiv.Visible = false;

                    // Unlike the other results, these user relations are bound straight to the
                    // repeater here instead of only being handed back to the caller.
                    relationsrepeateruser.DataSource = dsAssetRelations;
                    relationsrepeateruser.DataBind();
                }



            }
            catch (Exception ex)
            {

                // The type test is exact, so only CustomException itself escapes logging;
                // subclasses of it and every other exception are written to the log file.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");

                // Whatever failed, the caller sees type 99. Outputs assigned before the failure
                // keep their new values.
                type = 99;
            }





        }

    }
}
