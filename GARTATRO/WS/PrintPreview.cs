/*
 * Builds the print view of a helpdesk ticket. Ticket.Load is called with locals for every output
 * this page does not show. When no ticket row comes back, hasaccess is set false and nothing else
 * is read. Otherwise the requester's ticket count and date range, the update time, and the author
 * of the latest note are filled in.
 */
using System;
using System.Data;
using System.Web;

namespace GARTATRO.WS {
    /// <summary>
    /// The loader of ~/helpdesk/PrintPreview.aspx?tid=N: the ticket of the ticket page (read by
    /// Ticket.Load, with its access check and redirect), with the helpdesk look, the requester and
    /// the requester's ticket count and first and last ticket dates, and who updated it last.
    /// </summary>
    public class PrintPreview {
        public static void Load(object sender, EventArgs e, ref bool hasaccess, ref string hdlogo, ref DataTable hdheader, ref DataTable user, ref DataTable notes,
            ref DataTable ticketdetails, ref DataRow hdSettings, ref int subtype, ref int nroftickets, ref DateTime firstticket, ref DateTime lastticket,
            ref DataTable ccusers, ref DateTime updated, ref DataTable lastupdater, ref DataTable assets, ref DataTable schedule, ref DataTable agents,
            ref DataTable customfields) {
            HttpContext current = HttpContext.Current;
            hdheader = (DataTable)current.Application["hdlook"];
            hdSettings = ((DataTable)current.Application["hdsetup"]).Rows[0];
            // The logo is the first file of helpdesk/logo, as on the header example page; none leaves it empty.
            try {
                // A missing folder also throws, and the empty catch swallows that too.
                hdlogo = new System.IO.DirectoryInfo(current.Server.MapPath("~") + "\\helpdesk\\logo\\").GetFiles()[0].Name;
            }
            catch { }

            // These locals only receive Ticket.Load's outputs that the print view does not use;
            // they are discarded when the method returns.
            DataTable userdetails = null, files = null, asset = null, ticketsFromUser = null, subscribed = null;
            int independantCFCount = 0, lastnoteid = 0, lastfile = 0, lastschedule = 0, historycnt = 0, sendstatus = 0;
            bool spam = false, interfacelinks = false, isleader = false, showPriority = false, requiredFields = false, rendercustomheader = false,
                systemnotes = false, descriptionaltered = false, hasEditRights = false, ticketDeleted = false;
            string deadlineimg = "", timeworkedon = "", descriptionedit = "", agentimg = "";
            Ticket.Load(sender, e, ref userdetails, ref ticketdetails, ref customfields, ref independantCFCount, ref schedule, ref user, ref assets, ref files, ref notes,
                ref lastnoteid, ref lastfile, ref lastschedule, ref historycnt, ref asset, ref ticketsFromUser, ref spam, ref sendstatus, ref deadlineimg, ref ccusers,
                ref interfacelinks, ref isleader, ref subscribed, ref subtype, ref showPriority, ref agents, ref requiredFields, ref rendercustomheader, ref systemnotes,
                ref descriptionaltered, ref timeworkedon, ref hasEditRights, ref descriptionedit, ref agentimg, ref ticketDeleted);
            // Only this case changes hasaccess; otherwise it keeps the value the caller passed.
            if (ticketdetails == null || ticketdetails.Rows.Count == 0) {
                hasaccess = false;
                return;
            }
            DataTable fromuser = DB.ExecuteDataset("SELECT COUNT(ticketid) AS nr, MIN(date) AS firstticket, MAX(date) AS lastticket FROM htblticket WHERE fromuserid = @p1",
                true, DB.NewDBParameter("@p1", ticketdetails.Rows[0]["fromuserid"]));
            // COUNT always yields one row, so Rows[0] exists. With a count of 0, MIN and MAX are
            // NULL, which is why the dates are parsed only when there is at least one ticket.
            nroftickets = int.Parse(fromuser.Rows[0]["nr"].ToString());
            if (nroftickets > 0) {
                firstticket = DateTime.Parse(fromuser.Rows[0]["firstticket"].ToString());
                lastticket = DateTime.Parse(fromuser.Rows[0]["lastticket"].ToString());
            }
            // A null or unparseable value leaves updated at DateTime.MinValue.
            DateTime.TryParse(ticketdetails.Rows[0]["updated"].ToString(), out updated);
            // The latest note decides the last updater. The table is empty when the ticket has no
            // notes, and the inner join drops notes whose userid matches no user.
            lastupdater = DB.ExecuteDataset(@"SELECT TOP 1 htblusers.userid, htblusers.name, htblusers.username, htblusers.userdomain, htblnotes.date FROM htblnotes
                                            JOIN htblusers ON htblusers.userid = htblnotes.userid WHERE htblnotes.ticketid = @p1 ORDER BY htblnotes.date DESC",
                true, DB.NewDBParameter("@p1", ticketdetails.Rows[0]["ticketid"]));
        }
    }
}
