/*
 * Holds one user's calendar view settings: event types to hide, agent and team filters, and
 * whether only the user's own events show. The constructor stores the given lists as is, without
 * copying or null checks, so the caller and this object share them.
 */
using System.Collections.Generic;

namespace GARTATRO.Models
{
    public class CalendarSettings
    {
        int userId;
        List<int> disabledEventTypes;
        List<int> filteredAgents;
        List<int> filteredTeams;
        bool myEventsOnly;

        public CalendarSettings(int userId, List<int> disabledEventTypes, List<int> filteredAgents, List<int> filteredTeams, bool myEventsOnly)
        {
            this.UserID = userId;
            this.DisabledEventTypes = disabledEventTypes;
            this.FilteredAgents = filteredAgents;
            this.FilteredTeams = filteredTeams;
            this.MyEventsOnly = myEventsOnly;
        }

        public int UserID
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// Each list property returns null if null was passed in.
        /// </summary>
        public List<int> DisabledEventTypes
        {
            get { return disabledEventTypes; }
            set { disabledEventTypes = value; }
        }

        public List<int> FilteredAgents
        {
            get { return filteredAgents; }
            set { filteredAgents = value; }
        }

        public List<int> FilteredTeams
        {
            get { return filteredTeams; }
            set { filteredTeams = value; }
        }

        public bool MyEventsOnly
        {
            get { return myEventsOnly; }
            set { myEventsOnly = value; }
        }
    }
}
