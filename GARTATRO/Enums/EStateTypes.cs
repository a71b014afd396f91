namespace GARTATRO.Enums {
    /// <summary>What a ticket state means for the ticket: open, closed (state 1) or suspended (not tracked as work).</summary>
    public enum EStateTypes
    {
        Open,
        Closed,
        Suspended
    }
}
