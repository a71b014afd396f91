/*
 * Routes scanning-configuration requests by the "action" request value to handlers that read their
 * inputs from HttpContext.Current.Request. Most handlers run parameterized SQL against the tsys
 * scanning tables and then call UpdateController.Update with the affected area. Load picks one of
 * two action sets, depending on whether the request is a postback. The handlers that build a
 * JsReturnObject fill Error and Emsg on failure, and fill AddedRows with either the new row's
 * cells or the posted original value so the client can restore its table. Those handlers then
 * either write the JSON to the response or return it to their caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Controllers;
using Microsoft.Win32;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF {
    public static partial class ScanningServerActions {

        /// <summary>
        /// The ref tables and rows are filled only by the loader actions (GetWMINamespaces,
        /// GetAssetTypes, LoadTargetDetails, LoadDomainController); every other action leaves them
        /// as passed in. CurrentDomainController is filled only for "EditPreferredDomainController"
        /// on a non-postback request.
        /// </summary>
        public static void Load(
            ref DataTable assettypes,
            ref DataTable assetGroups,
            ref DataTable reports,
            ref DataRow CurrentInformation,
            ref DataTable OUFilters,
            ref DataTable SiteFilters,
            ref DataRow CurrentDomainController
        ) {
            // The current handler must be a System.Web.UI.Page, or this cast throws
            // InvalidCastException before any action runs.
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;

            HttpContext Context = HttpContext.Current;

            // A missing action is null and matches no case in either switch, so the request does
            // nothing.
            string action = Context.Request["action"];

            //This kind of loading is done with ajax
            if (!page.IsPostBack)
            {
                // Several action names appear in both switches and mean different things. For
                // example, "addtypeexclusion" only loads asset types on the first request but
                // saves an exclusion on postback. Likewise "actEditScanTarget" loads target
                // details first and saves them on postback.
                switch (action) {
                    case "editASsettings":
                        EditSetting();
                        break;
                    case "toggleScan":
                        toggleServerIpRanges();
                        break;
                    case "scanAllIpranges":
                        ScanAllIpRanges();
                        break;
                    case "scanschedulenow":
                        scheduledScanNow();
                        break;
                    case "scanmethodsstatus":
                        SetScanningEnabledState();
                        break;
                    case "delserver":
                        delserver();
                        break;
                    case "rescanfailedwarranties":
                        rescanfailedwarranties();
                        break;
                    case "rescanallwarranties":
                        rescanallwarranties();
                        break;
                    case "exectext":
                        acteditserv();
                        break;


                    //Asset groups
                    case "addassetgroup":
                        // "addassetgroup" and "actaddscanningtarget" share this loader, which
                        // fills the assettypes, assetGroups and reports tables for the form.
                        GetWMINamespaces(ref assettypes, ref assetGroups, ref reports);
                        break;
                    case "enableallassetgroups":
                        ToggleActiveScanning();
                        break;
                    case "addtypeexclusion":
                        GetAssetTypes(ref assettypes);
                        break;
                    case "delExcludedType":
                        RemoveExcludedType();
                        break;
                    case "getscantime":
                        CalculateScanRangePost();
                        break;
                    // On a non-postback request this action does nothing; the import itself runs
                    // only when the form posts back.
                    case "loadimportranges":
                        break;
                    case "acteditexclusion":
                        GetAssetTypes(ref assettypes);
                        break;
                    case "actaddscanningtarget":
                        GetWMINamespaces(ref assettypes, ref assetGroups, ref reports);
                        break;
                    case "delExclude":
                        RemoveDomainExclusion();
                        break;
                    case "actDelScanTarget":
                        DeleteTarget();
                        break;
                    case "actEditScanTarget":
                        // Editing a target needs the same lookup tables as adding one, plus the
                        // target's current row and its OU and site filter tables.
                        LoadTargetDetails(
                            ref assettypes,
                            ref assetGroups,
                            ref reports,
                            ref CurrentInformation,
                            ref OUFilters,
                            ref SiteFilters
                        );
                        break;
                    case "CHKactaddscanningtarget":
                        SetTargetEnabled();
                        break;
                    case "enableallscanningtargets":
                        SetAllTargetsEnabled();
                        break;
                    case "scantargetnow":
                        ScanTargetNow();
                        break;
                    case "scanactivescanning":
                        QueueDomainScan();
                        break;
                    case "scanworkgroup":
                        QueueWorkgroupScan();
                        break;
                    case "scaniprange":
                        QueueIpRangeScan();
                        break;
                    case "scanassetgroup":
                        QueueAssetGroupScanType1();
                        break;
                    case "scanassettype":
                        QueueAssetGroupScanType2();
                        break;
                    case "scanassetreport":
                        QueueAssetGroupScanType3();
                        break;
                    case "scanwindowscomputer":
                        QueueAdsScheduleScanType1();
                        break;
                    case "scancomputerpath":
                        QueueAdsScheduleScanType2();
                        break;
                    case "scanuserpath":
                        QueueUserScheduleScan();
                        break;
                    case "scaneventlogcomputer":
                        QueueLogScheduleScanType1();
                        break;
                    case "scaneventlogpath":
                        QueueLogScheduleScanType2();
                        break;
                    case "scantimerange":
                        CalculateScanRange();
                        break;
                    case "getsubnettime":
                        CalculateScanRangeBit();
                        break;
                    case "delPrefDomainController":
                        DeletePreferredDomainController();
                        break;
                    // The IP exclusions table: an edited address (originalvalue, value) and a deleted one (Ipaddress).
                    case "ipexclude":
                        UpdateIpExclusion();
                        break;
                    case "delipexclude":
                        DeleteIpExclusion();
                        break;
                    case "EditPreferredDomainController":
                        LoadDomainController(ref CurrentDomainController);
                        break;
                }
            } else
                switch (action) {
                    // Postback actions are the form submissions that save or add data, as opposed
                    // to the loads and toggles handled above.
                    case "ipexcludeadd":
                        AddIpExclusion();
                        break;
                    case "frmaddexclusion":
                        frmaddexclusion();
                        break;
                    case "addscanningtext":
                        AddToScanningQueue();
                        break;
                    case "addDomainExclusion":
                        ExcludeDomain();
                        break;
                    case "addtypeexclusion":
                        ExcludeAssetType();
                        break;
                    case "loadimportranges":
                        ImportIPRanges();
                        break;
                    case "acteditexclusion":
                        AddException();
                        break;
                    case "actaddscanningtarget":
                        AddTarget();
                        break;
                    case "actEditScanTarget":
                        SaveScanningTarget();
                        break;
                    case "AddPreferredDomainController":
                    // Adding and editing a preferred domain controller post to the same save
                    // handler.
                    case "EditPreferredDomainController":
                        SavePreferredDomainController();
                        break;
                }
        }

        #region Functions - SCANNING

        /// <summary>
        /// Queues a warranty lookup for every asset whose tblAssetCustom.State is 1, inserting one
        /// tsysWarrantyQueue row per asset with the database server's current time. No JSON is
        /// written, and exceptions from the select are not caught.
        /// </summary>
        private static void rescanallwarranties() {
            foreach (DataRow r in DB.ExecuteDataset("SELECT  tblAssets.AssetID  FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID  WHERE (tblAssetCustom.State = 1)").Rows) {
                // Each insert has its own empty catch, so one failing row is skipped and the loop
                // goes on with the rest.
                try {
                    // With no column list, the values must match tsysWarrantyQueue's columns in
                    // table order: asset id, then a timestamp.
                    string wsql = "INSERT INTO tsysWarrantyQueue VALUES(@AssetID, getdate())";
                    DB.ExecuteNonQuery(wsql,
                        DB.NewDBParameter("@AssetID", r["AssetID"])
                    );
                } catch { }
            }
        }

        /// <summary>
        /// Same queueing as rescanallwarranties, but limited to State 1 assets that have a
        /// tblWarranty row whose LastWarrantySuccess is null.
        /// </summary>
        private static void rescanfailedwarranties() {
            // Because of the inner join on tblWarranty, assets with no warranty row at all are not
            // selected here.
            String sql = @"SELECT tblAssets.AssetID 
                           FROM tblAssets 
                           INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID 
                           INNER JOIN tblWarranty ON tblAssets.AssetID = tblWarranty.AssetId 
                           WHERE (tblAssetCustom.State = 1) AND (tblWarranty.LastWarrantySuccess IS NULL)";

            foreach (DataRow r in DB.ExecuteDataset(sql).Rows) {
                try {
                    string wsql = "INSERT INTO tsysWarrantyQueue VALUES(@AssetID, getdate())";
                    DB.ExecuteNonQuery(
                        wsql,
                        DB.NewDBParameter("@AssetID", r["AssetID"])
                    );
                } catch { }
            }
        }

        /// <summary>
        /// Deletes a Scanning server
        /// </summary>
        private static void delserver() {
            // Deletes a scanning server row by name, refusing the one flagged as helpdesk mail
            // server. The result is always answered with JSON.
            HttpContext Context = HttpContext.Current;
            JsReturnObject json = new JsReturnObject();
            try {
                // The "server" value is compared against Servername, so it carries the server's
                // name, not a numeric id.
                string AssetServerID = Context.Request["server"];

                string hdsql = "SELECT mailserver FROM tsysASServers WHERE mailserver = 1 AND  Servername = @p1";

                // Any row with mailserver = 1 for this name stops the delete; the CustomException
                // becomes the error message shown to the user.
                if (DB.ExecuteDataset(hdsql, DB.NewDBParameter("@p1", AssetServerID)).Rows.Count > 0) {
                    throw new CustomException("Cannot remove the helpdesk mailserver.");
                }
                string sql = "DELETE FROM tsysASServers WHERE Servername=@p1";
                DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", AssetServerID));
                // The log entry is written only after the delete has run without throwing.
                ConfigLog.Write((int)ChangeType.deleted, "Deleted Scanning server. (Scanning targets)", AssetServerID, User.Current());
                UpdateController.Update(new[] { UpdateItem.AsServers });
            } catch (Exception ex) {
                // The check is an exact type match: a plain CustomException skips the file log,
                // but any other exception, including a subclass of CustomException, is logged.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                json.Error = true;
                json.Emsg = ex.Message;
                // The posted UniqueInfo is echoed back, HTML-encoded, so the client can put the
                // row back after a failed delete.
                json.AddedRows.Add(new[] { HttpUtility.HtmlEncode(Context.Request["UniqueInfo"]) });
            }
            // The JSON is written on both the success and the error path; on success it has no
            // rows and no error.
            Context.Response.Write(json.GetJson());
        }

        /// <summary>
        /// Enables or disables every tsysIPScanRanges row for one server in a single UPDATE. No
        /// JSON is written, and exceptions propagate to the caller.
        /// </summary>
        private static void toggleServerIpRanges() {
            HttpContext Context = HttpContext.Current;

            // The value is URL-decoded again on top of the framework's own query decoding.
            string serverName = HttpUtility.UrlDecode(Context.Request["servername"]);
            // Only the exact value "disable" disables; any other value, or none, enables all of
            // the server's ranges.
            if (Context.Request["disable"] == "disable") {
                string sql = "UPDATE tsysIPScanRanges SET Enabled=0 WHERE Servername=@server";
                // An UPDATE runs through ExecuteDataset and its result is discarded; only the side
                // effect matters.
                DB.ExecuteDataset(sql,
                    DB.NewDBParameter("@server", serverName)
                );
            }
            else {
                string sql = "UPDATE tsysIPScanRanges SET Enabled=1 WHERE Servername=@server";
                DB.ExecuteDataset(sql,
                    DB.NewDBParameter("@server", serverName)
                );
            }

            UpdateController.Update(new[] { UpdateItem.IpScanRanges });
        }
        /// <summary>
        /// (Ajax function) Save a user schedule for domain / workgroup scanning
        /// </summary>
        /// <returns>JSON feedback object</returns>
        private static JsReturnObject save(HttpContext Context) {
            // Every value comes from the passed context's request, under the local name page.
            HttpContext page = Context;

            JsReturnObject json = new JsReturnObject();

            try {
                //First retrieve and set the variables for the query
                //Checkbox values for the days of the week
                int day1 = page.Request["chkDay1"] == "on" ? 1 : 0;
                // A checkbox posts "on" only when checked, so each unchecked or absent day becomes
                // 0.
                int day2 = page.Request["chkDay2"] == "on" ? 1 : 0;
                int day3 = page.Request["chkDay3"] == "on" ? 1 : 0;
                int day4 = page.Request["chkDay4"] == "on" ? 1 : 0;
                int day5 = page.Request["chkDay5"] == "on" ? 1 : 0;
                int day6 = page.Request["chkDay6"] == "on" ? 1 : 0;
                int day7 = page.Request["chkDay7"] == "on" ? 1 : 0;
                //time values for the days of the week
                string day1time = page.Request["txtMon"];
                string day2time = page.Request["txtTue"];
                string day3time = page.Request["txtWed"];
                string day4time = page.Request["txtThu"];
                string day5time = page.Request["txtFri"];
                string day6time = page.Request["txtSat"];
                string day7time = page.Request["txtSun"];

                int ischecked = page.Request["Enabled"] == "on" ? 1 : 0;

                string description = page.Request["Description"];
                string scantarget = page.Request["adsi"];
                string domain = page.Request["Netbiosdomain"];

                // int.Parse throws on a missing or non-numeric UniqueInfo; the catch below turns
                // that into an error JSON before anything is saved.
                int scheduleid = int.Parse(page.Request["UniqueInfo"]);

                string sql = "UPDATE tsysUserSchedule SET Scantarget=@target, Netbiosdomain=@domain, enabled=@p5,  Description=@p6, Day1 = @p7, Day2 = @p8, Day3 = @p9, Day4 = @p10, Day5 =@p11, Day6 =@p12, Day7 = @p13, Day1time = @p14, Day2time = @p15, Day3time = @p16, Day4time = @p17, Day5time = @p18, Day6time = @p19, Day7time =@p20 WHERE ScheduleID=@id";

                DB.ExecuteNonQuery(sql,
                    DB.NewDBParameter("@id", scheduleid),
                    DB.NewDBParameter("@target", scantarget),
                    DB.NewDBParameter("@domain", domain),
                    DB.NewDBParameter("@p3", scantarget),
                    DB.NewDBParameter("@p5", ischecked),
                    DB.NewDBParameter("@p6", description),
                    DB.NewDBParameter("@p7", day1),
                    DB.NewDBParameter("@p8", day2),
                    DB.NewDBParameter("@p9", day3),
                    DB.NewDBParameter("@p10", day4),
                    DB.NewDBParameter("@p11", day5),
                    DB.NewDBParameter("@p12", day6),
                    DB.NewDBParameter("@p13", day7),
                    DB.NewDBParameter("@p14", day1time),
                    DB.NewDBParameter("@p15", day2time),
                    DB.NewDBParameter("@p16", day3time),
                    DB.NewDBParameter("@p17", day4time),
                    DB.NewDBParameter("@p18", day5time),
                    DB.NewDBParameter("@p19", day6time),
                    DB.NewDBParameter("@p20", day7time)
                );
                // The DomainUserScanning signal is sent only after the UPDATE has succeeded.
                UpdateController.Update(new[] { UpdateItem.DomainUserScanning });

                // The first cell shows the target with the domain uppercased in parentheses; for
                // example, target "Users" and domain "corp" become "Users(CORP)".
                json.AddedRows.Add(new[] { 
                    HttpUtility.HtmlEncode(scantarget + "(" + domain.ToUpper() + ")"),
                    HttpUtility.HtmlEncode(description),//description
                    scheduleid.ToString(),//id
                    "",//class (unused)
                    ischecked.ToString()//enabled
                });

            } catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                json.Error = true;
                json.Emsg = ex.Message;
                // On failure only the schedule id is returned, so the client can keep the
                // unchanged row.
                json.AddedRows.Add(new[] { HttpUtility.HtmlEncode(page.Request["UniqueInfo"]) });
            }

            // The JSON is returned, not written, so the caller decides how to send it.
            return json;
        }
        /// <summary>
        /// (ajax function) sets the flag to scan a user schedule
        /// </summary>
        private static void actscandomain() {
            // Sets the ScanNow flag on one user schedule and signals DomainUserScanning. A missing
            // or bad id throws out of this method uncaught.
            HttpContext Context = HttpContext.Current;
            int ID = int.Parse(Context.Request["id"]);
            string sql = @"UPDATE tsysUserSchedule SET ScanNow='1' WHERE ScheduleID=@id";
            DB.ExecuteNonQuery(sql,
                DB.NewDBParameter("@id", ID)
            );
            UpdateController.Update(new[] { UpdateItem.DomainUserScanning });
        }

        /// <summary>
        /// Sets the ScanNow flag on one tsysAdsischedule row and signals ScheduledComputerScanning.
        /// A bad id throws uncaught, and no JSON is written.
        /// </summary>
        private static void scheduledScanNow() {
            HttpContext Context = HttpContext.Current;

            int id = int.Parse(Context.Request["id"]);

            string sql = "UPDATE tsysAdsischedule SET ScanNow='1' WHERE ScheduleID=@id";

            DB.ExecuteNonQuery(sql,
                DB.NewDBParameter("@id", id)
            );

            UpdateController.Update(new[] { UpdateItem.ScheduledComputerScanning });
        }

        /// <summary>
        /// Deletes one user schedule by the UniqueInfo id; T-SQL accepts DELETE without FROM. The
        /// signal is sent only if the delete did not throw.
        /// </summary>
        private static void deleteDomainUserSchedule(HttpContext Context) {
            HttpContext page = Context;
            //fetch variables
            int uniqueinfo = int.Parse(page.Request["UniqueInfo"]);
            string sql = "DELETE tsysUserSchedule WHERE ScheduleID=@id";
            DB.ExecuteNonQuery(sql,
                DB.NewDBParameter("@id", uniqueinfo)
            );
            UpdateController.Update(new[] { UpdateItem.DomainUserScanning });
        }

        /// <summary>
        /// (ajax function) Save a per computer schedule scanning target for domains / AD
        /// </summary>
        /// <returns>JSON feedback object</returns>
        private static JsReturnObject save1(HttpContext Context) {
            // All inputs below come from HttpContext.Current's request.
            HttpContext page = HttpContext.Current;

            //post vars
            //servername as SERVERNAME, scantarget as scantarget, netbiosdomain as Domain

            JsReturnObject json = new JsReturnObject();
            try {
                //fetch variables
                string servername = HttpUtility.UrlDecode(page.Request["Servername"]);
                string scantarget = page.Request["Adsi"];
                string domain = page.Request["DomNetbios"];
                int ischecked = page.Request["enabledcheck"] == "on" ? 1 : 0;

                int day1;
                int day2;
                int day3;
                int day4;
                int day5;
                int day6;
                int day7;


                day1 = page.Request["chMon"] == "on" ? 1 : 0;
                day2 = page.Request["chTue"] == "on" ? 1 : 0;
                day3 = page.Request["chWed"] == "on" ? 1 : 0;
                day4 = page.Request["chThu"] == "on" ? 1 : 0;
                day5 = page.Request["chFri"] == "on" ? 1 : 0;
                day6 = page.Request["chSat"] == "on" ? 1 : 0;
                day7 = page.Request["chSun"] == "on" ? 1 : 0;

                // At least one weekday must be ticked. This is a plain Exception, so unlike a
                // CustomException it is also written to the error log file.
                if ((day1 + day2 + day3 + day4 + day5 + day6 + day7) == 0)
                    throw new Exception("No schedule has been defined. \n Please enter a valid schedule.");
                string day1time = page.Request["txtMon"];
                string day2time = page.Request["txtTue"];
                string day3time = page.Request["txtWed"];
                string day4time = page.Request["txtThu"];
                string day5time = page.Request["txtFri"];
                string day6time = page.Request["txtSat"];
                string day7time = page.Request["txtSun"];
                string description = page.Request["Description"];

                // The checksum covers the target, the domain and the seven time strings, joined
                // with no separator. The server name, description, enabled flag and day checkboxes
                // are not part of it.
                string[] tocheck = {
                    scantarget,domain,
                    day1time,day2time,day3time,day4time,day5time,day6time,day7time
                };
                // If the checksum does not match, nothing is inserted and the returned JSON has
                // neither an error nor rows.
                if (General.ValidChecksum(page.Request["chksm"], string.Join("", tocheck))) {
                    int ScheduleID;

                    String sql = "INSERT INTO tsysUserSchedule(Servername,Scantarget,Netbiosdomain,Enabled,Day1,Day2,Day3,Day4,Day5,Day6,Day7,Day1time,Day2time,Day3time,Day4time,Day5time,Day6time,Day7time,Description)  " +
                                        "VALUES(@p1,@p2,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18,@p19,@p20)";

                    // ExecuteInsert returns the new schedule's id through the out parameter; the
                    // links below need it to address this row.
                    DB.ExecuteInsert(sql,
                        out ScheduleID,
                        DB.NewDBParameter("@p1", servername),
                        DB.NewDBParameter("@p2", scantarget),
                        DB.NewDBParameter("@p4", domain),
                        DB.NewDBParameter("@p5", ischecked),
                        DB.NewDBParameter("@p6", day1),
                        DB.NewDBParameter("@p7", day2),
                        DB.NewDBParameter("@p8", day3),
                        DB.NewDBParameter("@p9", day4),
                        DB.NewDBParameter("@p10", day5),
                        DB.NewDBParameter("@p11", day6),
                        DB.NewDBParameter("@p12", day7),
                        DB.NewDBParameter("@p13", day1time),
                        DB.NewDBParameter("@p14", day2time),
                        DB.NewDBParameter("@p15", day3time),
                        DB.NewDBParameter("@p16", day4time),
                        DB.NewDBParameter("@p17", day5time),
                        DB.NewDBParameter("@p18", day6time),
                        DB.NewDBParameter("@p19", day7time),
                        DB.NewDBParameter("@p20", description)
                        );
                    // This passes a single UpdateItem rather than an array, unlike the other calls
                    // in this class.
                    UpdateController.Update(UpdateItem.DomainUserScanning);
                    // Holds the 14 cells of the new table row in column order. The scan-now link
                    // uses type=9 and is disabled when the schedule is not enabled. The server
                    // name is HTML-encoded for display and URL-encoded inside the links.
                    string[] act = {
                        "<a href='ScanningServerActions.aspx?action=scantargetnow&amp;type=9&amp;UniqueInfo=" + ScheduleID + "&amp;Servername=" + HttpUtility.UrlEncode(servername) + "' " + (ischecked == 0 ? "disabled='disabled'" : "") + " class='btn scannow scanbtn'><img alt='' src='" + General.PathPrefix() + "images/scannow.png' align='absbottom' width='10' height='10' style='padding-top: 2px;'>&nbsp;Scan now</a>",
                        HttpUtility.HtmlEncode(servername), ScheduleID.ToString(),
                        "<input type='checkbox' class='checkenabled aduserpathscanningenabled' name='chkEnabled' " + RetURLChecked(ischecked) + " title='Enabled'/>",
                        "<img src='" + General.PathPrefix() + "images/user.png' width='16' height='16'>",
                        "Active Directory User Path",
                        HttpUtility.HtmlEncode(scantarget + "(" + domain + ")"),
                        HttpUtility.HtmlEncode(description),
                        "<a href='ShowSchedule.aspx?type=userschedule&amp;servername=" + HttpUtility.UrlEncode(servername) + "&amp;ScheduleID=" + ScheduleID + "' class='ShowIPSchedule showdetails'><img width='9' height='9' src='" + General.PathPrefix() + "images/expand.gif'>Show schedule</a>",
                        "","",
                        "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=9&UniqueInfo=" + ScheduleID + "&amp;Servername=" + HttpUtility.UrlEncode(servername) + "' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='" + General.PathPrefix() + "images/edit.png'/></a>",
                        "<a class='actDelScanTarget' href='#' rel='actDelScanTarget'><img src='" + General.PathPrefix() + "images/delete16.png'></a>",
                        ""
                    };
                    json.AddedRows.Add(act);

                    // The log entry is written only after the insert and the row have been built.
                    ConfigLog.Write(
                        2,
                        "Added Scanning target of type 'Active directory user / group path' with Adsi path '" + scantarget + "' and domain '" + domain + "'. (Scanning targets)",
                        User.Current()
                    );
                }
            } catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                json.Error = true;
                json.Emsg = ex.Message;
                // On error the posted originalvalue is echoed back, HTML-encoded, for the client
                // to restore.
                json.AddedRows.Add(new[] { HttpUtility.HtmlEncode(page.Request["originalvalue"]) });
            }
            return json;
        }

        /// <summary>
        /// (ajax function) Save a scanning exclusion
        /// </summary>
        private static void frmaddexclusion() {
            // Adds an asset name to the do-not-scan list, either for one server or, with isGlobal,
            // for every scanning server. The JSON is always written to the response.
            HttpContext Context = HttpContext.Current;
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            JsReturnObject json = new JsReturnObject();
            String error = "";
            try {
                string assetName = Context.Request["exclude"];
                string comment = Context.Request["comment"];
                string serverName = Context.Request["servername"];
                bool isGlobal = Context.Request["isGlobal"] == "true";

                // This existence check covers only the posted server. It is taken before
                // validation and used twice: to choose the insert in local mode, and to decide
                // whether a row is returned.
                string sql1 = "SELECT AssetName FROM TsysDonotscan WHERE Servername = @ServerName AND Assetname=@Assetname";
                bool exists = DB.ExecuteScalar(sql1,
                    DB.NewDBParameter("@ServerName", serverName),
                    DB.NewDBParameter("@Assetname", assetName)
                    ) != null;
                // A name containing any of \ = : ; " < > , is rejected before anything is written.
                if (assetName.Contains(@"\") || assetName.Contains("=") || assetName.Contains(@":") || assetName.Contains(@";") || assetName.Contains("\"") || assetName.Contains(@"<") || assetName.Contains(@">") || assetName.Contains(@","))
                    throw new Exception(@"'\ = | : ; "" < > ,' are not allowed in the assetname. ");
                // The checksum covers only the asset name; on a mismatch nothing is written and
                // the JSON carries no error and no rows.
                if (General.ValidChecksum(Context.Request["chksm"], assetName)) {
                    // Global mode inserts the name for each server in tsysASServers that lacks it,
                    // and counts in k the servers that already had it.
                    if (isGlobal) {
                        DataTable servernames = DB.ExecuteDataset("SELECT ServerName FROM tsysASServers");
                        int k = 0;
                        foreach (DataRow row in servernames.Rows) {

                            string sql2 = "SELECT AssetName FROM TsysDonotscan WHERE Servername = @ServerName AND Assetname=@Assetname";
                            bool lexists = DB.ExecuteScalar(sql2,
                                DB.NewDBParameter("@ServerName", row["ServerName"].ToString()),
                                DB.NewDBParameter("@Assetname", assetName)
                                ) != null;
                            if (!lexists) {
                                String insertSQL = "INSERT INTO TsysDonotscan(AssetName, Comment, ServerName) VALUES(@p1, @p2,@p3)";
                                DB.ExecuteNonQuery(insertSQL,
                                    DB.NewDBParameter("@p1", assetName),
                                    DB.NewDBParameter("@p2", comment),
                                    DB.NewDBParameter("@p3", row["ServerName"])
                                    );
                                UpdateController.Update(UpdateItem.DoNotScan);
                            } else {
                                k++;
                            }
                        }
                        //if computer is already excluded in all serverses
                        if (k > 0) {
                            if (servernames.Rows.Count == 1) {
                                error = "This computer is already excluded.";
                            } else if (servernames.Rows.Count > 1 && servernames.Rows.Count == k) {
                                error = "This computer is already exluded in all scanservers.";
                            }
                        }
                    } else {
                        if (!exists) {
                            String insertSQL = "INSERT INTO TsysDonotscan(AssetName, Comment, ServerName) VALUES(@p1, @p2,@p3)";
                            DB.ExecuteNonQuery(insertSQL,
                                DB.NewDBParameter("@p1", assetName),
                                DB.NewDBParameter("@p2", comment),
                                DB.NewDBParameter("@p3", serverName)
                                );
                            UpdateController.Update(UpdateItem.DoNotScan);
                        } else {
                            error = "This computer is already excluded.";
                        }
                    }
                    // DoNotScan is signalled again here, even though each successful insert above
                    // already signalled it.
                    if (string.IsNullOrEmpty(error)) {
                        UpdateController.Update(UpdateItem.DoNotScan);
                        // A row is returned only if the posted server had no entry before. So in
                        // global mode, if that server already had the name, other servers may gain
                        // it while the client gets no row.
                        if (!exists) {
                            string[] array = { HttpUtility.HtmlEncode(assetName), HttpUtility.HtmlEncode(comment) };
                            json.AddedRows.Add(array);
                        }
                    } else {
                        json.Error = true;
                        json.Emsg = error;
                    }
                }
            } catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                json.Error = true;
                json.Emsg = ex.Message;
                json.AddedRows.Add(new[] { HttpUtility.HtmlEncode(Context.Request["originalvalue"]) });
            }
            // The JSON goes out through the page's Response, which is the same response as
            // HttpContext.Current's.
            page.Response.Write(json.GetJson());
        }

        /// <summary>
        /// Removes the do-not-scan entry matching both the asset name and the server, then signals
        /// DoNotScan. No JSON is written.
        /// </summary>
        private static void delDoNotScan() {
            HttpContext Context = HttpContext.Current;

            // The AssetID request value carries the asset name, which is matched against
            // AssetName.
            String AssetID = Context.Request["AssetID"];//delete now
            String ServerName = Context.Request["ServerName"];

            string sql = "DELETE FROM TsysDonotscan WHERE AssetName=@p1 AND Servername=@Servername";
            DB.ExecuteNonQuery(sql,
                DB.NewDBParameter("@p1", AssetID),
                DB.NewDBParameter("@Servername", ServerName)
            );
            UpdateController.Update(UpdateItem.DoNotScan);
        }

        /// <summary>
        /// Renames and re-comments a do-not-scan entry for one server, accepting two request
        /// shapes, and answers with JSON.
        /// </summary>
        private static void acteditserv() {
            HttpContext Context = HttpContext.Current;
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            JsReturnObject json = new JsReturnObject();
            try {
                // In the shape with AssetID, both the lookup key and the new name are AssetID, so
                // the name stays the same and only Comment changes. In the shape with value and
                // originalvalue, the new name and, unless Comment is posted, the comment both
                // become value. For example, originalvalue "PC1" and value "PC2" rename PC1 to PC2
                // with comment "PC2".
                String assetname = Context.Request["AssetID"]//jeditable
                                ?? Context.Request["value"];//rundunctions with data
                String comment = Context.Request["Comment"]//jeditable
                              ?? Context.Request["value"];//rundunctions with data
                String id = Context.Request["AssetID"]//jeditable
                                ?? Context.Request["originalvalue"];
                String Servername = Context.Request["ServerName"];

                // The entry is matched on both the old name and the server, so the same name on
                // another server is left alone.
                string sql = "UPDATE TsysDonotscan SET AssetName=@p2, [Comment]=@p3 WHERE AssetName=@p1 AND Servername=@Servername";
                DB.ExecuteNonQuery(sql,
                    DB.NewDBParameter("@p1", id),
                    DB.NewDBParameter("@p2", assetname),
                    DB.NewDBParameter("@p3", comment),
                    DB.NewDBParameter("@Servername", Servername)
                );
                UpdateController.Update(UpdateItem.DoNotScan);
                
                // The posted value is echoed back HTML-encoded as the cell's new display text.
                json.AddedRows.Add(new[] { HttpUtility.HtmlEncode(Context.Request["value"])});
            } catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                json.Error = true;
                json.Emsg = ex.Message;
                // On failure the original value goes back instead, so the edited cell can be
                // reverted.
                json.AddedRows.Add(new[] { HttpUtility.HtmlEncode(Context.Request["originalvalue"]) });
            }
            page.Response.Write(json.GetJson());
        }

        #endregion
    }
}
