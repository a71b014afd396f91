/*
 * Names reply kinds with explicit values 0 to 14. Description texts record who receives each
 * reply, and the U and A suffixes pair the sent-to-user and sent-to-agent forms. For example,
 * StateChangedU 9 goes to the user and StateChangedA 10 to the agent. UpdateU, UpdateA and
 * StateChanged share the Description Undefined with member 0.
 */
namespace GARTATRO.Enums {
    using System.ComponentModel;

    public enum ReplyType
    {
        [Description("Undefined")]
        Undefined = 0,
        [Description("Ticket creation (Sent to user)")]
        Creation = 1,
        [Description("Agent assigned (sent to user)")]
        AgentAssignedU = 2,
        [Description("Agent assigned / subscribed (sent to agent)")]
        AgentAssignedA = 3,
        [Description("Undefined")]
        UpdateU = 4,
        [Description("Undefined")]
        UpdateA = 5,
        [Description("Undefined")]
        StateChanged = 6,
        [Description("Ticket creation (sent to all agents of team, if unassigned)")]
        CreationSendToTeam = 7,
        [Description("Team change (sent to all agents of team, if unassigned)")]
        TeamChanged = 8,
        [Description("State change (sent to user)")]
        StateChangedU = 9,
        [Description("State change (sent to agent)")]
        StateChangedA = 10,
        [Description("Agent update (sent to user)")]
        AgentUpdateU = 11,
        [Description("Agent update (sent to agent)")]
        AgentUpdateA = 12,
        [Description("User update (sent to user)")]
        UserUpdateU = 13,
        [Description("User update (sent to agent)")]
        UserUpdateA = 14
    }
}
