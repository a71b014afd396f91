using System.Data;

namespace GARTATRO.CF
{
    /// <summary>
    /// ~/configuration/UpdateConfig.aspx: what an update of the installation has to take into account, the
    /// scanning servers with their versions (each is updated on its own), whether there is more than one, and
    /// whether custom reports exist (reports a user made, tsysreports.CreatedBy).
    /// </summary>
    public static class UpdateConfig
    {
        public static void Load(ref DataTable scanservers, ref bool multipleServers, ref bool customReports)
        {
            scanservers = DB.ExecuteDataset("SELECT Servername, version FROM tsysASServers ORDER BY Servername");
            multipleServers = scanservers.Rows.Count > 1;
            customReports = System.Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(Reportquery) FROM tsysreports WHERE CreatedBy IS NOT NULL AND CreatedBy <> ''")) > 0;
        }
    }
}
