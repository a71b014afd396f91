/*
 * Carries one unassigned ticket for an agent's list: its id, subject, date, priority, ticket type,
 * icon and a separate type name.
 */
using System;

namespace GARTATRO.Models
{
    /// <summary>
    /// A ticket without an agent that an agent may pick up, with its priority and ticket type.
    /// </summary>
    public class UnassignedNotification
    {
        private int _TicketID;
        private string _Subject;
        private DateTime _Date;
        /// <summary>
        /// The Priority and TicketType objects are held as passed in, with no clone made.
        /// </summary>
        private Priority _Priority;
        private TicketType _TicketType;
        private string _Icon;
        private string _TypeName;

        /// <summary>
        /// Every value is stored as given. TypeName is kept apart from TicketType.Name, so it does
        /// not follow later changes to the ticket type.
        /// </summary>
        public UnassignedNotification(int ticketId, string subject, DateTime date, Priority priority, TicketType ticketType, string icon, string typeName)
        {
            TicketID = ticketId;
            Subject = subject;
            Date = date;
            Priority = priority;
            TicketType = ticketType;
            Icon = icon;
            TypeName = typeName;
        }

        public int TicketID
        {
            get { return _TicketID; }
            set { _TicketID = value; }
        }
        public string Subject
        {
            get { return _Subject; }
            set { _Subject = value; }
        }
        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        public Priority Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }
        public TicketType TicketType
        {
            get { return _TicketType; }
            set { _TicketType = value; }
        }
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        /// <summary>
        /// The ticket type's name in the agent's language.
        /// </summary>
        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }
    }
}
