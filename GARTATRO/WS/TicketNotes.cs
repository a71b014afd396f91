using System;
using System.Data;
using System.Web;
using GARTATRO.Controllers;

namespace GARTATRO.WS {
    /// <summary>
    /// The loader of ~/helpdesk/TicketNotes.aspx: one page (page=N, from 1) of the notes of ticket
    /// tid, newest or oldest first as the user sorts them, for a user with access to the ticket.
    /// </summary>
    public class TicketNotes {
        public static void Load(object sender, EventArgs e, ref DataTable notes, ref DataTable ticketdata, ref int subtype, ref int maxnotesperpage) {
            HttpContext current = HttpContext.Current;
            int tid, page;
            if (!int.TryParse(current.Request["tid"], out tid))
                return;
            if (!int.TryParse(current.Request["page"], out page) || page < 1)
                page = 1;
            ticketdata = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.subject, htblticket.ticketstateid, htblticket.fromuserid, htblticket.agentid, htblticket.tickettypeid, htblusers_1.userid AS agentuserid, htblticketteam.teamid
                                            FROM htblticket LEFT JOIN htblagents ON htblagents.agentid = htblticket.agentid
                                            LEFT JOIN htblticketteam ON htblticket.ticketid = htblticketteam.ticketid
                                            LEFT JOIN htblusers AS htblusers_1 ON htblagents.userid = htblusers_1.userid
                                            WHERE htblticket.ticketid=@tid", true, DB.NewDBParameter("@tid", tid));
            if (ticketdata.Rows.Count == 0)
                return;
            // Agents who subscribe to the ticket may read it even when the regular check fails,
            // as on the ticket page; subtype then holds their subscription type.
            bool hasAccess = TicketController.HasTicketAccess(tid, false, ticketdata);
            foreach (DataRow row in DB.ExecuteDataset("SELECT type FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2", true,
                DB.NewDBParameter("@p1", tid), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows) {
                hasAccess = true;
                subtype = int.Parse(row["type"].ToString());
            }
            if (!hasAccess) {
                ticketdata = new DataTable();
                return;
            }
            string sortAscending = User.Current().SortAscending ? "ASC" : "DESC";
            notes = DB.ExecuteDataset(@"SELECT htblnotes.ticketid, htblnotes.noteid, htblnotes.userid, htblnotes.note, htblnotes.date, htblnotes.notetype, htblusers.email, htblusers.img,
                                        htblusers.name, htblusers.username, htblusers.userdomain, COALESCE(htblusers.name,COALESCE(htblusers.email, htblusers.userdomain +'\\'+ htblusers.username)) as Displayname, htblagents.agentid
                                        FROM htblnotes
                                        JOIN htblusers ON htblnotes.userid = htblusers.userid
                                        LEFT JOIN htblagents ON htblnotes.userid = htblagents.userid
                                        WHERE (htblnotes.ticketid = @tid) AND htblnotes.notetype <> 3" + (User.Current().IsAgent() ? "" : " AND htblnotes.notetype <> 2") + @"
                                        ORDER BY htblnotes.date " + sortAscending, true, DB.NewDBParameter("@tid", tid));
            // Only the rows of the requested page are kept.
            DataTable pagenotes = notes.Clone();
            for (int i = (page - 1) * maxnotesperpage; i < notes.Rows.Count && i < page * maxnotesperpage; i++)
                pagenotes.ImportRow(notes.Rows[i]);
            notes = pagenotes;
        }
    }
}
