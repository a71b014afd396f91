namespace GARTATRO.Enums {
    /// <summary>
    /// The fixed fields a saved ticket filter can test (tableidfilters). Any other id is a custom
    /// field id, which is positive, so the fixed fields are negative.
    /// </summary>
    public enum TicketFilterOptions
    {
        Agent = -1,
        Subscriber = -2,
        Team = -3,
        Priority = -4,
        Status = -5,
        Asset = -6,
        Source = -7,
        TicketType = -8
    }
}
