using System;
using System.Data;
using GARTATRO;

/// <summary>
/// The database server page's loading, lost with its code: the schema version and asset count for both engines,
/// and for SQL Server the server name, version, space and log setting that the markup reads.
/// </summary>
public partial class Configuration_DatabaseServer_Default
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        Schemaversion = DB.ExecuteScalar("SELECT schemaversion FROM tsysconfig").ToString();
        TotalAssets = DB.ExecuteScalar("SELECT COUNT(AssetID) FROM tblAssets").ToString();
        if ((bool)Application["IsSqlServer"])
        {
            Dsname = DB.ExecuteDataset("SELECT @@SERVERNAME AS name");
            Dssql = DB.ExecuteDataset("SELECT @@VERSION AS theversion");
            Dsspace = DB.ExecuteDataset("EXEC sp_spaceused");
            ShrinkLog = Convert.ToBoolean(DB.ExecuteScalar("SELECT ShrinkLog FROM tsysconfig"));
        }
    }
}
