/*
 * Names kinds of event history entry, each with a readable Description such as Event created.
 * Values run implicitly from Reminder at 0 to AlteredTitle at 12. Adding a member anywhere but the
 * end renumbers every later one, and naming moves from the DateAltered pattern to the
 * Altered-first pattern.
 */
namespace GARTATRO.Enums {
    using System.ComponentModel;
    using System.Linq;

    public enum EventInfoType
    {
        [Description("Reminder")]
        Reminder,
        [Description("Event created")]
        Created,
        [Description("Added to event")]
        AddedToEvent,
        [Description("Date altered")]
        DateAltered,
        [Description("Removed from event")]
        RemovedFromEvent,
        [Description("Event deleted")]
        Deleted,
        [Description("Description altered")]
        AlteredDescription,
        [Description("Reminder altered")]
        AlteredReminder,
        [Description("Event type altered")]
        AlteredType,
        [Description("Altered agent access")]
        AlteredAccess,
        [Description("Altered agents linked to event")]
        AlteredAgents,
        [Description("Altered teams linked to event")]
        AlteredTeams,
        [Description("Title altered")]
        AlteredTitle
    }
}
