using System;
using System.Data;
using System.IO;

namespace GARTATRO.Widgets
{
    /// <summary>
    /// Loader of the scan status widget (~/Widgets/ScanStatus.aspx): the scan queue of each scanning server,
    /// the room left in the database and whether there are more assets than the licence allows.
    /// </summary>
    public static class ScanStatus
    {
        /// <summary>SQL Server Compact holds at most 4 GB (in MB).</summary>
        const long CompactLimit = 4096;

        public static void Load(object sender, EventArgs e, ref bool Serverdown, ref long Totalsize, ref long Used, ref long Free, ref long Barsize,
            ref string Barcolor, ref DataTable DsScanqueue, ref bool AssetRecommedation, ref bool ShowSizeWarning)
        {
            // Per scanning server: the queued IP range scans (type 1) and the other (computer) scans, in process and waiting.
            DsScanqueue = DB.ExecuteDataset(@"SELECT tsysASServers.Servername AS servername,
                (SELECT COUNT(*) FROM tsysscanqueue WHERE tsysscanqueue.Servername = tsysASServers.Servername AND tsysscanqueue.Type <> 1 AND tsysscanqueue.Inprocess = 1) AS cpuInprocess,
                (SELECT COUNT(*) FROM tsysscanqueue WHERE tsysscanqueue.Servername = tsysASServers.Servername AND tsysscanqueue.Type <> 1 AND tsysscanqueue.Inprocess = 0) AS cpuinqueue,
                (SELECT COUNT(*) FROM tsysscanqueue WHERE tsysscanqueue.Servername = tsysASServers.Servername AND tsysscanqueue.Type = 1 AND tsysscanqueue.Inprocess = 1) AS IPInprocess,
                (SELECT COUNT(*) FROM tsysscanqueue WHERE tsysscanqueue.Servername = tsysASServers.Servername AND tsysscanqueue.Type = 1 AND tsysscanqueue.Inprocess = 0) AS IPInqueue
                FROM tsysASServers ORDER BY tsysASServers.Servername", true);
            Serverdown = true;
            foreach (DataRow row in DsScanqueue.Rows)
                Serverdown = Serverdown && General.ServiceDown(row["servername"].ToString());

            // The database file of the compact engine against its size limit.
            if (!(bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer))
            {
                string file = Path.Combine(((string)AppDomain.CurrentDomain.GetData("DataDirectory")).Replace('\\', Path.DirectorySeparatorChar), "ralvorix.sdf");
                if (File.Exists(file))
                {
                    Totalsize = CompactLimit;
                    Used = Math.Max(1, new FileInfo(file).Length / (1024 * 1024));
                    Free = Totalsize - Used;
                    Barsize = Used * 100 / Totalsize;
                    Barcolor = Barsize > 90 ? "diskred" : "diskblue";
                }
            }

            int assetCount;
            int.TryParse(DB.ExecuteScalar("SELECT COUNT(AssetID) FROM tblAssets WHERE Assettype <> 208").ToString(), out assetCount);
            ShowSizeWarning = User.Current().License.AboveAssetLimit(assetCount);
        }
    }
}
