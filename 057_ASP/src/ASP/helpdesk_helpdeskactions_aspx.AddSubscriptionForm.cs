/*
 * Renders the agent picker used when adding subscribers to a helpdesk ticket, writing its HTML
 * straight to the page's writer. Two queries supply the rows: every active agent, and the active
 * agents who share at least one team with the current user's agent; when the request's "action"
 * value is "addsubscription", both leave out agents already assigned to, or subscribed to, the
 * ticket named by the request's "id" value. If the team list is shorter than the full list, a
 * two-tab header and a "My teams" list are written first, and the full list starts hidden. Each
 * agent row gets a checkbox, a thumbnail, an online or offline marker built from the cached agents
 * and the application's running sessions, the display name and a count of that agent's tickets
 * whose state id isn't 1. Each chunk of output sits between an End and a Begin render tracing
 * call.
 */
using ASP;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ASP
{
	public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, IHttpHandler
	{
		/// <summary>
		/// Writes the picker markup to __w, in document order, as a single pass. It reads the
		/// request, the application state and the database along the way and writes directly to
		/// __w, with no buffering. If a query or a lookup throws partway through, whatever markup
		/// was already written stays in the writer.
		/// </summary>
		private void __RenderfrmAddSubscription(HtmlTextWriter __w, Control parameterContainer)
		{

			// Active agents, optionally filtered against the ticket. Each row has agentid, dname,
			// img, username and userdomain, sorted by dname.
			DataTable allAgents;
			// The same columns as allAgents, limited to agents on any team of the current user's
			// agent. Its filters are those of allAgents plus an extra join, so its rows are always
			// a subset of allAgents.
			DataTable teamAgents;
			// Agents keyed by numeric agent id. Rows whose id is missing here get no online or
			// offline marker.
			Dictionary<int, Agent> cachedAgents;
			// Sessions read from application state. Only their values are scanned, matching on
			// AgentID to decide whether an agent is online.
			Dictionary<string, WebUser> runningSessions;
			// The method opens with an End and closes with a Begin, so tracing alternates End,
			// Begin around every write. Keep that alternation when adding or removing output, or
			// the tracing spans shift out of step with the markup.
			__PageInspector_EndRenderTracing(new object[]
			{
				__w
			});
			__PageInspector_BeginRenderTracing(new object[]
			{
				__w,
				"/helpdesk/HelpdeskActions.aspx",
				306378,
				2,
				true
			});
			__w.Write("\r\n");
			__PageInspector_EndRenderTracing(new object[]
			{
				__w
			});
			__PageInspector_BeginRenderTracing(new object[]
			{
				__w,
				"/helpdesk/HelpdeskActions.aspx",
				306380,
				2587,
				false
			});
			// DISTINCT and the GROUP BY on all five selected columns collapse duplicate rows to
			// one per agent. userid > 0 drops users with non-positive ids, and active = 1 keeps
			// only active agents. The NOT IN subqueries filter out NULL agent ids because, in SQL,
			// NOT IN against a list containing NULL matches no rows at all, which would empty the
			// result. Example: with action=addsubscription and id=42, the ticket's own agent and
			// anyone in the ticket's subscriber table for ticket 42 are left out. With any other
			// action the clause is omitted and @p1 goes unused.
			string cmdText = "SELECT * FROM (SELECT DISTINCT htblagents.agentid, htblusers.name AS dname, htblusers.img, htblusers.username, htblusers.userdomain\r\n                                                FROM htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid\r\n                                                WHERE htblusers.userid > 0 AND htblagents.active = 1 " + ((this.Request["action"] == "addsubscription") ? "AND htblagents.agentid NOT IN (SELECT agentid FROM htblticket WHERE ticketid = @p1 AND agentid IS NOT NULL) AND htblagents.agentid NOT IN (SELECT agentid FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid IS NOT NULL) " : "") + "GROUP BY htblagents.agentid, htblusers.name, htblusers.username, htblusers.userdomain, htblusers.img) as results ORDER BY results.dname";
			// @p1 is always bound from the request's "id" value, even when the conditional clause
			// is absent and the SQL never references it.
			allAgents = DB.ExecuteDataset(cmdText, new IDbDataParameter[]
			{
				DB.NewDBParameter("@p1", this.Request["id"])
			});
			// The same query plus a join to the agent-team table, keeping agents whose team is
			// among the teams of the current user's agent. The current agent passes this test too
			// whenever it belongs to a team and isn't excluded. An agent sharing several teams
			// still appears once, because of DISTINCT and GROUP BY. If the current agent is on no
			// team, the IN subquery is empty and this table has no rows.
			teamAgents = DB.ExecuteDataset("SELECT * FROM (SELECT DISTINCT htblagents.agentid, htblusers.name AS dname, htblusers.img, htblusers.username, htblusers.userdomain\r\n                                                FROM htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid INNER JOIN htblagentteam ON htblagents.agentid = htblagentteam.agentid\r\n                                                WHERE htblusers.userid > 0 AND htblagents.active = 1 AND htblagentteam.teamid IN (SELECT teamid FROM htblagentteam WHERE agentid = @agentid)" + ((this.Request["action"] == "addsubscription") ? "AND htblagents.agentid NOT IN (SELECT agentid FROM htblticket WHERE ticketid = @p1 AND agentid IS NOT NULL) AND htblagents.agentid NOT IN (SELECT agentid FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid IS NOT NULL) " : "") + "GROUP BY htblagents.agentid, htblusers.name, htblusers.username, htblusers.userdomain, htblusers.img) as results ORDER BY results.dname", new IDbDataParameter[]
			{
				DB.NewDBParameter("@p1", this.Request["id"]),
				DB.NewDBParameter("@agentid", GARTATRO.User.Current().AgentID)
			});
			// Fetched once, before both loops, so every row lookup uses the same dictionary
			// instead of asking the controller per row.
			cachedAgents = AgentController.GetClonedCachedAgents();
			// Cast from untyped application state. Both loops then read this one dictionary for
			// every row.
			runningSessions = (Dictionary<string, WebUser>)this.Application["runningSessions"];
			// Because teamAgents is a subset of allAgents, a smaller count means some agents are
			// outside the user's teams, so a separate team tab is worth showing. Example: 12
			// eligible agents, 5 of them sharing a team, gives 5 < 12 and renders the tabs. If all
			// 12 share a team, 12 < 12 is false and only the full list is written.
			if (teamAgents.Rows.Count < allAgents.Rows.Count)
			{
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					308967,
					280,
					true
				});
				// Writes a stored block of literal markup taken from the page's resources. The
				// numeric arguments select that block and must stay paired with the matching
				// tracing call.
				base.WriteUTF8ResourceString(__w, 72880, 280, true);
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					309247,
					25,
					false
				});
				// PathPrefix is written before each relative image or page URL in this markup, so
				// every link resolves from the same base.
				__w.Write(General.PathPrefix());
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					309272,
					184,
					true
				});
				// Closes the first tab's left-edge image and opens the tab body, whose background
				// URL the next PathPrefix write continues.
				__w.Write("images/tablw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" height=\"21\"\r\n                    width=\"3\"></div>\r\n            <div style=\"float: left; height: 18px; background-image: url(");
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					309456,
					25,
					false
				});
				__w.Write(General.PathPrefix());
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					309481,
					742,
					true
				});
				base.WriteUTF8ResourceString(__w, 73160, 742, true);
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					310223,
					25,
					false
				});
				__w.Write(General.PathPrefix());
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					310248,
					66,
					true
				});
				__w.Write("images/group.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					310314,
					23,
					false
				});
				// The label is translated by Tr.Do and HTML-encoded before it is written.
				__w.Write(HttpUtility.HtmlEncode(Tr.Do("My teams")));
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					310337,
					92,
					true
				});
				__w.Write("</a>\r\n            </div>\r\n            <div style=\"float: left;\">\r\n                <img src=\"");
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					310429,
					25,
					false
				});
				__w.Write(General.PathPrefix());
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					310454,
					275,
					true
				});
				base.WriteUTF8ResourceString(__w, 73902, 275, true);
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					310729,
					25,
					false
				});
				__w.Write(General.PathPrefix());
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					310754,
					183,
					true
				});
				// Same edge-and-body pattern as the first tab, using a different edge image and
				// bottom border colour.
				__w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\"\r\n                    width=\"3\"></div>\r\n            <div style=\"float: left; height: 18px; background-image: url(");
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					310937,
					25,
					false
				});
				__w.Write(General.PathPrefix());
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					310962,
					1723,
					true
				});
				base.WriteUTF8ResourceString(__w, 74177, 1723, true);
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					312685,
					25,
					false
				});
				__w.Write(General.PathPrefix());
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					312710,
					66,
					true
				});
				__w.Write("images/agent.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					312776,
					24,
					false
				});
				// Second tab label, translated and encoded the same way as "My teams".
				__w.Write(HttpUtility.HtmlEncode(Tr.Do("All agents")));
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					312800,
					92,
					true
				});
				__w.Write("</a>\r\n            </div>\r\n            <div style=\"float: left;\">\r\n                <img src=\"");
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					312892,
					25,
					false
				});
				__w.Write(General.PathPrefix());
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					312917,
					305,
					true
				});
				base.WriteUTF8ResourceString(__w, 75900, 305, true);
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					313222,
					298,
					false
				});
				// Builds one dd row per team agent, in the dname order the query returned.
				foreach (DataRow dataRow in teamAgents.Rows)
				{
					// The agentid column is parsed as text into an int twice, once for the key
					// test and once for the lookup. A value that isn't a valid int makes int.Parse
					// throw and stops the render.
					Agent curagent = cachedAgents.ContainsKey(int.Parse(dataRow["agentid"].ToString())) ? cachedAgents[int.Parse(dataRow["agentid"].ToString())] : null;
					// The && short-circuits, so sessions are scanned only for agents found in the
					// cache. Each scan walks every session value, so the cost grows with the
					// number of sessions times the number of rows.
					bool isOnline = curagent != null && runningSessions.Values.Any((WebUser z) => z.AgentID == curagent.AgentID);
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						313520,
						32,
						true
					});
					// The row's agent id is HTML-encoded and written into the data-aid attribute
					// of the dd element.
					__w.Write("\r\n                <dd data-aid=\"");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						313552,
						20,
						false
					});
					__w.Write(HttpUtility.HtmlEncode(dataRow["agentid"]));
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						313572,
						130,
						true
					});
					__w.Write("\" style=\"position: relative;\">\r\n                    <input type=\"checkbox\"/>\r\n                    <span>\r\n                        ");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						313702,
						39,
						false
					});
					// An empty img column, and DBNull, whose ToString is an empty string, selects
					// the thumbnail addressed by username and domain. Any other value selects the
					// thumbnail addressed by display name.
					if (dataRow["img"].ToString() == "")
					{
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							313741,
							68,
							true
						});
						__w.Write("\r\n                        <img id=\"userPicture\" class=\"picbox\" src=\"");
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							313809,
							25,
							false
						});
						__w.Write(General.PathPrefix());
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							313834,
							20,
							true
						});
						__w.Write("Thumbnail.aspx?user=");
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							313854,
							21,
							false
						});
						__w.Write(HttpUtility.HtmlEncode(dataRow["username"]));
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							313875,
							8,
							true
						});
						__w.Write("&domain=");
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							313883,
							23,
							false
						});
						__w.Write(HttpUtility.HtmlEncode(dataRow["userdomain"]));
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							313906,
							12,
							true
						});
						__w.Write("&amp;size=25");
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							313918,
							108,
							false
						});
						// The returned value is written right after the size parameter and before
						// the closing quote, so it becomes part of the image URL. It is written
						// without encoding.
						__w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", dataRow["userdomain"].ToString(), dataRow["username"].ToString()));
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314026,
							71,
							true
						});
						__w.Write("\" alt=\"\" width=\"25\" height=\"25\" hspace=\"6\" />\r\n                        ");
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314097,
							39,
							false
						});
					}
					else
					{
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314136,
							53,
							true
						});
						__w.Write("\r\n                        <img id=\"userPicture\" src=\"");
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314189,
							25,
							false
						});
						__w.Write(General.PathPrefix());
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314214,
							20,
							true
						});
						__w.Write("Thumbnail.aspx?user=");
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314234,
							18,
							false
						});
						// In this branch the user parameter of the thumbnail URL is the encoded
						// display name, not the username.
						__w.Write(HttpUtility.HtmlEncode(dataRow["dname"]));
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314252,
							98,
							true
						});
						__w.Write("&amp;size=25\" alt=\"\" hspace=\"6\" class=\"picbox\" width=\"25\" height=\"25\" />\r\n                        ");
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314350,
							86,
							false
						});
					}
					// The status marker is written only for agents found in cachedAgents. An
					// uncached agent shows no marker rather than an offline one.
					if (curagent != null)
					{
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314436,
							47,
							true
						});
						__w.Write("\r\n                            <img alt=\"\" src=\"");
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314483,
							25,
							false
						});
						__w.Write(General.PathPrefix());
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314508,
							7,
							true
						});
						__w.Write("images/");
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314515,
							40,
							false
						});
						// Chooses between the two status images, and the title below gets the
						// matching translated Online or Offline text.
						__w.Write(isOnline ? "s1.png" : "s2.png");
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314555,
							60,
							true
						});
						__w.Write("\" style=\"position: absolute; left: 53px; top: 24px;\" title=\"");
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314615,
							55,
							false
						});
						__w.Write(isOnline ? Tr.Do("Online") : Tr.Do("Offline"));
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314670,
							29,
							true
						});
						__w.Write("\"/>\r\n                        ");
						__PageInspector_EndRenderTracing(new object[]
						{
							__w
						});
						__PageInspector_BeginRenderTracing(new object[]
						{
							__w,
							"/helpdesk/HelpdeskActions.aspx",
							314699,
							6,
							false
						});
					}
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						314705,
						147,
						true
					});
					__w.Write("\r\n                    </span>\r\n                    <span style=\"position: absolute; top: 5px; left: 70px; width: 190px;\">\r\n                        ");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						314852,
						17,
						false
					});
					// The encoded display name sits in an absolutely positioned span beside the
					// picture.
					__w.Write(HttpUtility.HtmlEncode(dataRow["dname"]));
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						314869,
						223,
						true
					});
					__w.Write("</span><span style=\"background-color: #aaa; position: absolute; right: 7px; bottom: 10px; border-radius: 5px; padding: 2px; font-size: 12px; color: white; box-shadow: 1px 3px 4px #777;\"><b>\r\n                                ");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						315092,
						159,
						false
					});
					// Runs one scalar count per row, counting the agent's tickets whose
					// ticketstateid isn't 1. Example: 5 team rows plus 12 rows in the full list
					// means 17 count queries per render, and an agent listed in both lists is
					// counted twice.
					HtmlTextWriter countWriter = __w;
					string cmdText2 = "SELECT COUNT(ticketid) FROM htblticket WHERE ticketstateid <> 1 AND agentid = @p1";
					IDbDataParameter[] countParams = new IDbDataParameter[1];
					countParams[0] = DB.NewDBParameter("@p1", dataRow["agentid"]);
					// ExecuteScalar's result is turned into text and written inside the bold badge
					// span.
					countWriter.Write(DB.ExecuteScalar(cmdText2, countParams).ToString());
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						315251,
						70,
						true
					});
					__w.Write("</b>\r\n                    </span>\r\n                </dd>\r\n            ");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						315321,
						7,
						false
					});
				}
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					315328,
					29,
					true
				});
				// Closes the team list and its container, which the resource markup above opened.
				__w.Write("\r\n        </dl>\r\n    </div>\r\n");
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					315357,
					7,
					false
				});
			}
			__PageInspector_EndRenderTracing(new object[]
			{
				__w
			});
			__PageInspector_BeginRenderTracing(new object[]
			{
				__w,
				"/helpdesk/HelpdeskActions.aspx",
				315364,
				24,
				true
			});
			// The opening tag is left unclosed so the style attribute below can be added before
			// the ">".
			__w.Write("\r\n<div id=\"agentslist2\" ");
			__PageInspector_EndRenderTracing(new object[]
			{
				__w
			});
			__PageInspector_BeginRenderTracing(new object[]
			{
				__w,
				"/helpdesk/HelpdeskActions.aspx",
				315388,
				52,
				false
			});
			// This must stay the same test as the one that writes the tabs. When the team tab is
			// shown, the full list starts hidden, so the team list is the first view. Otherwise
			// the full list is the only view and stays visible.
			if (teamAgents.Rows.Count < allAgents.Rows.Count)
			{
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					315440,
					22,
					true
				});
				__w.Write("style=\"display: none;\"");
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					315462,
					5,
					false
				});
			}
			__PageInspector_EndRenderTracing(new object[]
			{
				__w
			});
			__PageInspector_BeginRenderTracing(new object[]
			{
				__w,
				"/helpdesk/HelpdeskActions.aspx",
				315467,
				132,
				true
			});
			// Writes a text box for searching users, then opens the dl that holds every eligible
			// agent.
			__w.Write(">\r\n    <div id=\"usersearch\">\r\n        <input id=\"usertxt\" type=\"text\" />\r\n    </div>\r\n    <br/>\r\n    <dl id=\"selectagent\">\r\n        ");
			__PageInspector_EndRenderTracing(new object[]
			{
				__w
			});
			__PageInspector_BeginRenderTracing(new object[]
			{
				__w,
				"/helpdesk/HelpdeskActions.aspx",
				315599,
				282,
				false
			});
			// The row markup matches the team loop except for indentation, so a change to one row
			// layout usually has to be made in both loops.
			foreach (DataRow dataRow2 in allAgents.Rows)
			{
				// Same cache lookup and int parsing as the team loop, applied to the full-list
				// row.
				Agent curagent2 = cachedAgents.ContainsKey(int.Parse(dataRow2["agentid"].ToString())) ? cachedAgents[int.Parse(dataRow2["agentid"].ToString())] : null;
				// Same short-circuit session scan as the team loop. An uncached agent skips the
				// scan and counts as offline.
				bool isOnline2 = curagent2 != null && runningSessions.Values.Any((WebUser z) => z.AgentID == curagent2.AgentID);
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					315881,
					28,
					true
				});
				__w.Write("\r\n            <dd data-aid=\"");
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					315909,
					20,
					false
				});
				__w.Write(HttpUtility.HtmlEncode(dataRow2["agentid"]));
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					315929,
					118,
					true
				});
				__w.Write("\" style=\"position: relative;\">\r\n                <input type=\"checkbox\"/>\r\n                <span>\r\n                    ");
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					316047,
					39,
					false
				});
				// The img test picks the thumbnail URL form, as in the team loop: by username and
				// domain when empty, by display name otherwise.
				if (dataRow2["img"].ToString() == "")
				{
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316086,
						65,
						true
					});
					__w.Write("\r\n                    <img id=\"userPicture\" class=\"picbox\"  src=\"");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316151,
						25,
						false
					});
					__w.Write(General.PathPrefix());
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316176,
						20,
						true
					});
					__w.Write("Thumbnail.aspx?user=");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316196,
						21,
						false
					});
					__w.Write(HttpUtility.HtmlEncode(dataRow2["username"]));
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316217,
						8,
						true
					});
					__w.Write("&domain=");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316225,
						23,
						false
					});
					__w.Write(HttpUtility.HtmlEncode(dataRow2["userdomain"]));
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316248,
						12,
						true
					});
					__w.Write("&amp;size=25");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316260,
						108,
						false
					});
					// The image version text is appended unencoded after the size parameter, as in
					// the team loop.
					__w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", dataRow2["userdomain"].ToString(), dataRow2["username"].ToString()));
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316368,
						67,
						true
					});
					__w.Write("\" alt=\"\" width=\"25\" height=\"25\" hspace=\"6\" />\r\n                    ");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316435,
						35,
						false
					});
				}
				else
				{
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316470,
						49,
						true
					});
					__w.Write("\r\n                    <img id=\"userPicture\" src=\"");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316519,
						25,
						false
					});
					__w.Write(General.PathPrefix());
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316544,
						20,
						true
					});
					__w.Write("Thumbnail.aspx?user=");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316564,
						18,
						false
					});
					// Uses the display name as the user parameter, matching the team loop's
					// non-empty img branch.
					__w.Write(HttpUtility.HtmlEncode(dataRow2["dname"]));
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316582,
						94,
						true
					});
					__w.Write("&amp;size=25\" alt=\"\" hspace=\"6\" class=\"picbox\" width=\"25\" height=\"25\" />\r\n                    ");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316676,
						82,
						false
					});
				}
				// The status marker appears only for cached agents, mirroring the team loop.
				if (curagent2 != null)
				{
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316758,
						47,
						true
					});
					__w.Write("\r\n                            <img alt=\"\" src=\"");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316805,
						25,
						false
					});
					__w.Write(General.PathPrefix());
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316830,
						7,
						true
					});
					__w.Write("images/");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316837,
						40,
						false
					});
					// Picks the online or offline image, with the translated title below matching
					// the choice.
					__w.Write(isOnline2 ? "s1.png" : "s2.png");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316877,
						60,
						true
					});
					__w.Write("\" style=\"position: absolute; left: 53px; top: 24px;\" title=\"");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316937,
						55,
						false
					});
					__w.Write(isOnline2 ? Tr.Do("Online") : Tr.Do("Offline"));
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						316992,
						29,
						true
					});
					__w.Write("\"/>\r\n                        ");
					__PageInspector_EndRenderTracing(new object[]
					{
						__w
					});
					__PageInspector_BeginRenderTracing(new object[]
					{
						__w,
						"/helpdesk/HelpdeskActions.aspx",
						317021,
						6,
						false
					});
				}
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					317027,
					135,
					true
				});
				__w.Write("\r\n                </span>\r\n                <span style=\"position: absolute; top: 5px; left: 70px; width: 190px;\">\r\n                    ");
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					317162,
					17,
					false
				});
				// Writes the encoded display name into the positioned name span.
				__w.Write(HttpUtility.HtmlEncode(dataRow2["dname"]));
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					317179,
					219,
					true
				});
				__w.Write("</span><span style=\"background-color: #aaa; position: absolute; right: 7px; bottom: 10px; border-radius: 5px; padding: 2px; font-size: 12px; color: white; box-shadow: 1px 3px 4px #777;\"><b>\r\n                            ");
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					317398,
					159,
					false
				});
				// Same per-row open-ticket count query as the team loop, so every row in the full
				// list adds one database round trip.
				HtmlTextWriter countWriter2 = __w;
				string cmdText3 = "SELECT COUNT(ticketid) FROM htblticket WHERE ticketstateid <> 1 AND agentid = @p1";
				IDbDataParameter[] countParams2 = new IDbDataParameter[1];
				countParams2[0] = DB.NewDBParameter("@p1", dataRow2["agentid"]);
				countWriter2.Write(DB.ExecuteScalar(cmdText3, countParams2).ToString());
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					317557,
					58,
					true
				});
				__w.Write("</b>\r\n                </span>\r\n            </dd>\r\n        ");
				__PageInspector_EndRenderTracing(new object[]
				{
					__w
				});
				__PageInspector_BeginRenderTracing(new object[]
				{
					__w,
					"/helpdesk/HelpdeskActions.aspx",
					317615,
					7,
					false
				});
			}
			__PageInspector_EndRenderTracing(new object[]
			{
				__w
			});
			__PageInspector_BeginRenderTracing(new object[]
			{
				__w,
				"/helpdesk/HelpdeskActions.aspx",
				317622,
				74,
				true
			});
			// Closes the full list and its container, then writes an empty hidden input with id
			// and name "agentid".
			__w.Write("\r\n    </dl>\r\n</div>\r\n<input type=\"hidden\" id=\"agentid\" name=\"agentid\" />\r\n");
			__PageInspector_EndRenderTracing(new object[]
			{
				__w
			});
			// The final Begin is left open when the method returns, continuing the End-then-Begin
			// alternation set at the start.
			__PageInspector_BeginRenderTracing(new object[]
			{
				__w,
				"/helpdesk/HelpdeskActions.aspx",
				317696,
				7,
				false
			});
		}
	}
}
