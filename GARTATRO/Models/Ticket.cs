/*
 * Holds one ticket's id and subject; the constructor sets both through the properties, which just
 * read and write their backing fields.
 */
namespace GARTATRO.Models
{
    /// <summary>
    /// A helpdesk ticket (htblticket) by id and subject.
    /// </summary>
    public class Ticket
    {
        private int _TicketID;
        private string _Subject;

        /// <summary>
        /// Neither value is checked, so a zero id or a null subject is kept as given.
        /// </summary>
        public Ticket(int ticketId, string subject)
        {
            TicketID = ticketId;
            Subject = subject;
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
    }
}
