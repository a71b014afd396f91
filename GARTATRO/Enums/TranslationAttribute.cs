namespace GARTATRO.Enums {
    /// <summary>
    /// Implicit values run by position from ReplacementID = 0 to BannedCategories = 14.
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
        Active,
        /// <summary>Team: the user names of its members, joined with commas.</summary>
        AgentsUsernameList,
        /// <summary>Team: the ids of the knowledgebase categories it may not see, joined with commas.</summary>
        BannedCategories
    }
}
