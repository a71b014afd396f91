/*
 * Renders the agent picker for subscribing agents to a ticket. It draws a list of the current
 * user's team mates, a searchable list of every active agent, a three-row choice of subscription
 * type, and two hidden inputs named agentid and subscr. Two queries feed it: dt holds the agents
 * the user may see, filtered by shared team unless the user holds AccessAllTickets, and
 * activeagents holds every active agent. When dt is shorter than activeagents, a tabbed team list
 * comes first and the all-agents list starts hidden; otherwise only the all-agents list appears.
 * Each agent row combines query data with the cached agent objects and the application's running
 * sessions to show an online marker, and runs its own count query for a ticket badge.
 */
#pragma warning disable 1591

#pragma warning disable 436

namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using GARTATRO;
    
    
    /// <summary>
    ///helpdesk_helpdeskactions_aspx
    ///</summary>
    public partial class helpdesk_helpdeskactions_aspx : helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
#line hidden

        
        /// <summary>
        /// Writes all markup straight to __w and never reads parameterContainer. Nothing here
        /// catches exceptions, so a failing query or parse ends rendering partway through the
        /// output.
        /// </summary>
        private void __RenderfrmSelectSubscriber(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
__w.Write("\r\n");
            
            #line 53 "/helpdesk/HelpdeskActions.aspx"



                // Despite its name, this holds the JOIN/WHERE tail of the first query, not a user
                // id; it is spliced into SQLSORT below.
                System.String userid = "";
                // With AccessAllTickets the filter only requires a user id above 0. Without it,
                // the subquery on htblagentteam keeps only agents who share at least one team with
                // the current agent, passed as @aid.
                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets))
                    userid = "WHERE htblusers.userid > 0 ";
                else
                    userid = "INNER JOIN htblagentteam ON htblagentteam.agentid = htblagents.agentid WHERE htblagentteam.teamid IN" +
                             "\r\n                                                                                  (SELECT DISTINCT teamid" +
                             "\r\n                                                                                    FROM          htblagentteam AS htblagentteam_1" +
                             "\r\n                                                                                    WHERE      (agentid = @aid)) AND htblusers.userid > 0 ";
                // The spliced text always ends in a WHERE condition, and the fixed text after it
                // continues with AND, so any new form of userid must keep that shape. The LEFT
                // JOIN to htblticket adds no columns, and DISTINCT with GROUP BY fold its rows
                // back to one row per agent, sorted by name.
                System.String SQLSORT = "SELECT DISTINCT htblagents.agentid, htblusers.name, htblusers.img, htblusers.username, htblusers.userdomain FROM htblagents INNER JOIN" +
                                        "\r\n                                                    htblusers ON htblagents.userid = htblusers.userid LEFT OUTER JOIN" +
                                        "\r\n                                                    htblticket ON htblagents.agentid = htblticket.agentid " + userid + " AND htblagents.active = 1 AND htblusers.userid > 0 GROUP BY htblagents.agentid, htblusers.name, htblusers.img, htblusers.username, htblusers.userdomain ORDER BY htblusers.name ASC";
                // @aid is passed on both branches, even though only the team filter refers to it.
                System.Data.IDbDataParameter[] SQLParams = { DB.NewDBParameter("@aid", GARTATRO.User.Current().AgentID) };
                // dt: the agents this user may pick from, limited by team unless the user holds
                // AccessAllTickets.
                DataTable dt = DB.ExecuteDataset(SQLSORT, SQLParams);

                // This is the same select as the AccessAllTickets form of SQLSORT, with its
                // duplicate user id test dropped and no parameters. For such users dt therefore
                // gets the same rows as activeagents, and its row count is the yardstick for the
                // team view.
                DataTable activeagents = DB.ExecuteDataset(
                                        @"SELECT DISTINCT htblagents.agentid, htblusers.name, htblusers.img, htblusers.username, htblusers.userdomain FROM htblagents INNER JOIN
                                                    htblusers ON htblagents.userid = htblusers.userid LEFT OUTER JOIN
                                                    htblticket ON htblagents.agentid = htblticket.agentid WHERE htblagents.active = 1 AND htblusers.userid > 0 GROUP BY htblagents.agentid, htblusers.name, htblusers.img, htblusers.username, htblusers.userdomain ORDER BY htblusers.name ASC");

                // The cached agents are keyed by int agent id. The rows below look each agent up
                // here and omit the status icon when the id is absent.
                var agents = GARTATRO.Controllers.AgentController.GetClonedCachedAgents();
                // This is the application-wide map of running sessions; only its values are used,
                // matched on AgentID. If the entry is missing, the cast yields null and scanning
                // it for the first cached agent throws.
                var currenlyOnline = (Dictionary<string, GARTATRO.WebUser>)Application["runningSessions"];
                // The team panel is drawn only when the team list is strictly smaller than the
                // full list. Example: 4 team agents out of 12 active gives 4 < 12, so the tabs
                // appear. Users with AccessAllTickets get equal counts, so they never see it.
                if (dt.Rows.Count < activeagents.Rows.Count)
                {

            
            #line default
            #line hidden
// Writes a stored block of tab-header markup from the page resources; the writes that follow fill
// in its prefixed image URLs.
WriteUTF8ResourceString(__w,68165,731,true);

            
            #line 272 "/helpdesk/HelpdeskActions.aspx"
// Every relative image and page path in this method is written with PathPrefix() in front of it.
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
__w.Write("images/tablw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" height=\"21\"\r\n                                        width=\"3\"></div>\r\n                                <div style=\"float: left; height: 18px; background-image: url(");

            
            #line 273 "/helpdesk/HelpdeskActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
WriteUTF8ResourceString(__w,68896,827,true);

            
            #line 277 "/helpdesk/HelpdeskActions.aspx"
// Tab captions are translated through Tr.Do and then HTML-encoded before output.
__w.Write(System.Web.HttpUtility.HtmlEncode(Tr.Do("My teams", new object[0])));

            
            #line default
            #line hidden
__w.Write("</a>\r\n                                </div>\r\n                                <div style=\"float: left;\">\r\n                                    <img src=\"");

            
            #line 284 "/helpdesk/HelpdeskActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
WriteUTF8ResourceString(__w,69723,344,true);

            
            #line 285 "/helpdesk/HelpdeskActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
__w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\"\r\n                                        width=\"3\"></div>\r\n                                <div style=\"float: left; height: 18px; background-image: url(");

            
            #line 286 "/helpdesk/HelpdeskActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
WriteUTF8ResourceString(__w,70067,1297,true);

            
            #line 290 "/helpdesk/HelpdeskActions.aspx"
// The second tab's caption is translated and encoded the same way as the first.
__w.Write(System.Web.HttpUtility.HtmlEncode(Tr.Do("All agents", new object[0])));

            
            #line default
            #line hidden
__w.Write("</a>\r\n                                </div>\r\n                                <div style=\"float: left;\">\r\n                                    <img src=\"");

            
            #line 297 "/helpdesk/HelpdeskActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
// Finishes the tab strip from stored resources before the team rows start.
WriteUTF8ResourceString(__w,71364,514,true);

            
            #line 301 "/helpdesk/HelpdeskActions.aspx"
 // Writes one dd per agent in dt, and exposes the row's agent id in data-aid.
 foreach (DataRow dr in dt.Rows)
            {
            
            #line default
            #line hidden
__w.Write("\r\n            <dd data-aid=\"");

            
            #line 303 "/helpdesk/HelpdeskActions.aspx"
// Column values are HTML-encoded wherever they land in attributes or text.
__w.Write(System.Web.HttpUtility.HtmlEncode(dr["agentid"]));

            
            #line default
            #line hidden
__w.Write("\" style=\"position: relative;\">\r\n                <span>\r\n                    <input type=\"checkbox\" /></span> <span>\r\n                        ");

            
            #line 306 "/helpdesk/HelpdeskActions.aspx"
 // An empty img column selects the thumbnail addressed by username and domain, with a version
 // suffix; any other value selects the name-based thumbnail. A NULL img counts as empty too,
 // because DBNull converts to an empty string.
 if (dr["img"].ToString() == "")
                            { 
            
            #line default
            #line hidden
__w.Write("\r\n                        <img id=\"userPicture\" class=\"picbox\" src=\"");

            
            #line 307 "/helpdesk/HelpdeskActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
__w.Write("Thumbnail.aspx?user=");

            
            #line 307 "/helpdesk/HelpdeskActions.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(dr["username"]));

            
            #line default
            #line hidden
__w.Write("&domain=");

            
            #line 307 "/helpdesk/HelpdeskActions.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(dr["userdomain"]));

            
            #line default
            #line hidden
__w.Write("&amp;size=25");

            
            #line 307 "/helpdesk/HelpdeskActions.aspx"
// The output of GetUserImageVersion is appended unencoded right after size=25, and its first
// argument is always an empty string here.
__w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", dr["userdomain"].ToString(), dr["username"].ToString()));

            
            #line default
            #line hidden
__w.Write("\" alt=\"\" width=\"25\" height=\"25\" hspace=\"6\" />\r\n                        ");

            
            #line 308 "/helpdesk/HelpdeskActions.aspx"
 }
                        else
                        { 
            
            #line default
            #line hidden
__w.Write("\r\n                        <img id=\"userPicture\" src=\"");

            
            #line 310 "/helpdesk/HelpdeskActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
__w.Write("Thumbnail.aspx?user=");

            
            #line 310 "/helpdesk/HelpdeskActions.aspx"
// This branch addresses the thumbnail by display name alone, with no domain or version suffix.
__w.Write(System.Web.HttpUtility.HtmlEncode(dr["name"]));

            
            #line default
            #line hidden
__w.Write("&amp;size=25\" alt=\"\" hspace=\"6\" class=\"picbox\" width=\"25\" height=\"25\" />\r\n                        ");

            
            #line 311 "/helpdesk/HelpdeskActions.aspx"
 } var curagent = agents.ContainsKey(int.Parse(dr["agentid"].ToString())) ? agents[int.Parse(dr["agentid"].ToString())] : null;
                            // The cache lookup just above uses int.Parse on the agentid text,
                            // which throws for a non-integer value. online requires a cached agent
                            // and at least one session whose AgentID matches, so an uncached agent
                            // is shown neither online nor offline.
                            bool online = curagent != null && currenlyOnline.Values.Any(z => z.AgentID == curagent.AgentID);
                            // Without a cached agent, no status icon is written for the row.
                            if (curagent != null)
                            {
            
            #line default
            #line hidden
__w.Write("\r\n                            <img alt=\"\" src=\"");

            
            #line 314 "/helpdesk/HelpdeskActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
__w.Write("images/");

            
            #line 314 "/helpdesk/HelpdeskActions.aspx"
// s1.png marks an online agent and s2.png an offline one.
__w.Write(online ? "s1.png" : "s2.png");

            
            #line default
            #line hidden
__w.Write("\" style=\"position: absolute; left: 54px; top: 24px;\" title=\"");

            
            #line 314 "/helpdesk/HelpdeskActions.aspx"
// The title text follows the same online test as the icon, translated through Tr.Do.
__w.Write(online ? Tr.Do("Online", new object[0]) : Tr.Do("Offline", new object[0]));

            
            #line default
            #line hidden
__w.Write("\"/>\r\n                        ");

            
            #line 315 "/helpdesk/HelpdeskActions.aspx"
 }
            
            #line default
            #line hidden
__w.Write("\r\n                    </span>\r\n                <span style=\"position: absolute; top: 5px; left: 70px; width: 175px;\">\r\n                    ");

            
            #line 318 "/helpdesk/HelpdeskActions.aspx"
// The display name is encoded here, unlike the Tr.Do titles written in the status icon.
__w.Write(System.Web.HttpUtility.HtmlEncode(dr["name"]));

            
            #line default
            #line hidden
__w.Write("</span><span style=\"background-color: #aaa; position: absolute; right: 7px; bottom: 10px; border-radius: 5px; padding: 2px; font-size: 12px; color: white; box-shadow: 1px 3px 4px #777;\"><b>\r\n                            ");

            
            #line 320 "/helpdesk/HelpdeskActions.aspx"
// Runs one scalar query per row, counting this agent's tickets whose ticketstateid is not 1. The
// count is written as text inside the badge.
__w.Write(DB.ExecuteScalar("SELECT COUNT(ticketid) FROM htblticket WHERE ticketstateid <> 1 AND agentid = @p1", DB.NewDBParameter("@p1", dr["agentid"])).ToString());
            
            #line default
            #line hidden
__w.Write("</b>\r\n                </span>\r\n            </dd>\r\n            ");

            
            #line 324 "/helpdesk/HelpdeskActions.aspx"
 }
                } 
            
            #line default
            #line hidden
// Closes the team list and tab container under the same count test that opened them. The two tests
// must stay identical, or the markup is left unbalanced.
if (dt.Rows.Count < activeagents.Rows.Count) __w.Write("\r\n        </dl>\r\n    </div>\r\n");

            
            #line 327 "/helpdesk/HelpdeskActions.aspx"
 
            
            #line default
            #line hidden
__w.Write("\r\n<div id=\"allagentsselect\" style=\"");

            
            #line 328 "/helpdesk/HelpdeskActions.aspx"
 // The all-agents list starts hidden only when the team panel was drawn for a user without
 // AccessAllTickets. Users with that permission already fail the count test, so the role check
 // never changes the result for them.
 if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets) && dt.Rows.Count < activeagents.Rows.Count)
                    {
            
            #line default
            #line hidden
__w.Write("display: none;");

            
            #line 328 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                            }
            
            #line default
            #line hidden
// usertxt is the search box above the list, and selectsub receives one row per active agent.
__w.Write("\">\r\n    <div id=\"usersearch\">\r\n        <input id=\"usertxt\" type=\"text\"/>\r\n    </div>\r\n    <dl id=\"selectsub\">\r\n        ");

            
            #line 336 "/helpdesk/HelpdeskActions.aspx"
 // Repeats the team-list row markup for every active agent, so a change to the row layout has to
 // be made in both loops.
 foreach (DataRow dr in activeagents.Rows)
            {
            
            #line default
            #line hidden
__w.Write("\r\n        <dd data-aid=\"");

            
            #line 338 "/helpdesk/HelpdeskActions.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(dr["agentid"]));

            
            #line default
            #line hidden
__w.Write("\" style=\"position: relative;\">\r\n            <span>\r\n                <input type=\"checkbox\" /></span> <span>\r\n                    ");

            
            #line 341 "/helpdesk/HelpdeskActions.aspx"
 // Uses the same empty-img rule as the team list to choose between the two thumbnail forms.
 if (dr["img"].ToString() == "")
                        { 
            
            #line default
            #line hidden
__w.Write("\r\n                    <img id=\"userPicture\" class=\"picbox\" src=\"");

            
            #line 342 "/helpdesk/HelpdeskActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
__w.Write("Thumbnail.aspx?user=");

            
            #line 342 "/helpdesk/HelpdeskActions.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(dr["username"]));

            
            #line default
            #line hidden
__w.Write("&domain=");

            
            #line 342 "/helpdesk/HelpdeskActions.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(dr["userdomain"]));

            
            #line default
            #line hidden
__w.Write("&amp;size=25");

            
            #line 342 "/helpdesk/HelpdeskActions.aspx"
// The version suffix is appended unencoded here as well, after size=25.
__w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", dr["userdomain"].ToString(), dr["username"].ToString()));

            
            #line default
            #line hidden
__w.Write("\" alt=\"\" width=\"25\" height=\"25\" hspace=\"6\" />\r\n                    ");

            
            #line 343 "/helpdesk/HelpdeskActions.aspx"
 }
                    else
                    { 
            
            #line default
            #line hidden
__w.Write("\r\n                    <img id=\"userPicture\" src=\"");

            
            #line 345 "/helpdesk/HelpdeskActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
__w.Write("Thumbnail.aspx?user=");

            
            #line 345 "/helpdesk/HelpdeskActions.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(dr["name"]));

            
            #line default
            #line hidden
__w.Write("&amp;size=25\"\r\n                        alt=\"\" hspace=\"6\" class=\"picbox\" width=\"25\" height=\"25\" />\r\n                    ");

            
            #line 347 "/helpdesk/HelpdeskActions.aspx"
 } 
                        // Repeats the cache and session lookup from the team list; it is evaluated
                        // again for each row, even for agents already listed above.
                        var curagent = agents.ContainsKey(int.Parse(dr["agentid"].ToString())) ? agents[int.Parse(dr["agentid"].ToString())] : null;
                        bool online = curagent != null && currenlyOnline.Values.Any(z => z.AgentID == curagent.AgentID);
                        // As in the team list, an agent missing from the cache gets no status
                        // icon.
                        if (curagent != null)
                        {
            
            #line default
            #line hidden
__w.Write("\r\n                        <img alt=\"\" src=\"");

            
            #line 351 "/helpdesk/HelpdeskActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
__w.Write("images/");

            
            #line 351 "/helpdesk/HelpdeskActions.aspx"
__w.Write(online ? "s1.png" : "s2.png");

            
            #line default
            #line hidden
__w.Write("\" style=\"position: absolute; left: 54px; top: 24px;\" title=\"");

            
            #line 351 "/helpdesk/HelpdeskActions.aspx"
__w.Write(online ? Tr.Do("Online", new object[0]) : Tr.Do("Offline", new object[0]));

            
            #line default
            #line hidden
__w.Write("\"/>\r\n                    ");

            
            #line 352 "/helpdesk/HelpdeskActions.aspx"
 }
            
            #line default
            #line hidden
__w.Write("\r\n                </span>\r\n            <span style=\"position: absolute; top: 5px; left: 70px; width: 175px;\">\r\n                ");

            
            #line 355 "/helpdesk/HelpdeskActions.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(dr["name"]));

            
            #line default
            #line hidden
__w.Write("</span><span style=\"background-color: #aaa; position: absolute; right: 7px; bottom: 10px; border-radius: 5px; padding: 2px; font-size: 12px; color: white; box-shadow: 1px 3px 4px #777;\"><b>\r\n                        ");

            
            #line 357 "/helpdesk/HelpdeskActions.aspx"
// Runs another count query per row. An agent who appears in both lists is therefore counted twice
// per render.
__w.Write(DB.ExecuteScalar("SELECT COUNT(ticketid) FROM htblticket WHERE ticketstateid <> 1 AND agentid = @p1", DB.NewDBParameter("@p1", dr["agentid"])).ToString());
            
            #line default
            #line hidden
__w.Write("</b>\r\n            </span>\r\n        </dd>\r\n        ");

            
            #line 361 "/helpdesk/HelpdeskActions.aspx"
 }
            
            #line default
            #line hidden
// The subscription-type choices follow, with data-type values 1, 2 and 3 on the three cells.
__w.Write("\r\n    </dl>   \r\n</div>\r\n<div style=\"margin-top: 7px; margin-bottom: 3px; float: left;\">\r\n    <table style=\"white-space: nowrap; margin-left: 25px;\">\r\n        <tr>\r\n            <td title=\"");

            
            #line 366 "/helpdesk/HelpdeskActions.aspx"
__w.Write(Tr.Do("Secondary agent", new object[0]));

            
            #line default
            #line hidden
// Type 1 is the only cell drawn with a colored background, matching the initial subscr value of 1
// written at the end.
__w.Write("\" data-type=\"1\" class=\"subscriptionitempop\" style=\"color: #ffffff; background-color: #39f;\">\r\n                <img align=\"absbottom\" alt=\"\" src=\"");

            
            #line 367 "/helpdesk/HelpdeskActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
__w.Write("images/agent.png\" width=\"16\" height=\"16\" />&nbsp;");

            
            #line 367 "/helpdesk/HelpdeskActions.aspx"
__w.Write(Tr.Do("Secondary agent", new object[0]));

            
            #line default
            #line hidden
__w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td title=\"");

            
            #line 374 "/helpdesk/HelpdeskActions.aspx"
// Each type cell uses the same translated text for its title and its visible label.
__w.Write(Tr.Do("Limited to internal notes", new object[0]));

            
            #line default
            #line hidden
// Type 2 cells use the note icon and black text, like type 3 below.
__w.Write("\" style=\"color: #000000;\" data-type=\"2\" class=\"subscriptionitempop\">\r\n                <img align=\"absbottom\" alt=\"\" src=\"");

            
            #line 375 "/helpdesk/HelpdeskActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
__w.Write("images/note.gif\" width=\"16\" height=\"16\" />&nbsp;");

            
            #line 375 "/helpdesk/HelpdeskActions.aspx"
__w.Write(Tr.Do("Limited to internal notes", new object[0]));

            
            #line default
            #line hidden
__w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td title=\"");

            
            #line 382 "/helpdesk/HelpdeskActions.aspx"
__w.Write(Tr.Do("Can only view ticket", new object[0]));

            
            #line default
            #line hidden
// Type 3 is the last of the three choices.
__w.Write("\" style=\"color: #000000;\" data-type=\"3\" class=\"subscriptionitempop\">\r\n                <img align=\"absbottom\" alt=\"\" src=\"");

            
            #line 383 "/helpdesk/HelpdeskActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
__w.Write("images/eye.png\" width=\"16\" height=\"16\" />&nbsp;");

            
            #line 383 "/helpdesk/HelpdeskActions.aspx"
__w.Write(Tr.Do("Can only view ticket", new object[0]));

            
            #line default
            #line hidden
// agentid starts empty and subscr starts at 1; nothing in this method sets either value
// afterwards.
__w.Write("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n<input type=\"hidden\" id=\"agentid\" name=\"agentid\" />\r\n<input type=\"hidden\" id=\"subscr\" name=\"subscr\" value=\"1\" />\r\n");

        }
    }
}
