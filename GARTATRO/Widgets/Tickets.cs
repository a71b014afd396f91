/*
 * Produces per-state ticket counts for a tickets widget, either for tickets assigned to the
 * current agent or, for type "2" or "3", for tickets within the user's team access. Load stores
 * the requested type and a translated title in the page's XML state when saving, otherwise it
 * loads state, and both paths end in getTicketData. getTicketData reads the type and title back,
 * counts tickets that are not spam and not in state 1, and replaces each row's name and colour
 * with cached values. Errors during the query or row rewrite are swallowed, so the caller may get
 * an empty or partly rewritten table.
 */
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Xml.Linq;
using System;
using System.Web;
using GARTATRO.Enums;
using GARTATRO.Models;
using GARTATRO.Controllers;

namespace GARTATRO.Widgets
{
    public static class Tickets
    {
        public static void Load(Object sender, EventArgs e, ref HtmlForm WidgetForm, ref string title, ref string type, ref DataTable data)
        {
            HttpContext context;
            BaseControl page;

            context = HttpContext.Current;
            page = (BaseControl)System.Web.HttpContext.Current.CurrentHandler;
            WidgetForm.Action = page.FormAction;

            if (page.IsSaveState())
            {
                page.State = new XElement("state", "");

                page.State.Add(new XElement(new XElement("type", context.Request["type"])));
                // A request without a type field makes ToString throw here; "2" and "3" get their
                // own titles, and any other value gets the assigned-tickets title.
                switch (context.Request["type"].ToString())
                {
                    case "2":
                        title = Tr.Do("My teams");
                        break;
                    case "3":
                        title = Tr.Do("All tickets");
                        break;
                    default:
                        title = Tr.Do("My assigned tickets");
                        break;
                }

                page.State.Add(new XElement(new XElement("title", title)));
                page.SaveState();
                getTicketData(ref title, ref type, ref data);
            }
            else
            {
                page.LoadState();
                getTicketData(ref title, ref type, ref data);
            }
        }

        private static void getTicketData(ref string title, ref string type, ref DataTable data)
        {
            BaseControl page = (BaseControl)System.Web.HttpContext.Current.CurrentHandler;
            // These defaults stay when there is no state or an element is missing: Element returns
            // null, .Value then throws, and the empty catch keeps the default.
            title = "My tickets";
            type = "1";

            if (page.State != null)
            {
                try { type = page.State.Element("type").Value; }
                catch { }
                try { title = page.State.Element("title").Value; }
                catch { }
            }

            data = new DataTable();

            try
            {
                // Types "2" and "3" run the same query, so they differ only in title; any other
                // type counts only tickets assigned to the current agent.
                if (type == "3" || type == "2")
                {
                    // Starts restricted, so if the role check throws, the team filter still
                    // applies.
                    bool restrictticketaccess = true;
                    try
                    {
                        restrictticketaccess = !User.Current().IsInRole(Permission.AccessAllTickets);
                    }
                    catch
                    { }
                    string where = "";
                    string joins = "";
                    if (restrictticketaccess)
                    {
                        where = " AND (htblticket.agentid = @p1 OR htblticket.fromuserid = @p2 OR htblticketteam.teamid IS NULL OR htblticketteam.teamid = ''";
                        Agent agent = AgentController.GetCachedAgent(User.Current().AgentID);
                        foreach (Team t in agent.Teams.Values)
                        {
                            where += " OR htblticketteam.teamid = " + t.TeamID;
                            DataTable ticketTypes = DB.ExecuteDataset("SELECT tickettypeid FROM htbltickettypeteams WHERE teamid = @p1", true, DB.NewDBParameter("@p1", t.TeamID));
                            foreach (DataRow ticketType in ticketTypes.Rows)
                            {
                                where += " OR htblticket.tickettypeid = " + ticketType["tickettypeid"];
                            }
                        }
                        where += ")";
                        // The LEFT JOIN keeps tickets without a team row, so that the IS NULL test
                        // above can match them.
                        joins = " LEFT JOIN htblticketteam ON htblticket.ticketid = htblticketteam.ticketid";
                    }
                    // Without the restriction, joins and where stay empty, and the query counts
                    // all non-spam tickets outside state 1.
                    data = DB.ExecuteDataset(@"SELECT htblticketstates.statename, htblticketstates.color, htblticketstates.ticketstateid, count(htblticketstates.ticketstateid) AS amount
                              FROM htblticketstates INNER JOIN htblticket ON htblticketstates.ticketstateid = htblticket.ticketstateid" + joins + @" WHERE htblticketstates.ticketstateid <> 1 AND htblticket.spam <> 1 " + where + @" GROUP BY htblticketstates.statename, htblticketstates.ticketstateid, htblticketstates.color",
                true, DB.NewDBParameter("@p1", User.Current().AgentID), DB.NewDBParameter("@p2", User.Current().UserID));
                }
                else
                {
                    data = DB.ExecuteDataset(@"SELECT htblticketstates.statename, htblticketstates.color, htblticketstates.ticketstateid, count(htblticketstates.ticketstateid) AS amount
                                                FROM htblticketstates INNER JOIN htblticket ON htblticketstates.ticketstateid = htblticket.ticketstateid WHERE 
                                                htblticketstates.ticketstateid <> 1 AND htblticket.spam <> 1 AND htblticket.agentid = @p1 GROUP BY htblticketstates.statename, htblticketstates.ticketstateid, htblticketstates.color", true,
                                                DB.NewDBParameter("@p1", User.Current().AgentID));
                }

                // Overwrites each row's state name with the cached translated name and its colour
                // with the style from GetTicketStateStyle, both looked up by ticket state id.
                foreach (DataRow d in data.Rows)
                {
                    d["statename"] = CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, d["ticketstateid"].ToString(), null);
                    d["color"] = GARTATRO.WS.HelpdeskActions.GetTicketStateStyle(d["ticketstateid"].ToString());
                }
            }
            catch
            {

            }

        }
    }
}
