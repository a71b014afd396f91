/*
 * Condition kinds with explicit values 1 to 4; 0 matches none.
 */
namespace GARTATRO.Enums {
    public enum DeploymentConditionType
    {
        File = 1,
        Registry = 2,
        OSArchitecture = 3,
        OS = 4
    }
}
