using System.Collections.Generic;
using System.Web;

namespace GARTATRO.CF
{
    /// <summary>
    /// The application's cache of ticket rows, Application["ticketmozaiek"] (ticket id to its
    /// cells), guarded by Application["lock_ticketmozaiek"].
    /// </summary>
    public static class TicketMozaiek
    {
        /// <summary>
        /// Drops the cached row of one ticket, so a deleted ticket is not shown from the cache.
        /// </summary>
        public static void checkTicketMozaiek(string ticketid)
        {
            HttpContext context = HttpContext.Current;
            if (context.Application["lock_ticketmozaiek"] == null) return;
            lock (context.Application["lock_ticketmozaiek"])
            {
                var mozaiek = context.Application["ticketmozaiek"] as Dictionary<int, string[]>;
                if (mozaiek != null) mozaiek.Remove(int.Parse(ticketid));
            }
        }
    }
}
