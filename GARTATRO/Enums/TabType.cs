/*
 * Tab kinds: Ticket is 1, Tickets 0, and the rest negative, from -1 to -4.
 */
namespace GARTATRO.Enums {
    public enum TabType
    {
        Ticket = 1,
        Tickets = 0,
        Calendar = -1,
        Summary = -2,
        KnowledgeBase = -3,
        Dashboard = -4
    }
}
