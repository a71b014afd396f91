using System;
using System.Data;

/// <summary>
/// Database replication overview (~/configuration/DatabaseReplication/Default.aspx)
/// </summary>
namespace GARTATRO.CF
{
    public static class DatabaseReplication
    {
        /// <summary>
        /// The remote databases (tsysRemoteDatabases) with the name of the schedule each replicates on, and
        /// the replication schedules (tsysReplicationSchedules).
        /// </summary>
        public static void Load(ref DataTable RemoteServers, ref DataTable Schedules)
        {
            RemoteServers = DB.ExecuteDataset("SELECT tsysRemoteDatabases.RemoteID, tsysRemoteDatabases.IPDNS AS [IP/DNS], tsysRemoteDatabases.Port AS port, " +
                "tsysRemoteDatabases.Description, tsysReplicationSchedules.ScheduleName, tsysRemoteDatabases.Enabled AS enabled, tsysRemoteDatabases.Lastreplicated " +
                "FROM tsysRemoteDatabases LEFT OUTER JOIN tsysReplicationSchedules ON tsysReplicationSchedules.ScheduleID = tsysRemoteDatabases.ScheduleID " +
                "ORDER BY tsysRemoteDatabases.IPDNS");
            Schedules = DB.ExecuteDataset("SELECT ScheduleID, ScheduleName, Starttime FROM tsysReplicationSchedules ORDER BY ScheduleName");
        }
    }
}
