using System;
using System.Data;
using System.Web;

namespace GARTATRO.WS
{
    /// <summary>
    /// Loader of the software tab ~/softcomp.aspx?AssetID of a Windows asset: the software a scan found (with its
    /// publisher and approval), the product keys (tblSerialnumber) and the SQL servers installed on it. The scan writes
    /// no antivirus products nor Windows features into this database: those tables stay empty.
    /// </summary>
    public class Softcomp
    {
        public static void Load(ref DataTable DsSoftware, ref DataTable DsSerials, ref DataTable DsAntivirus, ref DataTable DsAntivirusSoftware, ref DataTable DsFeatures, ref DataTable DsSqlServer)
        {
            object assetid = HttpContext.Current.Request["AssetID"];
            DsSoftware = DB.ExecuteDataset(@"SELECT tblSoftwareUni.SoftID, tblSoftwareUni.softwareName, tblSoftware.softwareVersion, tblSoftwareUni.SoftwarePublisher,
                tblSoftwareUni.Approved, tblSoftware.Installdate FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID
                WHERE tblSoftware.AssetID = @assetid ORDER BY tblSoftwareUni.softwareName", DB.NewDBParameter("@assetid", assetid));
            DsSerials = DB.ExecuteDataset("SELECT Product, ProductKey, ProductID FROM tblSerialnumber WHERE AssetID = @assetid ORDER BY Product", DB.NewDBParameter("@assetid", assetid));
            DsSqlServer = DB.ExecuteDataset("SELECT displayVersion, skuName, serviceName FROM tblSqlServers WHERE AssetID = @assetid ORDER BY serviceName", DB.NewDBParameter("@assetid", assetid));
            DsAntivirus = new DataTable();
            DsAntivirusSoftware = new DataTable();
            DsFeatures = new DataTable();
        }
    }
}
