/*
 * Period lengths numbered from Daily at 1 through Yearly at 4.
 */
namespace GARTATRO.Enums {
    public enum Period
    {
        Daily = 1,
        Weekly,
        Monthly,
        Yearly
    }
}
