using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Keeps the ticket search index in step with tickets changed outside the normal history flow.
    /// </summary>
    public class SearchController
    {
        /// <summary>
        /// Queues the tickets for removal from the index and marks their history as not indexed,
        /// so the index thread (HelpdeskActions.RefreshData) drops them and adds back the ones
        /// that still exist, as they are now.
        /// </summary>
        public static void RebuildTicketIndex(string[] ticketIDs)
        {
            if (ticketIDs.Length == 0)
                return;
            LuceneSearchHD.QueueClearIndexRecords(ticketIDs);
            var parameters = new List<IDbDataParameter>();
            for (int i = 0; i < ticketIDs.Length; i++)
                parameters.Add(DB.NewDBParameter("@t" + i, int.Parse(ticketIDs[i])));
            DB.ExecuteNonQuery("UPDATE htblhistory SET luceneadded = 0 WHERE ticketid IN (" + string.Join(",", parameters.Select(p => p.ParameterName)) + ")",
                parameters.ToArray());
        }
    }
}
