namespace GARTATRO.Enums {
    /// <summary>
    /// The helpdesk keyboard shortcuts by htblshortcuts.keyid, numbered from 1 in the order the
    /// agent master page handles them.
    /// </summary>
    public enum HDShortcuts
    {
        Dashboard = 1,
        OpenTickets = 2,
        Calendar = 3,
        Knowledgebase = 4,
        NewTicket = 5,
        HelpdeskInfo = 6,
        OpenTab = 7,
        CloseTab = 8,
        CloseTicket = 9,
        EditTicketDetails = 10,
        JumpToTicket = 11,
        Save = 12,
        AddFile = 13,
        RemoveFile = 14
    }
}
