namespace GARTATRO.Enums {
    /// <summary>
    /// Keys of the ticket summary's built-in ("magic") fields in the same dictionary as the custom
    /// field ids, which are positive, so these are negative.
    /// </summary>
    public enum CMagicUserID
    {
        Owner = -1,
        CC = -2,
        Team = -3,
        Priority = -4,
        State = -5,
        Asset = -6,
        Source = -7,
        Type = -8,
        SLA = -9
    }
}
