using System;
using System.Data;
using System.Web;

namespace GARTATRO.CF
{
    /// <summary>
    /// Loader of the deployments tab ~/AssetDeployments.aspx?AssetID: the package deployments run on the asset
    /// (tsysPackageLogs), newest first, with the package's name, whether it succeeded, who ran it, the step it
    /// stopped at with its error, and the scanning server that ran it.
    /// </summary>
    public static class AssetDeployments
    {
        public static void Load(ref DataTable Deployments)
        {
            Deployments = DB.ExecuteDataset(@"SELECT tsysPackageLogs.PackageID, tsysPackages.PackageName, tsysPackageLogs.Date AS Added, tsysPackageLogs.Success,
                tsysPackageLogs.Executor, tsysPackageLogs.Errormessage, tsysPackageLogs.LastStep, tsysPackageLogs.Errorcode, tsysPackageLogs.ServerName, tsysPackageLogs.Version
                FROM tsysPackageLogs LEFT OUTER JOIN tsysPackages ON tsysPackages.PackageID = tsysPackageLogs.PackageID
                WHERE tsysPackageLogs.AssetID = @assetid ORDER BY tsysPackageLogs.Date DESC", DB.NewDBParameter("@assetid", HttpContext.Current.Request["AssetID"]));
        }
    }
}
