using System;

namespace GARTATRO.Models
{
    /// <summary>
    /// One ticket history entry (htblhistory) shown to an agent as a notification until the agent
    /// checks it (htblnotificationschecked). Serialised to JSON for the notification list.
    /// </summary>
    public class Notification
    {
        private int _HistoryID;
        private int _TicketID;
        private string _Subject;
        private int _UserID;
        private string _Name;
        private int _TypeID;
        private DateTime _Date;

        public Notification(int historyId, int ticketId, string subject, int userId, string name, int typeId, DateTime date)
        {
            HistoryID = historyId;
            TicketID = ticketId;
            Subject = subject;
            UserID = userId;
            Name = name;
            TypeID = typeId;
            Date = date;
        }

        public int HistoryID
        {
            get { return _HistoryID; }
            set { _HistoryID = value; }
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
        /// <summary>
        /// The user who made the change.
        /// </summary>
        public int UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        /// <summary>
        /// The name of the user who made the change.
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// The history type (htblhistory.typeid).
        /// </summary>
        public int TypeID
        {
            get { return _TypeID; }
            set { _TypeID = value; }
        }
        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        /// <summary>
        /// 1 for a change the agent has not checked yet; checked changes leave the list, so every
        /// notification in it is new.
        /// </summary>
        public int IsNew
        {
            get { return 1; }
        }
    }
}
