/*
 * Renders the edit form for one helpdesk ticket as HTML, writing straight to the writer it is
 * given. It loads the ticket row once, together with its team link and the time left on its active
 * SLA. The later sections read that row to preselect the current type, state, priority, team and
 * agent. Each section appears only when the current user holds the matching permission or, for
 * some sections, a team role. The SLA and subscriber panels run their own queries. Custom fields
 * come from a nested run of the page's getcustfields action, and the form ends with hidden inputs
 * for the ticket id and an agent id.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ASP {
    
    /// <summary>
    ///helpdesk_helpdeskactions_aspx
    /// </summary>
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, global::System.Web.IHttpHandler {

		/// <summary>
		/// Emits the form strictly in the order of the writes below, so a block's position in the
		/// method is its position in the HTML. The literal strings carry their own line breaks and
		/// open or close elements across several writes, so moving one write without its neighbours
		/// can leave an element unbalanced.
		/// </summary>
		private void __Renderedittickfrm(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n        ");
            // Loads the single ticket row used by every later permission check and preselection.
            // slatime subtracts now from the initial-response deadline while resolvecalc is 0, and
            // from the resolve deadline otherwise; slatype carries resolvecalc itself. The left
            // join makes teamid DBNull when the ticket has no team row, and if several team rows
            // exist only the first returned is used. When the id matches no ticket, Rows[0] throws
            // IndexOutOfRangeException after only a line break has been written.
            DataRow d = GARTATRO.DB.ExecuteDataset(@"SELECT htblticket.*, GETDATE() AS datenow, CASE WHEN htblticket.resolvecalc = 0 THEN htblticket.slainitial - GETDATE() ELSE htblticket.slaresolved - GETDATE() END AS slatime, 
                                                    htblticket.resolvecalc AS slatype, htblticketteam.teamid FROM htblticket LEFT OUTER JOIN htblticketteam ON htblticket.ticketid = htblticketteam.ticketid WHERE htblticket.ticketid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["id"])).Rows[0]; 
            __w.Write("\r\n        <div style=\"display: inline-block;\">\r\n            <input type=\"text\" style=\"width: 0; height: 0; border: none; visibility:hidden\" />\r\n            <table data-tick=\"");
            // The request id is HTML-encoded before going into the data-tick attribute; the same
            // value reappears in the hidden tid input at the end of the form.
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            __w.Write("\" id=\"newtickettable\">\r\n                ");
            // The type row is rendered only for users allowed to alter the type; without that
            // permission the form has no ttype field at all.
            if (@GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterType)) {
                __w.Write("\r\n                <tr>\r\n                    <td>\r\n                        <label for=\"type\">\r\n                            ");
                __w.Write(GARTATRO.Tr.Do("Type"));
                __w.Write(":</label>\r\n                    </td>\r\n                    <td>\r\n                        <select id=\"ttype\" name=\"ttype\" style=\"float: left;\" class=\"selectp\" data-size=\"15\">\r\n                            ");
                // Iterates the ticket types in the dictionary's own order; unlike the team list
                // further down, no sorting is applied here.
                foreach (GARTATRO.Models.TicketType tickettype in GARTATRO.Controllers.TicketTypeController.GetClonedCachedTicketTypes().Values) {
                    // Disabled types are skipped, except the one the ticket already has. A ticket
                    // of a disabled type therefore still shows its current type as selected,
                    // instead of the browser falling back to the first option.
                    if (tickettype.Enabled || tickettype.TicketTypeID == (int)d["tickettypeid"]) {
                        __w.Write("\r\n                            <option style=\"color: ");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, tickettype.TicketTypeID.ToString())));
                        __w.Write("\"\r\n                                data-content=\"<img align='absbottom' width='16' height='16' src='");
                        __w.Write(ResolveUrl("~/helpdesk/icons/") + tickettype.Icon);
                        __w.Write("'> ");
                        // The name is encoded twice because it sits inside an HTML snippet that is
                        // itself inside a double-quoted attribute: attribute parsing removes one
                        // layer, leaving the name still encoded within the snippet. The plain
                        // option text below needs only one layer.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlEncode(tickettype.GetNameTranslation(GARTATRO.User.Current().Lang))));
                        __w.Write("\"\r\n                                ");
                        // Preselects the ticket's current type; d["tickettypeid"] is cast straight
                        // to int, so that column must hold a non-null integer.
                        if (tickettype.TicketTypeID == (int)d["tickettypeid"]) { 
                            __w.Write(" selected=\"selected\"\r\n                                ");
                        } 
                        __w.Write(" value=\"");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(tickettype.TicketTypeID));
                        __w.Write("\">\r\n                                ");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(tickettype.GetNameTranslation(GARTATRO.User.Current().Lang)));
                        __w.Write("\r\n                            </option>\r\n                            ");
                    }
                } 
                __w.Write("\r\n                        </select>\r\n                    </td>\r\n                </tr>\r\n                ");
            } 
            // The state row is open to users who may alter states and to the ticket's assigned
            // agent, compared as strings. This check runs before the empty agentid is rewritten to
            // 0 further down, so for an unassigned ticket d["agentid"] still reads as an empty
            // string here.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterStates) || GARTATRO.User.Current().AgentID.ToString() == d["agentid"].ToString()) {
                __w.Write("\r\n                <tr>\r\n                    <td>\r\n                        <label for=\"state\">\r\n                            ");
                __w.Write(GARTATRO.Tr.Do("State"));
                __w.Write(":</label>\r\n                    </td>\r\n                    <td>\r\n                        <select id=\"state\" name=\"state\" class=\"selectp\">\r\n                            ");
                // Every state in the cache is listed, with no filter like the Enabled test applied
                // to ticket types.
                foreach (GARTATRO.Models.State state in GARTATRO.Controllers.StateController.GetClonedCachedStates().Values) { 
                    __w.Write("\r\n                            <option data-content=\"<div style='color: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(state.Color));
                    __w.Write(";'>");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlEncode(state.GetNameTranslation(GARTATRO.User.Current().Lang))));
                    __w.Write("</div>\"\r\n                                ");
                    // With closing=1 in the request, state 1 is preselected whatever the ticket's
                    // current state is; otherwise the ticket's current ticketstateid is. If state
                    // 1 is not among the cached states in the closing case, no option is marked
                    // and the browser shows the first one.
                    if ((Request["closing"] != "1" && state.StateID == (int)d["ticketstateid"]) || (Request["closing"] == "1" && state.StateID == 1)) { 
                        __w.Write("\r\n                                selected=\"selected\" ");
                    } 
                    __w.Write(" value=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(state.StateID));
                    __w.Write("\">\r\n                                ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(state.GetNameTranslation(GARTATRO.User.Current().Lang)));
                    __w.Write("\r\n                            </option>\r\n                            ");
                } 
                __w.Write("\r\n                        </select>\r\n                    </td>\r\n                </tr>\r\n                ");
            } 
            // The priority row is shown only with AlterPriority; the current priority is matched
            // through a direct int cast of d["priority"], so that column must be a non-null
            // integer.
            if (@GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterPriority)) {
                __w.Write("\r\n                <tr>\r\n                    <td>\r\n                        <label for=\"priority\">\r\n                            ");
                __w.Write(GARTATRO.Tr.Do("Priority"));
                __w.Write(":</label>\r\n                    </td>\r\n                    <td>\r\n                        <select id=\"priority\" name=\"priority\" class=\"selectp\">\r\n                            ");
                foreach (GARTATRO.Models.Priority priority in GARTATRO.Controllers.PriorityController.GetClonedCachedPriorities().Values) {
                    __w.Write("\r\n                            <option data-content=\"<div style='color: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(priority.Color));
                    __w.Write(";'>");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlEncode(priority.GetNameTranslation(GARTATRO.User.Current().Lang))));
                    __w.Write("</div>\"\r\n                                ");
                    if (priority.PriorityID == (int)d["priority"]) { 
                        __w.Write(" selected=\"selected\"\r\n                                ");
                    } 
                    __w.Write(" value=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(priority.PriorityID));
                    __w.Write("\">\r\n                                ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(priority.GetNameTranslation(GARTATRO.User.Current().Lang)));
                    __w.Write("\r\n                            </option>\r\n                            ");
                } 
                __w.Write("\r\n                        </select>\r\n                    </td>\r\n                </tr>\r\n                ");
            } 
            // && binds tighter than ||, so this reads as AlterTeams and (AccessAllTickets or any
            // role row for the user in the ticket's team), or else a webroleid 2 row for the user
            // in that team on its own. The first query accepts any role and the second only role
            // 2, so the last alternative opens the team row even without AlterTeams.
            if (@GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterTeams) && (@GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets) || GARTATRO.DB.ExecuteDataset("SELECT webroleid FROM htblagentteam WHERE teamid = @p1 AND agentid = @p2", GARTATRO.DB.NewDBParameter("@p1", d["teamid"]), GARTATRO.DB.NewDBParameter("@p2", GARTATRO.User.Current().AgentID)).Rows.Count > 0) || GARTATRO.DB.ExecuteDataset("SELECT webroleid FROM htblagentteam WHERE teamid = @p1 AND agentid = @p2 AND webroleid = 2", GARTATRO.DB.NewDBParameter("@p1", d["teamid"]), GARTATRO.DB.NewDBParameter("@p2", GARTATRO.User.Current().AgentID)).Rows.Count > 0) {
                __w.Write("\r\n                <tr>\r\n                    <td>\r\n                        <label for=\"team\">\r\n                            ");
                __w.Write(GARTATRO.Tr.Do("Team"));
                __w.Write(":</label>\r\n                    </td>\r\n                    <td>\r\n                        <select id=\"team\" name=\"team\" class=\"selectp\">\r\n                            ");
                Dictionary<int, GARTATRO.Models.Team> cta = GARTATRO.Controllers.TeamController.GetClonedCachedTeams(); 
                // Orders teams by their name in the current user's language, using Name when no
                // translation exists for that language, then rebuilds a dictionary from the sorted
                // sequence for the loop below. Example: with names Support and Billing, Billing
                // sorts ahead of Support.
                cta = cta.OrderBy(kvp => 
                        kvp.Value.NameTranslations.ContainsKey(GARTATRO.User.Current().Lang) ? kvp.Value.NameTranslations[GARTATRO.User.Current().Lang] : kvp.Value.Name)
                    .ToDictionary(x => x.Key, x => x.Value);
                foreach (GARTATRO.Models.Team team in cta.Values) { 
                    __w.Write("\r\n                            <option data-content=\"<div style='color: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(team.Color));
                    __w.Write(";'>");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlEncode(team.GetNameTranslation(GARTATRO.User.Current().Lang))));
                    __w.Write("</div>\"\r\n                                ");
                    // teamid is tested for DBNull first because the left join leaves it null for a
                    // ticket with no team; the int cast would throw otherwise. In that case no
                    // team option is preselected.
                    if (d["teamid"] != DBNull.Value && team.TeamID == (int)d["teamid"]) { 
                        __w.Write(" selected=\"selected\"\r\n                                ");
                    } 
                    __w.Write(" value=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(team.TeamID));
                    __w.Write("\">\r\n                                ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(team.GetNameTranslation(GARTATRO.User.Current().Lang)));
                    __w.Write("</option>\r\n                            ");
                } 
                __w.Write("\r\n                        </select>\r\n                    </td>\r\n                </tr>\r\n                ");
            } 
            // DBNull.ToString() yields an empty string, so an unassigned ticket has its agentid
            // rewritten to 0 in the in-memory row. Every check below therefore sees 0 for an
            // unassigned ticket; nothing here writes the row back to the database.
            if (d["agentid"].ToString() == "") {
                d["agentid"] = 0;
            }   
            // The agent row appears for unassigned tickets, or for users who may assign other
            // agents. An assigned ticket viewed without that permission gets no agent row.
            if (d["agentid"].ToString() == "0" || @GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AssignOtherAgents)) {
                __w.Write("\r\n                    <tr>\r\n                        <td valign=\"top\">\r\n                            <label for=\"agent\">\r\n                                ");
                __w.Write(GARTATRO.Tr.Do("Agent"));
                __w.Write(":</label>\r\n                        </td>\r\n                        <td>\r\n                            ");
                int agentID = -10;
                // TryParse always assigns its out argument, so agentID ends up as the parsed ID,
                // or 0 when the text is not a number. Together with the rewrite above, an
                // unassigned ticket looks up agent 0.
                int.TryParse(d["agentid"].ToString(), out agentID);
                GARTATRO.Models.Agent agent = GARTATRO.Controllers.AgentController.GetCachedAgent(agentID); 
                // The selector markup is written only for users with AssignOtherAgents. For an
                // unassigned ticket viewed without that permission, the agent row keeps its label
                // and an empty cell.
                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AssignOtherAgents) || GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AssignOtherAgents)) { 
                    __w.Write("\r\n                                <table>\r\n                                    <tr>\r\n                                        <td>\r\n                                            <div id=\"agentselecteddiv\">");
                    // When an agent is found, its name is shown with a delassigned link and the
                    // selector div below is hidden. When none is found, the name div stays empty
                    // and the selector is visible.
                    if (agent != null) { 
                        __w.Write("<a class=\"delassigned\" href=\"#\">x</a><span>");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(agent.Name));
                        __w.Write("</span>");
                    } 
                    __w.Write("</div>\r\n                                            <div id=\"agentselectdiv\" ");
                    if (agent != null) { 
                        __w.Write("style=\"display: none;\"");
                    } 
                    __w.Write(">\r\n                                                <a id=\"agentassignbtn\" class=\"btn\"><img width=\"16\" height=\"16\" alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/agent.png\" align=\"absbottom\"/>&nbsp;");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Select agent")));
                    __w.Write("</a>&nbsp;\r\n                                                ");
                    if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AssignOtherAgents)) { 
                        __w.Write("\r\n                                                    <a id=\"assigntoselfeddit\" class=\"btn\"><img width=\"16\" height=\"16\" alt=\"\" src=\"");
                        __w.Write(GARTATRO.General.PathPrefix());
                        __w.Write("images/user--arrow.png\" align=\"absbottom\"/>&nbsp;");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Set self")));
                        __w.Write("</a>\r\n                                                ");
                    } 
                    __w.Write("\r\n                                            </div>\r\n                                        </td>\r\n                                    </tr>\r\n                                </table>\r\n                            ");
                } 
                __w.Write("\r\n                        </td>\r\n                    </tr>\r\n                ");
            } 
            // Writes a fixed block of page markup stored as a UTF-8 resource, picked by an offset
            // and a length. The same call pattern recurs below wherever literal HTML sits between
            // dynamic values, so editing the surrounding writes must keep those blocks in place.
            WriteUTF8ResourceString(__w, 46146, 439, true);
            __w.Write("\r\n                ");
            // Runs the page's getcustfields action for the same ticket id through Server.Execute,
            // which renders that request through the current response's output rather than through
            // __w.
            Server.Execute(ResolveUrl("~/") + "helpdesk/HelpdeskActions.aspx?action=getcustfields&ticketid=" + Request["id"]); 
            __w.Write("\r\n            </table>\r\n        </div>\r\n        <div style=\"display: inline-block; vertical-align: top;\">\r\n            ");
            // The SLA panel needs AlterSla, or a webroleid 2 row for this user in the ticket's
            // team; this is the same role-2 query used for the team row.
            if (@GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSla) || GARTATRO.DB.ExecuteDataset("SELECT webroleid FROM htblagentteam WHERE agentid = @p1 AND teamid = @p2 AND webroleid = 2", GARTATRO.DB.NewDBParameter("@p1", GARTATRO.User.Current().AgentID), GARTATRO.DB.NewDBParameter("@p2", d["teamid"])).Rows.Count > 0) {
                __w.Write("\r\n            <fieldset>\r\n                <legend><b>\r\n                    ");
                __w.Write(GARTATRO.Tr.Do("Service-level agreement"));
                __w.Write("</b></legend>\r\n                <table width=\"100%\" id=\"secondtickettable\" style=\"margin-top: 5px;\">\r\n                    ");
                // The Current SLA display and the New SLA time and Remove SLA controls appear only
                // when the ticket has an SLA name. A null slaname also reads as an empty string,
                // so it hides them too.
                if (d["slaname"].ToString() != "") { 
                    __w.Write("\r\n                    <tr>\r\n                        <td valign=\"top\" style=\"margin-bottom: 10px;\">\r\n                            <label>\r\n                                ");
                    __w.Write(GARTATRO.Tr.Do("Current SLA"));
                    __w.Write(":</label>\r\n                        </td>\r\n                        <td valign=\"top\" style=\"margin-bottom: 10px;\">\r\n                            ");
                    // The query returns deadline minus now as a datetime counted from 1900-01-01,
                    // so subtracting that base gives the signed time left. Example: a deadline 2h
                    // 10m ahead comes back as 1900-01-01 02:10 and yields +02:10:00. One that
                    // passed 1h 5m ago comes back as 1899-12-31 22:55 and yields -01:05:00.
                    TimeSpan slaTime = (DateTime)d["slatime"] - DateTime.Parse("1900-01-01 00:00:00.000");
                    // sign is -1 for an overdue SLA. Multiplying each component by it turns the
                    // negative TimeSpan parts into positive numbers for display, with a single
                    // minus written in front.
                    int sign = slaTime.Ticks < 0 ? -1 : 1;
                    // && binds tighter than ||, so the time shows red when fewer than 31 minutes
                    // remain with zero days and hours, or whenever the SLA is overdue, and black
                    // otherwise. Example: 0d 0h 25m is red, 0d 2h 10m is black, and -01:05 is red
                    // through sign alone.
                    string slaTimeColor = slaTime.Days * sign == 0 && slaTime.Hours * sign == 0 && slaTime.Minutes * sign < 31 || sign == -1 ? "#ff0000" : "#000000"; 
                    __w.Write("\r\n                            <span title=\" ");
                    // slatype is parsed with bool.Parse from its string form, so it must read True
                    // or False. False gives the Initial response time title and the clock_green
                    // icon; true gives the Resolve time title and the alarm-clock icon.
                    __w.Write(!bool.Parse(d["slatype"].ToString()) ? GARTATRO.Tr.Do("Initial response time") : GARTATRO.Tr.Do("Resolve time"));
                    __w.Write("\"\r\n                                style=\"color: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(slaTimeColor));
                    __w.Write(";\">\r\n                                ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(d["slaname"]));
                    __w.Write(":&nbsp;<img style=\"margin-right: 5px;\" align=\"absbottom\" alt=\"\"\r\n                                    src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/");
                    __w.Write(!bool.Parse(d["slatype"].ToString()) ? "clock_green" : "alarm-clock-select-remain");
                    __w.Write(".png\"\r\n                                    width=\"16\" height=\"16\" /><b style=\"margin-right: 2px;\">");
                    // Formats the remaining time as days, hours and minutes, prefixed with a minus
                    // when overdue; seconds are dropped. Example: -01:05:00 prints as "- 0d 1h
                    // 5m".
                    __w.Write((sign < 0 ? "- " : "") + (slaTime.Days * sign) + "d " + (slaTime.Hours * sign) + "h " + (slaTime.Minutes * sign) + "m");
                    WriteUTF8ResourceString(__w, 46585, 514, true);
                    __w.Write(GARTATRO.Tr.Do("New SLA time"));
                    WriteUTF8ResourceString(__w, 47099, 419, true);
                    // Day choices run from 0 to 30 for the new SLA time, with 1 preselected. The
                    // hour and minute lists that follow have no preselected option, so the browser
                    // starts them at 0, which makes the default one day.
                    for (int i = 0; i < 31; i++) { 
                        __w.Write("\r\n                        <option value=\"");
                        __w.Write(i);
                        __w.Write("\" ");
                        if (i == 1) { 
                            __w.Write("selected=\"selected\" ");
                        } 
                        __w.Write(">\r\n                            ");
                        __w.Write(i);
                        __w.Write("</option>\r\n                        ");
                    } 
                    __w.Write("\r\n                    </select>\r\n                    <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                        ");
                    __w.Write(GARTATRO.Tr.Do("days"));
                    __w.Write("\r\n                    </span>\r\n                    <select class=\"selectp2\" name=\"slahour\" id=\"slahour\" data-width=\"65px\">\r\n                        ");
                    // Hours run from 0 to 23, so together with the day list every whole-hour
                    // offset up to 30 days and 23 hours can be expressed.
                    for (int i = 0; i < 24; i++) { 
                        __w.Write("\r\n                        <option value=\"");
                        __w.Write(i);
                        __w.Write("\">\r\n                            ");
                        __w.Write(i);
                        __w.Write("</option>\r\n                        ");
                    } 
                    __w.Write("\r\n                    </select>\r\n                    <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                        ");
                    __w.Write(GARTATRO.Tr.Do("hours"));
                    __w.Write("\r\n                    </span>\r\n                    <select class=\"selectp2\" name=\"slaminute\" id=\"slaminute\" data-width=\"65px\">\r\n                        ");
                    // Minutes run from 0 to 59 for slaminute.
                    for (int i = 0; i < 60; i++) { 
                        __w.Write("\r\n                        <option value=\"");
                        __w.Write(i);
                        __w.Write("\">\r\n                            ");
                        __w.Write(i);
                        __w.Write("</option>\r\n                        ");
                    } 
                    __w.Write("\r\n                    </select>\r\n                    <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                        ");
                    __w.Write(GARTATRO.Tr.Do("minutes"));
                    WriteUTF8ResourceString(__w, 47518, 360, true);
                    __w.Write(GARTATRO.Tr.Do("Remove SLA"));
                    __w.Write("</label>\r\n                        </td>\r\n                        <td>\r\n                            &nbsp;\r\n                        </td>\r\n                    </tr>\r\n                    ");
                } 
                // Opens the custom SLA section. This section, down to the Use now as start date
                // option, sits outside the slaname check, so any user who passed the panel's
                // permission check can define a custom SLA, even on a ticket without one.
                WriteUTF8ResourceString(__w, 47878, 266, true);
                __w.Write(GARTATRO.Tr.Do("Make custom SLA"));
                WriteUTF8ResourceString(__w, 48144, 354, true);
                __w.Write(GARTATRO.Tr.Do("Name"));
                __w.Write(":\r\n                        </td>\r\n                        <td>\r\n                            <input type=\"text\" id=\"slaname\" name=\"slaname\" class=\"stylish\" value=\"");
                // The custom SLA name field is prefilled with the translated text Custom SLA.
                __w.Write(GARTATRO.Tr.Do("Custom SLA"));
                __w.Write("\"\r\n                                style=\"width: 198px;\" />\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n                            ");
                __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Hours")));
                // In the Hours select, value 0 stands for calendar hours and 1 for business hours.
                __w.Write(":\r\n                        </td>\r\n                        <td>\r\n                            <select class=\"selectp\" name=\"hours\" id=\"hours\">\r\n                                <option value=\"0\">");
                __w.Write(GARTATRO.Tr.Do("Calendar hours"));
                __w.Write("</option>\r\n                                <option value=\"1\">");
                __w.Write(GARTATRO.Tr.Do("Business hours"));
                __w.Write("</option>\r\n                            </select>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n                            ");
                __w.Write(GARTATRO.Tr.Do("Initial response time"));
                WriteUTF8ResourceString(__w, 48498, 257, true);
                // Initial response time repeats the day, hour and minute pattern of the new SLA
                // time, with its hour and minute fields suffixed 1. The resolve-time block below
                // uses the suffix 2, so each set posts under distinct names.
                for (int i = 0; i < 31; i++) { 
                    __w.Write("\r\n                                    <option value=\"");
                    __w.Write(i);
                    __w.Write("\" ");
                    if (i == 1) { 
                        __w.Write("selected=\"selected\" ");
                    } 
                    __w.Write(">\r\n                                        ");
                    __w.Write(i);
                    __w.Write("</option>\r\n                                    ");
                } 
                __w.Write("\r\n                                </select>\r\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                    ");
                __w.Write(GARTATRO.Tr.Do("days"));
                __w.Write("\r\n                                </span>\r\n                                <select class=\"selectp2\" id=\"slahour1\" name=\"slahour1\" data-width=\"65px\">\r\n                                    ");
                for (int i = 0; i < 24; i++) { 
                    __w.Write("\r\n                                    <option value=\"");
                    __w.Write(i);
                    __w.Write("\">\r\n                                        ");
                    __w.Write(i);
                    __w.Write("</option>\r\n                                    ");
                } 
                __w.Write("\r\n                                </select>\r\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                    ");
                __w.Write(GARTATRO.Tr.Do("hours"));
                __w.Write("\r\n                                </span>\r\n                                <select class=\"selectp2\" id=\"slaminute1\" name=\"slaminute1\" data-width=\"65px\">\r\n                                    ");
                for (int i = 0; i < 60; i++) { 
                    __w.Write("\r\n                                    <option value=\"");
                    __w.Write(i);
                    __w.Write("\">\r\n                                        ");
                    __w.Write(i);
                    __w.Write("</option>\r\n                                    ");
                } 
                __w.Write("\r\n                                </select>\r\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                    ");
                __w.Write(GARTATRO.Tr.Do("minutes"));
                __w.Write("</span>\r\n                            </div>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n                            ");
                __w.Write(GARTATRO.Tr.Do("Resolve time"));
                WriteUTF8ResourceString(__w, 48755, 257, true);
                // Resolve-time days again run from 0 to 30 and default to 1. An unchanged custom
                // SLA therefore has one day for both initial response and resolve.
                for (int i = 0; i < 31; i++) { 
                    __w.Write("\r\n                                    <option value=\"");
                    __w.Write(i);
                    __w.Write("\" ");
                    if (i == 1) { 
                        __w.Write("selected=\"selected\" ");
                    } 
                    __w.Write(">\r\n                                        ");
                    __w.Write(i);
                    __w.Write("</option>\r\n                                    ");
                } 
                __w.Write("\r\n                                </select>\r\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                    ");
                __w.Write(GARTATRO.Tr.Do("days"));
                __w.Write("\r\n                                </span>\r\n                                <select class=\"selectp2\" id=\"slahour2\" name=\"slahour2\" data-width=\"65px\">\r\n                                    ");
                for (int i = 0; i < 24; i++) { 
                    __w.Write("\r\n                                    <option value=\"");
                    __w.Write(i);
                    __w.Write("\">\r\n                                        ");
                    __w.Write(i);
                    __w.Write("</option>\r\n                                    ");
                } 
                __w.Write("\r\n                                </select>\r\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                    ");
                __w.Write(GARTATRO.Tr.Do("hours"));
                __w.Write("\r\n                                </span>\r\n                                <select class=\"selectp2\" id=\"slaminute2\" name=\"slaminute2\" data-width=\"65px\">\r\n                                    ");
                for (int i = 0; i < 60; i++) { 
                    __w.Write("\r\n                                    <option value=\"");
                    __w.Write(i);
                    __w.Write("\">\r\n                                        ");
                    __w.Write(i);
                    __w.Write("</option>\r\n                                    ");
                } 
                __w.Write("\r\n                                </select>\r\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                    ");
                __w.Write(GARTATRO.Tr.Do("minutes"));
                WriteUTF8ResourceString(__w, 49012, 271, true);
                __w.Write(GARTATRO.Tr.Do("Use now as start date"));
                WriteUTF8ResourceString(__w, 49283, 327, true);
            } 
            // The subscriber panel needs AlterSubscribers. Its rows are loaded by a separate query
            // keyed by the request id, not from the ticket row.
            if (@GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSubscribers)) { 
                __w.Write("\r\n            <fieldset>\r\n                <legend><b>\r\n                    ");
                __w.Write(GARTATRO.Tr.Do("Subscribers"));
                __w.Write("</b></legend>\r\n                ");
                // The inner joins mean a subscriber is listed only if its agent and that agent's
                // user record both exist. Each result row carries the user's name, the agent id
                // and the subscription type.
                var dt = GARTATRO.DB.ExecuteDataset(@"SELECT htblusers.name, htblagents.agentid, htblticketsubscribers.type FROM htblticketsubscribers 
                                                                        INNER JOIN htblagents ON htblagents.agentid = htblticketsubscribers.agentid INNER JOIN 
                                                                        htblusers ON htblusers.userid = htblagents.userid 
                                                                        WHERE htblticketsubscribers.ticketid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["id"])); 
                __w.Write("\r\n                <table id=\"editfrmsubscriberstable\" width=\"540\">\r\n                    <thead>\r\n                        <tr>\r\n                            <th width=\"222\" style=\"white-space: nowrap; padding-right: 7px;\">\r\n                                ");
                __w.Write(GARTATRO.Tr.Do("Agent"));
                __w.Write("\r\n                            </th>\r\n                            <th width=\"70\" style=\"white-space: nowrap; padding-right: 7px;\">\r\n                                ");
                __w.Write(GARTATRO.Tr.Do("Secondary agent"));
                __w.Write("\r\n                            </th>\r\n                            <th width=\"70\" style=\"white-space: nowrap; padding-right: 7px;\">\r\n                                ");
                __w.Write(GARTATRO.Tr.Do("Internal notes only"));
                __w.Write("\r\n                            </th>\r\n                            <th width=\"70\" style=\"white-space: nowrap; padding-right: 7px;\">\r\n                                ");
                __w.Write(GARTATRO.Tr.Do("Watch Only"));
                WriteUTF8ResourceString(__w, 49610, 320, true);
                // Writes one table row per subscriber, tagged with data-aid and data-type so that
                // the agent and current type travel with the markup.
                foreach (DataRow dr in dt.Rows) { 
                    __w.Write("\r\n                        <tr data-aid=\"");
                    __w.Write(dr["agentid"]);
                    __w.Write("\" data-type=\"");
                    __w.Write(dr["type"]);
                    __w.Write("\">\r\n                            <td style=\"white-space: nowrap;\">\r\n                                ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["name"]));
                    __w.Write("\r\n                            </td>\r\n                            <td style=\"text-align: center; ");
                    // Each of the three icon cells is drawn at full opacity only when its
                    // data-type equals the subscriber's type, and faded to 25% otherwise. The
                    // columns follow the header order: 1 Secondary agent, 2 Internal notes only, 3
                    // Watch Only. Example: a type 2 subscriber shows the note icon clear and the
                    // agent and eye icons faded.
                    if (dr["type"].ToString() != "1") { 
                        __w.Write("opacity: 0.25; filter: alpha(opacity=25); ");
                    } 
                    __w.Write("\" data-type=\"1\" class=\"editfrmsubscriptionitem\">\r\n                                <img alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/agent.png\" width=\"16\" height=\"16\" />\r\n                            </td>\r\n                            <td style=\"text-align: center; ");
                    if (dr["type"].ToString() != "2") { 
                        __w.Write("opacity: 0.25; filter: alpha(opacity=25); ");
                    } 
                    __w.Write("\" data-type=\"2\" class=\"editfrmsubscriptionitem\">\r\n                                <img alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/note.gif\" width=\"16\" height=\"16\" />\r\n                            </td>\r\n                            <td style=\"text-align: center; ");
                    if (dr["type"].ToString() != "3") { 
                        __w.Write("opacity: 0.25; filter: alpha(opacity=25); ");
                    } 
                    __w.Write("\" data-type=\"3\" class=\"editfrmsubscriptionitem\">\r\n                                <img alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    // The last cell, classed remeditfrmsubscriber with data-type 0, holds the
                    // row's delete icon.
                    __w.Write("images/eye.png\" width=\"16\" height=\"16\" />\r\n                            </td>\r\n                            <td style=\"text-align: center;\" data-type=\"0\" class=\"remeditfrmsubscriber\">\r\n                                <img alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/delete.png\" width=\"10\" height=\"10\" />\r\n                            </td>\r\n                        </tr>\r\n                        ");
                } 
                WriteUTF8ResourceString(__w, 49930, 288, true);
                __w.Write(GARTATRO.Tr.Do("None selected"));
                __w.Write("...</option>\r\n                                    ");
                // The add-subscriber list offers only agents that are active and have a ClientID
                // above 0; every other agent in the cache is skipped.
                foreach (GARTATRO.Models.Agent agent in GARTATRO.Controllers.AgentController.GetClonedCachedAgents().Values) {
                    if (agent.Active && agent.ClientID > 0) { 
                        __w.Write("\r\n                                            <option value=\"");
                        __w.Write(agent.AgentID);
                        __w.Write("\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(agent.Name));
                        __w.Write("</option>\r\n                                        ");
                    }
                } 
                // The row for adding a subscriber repeats the three type cells and the delete cell
                // of the existing rows. The fixed markup between the path prefixes comes from
                // resource blocks.
                __w.Write("\r\n                                </select>\r\n                            </td>\r\n                            <td style=\"text-align: center;\" data-type=\"1\" class=\"editfrmsubscriptionitem\">\r\n                                <img alt=\"\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                WriteUTF8ResourceString(__w, 50218, 312, true);
                __w.Write(GARTATRO.General.PathPrefix());
                WriteUTF8ResourceString(__w, 50530, 311, true);
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/eye.png\" width=\"16\" height=\"16\" />\r\n                            </td>\r\n                            <td style=\"text-align: center;\" data-type=\"0\" class=\"remeditfrmsubscriber\">\r\n                                <img alt=\"\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                WriteUTF8ResourceString(__w, 50841, 383, true);
                // The translated add subscriber text is written twice: once closing an attribute
                // opened in the resource block above, and once as the image's alt text.
                __w.Write(GARTATRO.Tr.Do("add subscriber"));
                __w.Write("\">\r\n                        <img src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/plus.png\" alt=\"");
                __w.Write(GARTATRO.Tr.Do("add subscriber"));
                __w.Write("\" /></a>\r\n                </div>\r\n            </fieldset>\r\n            ");
            } 
            // The hidden editfrmsubscribers input starts empty on every render, and tid carries
            // the encoded ticket id.
            __w.Write("\r\n        </div>\r\n        <br class=\"clear\" />\r\n        <input type=\"hidden\" name=\"editfrmsubscribers\" id=\"editfrmsubscribers\" value=\"\" />\r\n        <input type=\"hidden\" name=\"tid\" id=\"tid\" value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            WriteUTF8ResourceString(__w, 51224, 394, true);
            // Writes the ticket's agent id into the final hidden input. Since an empty agentid was
            // already rewritten to 0, an unassigned ticket writes 0 here.
            __w.Write(d["agentid"].ToString() == "" ? "-1" : d["agentid"].ToString());
            __w.Write("\"/>\r\n        ");
        }
    }
    
}
