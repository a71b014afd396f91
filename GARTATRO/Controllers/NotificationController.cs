/*
 * Reads an agent's unseen ticket changes from the database into Notification objects.
 * GetNotifications runs one query that joins each history row to its ticket and, where one exists,
 * its user. It keeps the rows newer than since on tickets the agent owns or subscribes to, and
 * leaves out the rows this user has already checked. Each remaining row becomes one Notification.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Builds an agent's notifications: changes (htblhistory) to tickets the agent is assigned to
    /// or subscribed to, that the agent has not checked yet (htblnotificationschecked).
    /// </summary>
    public class NotificationController
    {
        /// <summary>
        /// Changes made after since, newest first (at most 200), keyed by history id.
        /// </summary>
        internal static Dictionary<int, Notification> GetNotifications(WebUser user, DateTime since)
        {
            // The date test is strict, so a change stamped exactly at since is not returned;
            // @agentid serves both the owner test and the subscriber test.
            DataTable dt = DB.ExecuteDataset(@"SELECT TOP 200 htblhistory.histid, htblhistory.ticketid, htblticket.subject, htblhistory.userid, htblusers.name, htblhistory.typeid, htblhistory.date
                                                FROM htblhistory
                                                INNER JOIN htblticket ON htblticket.ticketid = htblhistory.ticketid
                                                LEFT JOIN htblusers ON htblusers.userid = htblhistory.userid
                                                WHERE htblhistory.date > @since
                                                AND (htblticket.agentid = @agentid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentid))
                                                AND htblhistory.histid NOT IN (SELECT histid FROM htblnotificationschecked WHERE userid = @userid)
                                                ORDER BY htblhistory.date DESC", true,
                DB.NewDBParameter("@since", since), DB.NewDBParameter("@agentid", user.AgentID), DB.NewDBParameter("@userid", user.UserID));

            var notifications = new Dictionary<int, Notification>();
            foreach (DataRow dr in dt.Rows)
            {
                int histid = Utils.FixDbNull<int>(dr["histid"]);
                // A histid met twice keeps its first row, the newest under the ORDER BY. The
                // subject is HTML-encoded before it goes into the Notification; the user name is
                // passed as read.
                if (!notifications.ContainsKey(histid))
                    notifications.Add(histid, new Notification(histid, Utils.FixDbNull<int>(dr["ticketid"]), HttpUtility.HtmlEncode(Utils.FixDbNull<string>(dr["subject"])),
                        Utils.FixDbNull<int>(dr["userid"]), Utils.FixDbNull<string>(dr["name"]), Utils.FixDbNull<int>(dr["typeid"]), Utils.FixDbNull<DateTime>(dr["date"])));
            }
            return notifications;
        }
    }
}
