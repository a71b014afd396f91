/*
 * Filter categories, implicitly numbered from State at 0 to ShownCustomField at 8.
 */
namespace GARTATRO.Enums {
    using System;

    public enum FilterType
    {
        State,
        Type,
        Priority,
        Team,
        Source,
        Client,
        Agent,
        CustomField,
        ShownCustomField
    }
}
