namespace GARTATRO.Enums {
    /// <summary>
    /// htblticketsfilter.comparator of a custom field condition. 6 ("has a value") is tested as a
    /// plain number by its caller and has no member.
    /// </summary>
    public enum TicketFilterComparators
    {
        EqualTo = 1,
        DifferentFrom = 2,
        Contains = 3,
        After = 4,
        Before = 5
    }
}
