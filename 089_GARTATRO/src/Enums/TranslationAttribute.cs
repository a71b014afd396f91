namespace GARTATRO.Enums {
    /// <summary>
    /// Implicit values run by position from ReplacementID = 0 to Active = 12.
    /// </summary>
    public enum TranslationAttribute
    {
        ReplacementID,
        Color,
        Icon,
        TicketTypes,
        Title,
        Name,
        Email,
        Image,
        UserName,
        UserDomain,
        LabelText,
        UserID,
        Active
    }
}
