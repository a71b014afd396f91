using System.Collections.Generic;
using System.Data;
using GARTATRO.Controllers;
using GARTATRO.Enums;

namespace GARTATRO
{
    /// <summary>
    /// The ticket full-text search the helpdesk calls. The index (App_Data/tickets_index, one document per
    /// ticket with id, subject, notes, people and relations, optionally mirrored in RAM) is kept by
    /// LuceneSearchHD; this class hands each call on to it.
    /// </summary>
    internal static class TicketSearch
    {
        internal static Dictionary<string, DataRow> Search(string searchQuery, bool isPublic, bool isMyTicket, int[] classIds, string[] departmentIds, WebUser checkUser, string highlightTerm)
        {
            return LuceneSearchHD.Search(searchQuery, isPublic, isMyTicket, classIds, departmentIds, checkUser, highlightTerm);
        }

        /// <summary>Fills noteHighlight and marks the match in subject and names of one result row.</summary>
        internal static DataRow Search(string searchQuery, DataRow dataRow, bool isPublic)
        {
            return LuceneSearchHD.HighlightRow(searchQuery, dataRow, isPublic);
        }

        /// <summary>The same search for a caller that names the session instead of running in it.</summary>
        internal static Dictionary<string, DataRow> GetSearchResults(string searchQuery, bool isPublic, bool isMyTicket, int[] classIds, string[] departmentIds, WebUser checkUser, string sessionID)
        {
            if (checkUser == null)
                ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers)).TryGetValue(sessionID, out checkUser);
            return LuceneSearchHD.Search(searchQuery, isPublic, isMyTicket, classIds, departmentIds, checkUser, null);
        }

        internal static void AddUpdateTicketIndex(DataTable dataTable, bool deletePrevious)
        {
            LuceneSearchHD.AddUpdateLuceneIndex(dataTable, deletePrevious);
        }

        internal static void RemoveTicketsFromIndex(string[] ticketIds)
        {
            LuceneSearchHD.ClearLuceneIndexRecords(ticketIds);
        }

        /// <summary>Ticket ids queued for removal (LuceneSearchHD.QueueClearIndexRecords); each is handed out once.</summary>
        internal static List<string> GetMarkedForRemovalTickets()
        {
            return LuceneSearchHD.TakeQueuedClearIndexRecords();
        }

        internal static void AddToRamDirectory()
        {
            LuceneSearchHD.LoadIndexIntoRam();
        }

        /// <summary>
        /// Called once a day by the index thread. Nothing in the repo (callers, comments, tables) says which
        /// e-mail data it cleans, so it cleans nothing rather than guess.
        /// </summary>
        internal static void CleanupEmail()
        {
        }
    }
}
