/*
 * Ticket origins numbered 1 to 6; 0 matches no member.
 */
namespace GARTATRO.Enums {
    public enum TicketSource
    {
        Website = 1,
        Email = 2,
        API = 3,
        Phone = 4,
        InPerson = 5,
        Custom = 6
    }
}
