using System;
using System.Data;

/// <summary>
/// Deployment helpers asked by the asset pages
/// </summary>
namespace GARTATRO.CF
{
    public static class DeploymentActions
    {
        /// <summary>
        /// True when the default package share (the row of tsysPackageShares with LocationID 0, which
        /// serves every IP location without a share of its own) holds a path. asset.master prints the
        /// answer into its script: without a share, deploying shows a warning linking to the
        /// package share page instead of opening the deployment dialog.
        /// </summary>
        public static bool IsShareFilledIn()
        {
            object share = DB.ExecuteScalar("SELECT Share FROM tsysPackageShares WHERE LocationID = 0", true);
            return share != null && share != DBNull.Value && share.ToString().Trim() != "";
        }

        /// <summary>
        /// ~/deployment/ScheduleActions.aspx?action=loadSchedules: the deployment schedules with the
        /// package each one deploys, by name.
        /// </summary>
        public static DataTable LoadSchedules()
        {
            return DB.ExecuteDataset("SELECT tsysPackageSchedules.ScheduleID, tsysPackageSchedules.ScheduleName, tsysPackages.PackageName, " +
                "tsysPackageSchedules.ScheduleType, tsysPackageSchedules.StartDate, tsysPackageSchedules.Enabled FROM tsysPackageSchedules " +
                "LEFT OUTER JOIN tsysPackages ON tsysPackages.PackageID = tsysPackageSchedules.PackageID ORDER BY tsysPackageSchedules.ScheduleName");
        }

        /// <summary>
        /// ?action=loadConfigServers: the scanning servers that run the deployments, with how many
        /// deployments each runs at once.
        /// </summary>
        public static DataTable LoadConfigServers()
        {
            return DB.ExecuteDataset("SELECT Servername, version, MaxDeployments, Servicelastpolled FROM tsysASServers ORDER BY Servername");
        }
    }
}
