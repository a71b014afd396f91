/*
 * Loads everything a credentials page needs in one call, filling the caller's ref tables and
 * lists. Stored credentials whose key hash does not match the application's current encryption
 * hash are flagged, row by row and in an overall flag. Domain and IP lists are added to with
 * distinct values. A final union query gathers every credential mapping (IP address, IP range,
 * Windows computer, workgroup or domain) into one sorted table for display.
 */
using GARTATRO.Controllers;
using GARTATRO.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.NetworkInformation;
using System.Web;

namespace GARTATRO.CF
{
    public static class Credentials
    {
        /// <summary>
        /// Every DataTable parameter is replaced outright. Domains and UniqueIps are only appended
        /// to, and hasherror is only ever set to true, so the caller's starting values carry
        /// through.
        /// </summary>
        public static void Load(ref DataTable credentials, ref DataTable globalcredentials, ref DataTable domaincredentials, ref DataTable uniqueipcredentials, ref DataTable uniquewindowscredentials, ref List<string> Domains, ref List<string> UniqueIps, ref DataTable tsysIPRangeCredentials, ref DataTable credentialMappings, ref Boolean hasherror)
        {
            // Non-global credentials only (GlobalKey = 0), ordered by a computed rank and then by
            // name. For example, Credtype 2 ranks 1 and sorts first, while Credtype 1 ranks 5 and
            // sorts last.
            credentials = DB.ExecuteDataset("SELECT CredID, Credname, Username, Credtype, Blank, KeyHash, Flags, CASE WHEN Password IS NULL OR Password = '' THEN 0 ELSE 1 END AS checkhash, \r\n                                            CASE Credtype WHEN 1 THEN 5 WHEN 2 THEN 1 WHEN 3 THEN 3 WHEN 4 THEN 4 WHEN 5 THEN 2 END AS sorting\r\n                                            FROM tsysCredentials WHERE GlobalKey = 0 ORDER BY sorting, Credname");

            foreach (DataRow rw in credentials.Rows)
            {
                // checkhash ends as "1" only when a password is stored and its KeyHash differs
                // from the current encryption hash; every other row is reset to "0".
                if (rw["checkhash"].ToString() != "0")
                {
                    if (rw["KeyHash"].ToString() != ((CredentialEncryption)HttpContext.Current.Application["CredentialEncryption"]).credentialEncryptionHash.ToString())
                    {
                        rw["checkhash"] = "1";
                        hasherror = true;
                    }
                    else { rw["checkhash"] = "0"; }
                }
                else { rw["checkhash"] = "0"; }
            }
            // Global credentials (GlobalKey = 1) get the same hash check, and this query also
            // returns their secret columns.
            globalcredentials = DB.ExecuteDataset("Select Credname, Username, Password, Credtype, Flags, Password2, SSHKey, KeyHash, CASE WHEN Password IS NULL OR Password = '' THEN 0 ELSE 1 END AS checkhash FROM TsysCredentials Where GlobalKey = 1 ORDER BY Credtype");
            foreach (DataRow rw in globalcredentials.Rows)
            {
                if (rw["checkhash"].ToString() != "0")
                {
                    if (rw["KeyHash"].ToString() != ((CredentialEncryption)HttpContext.Current.Application["CredentialEncryption"]).credentialEncryptionHash.ToString())
                    {
                        rw["checkhash"] = "1";
                        hasherror = true;
                    }
                    else { rw["checkhash"] = "0"; }
                }
                else { rw["checkhash"] = "0"; }
            }
            // Each domain mapping is joined to its credential, so mappings whose CredID has no
            // credential row are dropped.
            domaincredentials = DB.ExecuteDataset("SELECT  tsysDomainCredentials.CredID,Credname,Username,Credtype,Priority, IsWorkgroup, DomainName FROM tsysDomainCredentials JOIN  tsysCredentials ON tsysDomainCredentials.CredID = tsysCredentials.CredID");
            uniqueipcredentials = DB.ExecuteDataset("SELECT     tsysUniqueIPCredentials.IPAddress, tsysUniqueIPCredentials.CredID, tsysUniqueIPCredentials.Priority, tsysCredentials.Credname, tsysCredentials.Username, tsysCredentials.Credtype, tsysCredentials.Blank FROM         tsysUniqueIPCredentials INNER JOIN tsysCredentials ON tsysUniqueIPCredentials.CredID = tsysCredentials.CredID");
            uniquewindowscredentials = DB.ExecuteDataset("SELECT     tsysUniqueWindowsCredentials.AssetUnique, tsysUniqueWindowsCredentials.CredID,  tsysCredentials.Credname, tsysCredentials.Username, tsysCredentials.Credtype, tsysCredentials.Blank FROM         tsysUniqueWindowsCredentials INNER JOIN tsysCredentials ON tsysUniqueWindowsCredentials.CredID = tsysCredentials.CredID");
            tsysIPRangeCredentials = DB.ExecuteDataset("select * from tsysIPRangeCredentials");

            // Collects each DomainName once, skipping values already in the list, including ones
            // the caller put there.
            foreach (DataRow rw in domaincredentials.Rows)
            {
                var Domain = rw["DomainName"].ToString();
                if (!Domains.Contains(Domain))
                {
                    Domains.Add(Domain);
                }
            }
            // Collects each mapped IP address once in the same way.
            foreach (DataRow rw in uniqueipcredentials.Rows)
            {
                var IP = rw["IpAddress"].ToString();
                if (!UniqueIps.Contains(IP))
                {
                    UniqueIps.Add(IP);
                }
            }

            // The scan server list is only used to decide whether IP range mappings also show
            // their server name, which happens when more than one server exists.
            var scanServers = DB.GetDataFromCache(false, 30, "web60scanServers", "SELECT * FROM tsysASServers ORDER BY Servername");
            credentialMappings = DB.ExecuteDataset("SELECT * FROM (\r\n                        SELECT icon, type, mapping, CredID, Credname, itemID, Credtype, Priority, firstorder\r\n                        FROM (\t\r\n\t\t                    SELECT TOP 100000 'network.png' AS icon, 'IP Address' AS type, tsysUniqueIPCredentials.IPAddress AS mapping, tsysCredentials.CredID, \r\n                                                    tsysCredentials.Credname, tsysUniqueIPCredentials.IPAddress AS itemID, tsysCredentials.Credtype, tsysUniqueIPCredentials.Priority,\r\n                                                    CAST(SUBSTRING(tsysUniqueIPCredentials.IPAddress, 1, CHARINDEX('.', tsysUniqueIPCredentials.IPAddress) - 1) AS INT) \r\n                                                    + CAST(SUBSTRING(tsysUniqueIPCredentials.IPAddress, CHARINDEX('.', tsysUniqueIPCredentials.IPAddress) + 1, CHARINDEX('.', \r\n                                                    SUBSTRING(tsysUniqueIPCredentials.IPAddress, CHARINDEX('.', tsysUniqueIPCredentials.IPAddress) + 1, LEN(tsysUniqueIPCredentials.IPAddress))) - 1) \r\n                                                    AS INT) AS firstorder\r\n\t\t                    FROM tsysUniqueIPCredentials \r\n\t\t                    JOIN tsysCredentials ON tsysUniqueIPCredentials.CredID = tsysCredentials.CredID\r\n\t\t                    WHERE tsysUniqueIPCredentials.IPAddress != '' AND tsysUniqueIPCredentials.IPAddress IS NOT NULL\r\n                            UNION ALL\r\n                            SELECT TOP 100000 'network.gif' AS icon, 'IP Range' AS type, tsysIPScanRanges.Ipstart + ' - ' + tsysIPScanRanges.Ipend" + (scanServers.Rows.Count > 1 ? " + ' (' + tsysIPScanRanges.Servername + ')'" : "") + " AS mapping, \r\n                                                    CASE WHEN tsysIPRangeCredentials.CredID IS NULL THEN 0 ELSE tsysIPRangeCredentials.CredID END AS CredID, tsysCredentials_1.Credname, \r\n                                                    CONVERT(nvarchar, tsysIPScanRanges.IprangeID) AS itemID, tsysCredentials_1.Credtype, tsysIPRangeCredentials.Priority,CAST(" + ((bool)CacheController.GetFromCache(CacheItem.IsSqlServer) ? "CASE WHEN ISNUMERIC(LTRIM(RTRIM(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1)))) = 1 THEN LTRIM(RTRIM(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1))) ELSE '0' END" : "LTRIM(RTRIM(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1)))") + " AS INT) AS firstorder FROM tsysIPScanRanges \r\n\t\t                    LEFT JOIN tsysIPRangeCredentials ON tsysIPRangeCredentials.IPrangeID = tsysIPScanRanges.IprangeID \r\n\t\t                    LEFT JOIN tsysCredentials AS tsysCredentials_1 ON tsysCredentials_1.CredID = tsysIPRangeCredentials.CredID\r\n\t\t                    WHERE tsysIPScanRanges.Ipstart != '' AND tsysIPScanRanges.Ipstart IS NOT NULL AND tsysIPScanRanges.Ipend != '' AND tsysIPScanRanges.Ipend IS NOT NULL\r\n\t\t                    UNION ALL\r\n\t\t                    SELECT TOP 100000 'evsuccess.png' AS icon, 'Windows Computer' AS type, tsysUniqueWindowsCredentials.AssetUnique AS mapping, tsysCredentials_3.CredID, \r\n                                                    tsysCredentials_3.Credname, tsysUniqueWindowsCredentials.AssetUnique AS itemID, tsysCredentials_3.Credtype, 0 AS Priority, '' AS firstorder\r\n                            FROM tsysUniqueWindowsCredentials \r\n\t\t                    JOIN tsysCredentials AS tsysCredentials_3 ON tsysUniqueWindowsCredentials.CredID = tsysCredentials_3.CredID      \r\n                            UNION ALL\r\n                            SELECT TOP 100000 'domain.gif' AS icon, 'Workgroup or Domain' AS type, tsysDomainCredentials.DomainName AS mapping, tsysDomainCredentials.CredID, \r\n                                                    tsysCredentials_2.Credname, tsysDomainCredentials.DomainName AS itemID, tsysCredentials_2.Credtype, tsysDomainCredentials.Priority, '' AS firstorder\r\n                            FROM tsysDomainCredentials \r\n\t\t                    JOIN tsysCredentials AS tsysCredentials_2 ON tsysDomainCredentials.CredID = tsysCredentials_2.CredID\r\n                        ) AS X\r\n                    ) results ORDER BY type,firstorder,mapping,Priority");
        }
    }
}
