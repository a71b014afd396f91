/*
 * Reads, for one scanning server, everything the server overview pages show, and hands each result
 * back through the ref parameters. The server comes from the request's Server value, or else the
 * first server by name. Every per-server query then filters on that name through its own @server
 * parameter. The server list, the details of all servers and the event-ignore list are read
 * without a server filter, and the licensed-asset count is taken last, over all assets.
 */
using System;
using System.Data;
using System.Web;

namespace GARTATRO.CF
{
    /// <summary>
    /// Loads the scanning server overview (~/Scanning/ScanningMethods/Default.aspx and ScanServer.aspx): the
    /// servers, the chosen server's settings, its exclusions, filters and preferred domain controllers.
    /// </summary>
    public static class ScanningMethods
    {
        public static void Load(ref string scanserver, ref DataTable serverDetails, ref DataTable ouFilter, ref DataTable siteFilter, ref DataTable ipExclude, ref DataTable donotscan, ref DataTable excludeDomain, ref DataTable servers, ref DataTable reportScan, ref DataTable excludeType, ref DataTable eventIgnore, ref int licensedAssets, ref DataTable domainControllers)
        {
            HttpContext context = HttpContext.Current;

            servers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            // serverDetails holds the rows of every server in the same order as servers, not only
            // the row of the chosen one.
            serverDetails = DB.ExecuteDataset("SELECT * FROM tsysASServers ORDER BY Servername");
            // Request["Server"] looks in the query string, form, cookies and server variables, in
            // that order.
            scanserver = context.Request["Server"];
            // With no Server value, the first server by name is used, as on the scanning targets page.
            if (scanserver == null && servers.Rows.Count > 0)
                scanserver = servers.Rows[0]["Servername"].ToString();

            // scanserver is still null here when no Server value was sent and no server exists.
            // Each query below builds its own parameter from it; only the OU query uses this
            // variable.
            IDbDataParameter server = DB.NewDBParameter("@server", scanserver);
            ouFilter = DB.ExecuteDataset("SELECT * FROM tsysASOU WHERE Servername=@server ORDER BY OU", server);
            siteFilter = DB.ExecuteDataset("SELECT * FROM tsysASSites WHERE Servername=@server ORDER BY Sitename", DB.NewDBParameter("@server", scanserver));
            ipExclude = DB.ExecuteDataset("SELECT IPaddress, Comment FROM tsysIPExclude WHERE Servername=@server ORDER BY IPaddress", DB.NewDBParameter("@server", scanserver));
            donotscan = DB.ExecuteDataset("SELECT AssetName, Comment FROM TsysDonotscan WHERE ServerName=@server ORDER BY AssetName", DB.NewDBParameter("@server", scanserver));
            excludeDomain = DB.ExecuteDataset("SELECT DomainName, Comment FROM tsysDomainExclude WHERE ServerName=@server ORDER BY DomainName", DB.NewDBParameter("@server", scanserver));
            // Only entries of Type 3 are read. The inner join on Reportquery drops any entry whose
            // Report matches no tsysreports row, and it supplies the title used for sorting.
            reportScan = DB.ExecuteDataset("SELECT tsysAssetGroupScan.AssetGroupScanID, tsysAssetGroupScan.Report, tsysreports.Reporttitle, tsysAssetGroupScan.Enabled FROM tsysAssetGroupScan INNER JOIN tsysreports ON tsysAssetGroupScan.Report = tsysreports.Reportquery WHERE tsysAssetGroupScan.Type = 3 AND tsysAssetGroupScan.Servername=@server ORDER BY tsysreports.Reporttitle", DB.NewDBParameter("@server", scanserver));
            excludeType = DB.ExecuteDataset("SELECT tsysAssetTypeExclude.AssetType, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon16, tsysAssetTypeExclude.Comment FROM tsysAssetTypeExclude INNER JOIN tsysAssetTypes ON tsysAssetTypeExclude.AssetType = tsysAssetTypes.AssetType WHERE tsysAssetTypeExclude.ServerName=@server ORDER BY tsysAssetTypes.AssetTypename", DB.NewDBParameter("@server", scanserver));
            // Event-ignore rules are not filtered by @server, so every server gets the same list.
            eventIgnore = DB.ExecuteDataset("SELECT * FROM tsyseventignore ORDER BY Sourcename");
            domainControllers = DB.ExecuteDataset("SELECT * FROM tsysDomainControllers WHERE ServerName=@server ORDER BY DomainNetbios", DB.NewDBParameter("@server", scanserver));
            // The assets that count against the licence, as the asset list counts them (locations do not count).
            int.TryParse(DB.ExecuteScalar("SELECT COUNT(AssetID) FROM tblAssets WHERE Assettype <> 208").ToString(), out licensedAssets);
        }
    }
}
