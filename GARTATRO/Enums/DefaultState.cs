/*
 * Gives four default states explicit values 1 to 4, so default(DefaultState), which is 0, matches
 * no member.
 */
namespace GARTATRO.Enums {
    using System;
    using System.ComponentModel;

    public enum DefaultState
    {
        [Description("Closed")]
        Closed = 1,
        [Description("Open")]
        Open = 2,
        [Description("In Progress")]
        InProgress = 3,
        [Description("Awaiting Reply")]
        AwaitingReply = 4
    }
}
