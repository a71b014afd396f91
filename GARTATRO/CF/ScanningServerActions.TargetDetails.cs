/*
 * Backs the scanning-target admin actions, reading every input from the current HTTP request and
 * working on target rows that are keyed mostly by scan server name across several tables. A
 * numeric type code picks the table, and the codes mean the same in the loader, the save
 * dispatcher and the scan-now action: 1 domains, 2 workgroups, 3 IP ranges, 4 to 6
 * tsysAssetGroupScan, 7 and 8 tsysAdsischedule, 9 tsysUserSchedule, 10 and 11 tsyslogschedule. The
 * enable toggle picks its table by display name instead. Each write is followed by
 * UpdateController.Update with the item or items for the tables it touched, and the save and
 * toggle actions also add a ConfigLog entry.
 */
namespace GARTATRO.CF
{
    using System;
using System.Data;
using System.Web;
using System.Web.UI;
using GARTATRO.Enums;

    public static partial class ScanningServerActions
    {
        /// <summary>
        /// Fills the lookup tables and the row for one target through its ref parameters, so the
        /// caller's variables are replaced rather than merged. The asset group, asset type and
        /// report lists are loaded for every request. targetRow is set for type codes 1 to 11. The
        /// OU and site tables are set only for type 1. Any other code returns with those variables
        /// left as the caller passed them.
        /// </summary>
        private static void LoadTargetDetails(ref DataTable assetTypes, ref DataTable assetGroups, ref DataTable reports, ref DataRow targetRow, ref DataTable organizationalUnits, ref DataTable sites)
        {
            HttpContext context = HttpContext.Current;
            // The lookups for types 1 to 3 use this value, while types 4 to 8 and 10 to 11 read
            // the "Servername" key directly, and type 9 filters by ScheduleID alone.
            string serverName = context.Request["servername"];
            assetGroups = DB.ExecuteDataset("SELECT AssetGroupID, AssetGroup FROM tblAssetGroups", new IDbDataParameter[0]);
            assetTypes = DB.ExecuteDataset("SELECT AssetType, AssetTypename FROM tsysAssetTypes", new IDbDataParameter[0]);
            // The cast to bool requires the application to have stored this flag before the first
            // call, because a missing entry cannot be unboxed. The two branches gather the same
            // report list, each from the schema source that its database provides.
            if ((bool) HttpContext.Current.Application["IsSqlServer"])
            {
                // Lists only reports whose query names a view with a column whose name contains
                // AssetID. The COLLATE clauses let the view name and the report query text be
                // compared even when their collations differ.
                reports = DB.ExecuteDataset("SELECT r.Reporttitle AS ReportName, r.Reportquery FROM tsysreports r \r\n                                                JOIN sysobjects v ON v.name COLLATE DATABASE_DEFAULT = r.Reportquery COLLATE DATABASE_DEFAULT\r\n                                                JOIN syscolumns c ON c.id = v.id \r\n                                                WHERE c.name LIKE '%AssetID%' AND v.type='v' \r\n                                                ORDER BY r.Reporttitle", new IDbDataParameter[] { DB.NewDBParameter("@servername", serverName) });
            }
            else
            {
                // Uses the stored object definition text in tsysDBobjects instead, and keeps a
                // report when its query text mentions AssetID anywhere.
                reports = DB.ExecuteDataset("SELECT r.Reporttitle AS ReportName, r.Reportquery FROM tsysreports AS r \r\n                                            INNER JOIN tsysDBobjects AS o ON r.Reportquery = o.DBobjName \r\n                                            WHERE o.Query LIKE '%AssetID%'\r\n                                            ORDER BY r.Reporttitle", new IDbDataParameter[] { DB.NewDBParameter("@servername", serverName) });
            }
            // ToString on a missing "type" parameter fails before any case is tried, so callers
            // must always send it.
            switch (context.Request["type"].ToString())
            {
                case "1":
                {
                    // UniqueInfo for a domain holds the domain name and the NetBIOS name joined by
                    // "|||". For example, "corp.local|||CORP" splits into "corp.local" and "CORP".
                    // Without the separator, index 1 is out of range.
                    string[] domainParts = context.Request["UniqueInfo"].Split(new string[] { "|||" }, StringSplitOptions.None);
                    string domainName = domainParts[0];
                    string[] netbiosParts = context.Request["UniqueInfo"].Split(new string[] { "|||" }, StringSplitOptions.None);
                    string netbiosName = netbiosParts[1];
                    // Rows[0] fails when no row matches, so the domain must already exist for this
                    // server. Only the first row is used if several match.
                    targetRow = DB.ExecuteDataset("SELECT * FROM tsysASDomains WHERE Servername=@p1 AND Domainname=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", context.Request["UniqueInfo"].Split(new string[] { "|||" }, StringSplitOptions.None)[0]) }).Rows[0];
                    // Builds an LDAP-style LIKE pattern from the first two dot-separated labels of
                    // the domain name. "corp.local" becomes "%dc=corp,dc=local%", and "a.b.c"
                    // becomes "%dc=a,dc=b%". A single-label name has no index 1 and throws here.
                    string[] patternParts = new string[5];
                    patternParts[0] = "%dc=";
                    char[] separator = new char[] { '.' };
                    patternParts[1] = domainName.Split(separator)[0];
                    patternParts[2] = ",dc=";
                    char[] separator2 = new char[] { '.' };
                    patternParts[3] = domainName.Split(separator2)[1];
                    patternParts[4] = "%";
                    string ouPattern = string.Concat(patternParts);
                    organizationalUnits = DB.ExecuteDataset("SELECT * FROM tsysASOU WHERE OU like @p1 AND Servername=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", ouPattern), DB.NewDBParameter("@p2", serverName) });
                    // Sites are matched on the NetBIOS half of UniqueInfo, not on the DNS domain
                    // name.
                    sites = DB.ExecuteDataset("SELECT * FROM tsysASSites WHERE NetbiosName=@p1 AND Servername=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", netbiosName), DB.NewDBParameter("@p2", serverName) });
                    return;
                }
                case "2":
                    targetRow = DB.ExecuteDataset("SELECT * FROM tsysASWorkgroups WHERE Servername=@p1 AND Workgroup=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", context.Request["UniqueInfo"]) }).Rows[0];
                    return;

                case "3":
                {
                    string[] ipRange = context.Request["UniqueInfo"].Split(new char[] { '-' });
                    targetRow = DB.ExecuteDataset("SELECT * FROM tsysIPScanRanges WHERE Servername=@p1 AND Ipstart=@p2 AND Ipend=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", ipRange[0]), DB.NewDBParameter("@p3", ipRange[1]) }).Rows[0];
                    return;
                }
                case "4":
                    // Asset group, asset type and report targets (codes 4, 5 and 6) all share
                    // tsysAssetGroupScan. They are told apart only by the AssetGroupScanID that
                    // comes in UniqueInfo.
                    targetRow = DB.ExecuteDataset("SELECT * FROM tsysAssetGroupScan WHERE AssetGroupScanID=@p1 AND Servername=@p2 ", new IDbDataParameter[] { DB.NewDBParameter("@p1", context.Request["UniqueInfo"]), DB.NewDBParameter("@p2", context.Request["Servername"]) }).Rows[0];
                    return;

                case "5":
                    targetRow = DB.ExecuteDataset("SELECT * FROM tsysAssetGroupScan WHERE AssetGroupScanID=@p1 AND Servername=@p2 ", new IDbDataParameter[] { DB.NewDBParameter("@p1", context.Request["UniqueInfo"]), DB.NewDBParameter("@p2", context.Request["Servername"]) }).Rows[0];
                    return;

                case "6":
                    targetRow = DB.ExecuteDataset("SELECT * FROM tsysAssetGroupScan WHERE AssetGroupScanID=@p1 AND Servername=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", context.Request["UniqueInfo"]), DB.NewDBParameter("@p2", context.Request["Servername"]) }).Rows[0];
                    return;

                case "7":
                    // The parameters are listed in the order @p2, @p1, but they are passed by
                    // name, so the order in the array does not change which value each placeholder
                    // gets.
                    targetRow = DB.ExecuteDataset("SELECT * FROM tsysAdsischedule WHERE Servername = @p1 AND ScheduleID = @p2 ", new IDbDataParameter[] { DB.NewDBParameter("@p2", context.Request["UniqueInfo"]), DB.NewDBParameter("@p1", context.Request["Servername"]) }).Rows[0];
                    return;

                case "8":
                    targetRow = DB.ExecuteDataset("SELECT * FROM tsysAdsischedule WHERE Servername = @p1 AND ScheduleID = @p2 ", new IDbDataParameter[] { DB.NewDBParameter("@p2", context.Request["UniqueInfo"]), DB.NewDBParameter("@p1", context.Request["Servername"]) }).Rows[0];
                    return;

                case "9":
                    // Schedule IDs in tsysUserSchedule are looked up without a server filter, so
                    // the first matching row is returned whatever the server.
                    targetRow = DB.ExecuteDataset("SELECT * FROM tsysUserSchedule WHERE ScheduleID = @id", new IDbDataParameter[] { DB.NewDBParameter("@id", context.Request["UniqueInfo"]) }).Rows[0];
                    return;

                case "10":
                    targetRow = DB.ExecuteDataset("SELECT * FROM tsyslogschedule WHERE Servername = @p1 AND ScheduleID = @p2", new IDbDataParameter[] { DB.NewDBParameter("@p2", context.Request["UniqueInfo"]), DB.NewDBParameter("@p1", context.Request["Servername"]) }).Rows[0];
                    return;

                case "11":
                    targetRow = DB.ExecuteDataset("SELECT * FROM tsyslogschedule WHERE Servername = @p1 AND ScheduleID = @p2", new IDbDataParameter[] { DB.NewDBParameter("@p2", context.Request["UniqueInfo"]), DB.NewDBParameter("@p1", context.Request["Servername"]) }).Rows[0];
                    return;
            }
        }

        /// <summary>
        /// Sends the request to the update helper for the target kind in "ScanningTarget" and
        /// writes the helper's JsReturnObject to the response as JSON. The log entry is written
        /// only after the helper returns, so a helper that throws leaves no log record. An
        /// unrecognised code writes the JSON of an empty result and logs nothing.
        /// </summary>
        private static void SaveScanningTarget()
        {
            // The response goes out through the page that handles the request, so this method only
            // works while a Page is the current handler.
            Page handler = (Page) HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject result = new GARTATRO.WS.Exclude.JsReturnObject();
            switch (context.Request["ScanningTarget"])
            {
                case "1":
                    result = UpdateDomainTarget(context);
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Scanning target' of type 'Active directory domain'. (Scanning target)", User.Current());
                    break;

                case "2":
                    result = UpdateWorkgroupTarget(context);
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Scanning target' of type 'Workgroup'. (Scanning target)", User.Current());
                    break;

                case "3":
                    result = edit_detail(context);
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Scanning target' of type 'IP Range'. (Scanning target)", User.Current());
                    break;

                case "4":
                    result = EditScanTarget(context, GARTATRO.Enums.ScanCollectionTypes.AssetGroup);
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Scanning target' of type 'Asset group'. (Scanning target)", User.Current());
                    break;

                case "5":
                    result = EditScanTarget(context, GARTATRO.Enums.ScanCollectionTypes.AssetType);
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Scanning target' of type 'Asset type'. (Scanning target)", User.Current());
                    break;

                case "6":
                    result = EditScanTarget(context, GARTATRO.Enums.ScanCollectionTypes.Report);
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Scanning target' of type 'Report'. (Scanning target)", User.Current());
                    break;

                case "7":
                    // Codes 7 and 8 share one helper and are told apart by the second argument, 1
                    // or 2. Codes 10 and 11 below follow the same pattern with the eventlog
                    // helper.
                    result = UpdateAdsiSchedule(context, 1);
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Scanning target' of type 'Windows computer'. (Scanning target)", User.Current());
                    break;

                case "8":
                    result = UpdateAdsiSchedule(context, 2);
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Scanning target' of type 'Active directory computer path'. (Scanning target)", User.Current());
                    break;

                case "9":
                    result = save(context);
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Scanning target' of type 'Active directory user/group path'. (Scanning target)", User.Current());
                    break;

                case "10":
                    result = UpdateEventlogSchedule(context, 1);
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Scanning target' of type 'Windows computer (eventlog only)'. (Scanning target)", User.Current());
                    break;

                case "11":
                    result = UpdateEventlogSchedule(context, 2);
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Scanning target' of type 'Active directory path (eventlog only)'. (Scanning target)", User.Current());
                    break;
            }
            handler.Response.Write(result.GetJson());
        }

        /// <summary>
        /// Sets the Enabled column of one target from the scanning-targets table. The target is
        /// chosen by its trimmed display name, not by the numeric code. Each case refreshes only
        /// the update item for the table it wrote.
        /// </summary>
        private static void SetTargetEnabled()
        {
            HttpContext context = HttpContext.Current;
            string scanServer = context.Request["ScanServer"];
            // int.Parse throws on a missing or non-numeric value, so nothing is written unless
            // "Enabled" holds an integer such as 0 or 1.
            int enabled = int.Parse(context.Request["Enabled"]);
            string uniqueInfo = context.Request["UniqueInfo"];
            // Matching is exact and case-sensitive after Trim. A name that matches no case writes
            // nothing, but the ConfigLog entry after the switch is still recorded.
            switch (context.Request["TargetName"].Trim())
            {
                case "Active Directory Domain":
                    // Only the domain-name half of "domain|||netbios" is used as the key, as in
                    // the loader.
                    DB.ExecuteNonQuery("UPDATE tsysASDomains SET Enabled=@p1 WHERE Domainname=@p2 AND servername=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p2", context.Request["UniqueInfo"].Split(new string[] { "|||" }, StringSplitOptions.None)[0]), DB.NewDBParameter("@p3", scanServer) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.AsDomains });
                    break;

                case "Windows Computer":
                // Both computer schedule kinds live in tsysAdsischedule, so they share one update
                // keyed by ScheduleID.
                case "Active Directory Computer Path":
                    DB.ExecuteNonQuery("UPDATE tsysAdsischedule SET Enabled=@p1 WHERE ScheduleID=@p2 AND servername=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p2", uniqueInfo), DB.NewDBParameter("@p3", scanServer) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.ScheduledComputerScanning });
                    break;

                case "Workgroup":
                    DB.ExecuteNonQuery("UPDATE tsysASWorkgroups SET Enabled=@p1 WHERE Workgroup=@p2 AND servername=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p2", uniqueInfo), DB.NewDBParameter("@p3", scanServer) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.AsWorkgroups });
                    break;

                case "IP Range":
                {
                    string[] ipRange = context.Request["UniqueInfo"].Split(new char[] { '-' });
                    // Needs the same "start-end" form as the loader: both bounds must match
                    // exactly for the row to change.
                    DB.ExecuteNonQuery("UPDATE tsysIPScanRanges SET Enabled=@p1 WHERE ipstart = @p2 AND ipend=@p3 AND servername = @p4", new IDbDataParameter[] { DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p2", ipRange[0]), DB.NewDBParameter("@p3", ipRange[1]), DB.NewDBParameter("@p4", scanServer) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.IpScanRanges });
                    break;
                }
                // The three kinds that share tsysAssetGroupScan are toggled the same way, by
                // AssetGroupScanID.
                case "Asset Group":
                case "Asset Type":
                case "Report":
                    DB.ExecuteNonQuery("UPDATE tsysAssetGroupScan SET Enabled=@p1 WHERE AssetGroupScanID=@p2 AND servername=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p2", uniqueInfo), DB.NewDBParameter("@p3", scanServer) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.AssetGroupScan });
                    break;

                case "Windows Computer (Eventlog only)":
                case "Active Directory Path (Eventlog only)":
                    DB.ExecuteNonQuery("UPDATE tsyslogschedule SET Enabled=@p1 WHERE ScheduleID=@p2 AND servername=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p2", uniqueInfo), DB.NewDBParameter("@p3", scanServer) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.LogSchedule });
                    break;

                case "Active Directory User Path":
                    DB.ExecuteNonQuery("UPDATE tsysUserSchedule SET Enabled=@p1 WHERE ScheduleID=@p2 AND servername=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p2", uniqueInfo), DB.NewDBParameter("@p3", scanServer) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.DomainUserScanning });
                    break;
            }
            // This line runs for every name, including ones that matched no case.
            ConfigLog.Write((int)ChangeType.updated, "Altered 'Enabled' checkbox in Scanning targets table. (Scanning targets)", User.Current());
        }

        /// <summary>
        /// Fills the option tables for the options dialog only on the first load of the page. On a
        /// postback, and for any type other than the three handled, the ref tables are left as
        /// passed.
        /// </summary>
        public static void LoadOptions(object sender, EventArgs e, ref DataTable OptionInformations, ref DataTable SiteInformation)
        {
            Page handler = (Page) HttpContext.Current.Handler;
            HttpContext current = HttpContext.Current;
            if (!handler.IsPostBack)
            {
                string type = current.Request["type"];
                if (type == "IPrange")
                {
                    // int.Parse throws when IprangeID is missing or not a number, so this branch
                    // needs a numeric range id.
                    int ipRangeId = int.Parse(current.Request["IprangeID"]);
                    OptionInformations = DB.ExecuteDataset("SELECT * FROM tsysIPScanRanges WHERE IprangeID=@p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", ipRangeId) });
                }
                else if (type == "AssetGroup")
                {
                    string assetGroupScanId = current.Request["AssetGroupScanID"];
                    OptionInformations = DB.ExecuteDataset("SELECT * FROM tsysAssetGroupScan WHERE AssetGroupScanID = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", assetGroupScanId) });
                }
                else if (type == "ActiveScanning")
                {
                    // "Domain" uses the same "domain|||netbios" form as UniqueInfo in
                    // LoadTargetDetails. It goes through the same two-label LIKE pattern, so
                    // "corp.local|||CORP" yields "%dc=corp,dc=local%".
                    string[] domainParts = current.Request["Domain"].Split(new string[] { "|||" }, StringSplitOptions.None);
                    string domainName = domainParts[0];
                    OptionInformations = DB.ExecuteDataset("SELECT * FROM tsysASOU WHERE OU like @p1 AND Servername=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", "%dc=" + domainName.Split(new char[] { '.' })[0] + ",dc=" + domainName.Split(new char[] { '.' })[1] + "%"), DB.NewDBParameter("@p2", current.Request["Servername"]) });
                    string[] siteParts = current.Request["Domain"].Split(new string[] { "|||" }, StringSplitOptions.None);
                    // The NetBIOS half, index 1, selects the sites, so a value without "|||" fails
                    // here after the OU table has already been filled.
                    SiteInformation = DB.ExecuteDataset("SELECT * FROM tsysASSites WHERE Netbiosname=@p1 AND Servername=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", siteParts[1]), DB.NewDBParameter("@p2", current.Request["Servername"]) });
                }
            }
        }

        /// <summary>
        /// Enables or disables every target of one scan server in all seven target tables at once.
        /// </summary>
        internal static void SetAllTargetsEnabled()
        {
            string serverName = HttpContext.Current.Request["Servername"];
            // Presence decides the value: any "disable" parameter, even an empty one, gives false,
            // and its absence gives true.
            bool enabled = HttpContext.Current.Request["disable"] == null;
            // Each update binds its own placeholder names, such as @p3 or @p4. Only the name has
            // to match the SQL text, not a fixed numbering.
            DB.ExecuteNonQuery("UPDATE tsysASDomains SET Enabled=@p1 WHERE servername=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p3", serverName) });
            DB.ExecuteNonQuery("UPDATE tsysASWorkgroups SET Enabled=@p1 WHERE servername=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p3", serverName) });
            DB.ExecuteNonQuery("UPDATE tsysIPScanRanges SET Enabled=@p1 WHERE  servername = @p4", new IDbDataParameter[] { DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p4", serverName) });
            DB.ExecuteNonQuery("UPDATE tsysAssetGroupScan SET Enabled=@p1 WHERE servername=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p3", serverName) });
            DB.ExecuteNonQuery("UPDATE tsysAdsischedule SET Enabled=@p1 WHERE servername=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p3", serverName) });
            DB.ExecuteNonQuery("UPDATE tsysUserSchedule SET Enabled=@p1 WHERE servername=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p3", serverName) });
            DB.ExecuteNonQuery("UPDATE tsyslogschedule SET Enabled=@p1 WHERE servername=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", enabled), DB.NewDBParameter("@p3", serverName) });
            // One refresh call lists all seven update items, one for each table written above, and
            // runs only after every update has been issued.
            GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.AsDomains, GARTATRO.Enums.UpdateItem.AsWorkgroups, GARTATRO.Enums.UpdateItem.IpScanRanges, GARTATRO.Enums.UpdateItem.AssetGroupScan, GARTATRO.Enums.UpdateItem.ScheduledComputerScanning, GARTATRO.Enums.UpdateItem.DomainUserScanning, GARTATRO.Enums.UpdateItem.LogSchedule });
        }

        /// <summary>
        /// Marks a single target to be scanned at once by setting its ScanNow flag to 1, then
        /// refreshes the update item for that table. It uses the same type codes and UniqueInfo
        /// formats as LoadTargetDetails. An unknown code does nothing.
        /// </summary>
        internal static void ScanTargetNow()
        {
            HttpContext context = HttpContext.Current;
            string serverName = context.Request["Servername"];
            string uniqueInfo = context.Request["UniqueInfo"];
            string[] ipRange;
            switch (context.Request["type"].ToString())
            {
                case "1":
                    // Only the domain-name part of "domain|||netbios" is needed to find the domain
                    // row.
                    DB.ExecuteNonQuery("UPDATE tsysASDomains SET ScanNow=1 WHERE servername = @p1 AND Domainname=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", uniqueInfo.Split(new string[] { "|||" }, StringSplitOptions.None)[0]) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.AsDomains });
                    return;

                case "2":
                    DB.ExecuteNonQuery("UPDATE tsysASWorkgroups SET ScanNow=1 WHERE servername = @p1 AND Workgroup=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", uniqueInfo) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.AsWorkgroups });
                    return;

                case "3":
                    ipRange = uniqueInfo.Split(new char[] { '-' });
                    DB.ExecuteNonQuery("UPDATE tsysIPScanRanges SET ScanNow=1 WHERE servername = @p1 AND Ipstart=@p2 AND Ipend=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", ipRange[0]), DB.NewDBParameter("@p3", ipRange[1]) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.IpScanRanges });
                    return;

                case "4":
                    // AssetGroupScanID is parsed to an int here, while the other actions pass the
                    // raw string. A non-numeric UniqueInfo therefore throws before any update is
                    // made.
                    DB.ExecuteNonQuery("UPDATE tsysAssetGroupScan SET ScanNow=1 WHERE Servername = @p1 AND AssetGroupScanID=@p2 ", new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", int.Parse(uniqueInfo)) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.AssetGroupScan });
                    return;

                case "5":
                    DB.ExecuteNonQuery("UPDATE tsysAssetGroupScan SET ScanNow=1 WHERE Servername = @p1 AND AssetGroupScanID=@p2 ", new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", int.Parse(uniqueInfo)) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.AssetGroupScan });
                    return;

                case "6":
                    DB.ExecuteNonQuery("UPDATE tsysAssetGroupScan SET ScanNow=1 WHERE Servername = @p1 AND AssetGroupScanID=@p2 ", new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", int.Parse(uniqueInfo)) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.AssetGroupScan });
                    return;

                case "7":
                // Both ADSI schedule kinds share tsysAdsischedule and one update item, so they
                // fall through to a single case. Codes 10 and 11 below share tsyslogschedule the
                // same way.
                case "8":
                    DB.ExecuteNonQuery("UPDATE tsysAdsischedule SET ScanNow=1 WHERE servername = @p1 AND ScheduleID=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", uniqueInfo) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.ScheduledComputerScanning });
                    return;

                case "9":
                    DB.ExecuteNonQuery("UPDATE tsysUserSchedule SET ScanNow=1 WHERE servername = @p1 AND ScheduleID=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", uniqueInfo) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.DomainUserScanning });
                    return;

                case "10":
                case "11":
                    DB.ExecuteNonQuery("UPDATE tsyslogschedule SET ScanNow=1 WHERE servername = @p1 AND ScheduleID=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", uniqueInfo) });
                    GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.LogSchedule });
                    return;
            }
        }
    }
}
