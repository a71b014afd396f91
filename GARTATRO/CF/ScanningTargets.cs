/*
 * Builds the paged, filtered and sorted list of scan targets for one scanning server and hands it
 * back through ref parameters. Load reads filter, sort and paging values from the request. It
 * picks one of eleven per-type SELECT statements, or joins them all with UNION, and wraps the
 * result in a derived table for the description and enabled filters. It then runs that once for a
 * page of rows and once for the total count. Afterwards, IP range rows get a scan time and colour
 * from ScanningServerActions.SetScanTimeRangesDetails.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Data;
using System.DirectoryServices;
using System.IO;
using GARTATRO.Exceptions;
using System.Linq;
using System.Collections.Generic;
using System.Net.NetworkInformation;

/// <summary>
/// Summary description for ScanningTargets
/// </summary>
namespace GARTATRO.CF
{
    public class ScanningTargets
    {
        public ScanningTargets()
        {

        }

        /// <summary>
        /// Every ref parameter is overwritten from the request. -1 means no filter for enabled,
        /// type and selected, and 0 is the first page. selected is only parsed and handed back, not
        /// used in the query. amount receives the number of matching targets across all pages,
        /// while targets holds only the requested page.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref string scanserver, ref System.Data.DataTable targets, ref int enabled, ref int type, ref string target, ref string description, ref int selected, ref int page, ref int amount)
        {
            HttpContext context = System.Web.HttpContext.Current;

            scanserver = context.Request["Server"];

            //default server
            if (scanserver == null)
            {
                DataTable dt = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
                // With no Server value, the first server by name is used; if tsysASServers is
                // empty, Rows[0] throws.
                scanserver = dt.Rows[0]["Servername"].ToString();
            }
            // f1 to f4 carry the enabled, type, target and description filters. Any numeric value
            // that is present must parse as an integer, or Int32.Parse throws.
            enabled = context.Request["f1"] == null ? -1 : Int32.Parse(context.Request["f1"]);
            type = context.Request["f2"] == null ? -1 : Int32.Parse(context.Request["f2"]);
            target = context.Request["f3"] == null ? "" : context.Request["f3"].ToString();
            description = context.Request["f4"] == null ? "" : context.Request["f4"].ToString();
            selected = context.Request["sel"] == null ? -1 : Int32.Parse(context.Request["sel"]);
            page = context.Request["page"] == null ? 0 : Int32.Parse(context.Request["page"]);
            // Without sort, the list is ordered by type, and a sort value that matches no case
            // below falls to the same default.
            int field = context.Request["sort"] == null ? (int)Enums.ScanningTargetsOrderBy.Type : Int32.Parse(context.Request["sort"]);
            // order is reduced to exactly 'asc' or 'desc' because it is concatenated into the
            // ORDER BY text rather than passed as a parameter. 'DESC' becomes 'desc', and anything
            // else, including a missing value, becomes 'asc'.
            string order = string.Equals(context.Request["order"], "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";

            // sql filtering
            List<System.Data.IDbDataParameter> queryParams = new List<System.Data.IDbDataParameter>();
            // All four parameters go to both queries, even when the chosen SQL text does not
            // reference @target, @description or @enabled.
            queryParams.Add(DB.NewDBParameter("@enabled", enabled));
            // target and description are wrapped in % so LIKE matches them as substrings: a target
            // of '10.0' becomes '%10.0%'.
            queryParams.Add(DB.NewDBParameter("@target", "%" + target + "%"));
            queryParams.Add(DB.NewDBParameter("@description", "%" + description + "%"));
            // @p1 limits every branch to the chosen server. The eleven statements built next
            // return the same number of columns in the same order, padding columns a type lacks
            // with '' or 0, because UNION matches columns by position. Each branch's literal
            // Targettype equals its array index, which lets a type filter pick sql[type] directly;
            // a type other than -1 outside 0 to 10 throws IndexOutOfRangeException. A target
            // filter is applied inside each branch to the expression that branch shows as Target,
            // because the alias cannot be used in that branch's own WHERE.
            queryParams.Add(DB.NewDBParameter("@p1", scanserver));


            //string'ified versions of the union query parts, one per target type
            string[] sql = new string[11];

            //domain: tsysASDomains
            sql[0] = "SELECT 0 AS Targettype, [Enabled], ScanNow, Domainname, Netbiosname, Description, LastScanned, ErrorText, '' AS Workgroup, \r\n" +
                        "                        '' AS Ipstart, '' AS Ipend, '' AS IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, 0 AS Scantype, '' AS ScheduleID, \r\n" +
                        "                        '' AS AssetGroupID, '' AS Scantarget, '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, \r\n" +
                        "                        'Active Directory Domain' AS stnm, Domainname AS Target FROM tsysASDomains \r\n" +
                        "                        WHERE Servername=@p1" +
                        (target == "" ? "" : " AND Domainname LIKE @target");

            //workgroup: tsysASWorkgroups
            sql[1] = "SELECT 1 AS Targettype, [Enabled], ScanNow, '' AS Domainname, '' AS Netbiosname, Description, LastScanned, ErrorText, Workgroup, \r\n" +
                        "                        '' AS Ipstart, '' AS Ipend, '' AS IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, 0 AS Scantype, '' AS ScheduleID, \r\n" +
                        "                        '' AS AssetGroupID, '' AS Scantarget, '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, \r\n" +
                        "                        'Workgroup' AS stnm, Workgroup AS Target FROM tsysASWorkgroups \r\n" +
                        "                        WHERE Servername=@p1" +
                        (target == "" ? "" : " AND Workgroup LIKE @target");

            // iprange: tsysIPScanRanges
            sql[2] = "SELECT 2 AS Targettype, [Enabled], ScanNow, '' AS Domainname, '' AS Netbiosname, Description, LastIPscan AS LastScanned, '' AS ErrorText, \r\n" +
                        "                        '' AS Workgroup, Ipstart, Ipend, IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, 0 AS Scantype, '' AS ScheduleID, \r\n" +
                        "                        '' AS AssetGroupID, '' AS Scantarget, '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 'IP Range' AS stnm,\r\n" +
                        "                        Ipstart + '-' + Ipend AS Target FROM tsysIPScanRanges WHERE Servername=@p1" +
                        (target == "" ? "" : " AND Ipstart + '-' + Ipend LIKE @target");

            // group: tsysAssetGroupScan
            sql[3] = "SELECT 3 AS Targettype, tsysAssetGroupScan.[Enabled], tsysAssetGroupScan.ScanNow, '' AS Domainname, '' AS Netbiosname, Description, \r\n" +
                         "                        tsysAssetGroupScan.LastAssetTypescan AS LastScanned, '' AS ErrorText, '' AS Workgroup, '' AS Ipstart, '' ASIpend, '' AS IprangeID,\r\n" +
                         "                        tsysAssetGroupScan.AssetGroupScanID, tblAssetGroups.AssetGroup, tblAssetGroups.Dynamic, 0 AS Scantype, '' AS ScheduleID, tsysAssetGroupScan.AssetGroupID, \r\n" +
                         "                        '' AS Scantarget, '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 'Asset Group' AS stnm, tblAssetGroups.AssetGroup AS Target\r\n" +
                         "                        FROM tsysAssetGroupScan, tblAssetGroups WHERE tsysAssetGroupScan.Type='1' AND tsysAssetGroupScan.Servername=@p1 \r\n" +
                         "                        AND tsysAssetGroupScan.AssetGroupID=tblAssetGroups.AssetGroupID" +
                        (target == "" ? "" : " AND tblAssetGroups.AssetGroup LIKE @target");

            // assettype : tsysAssetGroupScan
            sql[4] = "SELECT 4 AS Targettype, tsysAssetGroupScan.[Enabled], tsysAssetGroupScan.ScanNow, '' AS Domainname, '' AS Netbiosname, Description, \r\n" +
                         "                        tsysAssetGroupScan.LastAssetTypescan AS LastScanned, '' AS ErrorText, '' AS Workgroup, '' AS Ipstart, '' ASIpend, '' AS IprangeID,\r\n" +
                         "                        tsysAssetGroupScan.AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, 0 AS Scantype, '' AS ScheduleID, tsysAssetGroupScan.AssetGroupID, \r\n" +
                         "                        '' AS Scantarget, tsysAssetGroupScan.AssetType, tsysAssetTypes.AssetTypename, AssetTypeIcon16 AS Icon, tsysAssetGroupScan.Report, '' AS ReportTitle, \r\n" +
                         "                        'Asset Type' AS stnm, tsysAssetTypes.AssetTypename AS Target\r\n" +
                         "                        FROM tsysAssetGroupScan, tsysAssetTypes WHERE tsysAssetGroupScan.Type='2' AND tsysAssetGroupScan.Servername=@p1 AND \r\n" +
                         "                        tsysAssetGroupScan.AssetType=tsysAssetTypes.AssetType" +
                        (target == "" ? "" : " AND tsysAssetTypes.AssetTypename LIKE @target");

            // report: tsysAssetGroupScan
            sql[5] = "SELECT 5 AS Targettype, tsysAssetGroupScan.[Enabled], tsysAssetGroupScan.ScanNow, '' AS Domainname, '' AS Netbiosname, Description, \r\n" +
                         "                        tsysAssetGroupScan.LastAssetTypescan AS LastScanned, '' AS ErrorText, '' AS Workgroup, '' AS Ipstart, '' ASIpend, '' AS IprangeID,\r\n" +
                         "                        tsysAssetGroupScan.AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, 0 AS Scantype, '' AS ScheduleID, tsysAssetGroupScan.AssetGroupID, \r\n" +
                         "                        '' AS Scantarget, '' AS AssetType, '' AS AssetTypename, '' AS Icon, tsysAssetGroupScan.Report, tsysReports.ReportTitle, 'Asset Report' AS stnm,\r\n" +
                         "                        tsysReports.ReportTitle AS Target FROM tsysAssetGroupScan, tsysReports WHERE tsysAssetGroupScan.Type='3' AND tsysAssetGroupScan.Servername=@p1 \r\n" +
                         "                        AND tsysAssetGroupScan.Report = tsysReports.ReportQuery" +
                        (target == "" ? "" : " AND tsysReports.ReportTitle LIKE @target");

            // netbios windows computer: tsysADSischedule
            sql[6] = "SELECT 6 AS Targettype, [Enabled], ScanNow, '' AS Domainname, Netbiosdomain AS Netbiosname, Description, LastScanned, ErrorText, '' AS Workgroup, \r\n" +
                         "                        '' AS Ipstart, '' AS Ipend, '' AS IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, Scantype, ScheduleID, '' AS AssetGroupID, Scantarget, \r\n" +
                         "                        '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 'Windows Computer' AS stnm, Scantarget + ' (' +Netbiosdomain + ')' AS Target\r\n" +
                         "                        FROM tsysAdsischedule WHERE Scantype = 1 AND Servername=@p1" +
                        (target == "" ? "" : " AND Scantarget + ' (' +Netbiosdomain + ')' LIKE @target");

            // netbios ad computer: tsysADSischedule
            sql[7] = "SELECT  7 AS Targettype, [Enabled], ScanNow, '' AS Domainname, Netbiosdomain AS Netbiosname, Description, LastScanned, ErrorText, '' AS Workgroup, \r\n" +
                         "                        '' AS Ipstart, '' AS Ipend, '' AS IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, Scantype, ScheduleID, '' AS AssetGroupID, Scantarget, \r\n" +
                         "                        '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 'Active Directory Computer Path' AS stnm, Scantarget + ' (' +Netbiosdomain + ')' AS Target\r\n" +
                         "                        FROM tsysAdsischedule WHERE Scantype = 2 AND Servername=@p1" +
                        (target == "" ? "" : " AND Scantarget + ' (' +Netbiosdomain + ')' LIKE @target");

            //netbios ad user: tsysUserSchedule
            sql[8] = "SELECT 8 AS Targettype, [Enabled], ScanNow, '' AS Domainname, Netbiosdomain AS Netbiosname, Description, LastScanned, ErrorText, '' AS Workgroup, \r\n" +
                 "                        '' AS Ipstart, '' AS Ipend, '' AS IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, 0 AS Scantype, ScheduleID, '' AS AssetGroupID, \r\n" +
                 "                        Scantarget, '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 'Active Directory User Path' AS stnm, Netbiosdomain AS Target\r\n" +
                 "                        FROM tsysUserSchedule WHERE Servername=@p1" +
                        (target == "" ? "" : " AND Netbiosdomain LIKE @target");

            // eventlog-only windows computer: tsyslogschedule
            sql[9] = "SELECT 9 Targettype, [Enabled], ScanNow, '' AS Domainname, Netbiosdomain AS Netbiosname, Description, LastScanned, '' AS ErrorText, '' AS Workgroup, \r\n" +
                         "                        '' AS Ipstart, '' AS Ipend, '' AS IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, Scantype, ScheduleID, '' AS AssetGroupID, Scantarget, \r\n" +
                         "                        '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 'Windows Computer (Eventlog only)' AS stnm, Netbiosdomain AS Target\r\n" +
                         "                        FROM tsyslogschedule WHERE Scantype = 1 AND Servername=@p1" +
                        (target == "" ? "" : " AND Netbiosdomain LIKE @target");

            // eventlog-only ad computer: tsyslogschedule
            sql[10] = "SELECT 10 AS Targettype, [Enabled], ScanNow, '' AS Domainname, Netbiosdomain AS Netbiosname, Description, LastScanned, '' AS ErrorText, '' AS Workgroup, \r\n" +
                         "                        '' AS Ipstart, '' AS Ipend, '' AS IprangeID, '' AS AssetGroupScanID, '' AS AssetGroup, '' AS Dynamic, Scantype, ScheduleID, '' AS AssetGroupID, Scantarget, \r\n" +
                         "                        '' AS AssetType, '' AS AssetTypename, '' AS Icon, '' AS Report, '' AS ReportTitle, 'Active Directory Path (Eventlog only)' AS stnm, Netbiosdomain AS Target\r\n" +
                         "                        FROM tsyslogschedule WHERE Scantype = 2 AND Servername=@p1" +
                        (target == "" ? "" : " AND Netbiosdomain LIKE @target");

            // Description and Enabled exist in every branch, so their filters go on the outer
            // derived table. For description 'x' and enabled 1 the text is ' WHERE Description
            // LIKE @description AND Enabled = @enabled'. For description '' and enabled 0 it is '
            // WHERE Enabled = @enabled'. With both unset it is empty.
            string where = (description == "" ? "" : " WHERE Description LIKE @description") + (enabled == -1 ? "" : (description == "" ? " WHERE" : " AND") + " Enabled = @enabled");
            string orderBy = "";
            // Each ordering adds further keys from stnm, Target and Enabled, all in the same
            // direction, so ties on the chosen column are ordered by type name and target. Sorting
            // by Enabled desc gives 'Enabled desc, stnm desc, Target desc'.
            switch (field)
            {
                case (int)Enums.ScanningTargetsOrderBy.Enabled:
                    orderBy = "Enabled " + order + ", stnm " + order + ", Target " + order;
                    break;
                case (int)Enums.ScanningTargetsOrderBy.Target:
                    orderBy = "Target " + order + ", stnm " + order + ", Enabled " + order;
                    break;
                case (int)Enums.ScanningTargetsOrderBy.Description:
                    orderBy = "Description " + order + ", stnm " + order + ", Target " + order + ", Enabled " + order;
                    break;
                case (int)Enums.ScanningTargetsOrderBy.LastScan:
                    // LastScanned is aliased from differently named columns in some branches
                    // (LastIPscan, LastAssetTypescan), so this sort spans all types.
                    orderBy = "LastScanned " + order + ", stnm " + order + ", Target " + order + ", Enabled " + order;
                    break;
                case (int)Enums.ScanningTargetsOrderBy.Info:
                    // Branches without an error column select '' as ErrorText, so their rows tie
                    // on this key and are ordered by the stnm, Target and Enabled keys.
                    orderBy = "ErrorText " + order + ", stnm " + order + ", Target " + order + ", Enabled " + order;
                    break;
                case (int)Enums.ScanningTargetsOrderBy.Type:
                default:
                    // stnm is the display name of the target type, such as 'IP Range' or
                    // 'Workgroup', so the default sort is alphabetical by type name rather than by
                    // Targettype number.
                    orderBy = "stnm " + order + ", Target " + order + ", Enabled " + order;
                    break;
            }

            // all target types, or only the filtered one
            string union = type == -1 ? string.Join(" UNION ", sql) : sql[type];

            // page is zero-based and is passed as page * 100 together with 100, so page 2 passes
            // 200 and 100. The subquery carries the alias targets because SQL Server requires an
            // alias on a derived table in FROM.
            targets = DB.ExecuteDataset("SELECT * FROM (" + union + ") targets" + where + " ORDER BY " + orderBy, page * 100, 100,
                queryParams.ToArray());


            // The count reuses the same union, outer filter and parameters but has no ORDER BY or
            // paging, so amount covers all pages.
            string amountSQL = "SELECT COUNT(Targettype) FROM (" + union + ") targets" + where;
            amount = Int32.Parse(DB.ExecuteScalar(amountSQL, queryParams.ToArray()).ToString());

            // The two extra columns stay empty on every row except IP ranges.
            targets.Columns.Add("scantime");
            targets.Columns.Add("color");

            foreach (DataRow row in targets.Rows)
            {
                // Targettype is compared as a string, so the check does not depend on the numeric
                // type the union gives the column; '2' marks IP range rows.
                if (row["Targettype"].ToString() == "2")
                {
                    // The reply is split on commas: the first part goes to scantime and the second
                    // to color, so 'x,y' yields scantime 'x' and color 'y'. A reply without a
                    // comma makes [1] throw.
                    string time_color = ScanningServerActions.SetScanTimeRangesDetails(row["Ipstart"].ToString(), row["Ipend"].ToString(), scanserver);

                    row["scantime"] = time_color.Split(',')[0];
                    row["color"] = time_color.Split(',')[1];
                }
            }
        }
    }
}
