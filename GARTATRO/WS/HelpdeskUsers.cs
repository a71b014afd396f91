/*
 * Serves the helpdesk user administration page. Load gathers teams with their ticket types, the
 * cached web roles, the legacy web role IDs and whether demo users exist. It also assigns all
 * unassigned tickets to the only agent when exactly one exists. Users reads filter, sort and page
 * values from the current request query. It runs a count query and a paged query that share the
 * same WHERE clause, then adds an HTML list of teams to each user row. Finally it fills in team
 * tables, roles, license figures and an HTML-encoded list of users awaiting email verification.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Models;

namespace GARTATRO.WS
{
    public class HelpdeskUsers
    {
        public HelpdeskUsers()
        {
        }

        public static void Load(ref DataTable DsTeams, ref Dictionary<int, WebRole> DsRoles, ref DataTable oldWebroles, ref bool hasdemotickets 
             )
        { 
            // Returns one row per team and ticket type pair. A team with no ticket types still
            // appears once, with a null typename.
            DsTeams = DB.ExecuteDataset(@"SELECT htblteams.teamid, htblteams.teamname, htblteams.color, htbltickettypes.typename FROM htblteams LEFT OUTER JOIN
                                          htbltickettypeteams ON htblteams.teamid = htbltickettypeteams.teamid LEFT OUTER JOIN
                                          htbltickettypes ON htbltickettypeteams.tickettypeid = htbltickettypes.tickettypeid ORDER BY htblteams.teamname, htbltickettypes.typename");

            // The agent list is fetched here only to count agents for the single-agent check
            // below.
            DataTable dsAgents = DB.ExecuteDataset(@"SELECT htblUsers.userid, htblUsers.email, htblUsers.img, htblUsers.name, htblUsers.password, htblUsers.upn, htblagents.active, AT.teamname, htblagents.agentid,
                                        htblUsers.username, htblUsers.userdomain, AT.color FROM htblUsers INNER JOIN htblagents ON htblUsers.userid = htblagents.userid LEFT OUTER JOIN
                                        (SELECT     htblteams.color, htblteams.teamname, htblagentteam.agentid
                                        FROM htblagentteam INNER JOIN htblteams ON htblagentteam.teamid = htblteams.teamid
                                        WHERE (htblagentteam.webroleid = 1)) AS AT ON htblagents.agentid = AT.agentid");

            // With exactly one agent, every ticket whose agentid is null is given to that agent.
            // This update runs on each call to Load.
            if (dsAgents.Rows.Count == 1)
            {
                DB.ExecuteDataset("UPDATE htblticket SET agentid = @p1 WHERE agentid IS NULL", DB.NewDBParameter("@p1", dsAgents.Rows[0]["agentid"]));
            }

            DsRoles = WebroleController.GetCachedWebRoles().OrderBy(b => b.Value.Name).ToDictionary(b => b.Key, b => b.Value);

            // Any failure reading the legacy role table yields an empty table instead of an
            // exception.
            try
            {
                oldWebroles = DB.ExecuteDataset("SELECT AuthID FROM tsysWebRoles");
            }
            catch
            {
                oldWebroles = new DataTable();
            }

            // Demo data is detected by any user whose name contains "(DEMO)".
            hasdemotickets = DB.ExecuteDataset("SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%'").Rows.Count > 0;
        }

        public static void Users(ref DataTable DsUser, ref DataTable DsTeams, ref int count, ref Dictionary<int, WebRole> DsRoles, ref int agentlicenses, ref int agentlicensesused, 
            ref bool agenttrial, ref DataTable DsAllTeams, ref string awaitingapproval
            )
        {
            var context = HttpContext.Current;

            string name = context.Request["name"] ?? "";
            string email = context.Request["email"] ?? "";
            string username = context.Request["username"] ?? "";

            // Missing role, team and function values default to 0, 0 and 1. A present but
            // non-numeric value makes int.Parse throw. An active value of "-1" means no active
            // filter.
            int role = (context.Request["role"] != null) ? int.Parse(context.Request["role"]) : 0;
            int team = (context.Request["team"] != null) ? int.Parse(context.Request["team"]) :0;
            string active = context.Request["active"] ?? "-1";

            int func = int.Parse(context.Request["function"] ?? "1");

            // Only "desc", ignoring case and surrounding spaces, gives DESC. Any other value,
            // including none, sorts ascending.
            string order = string.Equals((context.Request["order"] ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";

            string sort;

            // Sort codes map to fixed SQL fragments, so only these expressions ever reach the
            // ORDER BY.
            switch (context.Request["sort"])
            {
                case "2":
                    sort = "htblUsers.name " + order;
                    break;
                case "3":
                    sort = "htblUsers.email " + order;
                    break;
                case "4":
                    sort = "htblusers.userdomain + htblusers.username " + order;
                    break;
                case "7":
                    sort = "htblagents.active " + order;
                    break;
                case "8":
                    // Code 8 groups agents against non-agents by the chosen direction, then sorts
                    // by name, always ascending.
                    sort = "case when htblagents.agentid is null then 1 else 0 end " + order
                        + ", htblUsers.name ";
                    break;
                default:
                    // By default agents come first, then users with a role and a username, then
                    // everyone else. Within each group users sort by name in the chosen direction,
                    // while the grouping itself is always ascending.
                    sort = "case when htblagents.agentid is not null then 0 when htblUsers.roleid is not null AND (htblusers.username IS NOT NULL AND htblusers.username <> '') then 1 else 2 end, htblUsers.name " +
                        order;
                    break;
            }

            count = int.Parse(
                            DB.ExecuteDataset(@"SELECT Count(htblUsers.userid) as number FROM htblUsers 
                                    LEFT JOIN htblagents ON htblUsers.userid = htblagents.userid 
									LEFT OUTER JOIN htblemailverification ON htblusers.userid = htblemailverification.userid 
									LEFT OUTER JOIN tsysroles ON htblusers.roleid = tsysroles.roleid 
                                    WHERE htblusers.userid > 0 
                                    AND (COALESCE(htblusers.name,'' )like @name) 
                                    AND (COALESCE(htblusers.email,'') like @email) 
                                    AND COALESCE(htblusers.userdomain,'') + '\' + COALESCE(htblusers.username,'') like @username "
                                                                        + ((role != 0) ? "AND COALESCE(tsysroles.roleid,'') = @role " : "")
                                                                        + ((team != 0) ? @"AND @team in (SELECT htblteams.teamid FROM htblteams 
									    JOIN htblagentteam ON htblagentteam.teamid = htblteams.teamid
									    JOIN htblagents a ON a.agentid = htblagentteam.agentid
                                                    WHERE a.agentid = htblagents.agentid)" : "")
                                                                        + ((active != "-1") ? "AND htblagents.active = @active " : "")
                                                                        + ((func == 3) ? "AND htblusers.roleid IS NOT NULL AND htblagents.agentid IS NULL AND (htblusers.username IS NOT NULL AND htblusers.username <> '') AND (htblusers.userdomain IS NOT NULL OR htblusers.userdomain <> '')" :
                                                                        ((func == 2) ? "AND htblagents.agentid IS NOT NULL " :
                                                                        ((func == 1) ? "" :
                                                                        "AND (htblusers.roleid IS NULL OR (htblusers.username IS NULL OR htblusers.username = '') AND (htblusers.userdomain IS NULL OR htblusers.userdomain = '')) AND htblagents.agentid IS NULL ")
                                                                        )), 
                                DB.NewDBParameter("@name", "%" + name + "%"), 
                                DB.NewDBParameter("@email", "%" + email + "%"),
								DB.NewDBParameter("@username", "%" + username + "%"),
                                DB.NewDBParameter("@role", role),
                                DB.NewDBParameter("@team", team),
                                DB.NewDBParameter("@active", active == "1"))
                                .Rows[0]["number"].ToString()
                            );

            // The page value is multiplied by 100 and passed with 100 alongside the query, so page
            // 2 gives 200 and 100. The aduser column is 0 only when both username and domain are
            // empty.
            DsUser = DB.ExecuteDataset(@"SELECT htblUsers.userid, htblemailverification.email AS requestedemail, htblagents.agentid, htblUsers.email AS emails, htblUsers.img, htblusers.name, htblagents.active, htblusers.roleid,
                                    htblusers.username, htblusers.userdomain, CASE WHEN ((htblusers.username IS NULL OR htblusers.username = '') AND (htblusers.userdomain IS NULL OR htblusers.userdomain = '')) THEN 0 ELSE 1 END AS aduser, htblagents.active, htblusers.userdomain + htblusers.username AS fullname 
									FROM htblUsers 
                                    LEFT JOIN htblagents ON htblUsers.userid = htblagents.userid 
									LEFT OUTER JOIN htblemailverification ON htblusers.userid = htblemailverification.userid 
									LEFT OUTER JOIN tsysroles ON htblusers.roleid = tsysroles.roleid 
                                    WHERE htblusers.userid > 0 
                                    AND (COALESCE(htblusers.name,'' )like @name) 
                                    AND (COALESCE(htblusers.email,'') like @email) 
                                    AND COALESCE(htblusers.userdomain,'') + '\' + COALESCE(htblusers.username,'') like @username "
                                                                        + ((role != 0) ? "AND COALESCE(tsysroles.roleid,'') = @role " : "")
                                                                        + ((team != 0) ? @"AND @team in (SELECT htblteams.teamid FROM htblteams 
									    JOIN htblagentteam ON htblagentteam.teamid = htblteams.teamid
									    JOIN htblagents a ON a.agentid = htblagentteam.agentid
                                                    WHERE a.agentid = htblagents.agentid)" : "")
                                                                        + ((active != "-1") ? "AND htblagents.active = @active " : "")
                                                                        + ((func == 3) ? "AND htblusers.roleid IS NOT NULL AND htblagents.agentid IS NULL AND (htblusers.username IS NOT NULL AND htblusers.username <> '') AND (htblusers.userdomain IS NOT NULL OR htblusers.userdomain <> '')" :
                                                                        ((func == 2) ? "AND htblagents.agentid IS NOT NULL " :
                                                                        ((func == 1) ? "" :
                                                                        "AND (htblusers.roleid IS NULL OR (htblusers.username IS NULL OR htblusers.username = '') AND (htblusers.userdomain IS NULL OR htblusers.userdomain = '')) AND htblagents.agentid IS NULL ")
                                                                        ))
                                        + @"ORDER BY " + sort, 
                                        int.Parse(context.Request["page"] ?? "0") * 100, 100,
                                        DB.NewDBParameter("@name", "%" + name + "%"),
                                        DB.NewDBParameter("@email", "%" + email + "%"),
										DB.NewDBParameter("@username", "%" + username + "%"),
										DB.NewDBParameter("@role", role),
										DB.NewDBParameter("@team", team),
										DB.NewDBParameter("@active", active == "1"));

            // The teams column is filled below with an HTML fragment for each user row.
            DsUser.Columns.Add("teams");

            foreach (DataRow dr in DsUser.Rows)
            {
                // One team query runs per user row. For users without an agent, agentid is null,
                // the equality matches no rows, and the cell shows "None". MAX(webroleid)
                // collapses several memberships in one team into one row, keeping the highest
                // role.
                DataTable userteams = DB.ExecuteDataset(@"SELECT htblagentteam.agentid, htblagentteam.teamid, MAX(htblagentteam.webroleid) AS WRI, htblteams.teamname, htblteams.color
                                                    FROM htblagentteam INNER JOIN htblteams ON htblagentteam.teamid = htblteams.teamid
                                                    WHERE (htblagentteam.agentid = @p1) GROUP BY htblagentteam.teamid, htblteams.teamname, htblteams.color, htblagentteam.agentid", DB.NewDBParameter("@p1", dr["agentid"]));

                string teams = "";
                foreach (DataRow dri in userteams.Rows)
                {
                    // A comma separator goes before every team except the first.
                    if (teams != "")
                    {
                        teams += "<li style=\"float: left; color: black;\">,&nbsp;</li>";
                    }

                    // Each team is drawn as a small square in its colour. A WRI of 2 adds a crown
                    // image, and otherwise ".." is written in the same colour as the square.
                    teams += "<li style=\"float: left; font-size: 6px; width: 12px; height: 12px; border-radius: 1px; background-color: "
                        + dri["color"] + "; color: " + dri["color"] + "; margin-top: 1px;\">" + ((dri["WRI"].ToString() == "2") ? "<img style=\"float: left; margin-left: -1px;\" src=\"" + General.PathPrefix()
                        + "images/crown.png\" alt=\"\" align=\"absbottom\"/>&nbsp;" : "..") + "</li>";

                    // Team names are HTML-encoded before being placed in the list.
                    teams += "<li style=\"float: left; color: black; margin-left: 2px;\">" + HttpUtility.HtmlEncode(dri["teamname"]) + "</li>";
                }

                if (userteams.Rows.Count == 0)
                {
                    teams = "<span>None</span>";
                }

                // A line break is appended in both cases, including after "None".
                teams += "<br/>";

                dr["teams"] = "<ul style=\"list-style: none; padding: 0px; margin: 0px;\">" + teams + "</ul>";
            }

            DsAllTeams = DB.ExecuteDataset("SELECT * FROM htblteams ORDER BY teamname");
            // Every team appears through the right join, paired with the user IDs of its members
            // whose webroleid is 2. A team with none has a null userid, and a team with several
            // such members appears once per member.
            DsTeams = DB.ExecuteDataset(@"SELECT htblteams.teamid, htblteams.teamname, htblteams.color, htblteams.img, htblagents.userid
                                        FROM (SELECT teamid, agentid
                                                FROM          htblagentteam
                                                WHERE      (webroleid = 2)) AS teamlink INNER JOIN
                                        htblagents ON teamlink.agentid = htblagents.agentid RIGHT OUTER JOIN
                                        htblteams ON teamlink.teamid = htblteams.teamid");

            DsRoles = WebroleController.GetCachedWebRoles().OrderBy(b => b.Value.Name).ToDictionary(b => b.Key, b => b.Value);

            agentlicenses = User.Current().License.LicensedAgents;

            // Counts active agents whose userid is above 0. If the scalar does not parse, TryParse
            // leaves agentlicensesused at 0.
            int.TryParse(DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid WHERE htblusers.userid > 0 AND (active = 1)").ToString(), out agentlicensesused);

            agenttrial = User.Current().License.AgentTrial;
            
            // Users with a pending email verification are listed by name. This yields a
            // comma-separated string that is empty when nobody is waiting.
            DataTable TrialInfo = DB.ExecuteDataset(@"SELECT htblemailverification.userid, htblusers.name AS uname FROM htblemailverification INNER JOIN htblusers ON htblemailverification.userid = htblusers.userid
                                                    ORDER BY htblusers.name");
            awaitingapproval = "";

            foreach (DataRow dr in TrialInfo.Rows)
            {
                if (awaitingapproval != "")
                {
                    awaitingapproval += ", ";
                }

                // Each name is HTML-encoded as it is appended.
                awaitingapproval += HttpUtility.HtmlEncode(dr["uname"]);
            }
        }
    }
}
