namespace GARTATRO.Enums {
    /// <summary>
    /// htblhistory.typeid: what one line of a ticket's history records. The values marked "read"
    /// are the ones the history list (WS/HelpdeskActions.ActivityAndHistory.cs), the index thread and the state
    /// queries test as numbers; the others are written only and take numbers no code uses.
    /// </summary>
    public enum HistoryType
    {
        /// <summary>read: state name from ticketstateid</summary>
        TicketStateChanged = 1,
        /// <summary>read: type name from tickettypeid</summary>
        TicketTypeChanged = 2,
        /// <summary>read: team name from teamid</summary>
        TeamChanged = 4,
        /// <summary>read: agent name from agentid2</summary>
        TicketAssigned = 5,
        /// <summary>read: asset name from assetid</summary>
        AssetAdded = 7,
        /// <summary>read: note id (public note; 12 is the internal one)</summary>
        TextNoteAdded = 11,
        /// <summary>read: first row of a ticket, with its state and note</summary>
        TicketCreated = 13,
        /// <summary>read: asset name from assetid</summary>
        AssetRemoved = 14,
        /// <summary>read: custom field name and new value (17 removed, 18 changed)</summary>
        AddCustomField = 16,
        /// <summary>read: the index thread drops the ticket</summary>
        Spam = 20,
        /// <summary>read: the index thread adds the ticket again</summary>
        FalseAlert = 21,
        NoteChange = 22,
        /// <summary>read: event title from the event id in action</summary>
        CalendarEventCreated = 23,
        /// <summary>read: user name from userid3</summary>
        AssignUser = 25,
        SlaChanged = 26,
        /// <summary>read: subscriber added (33 changed, 34 removed)</summary>
        AddSubscriber = 32,
        /// <summary>read: agent name from agentid</summary>
        AgentClockedOut = 35,
        UserRelationAdded = 46,
        UserRelationRemoved = 47,
        NoteWorkedOn = 48,
        NoteWorkedOnRemoved = 49,
        CalendarEventAltered = 51,
        CalendarEventDeleted = 52,
        CalendarEventUnlinked = 53,
        TicketScheduleUpdated = 54,
        TicketDescChange = 55
    }
}
