/*
 * Single member Sql2008, set explicitly to 10 rather than by position.
 */
namespace GARTATRO.Enums {
    using System.ComponentModel;
    using System.Data.SqlServerCe;

    public enum SqlVersion
    {
        [Description("SQL2008")]
        Sql2008 = 10
    }
}
