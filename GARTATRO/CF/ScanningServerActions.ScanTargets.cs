/*
 * Adds, edits, deletes and triggers scanning targets, which are rows of tsysAssetGroupScan keyed
 * by AssetGroupScanID and tied to a scan server. It also adds and removes asset type exclusions in
 * tsysAssetTypeExclude. Each action reads its inputs from the request, writes through
 * parameterized DB calls, and then calls UpdateController.Update with the UpdateItem of the table
 * it changed. Adding and editing return a JsReturnObject whose AddedRows hold ready-made HTML
 * cells for the client's table; on failure they set Error and Emsg and echo back the request's
 * originalvalue. The delete and scan-now actions write their text straight to the page response,
 * and ExcludeAssetType writes its own JSON.
 */
#region

using System;
using System.Data;
using System.Web;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

#endregion

namespace GARTATRO.CF
{
    public static partial class ScanningServerActions
    {
        /// <summary>
        /// Builds one new scanning target from the posted form in four steps: reject an empty
        /// schedule, reject a target this server already has, look up the display name and icon for
        /// the chosen group, type or report, and insert the row. The new key is then used in every
        /// link of the returned HTML row. Any exception, including a failed lookup, ends in the
        /// catch block, which turns it into an error result instead of throwing.
        /// </summary>
        private static JsReturnObject AddScantarget(HttpContext context, ScanCollectionTypes collectionType)
        {
            var context2 = context;
            var result = new JsReturnObject();
            try
            {
                var servername = context2.Request["servername"];
                // A field counts as 1 only when it equals "on". A missing field reads as null,
                // which is not equal to "on", so it counts as 0.
                int enabled = context2.Request["enabledcheck"] == "on" ? 1 : 0;
                var dns = context2.Request["DNSCheck"] == "on" ? 1 : 0;
                int chMon = context2.Request["chMon"] == "on" ? 1 : 0;
                int chTue = context2.Request["chTue"] == "on" ? 1 : 0;
                int chWed = context2.Request["chWed"] == "on" ? 1 : 0;
                int chThu = context2.Request["chThu"] == "on" ? 1 : 0;
                int chFri = context2.Request["chFri"] == "on" ? 1 : 0;
                int chSat = context2.Request["chSat"] == "on" ? 1 : 0;
                int chSun = context2.Request["chSun"] == "on" ? 1 : 0;
                // Recurring counts toward the check below, so a target with no weekday ticked is
                // still accepted when it recurs. For example, seven day flags of 0 plus recurring
                // 1 sum to 1, which passes, while all eight at 0 sum to 0 and throw.
                int recurring = (context2.Request["chRecur"] ?? "") == "on" ? 1 : 0;
                // Extra check to block getting a zero schedule
                if ((chMon + chTue + chWed + chThu + chFri + chSat + chSun + recurring) == 0)
                    throw new Exception("No schedule has been defined. \n Please enter a valid schedule.");

                // The per-day times are kept as raw strings and go unchanged into
                // Day1time..Day7time. Nothing here parses or checks their format, and an absent
                // field stays null.
                var txtMon = context2.Request["txtMon"];
                var txtTue = context2.Request["txtTue"];
                var txtWed = context2.Request["txtWed"];
                var txtThu = context2.Request["txtThu"];
                var txtFri = context2.Request["txtFri"];
                var txtSat = context2.Request["txtSat"];
                var txtSun = context2.Request["txtSun"];
                // Waittime falls back to an empty string when the field is missing. Minutes is 1
                // only when minhourip is exactly "Minutes", so any other unit, or no unit at all,
                // stores 0.
                var waittime = context2.Request["txtRecurr"] ?? "";
                var minutes = (context2.Request["minhourip"] ?? "") == "Minutes" ? 1 : 0;
                var desc = context2.Request["Description"];

                // updateCol is spliced into the INSERT text as a column name rather than passed as
                // a parameter. It must therefore stay one of the fixed names the switch assigns.
                // The icon stays empty unless a branch sets it.
                var updateCol = ""; //The column to update
                var icon = ""; //The icon for this item
                string name; //The name
                string typeName; //The type label
                string value;
                string query;
                IDbDataParameter[] prmtrs;
                // Each branch follows the same three steps. It refuses a value that already has a
                // row for this server, reads the display name, and writes a config log entry, all
                // before anything is inserted.
                switch (collectionType)
                {
                    case ScanCollectionTypes.AssetGroup:
                        value = context2.Request["assetGroupSelect"];


                        // Check if asset group is used
                        query = "SELECT Day1 FROM tsysAssetGroupScan WHERE Servername=@p1 AND AssetGroupID=@p2";
                        // The duplicate check filters on Servername, so the same asset group can
                        // be a target on several servers but only once on each one.
                        prmtrs = new[] {DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", value)};

                        // A duplicate raises CustomException. The catch block does not write that
                        // exception to the error log file and hands its message to the client as
                        // Emsg.
                        if (DB.ExecuteDataset(query, prmtrs).Rows.Count > 0)
                            throw new CustomException("This Asset group is already used!");

                        updateCol = "AssetGroupID";
                        query = "SELECT AssetGroup, Dynamic FROM tblAssetGroups WHERE AssetGroupID=@gr";
                        prmtrs = new[] {DB.NewDBParameter("@gr", value)};
                        // Rows[0] expects the group to exist. With no matching row the indexer
                        // throws, and the catch block turns that into an error result.
                        var group = DB.ExecuteDataset(query, prmtrs).Rows[0];
                        name = group["AssetGroup"].ToString();
                        typeName = "Asset Group";
                        icon = "tag_green.png";
                        ConfigLog.Write((int)ChangeType.added, string.Format("Added Scanning target of type 'Asset group' for asset group '{0}'. (Scanning targets)", name), User.Current());
                        break;
                    case ScanCollectionTypes.AssetType:
                        value = context2.Request["assetType"];
                        // Check if asset type is used
                        query = "SELECT Day1 FROM tsysAssetGroupScan WHERE Servername=@p1 AND AssetType=@p2";
                        prmtrs = new[] {DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", value)};
                        if (DB.ExecuteDataset(query, prmtrs).Rows.Count > 0)
                            throw new CustomException("This Asset type is already used!");


                        updateCol = "AssetType";
                        // Get the assettype
                        query = "SELECT AssetTypename,AssetTypeIcon16 FROM tsysAssetTypes WHERE AssetType=@gr";
                        prmtrs = new[] {DB.NewDBParameter("@gr", value)};
                        // The asset type name is the first column of the first row returned for
                        // the chosen AssetType.
                        name = DB.ExecuteDataset(query, prmtrs).Rows[0][0].ToString();

                        // Get the icon
                        query = "SELECT AssetTypeIcon16 FROM tsysAssetTypes WHERE AssetType=@gr";
                        prmtrs = new[] {DB.NewDBParameter("@gr", value)};
                        // The icon is read with a second query on the same key and becomes the
                        // file name of the icon cell's image.
                        icon = DB.ExecuteDataset(query, prmtrs).Rows[0][0].ToString();

                        typeName = "Asset Type";
                        ConfigLog.Write((int)ChangeType.added, string.Format("Added Scanning target of type 'Asset type' for asset type '{0}'. (Scanning targets)", name), User.Current());
                        break;
                    case ScanCollectionTypes.Report:
                        value = context2.Request["report"];
                        // Check if report is used
                        query = "SELECT Day1 FROM tsysAssetGroupScan WHERE Servername=@p1 AND Report=@p2";
                        prmtrs = new[] {DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", value)};
                        if (DB.ExecuteDataset(query, prmtrs).Rows.Count > 0)
                            throw new CustomException("This report is already used!");

                        updateCol = "Report";
                        // A report is matched on its Reportquery, so the stored value is that
                        // query field, and the title shown to the user comes from Reporttitle.
                        query = @"SELECT r.Reporttitle AS ReportName FROM tsysreports AS r WHERE Reportquery = @report";
                        prmtrs = new[] {DB.NewDBParameter("@report", value)};
                        name = DB.ExecuteDataset(query, prmtrs).Rows[0][0].ToString();
                        typeName = "Report";
                        icon = "report.png";
                        ConfigLog.Write((int)ChangeType.added, string.Format("Added Scanning target of type 'Report' for report '{0}'. (Scanning targets)", name), User.Current());
                        break;
                    // Any other collection type gets an empty name, value and type label, no
                    // lookup and no config log entry.
                    default:
                        name = "";
                        value = "";
                        typeName = "";
                        break;
                }

                // Insert into DB
                query = string.Format(@"INSERT INTO tsysAssetGroupScan (Servername,{0},Enabled,Day1,Day2,Day3,Day4,Day5,Day6,Day7,Day1time,
                        Day2time,Day3time,Day4time,Day5time,Day6time,Day7time,DNS,Type,Minutes,Recurring,Waittime,Description) 
                        VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18,@p19,@minutes,@recurring,@waittime,@Description)",
                    updateCol);
                // The order here follows the column list. @p2 fills updateCol, @p4..@p10 fill
                // Day1..Day7 from Monday to Sunday, and @p11..@p17 fill the matching times. @p19
                // stores the collection type's integer in Type.
                IDbDataParameter[] pmtrs =
                {
                    DB.NewDBParameter("@p1", servername),
                    DB.NewDBParameter("@p2", value),
                    DB.NewDBParameter("@p3", enabled),
                    DB.NewDBParameter("@p4", chMon),
                    DB.NewDBParameter("@p5", chTue),
                    DB.NewDBParameter("@p6", chWed),
                    DB.NewDBParameter("@p7", chThu),
                    DB.NewDBParameter("@p8", chFri),
                    DB.NewDBParameter("@p9", chSat),
                    DB.NewDBParameter("@p10", chSun),
                    DB.NewDBParameter("@p11", txtMon),
                    DB.NewDBParameter("@p12", txtTue),
                    DB.NewDBParameter("@p13", txtWed),
                    DB.NewDBParameter("@p14", txtThu),
                    DB.NewDBParameter("@p15", txtFri),
                    DB.NewDBParameter("@p16", txtSat),
                    DB.NewDBParameter("@p17", txtSun),
                    DB.NewDBParameter("@p18", dns),
                    DB.NewDBParameter("@p19", (int) collectionType),
                    DB.NewDBParameter("@minutes", minutes),
                    DB.NewDBParameter("@recurring", recurring),
                    DB.NewDBParameter("@waittime", waittime),
                    DB.NewDBParameter("@Description", desc)
                };

                int newKey;
                // ExecuteInsert hands back the generated key through newKey, and the scan-now,
                // edit, schedule and options links below all carry that key.
                DB.ExecuteInsert(query, out newKey, pmtrs);

                // The change is signalled only after the insert has gone through. A throw earlier
                // in the method skips it.
                UpdateController.Update(UpdateItem.AssetGroupScan);

                // The type sent in the scan-now and edit links is the enum's integer plus 3. For
                // example, an enum value of 1 gives type=4.
                var type = (int) collectionType + 3;


                // The cells, in order, are: the scan-now link, the server name, the key, the
                // enabled checkbox, the icon, the type label, the name, the description, the
                // schedule link, the options link, a blank cell, the edit link, the delete link
                // and a blank cell. The scan-now link gets disabled='disabled' when enabled is 0.
                // The checkbox's CSS class depends on the collection type. Text cells are
                // HTML-encoded, and the server name is URL-encoded inside query strings.
                result.AddedRows.Add(new[]
                {
                    "<a href='ScanningServerActions.aspx?action=scantargetnow&amp;type=" + type +
                    "&amp;UniqueInfo=" + newKey + "&amp;Servername=" + HttpUtility.UrlEncode(servername) + "' " + (enabled == 0 ? "disabled='disabled'" : "") +
                    " class='btn scannow scanbtn'><img alt='' src='" + General.PathPrefix() + @"images/scannow.png' align='absbottom' width='10' height='10' style='padding-top: 2px;'>&nbsp;Scan now</a>",
                    HttpUtility.HtmlEncode(servername),
                    newKey.ToString(),
                    "<input type='checkbox' class='checkenabled " + (collectionType == ScanCollectionTypes.AssetType ? "assettypescanningenabled" : (collectionType == ScanCollectionTypes.AssetGroup ? "assetgroupscanningenabled" : "assetreportscanningenabled")) + "' name='chkEnabled' " + RetURLChecked(enabled) + " title='Enabled'/>",
                    "<img src='" + General.PathPrefix() + "images/" + icon + "' width='16' height='16'>",
                    HttpUtility.HtmlEncode(typeName),
                    HttpUtility.HtmlEncode(name),
                    HttpUtility.HtmlEncode(desc),
                    "<span class='lock'><a href='ShowSchedule.aspx?type=AssetGroup&amp;at=1&amp;AssetGroupScanID=" +
                    newKey + "' class='ShowAssetGroupSchedule showdetails'><img width='9' height='9' src='" + General.PathPrefix() + "images/expand.gif' style='padding-top:1px'/>&nbsp;Show schedule</a></span>",
                    "<span class='lock'><a href='ShowOptions.aspx?type=AssetGroup&amp;at=1&amp;AssetGroupScanID=" +
                    newKey + "' class='ShowAssetGroupOptions showdetails'><img width='9' height='9' src='" + General.PathPrefix() +"images/expand.gif' style='padding-top:1px'/>&nbsp;Show options</a></span>",
                    "",
                    "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=" + type + "&UniqueInfo=" + newKey + "&amp;Servername=" + HttpUtility.UrlEncode(servername) + "' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='../../images/edit.png'/></a>",
                    "<a class='actDelScanTarget' href='#' rel='actDelScanTarget'><img src='" + General.PathPrefix() + "images/delete16.png'></a>",
                    ""
                });
            }
            catch (Exception e)
            {
                // GetType is compared for an exact match, so only a plain CustomException skips
                // the file log. A subclass of it would still be logged.
                if (e.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(e, "");

                result.Error = true;
                result.Emsg = e.Message;
                // The error result carries the request's originalvalue as a single-cell row beside
                // Error and Emsg.
                result.AddedRows.Add(new[] {context.Request["originalvalue"]});
            }

            return result;
        }

        /// <summary>
        /// Deletes a scanning target only when both the id and the server name match. A pair that
        /// matches nothing deletes nothing and raises no error. Any exception, including a missing
        /// or non-numeric UniqueInfo, becomes HTTP 500 with a fixed message and is not logged. The
        /// change is signalled only after the delete succeeds.
        /// </summary>
        private static void DelScanTarget(HttpContext context)
        {
            // The response is taken from the current request's handler, not from the context
            // parameter, so the handler must be a Page or the cast throws.
            var page = (Page) HttpContext.Current.Handler;
            var context2 = context;

            try
            {
                // int.Parse throws on a missing or non-numeric id, and the catch below turns that
                // into the 500 response.
                var id = int.Parse(context2.Request["UniqueInfo"]);
                var query = "DELETE FROM tsysAssetGroupScan WHERE AssetGroupScanID=@p1 AND Servername=@p2";
                IDbDataParameter[] prmtrs = {DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", context2.Request["Servername"])};
                DB.ExecuteNonQuery(query, prmtrs);

                UpdateController.Update(UpdateItem.AssetGroupScan);
            }
            catch (Exception)
            {
                page.Response.StatusCode = 500;
                page.Response.Write("Error during deleting from table tsysAssetGroupScan");
            }
        }

        /// <summary>
        /// Updates an existing target by AssetGroupScanID and returns the cells the client needs to
        /// refresh that row. Each collection type has its own branch, which differs only in the
        /// column the target value goes into and in how the link cell is built. Parse errors,
        /// failed lookups and database errors all end in the same error result that AddScantarget
        /// uses.
        /// </summary>
        private static JsReturnObject EditScanTarget(HttpContext context, ScanCollectionTypes collectionType)
        {
            var context2 = context;
            var result = new JsReturnObject();

            try
            {
                // The id is read from UniqueInformation and parsed as an int. A missing or
                // non-numeric value throws into the catch block.
                var id = int.Parse(context2.Request["UniqueInformation"]); //Id



                // Only the variable for the chosen collection type is filled from the request. The
                // others keep their 0 or empty defaults and are not written.
                var type = 0;
                var assettype = 0;
                var report = "";
                if (collectionType == ScanCollectionTypes.AssetGroup) // Is a AssetGroup
                {
                    // The asset group id must be numeric. int.Parse throws otherwise, and no
                    // update is made.
                    type = int.Parse(context2.Request["assetGroupSelect"]); //AssetGroup name
                }
                else if (collectionType == ScanCollectionTypes.AssetType) //AssetType
                {
                    assettype = int.Parse(context2.Request["assetType"]);
                }
                else //Is a report
                {
                    report = context2.Request["report"];
                }

                var desc = context2.Request["Description"];

                // This form sends its day flags as chkDay1..chkDay7 but its times as
                // txtMon..txtSun. Day1 pairs with Monday, as it does when a target is added.
                var day1 = context2.Request["chkDay1"] == "on" ? 1 : 0;
                var day2 = context2.Request["chkDay2"] == "on" ? 1 : 0;
                var day3 = context2.Request["chkDay3"] == "on" ? 1 : 0;
                var day4 = context2.Request["chkDay4"] == "on" ? 1 : 0;
                var day5 = context2.Request["chkDay5"] == "on" ? 1 : 0;
                var day6 = context2.Request["chkDay6"] == "on" ? 1 : 0;
                var day7 = context2.Request["chkDay7"] == "on" ? 1 : 0;
                // Editing does not apply the adding check that requires at least one day or
                // recurring to be set. An edit can therefore store a schedule with every flag at
                // 0.
                var recur = (context2.Request["chRecurringip"] ?? "") == "on" ? 1 : 0;
                var t1 = context2.Request["txtMon"];
                var t2 = context2.Request["txtTue"];
                var t3 = context2.Request["txtWed"];
                var t4 = context2.Request["txtThu"];
                var t5 = context2.Request["txtFri"];
                var t6 = context2.Request["txtSat"];
                var t7 = context2.Request["txtSun"];
                var waittime = context2.Request["txtRecurr"] ?? "";
                var enabled = context2.Request["Enabled"] == "on" ? 1 : 0;
                var minutes = (context2.Request["minhourip"] ?? "") == "Minutes" ? 1 : 0;
                var dns = context2.Request["chDNSg"] == "on" ? 1 : 0;


                // The three UPDATE statements match the row on AssetGroupScanID alone and do not
                // rerun the per-server duplicate check that adding uses. Parameter names skip some
                // numbers. Only the names used in the SQL text need to match the array.
                if (collectionType == ScanCollectionTypes.AssetGroup)
                {
                    var query = "UPDATE tsysAssetGroupScan SET Enabled=@p1, AssetGroupID=@p3, Description=@p4, DNS=@p5, Day1 = @p7, Day2 = @p8," +
                                " Day3 = @p9, Day4 = @p10, Day5 =@p11, Day6 =@p12, Day7 = @p13, Day1time = @p14, Day2time = @p15, Day3time = @p16," +
                                " Day4time = @p17, Day5time = @p18, Day6time = @p19, Day7time =@p20, Recurring = @p22, Minutes = @p23, Waittime = @p24" +
                                " WHERE AssetGroupScanID=@p2";
                    IDbDataParameter[] parameters =
                    {
                        DB.NewDBParameter("@p1", enabled),
                        DB.NewDBParameter("@p2", id),
                        DB.NewDBParameter("@p3", type),
                        DB.NewDBParameter("@p4", desc),
                        DB.NewDBParameter("@p5", dns),
                        DB.NewDBParameter("@p7", day1),
                        DB.NewDBParameter("@p8", day2),
                        DB.NewDBParameter("@p9", day3),
                        DB.NewDBParameter("@p10", day4),
                        DB.NewDBParameter("@p11", day5),
                        DB.NewDBParameter("@p12", day6),
                        DB.NewDBParameter("@p13", day7),
                        DB.NewDBParameter("@p14", t1),
                        DB.NewDBParameter("@p15", t2),
                        DB.NewDBParameter("@p16", t3),
                        DB.NewDBParameter("@p17", t4),
                        DB.NewDBParameter("@p18", t5),
                        DB.NewDBParameter("@p19", t6),
                        DB.NewDBParameter("@p20", t7),
                        DB.NewDBParameter("@p22", recur),
                        DB.NewDBParameter("@p23", minutes),
                        DB.NewDBParameter("@p24", waittime)
                    };

                    DB.ExecuteNonQuery(query, parameters);

                    // Get the group name
                    query = "Select * FROM tblAssetGroups WHERE AssetGroupID=@p1";
                    IDbDataParameter[] prmtrs = {DB.NewDBParameter("@p1", type)};
                    // The group is read after the UPDATE has already run. If the group is missing,
                    // Rows[0] throws and the client gets an error even though the row was changed.
                    var row = DB.ExecuteDataset(query, prmtrs).Rows[0];
                    var link = "";

                    // Dynamic and static groups link to different report pages, and spaces in the
                    // title become plus signs. A group named "Office PCs" gives title=Office+PCs
                    // when dynamic and title=Assets+in+Office+PCs when static.
                    if ((bool) row["Dynamic"])
                    {
                        link = "/report.aspx?det=dynamicGroup&@assetgroupid=" + row["AssetGroupID"] + "&title=" +
                               row["AssetGroup"].ToString().Replace(' ', '+');
                    }
                    else
                    {
                        link = "/report.aspx?det=web50getassetgroups&@assetgroupid=" + row["AssetGroupID"] + "&title=Assets+in+" +
                               row["AssetGroup"].ToString().Replace(' ', '+');
                    }

                    // For asset groups the client gets three cells: the encoded group link, the
                    // description and the id.
                    result.AddedRows.Add(new[]
                    {
                        "<a class='groupLink' id='groupLink" + type + "' href='" + HttpUtility.HtmlEncode(link) + "'>" + HttpUtility.HtmlEncode(row["AssetGroup"].ToString()) + "</a>",
                        HttpUtility.HtmlEncode(desc),
                        id.ToString()
                    });
                }
                else if (collectionType == ScanCollectionTypes.AssetType)
                {
                    var query = "UPDATE tsysAssetGroupScan SET Enabled=@p1, AssetType=@p3, Description=@p4, DNS=@p5, Day1 = @p7, Day2 = @p8," +
                                " Day3 = @p9, Day4 = @p10, Day5 =@p11, Day6 =@p12, Day7 = @p13, Day1time = @p14, Day2time = @p15, Day3time = @p16," +
                                " Day4time = @p17, Day5time = @p18, Day6time = @p19, Day7time =@p20, Recurring = @p22, Minutes = @p23, Waittime = @p24" +
                                " WHERE AssetGroupScanID=@p2";
                    IDbDataParameter[] parameters =
                    {
                        DB.NewDBParameter("@p1", enabled),
                        DB.NewDBParameter("@p2", id),
                        DB.NewDBParameter("@p3", assettype),
                        DB.NewDBParameter("@p4", desc),
                        DB.NewDBParameter("@p5", dns),
                        DB.NewDBParameter("@p7", day1),
                        DB.NewDBParameter("@p8", day2),
                        DB.NewDBParameter("@p9", day3),
                        DB.NewDBParameter("@p10", day4),
                        DB.NewDBParameter("@p11", day5),
                        DB.NewDBParameter("@p12", day6),
                        DB.NewDBParameter("@p13", day7),
                        DB.NewDBParameter("@p14", t1),
                        DB.NewDBParameter("@p15", t2),
                        DB.NewDBParameter("@p16", t3),
                        DB.NewDBParameter("@p17", t4),
                        DB.NewDBParameter("@p18", t5),
                        DB.NewDBParameter("@p19", t6),
                        DB.NewDBParameter("@p20", t7),
                        DB.NewDBParameter("@p22", recur),
                        DB.NewDBParameter("@p23", minutes),
                        DB.NewDBParameter("@p24", waittime)
                    };

                    DB.ExecuteNonQuery(query, parameters);

                    // Get the assettype name
                    query = "Select * FROM tsysAssetTypes WHERE AssetType=@p1";
                    IDbDataParameter[] prmtrs = {DB.NewDBParameter("@p1", assettype)};
                    // As with groups, a missing asset type makes Rows[0] throw after the update
                    // has been written.
                    var row = DB.ExecuteDataset(query, prmtrs).Rows[0];

                    // The link's id and the devicetype query value both come from the AssetType
                    // column. The title and the link text come from AssetTypename.
                    result.AddedRows.Add(new[]
                    {
                        "<a class='typeLink' id='typeLink" + HttpUtility.HtmlEncode(row["AssetType"].ToString()) + "' href='/report.aspx?det=Web50getdevicebytype&title=All+" +
                        HttpUtility.HtmlEncode(row["AssetTypename"].ToString().Replace(' ', '+')) + "assets&@devicetype=" + HttpUtility.HtmlEncode(row["AssetType"].ToString()) + "'>" +
                        HttpUtility.HtmlEncode(row["AssetTypename"].ToString()) + "</a>",
                        HttpUtility.HtmlEncode(desc),
                        id.ToString()
                    });
                }
                else // Is report
                {
                    var query = "UPDATE tsysAssetGroupScan SET Enabled=@p1, Report=@p3, Description=@p4, DNS=@p5, Day1 = @p7, Day2 = @p8," +
                                " Day3 = @p9, Day4 = @p10, Day5 =@p11, Day6 =@p12, Day7 = @p13, Day1time = @p14, Day2time = @p15, Day3time = @p16," +
                                " Day4time = @p17, Day5time = @p18, Day6time = @p19, Day7time =@p20, Recurring = @p22, Minutes = @p23, Waittime = @p24" +
                                " WHERE AssetGroupScanID=@p2";
                    IDbDataParameter[] parameters =
                    {
                        DB.NewDBParameter("@p1", enabled),
                        DB.NewDBParameter("@p2", id),
                        DB.NewDBParameter("@p3", report),
                        DB.NewDBParameter("@p4", desc),
                        DB.NewDBParameter("@p5", dns),
                        DB.NewDBParameter("@p7", day1),
                        DB.NewDBParameter("@p8", day2),
                        DB.NewDBParameter("@p9", day3),
                        DB.NewDBParameter("@p10", day4),
                        DB.NewDBParameter("@p11", day5),
                        DB.NewDBParameter("@p12", day6),
                        DB.NewDBParameter("@p13", day7),
                        DB.NewDBParameter("@p14", t1),
                        DB.NewDBParameter("@p15", t2),
                        DB.NewDBParameter("@p16", t3),
                        DB.NewDBParameter("@p17", t4),
                        DB.NewDBParameter("@p18", t5),
                        DB.NewDBParameter("@p19", t6),
                        DB.NewDBParameter("@p20", t7),
                        DB.NewDBParameter("@p22", recur),
                        DB.NewDBParameter("@p23", minutes),
                        DB.NewDBParameter("@p24", waittime)
                    };

                    DB.ExecuteNonQuery(query, parameters);

                    // Get the report name
                    query = "Select * FROM tsysreports WHERE reportquery=@p1";
                    IDbDataParameter[] prmtrs = {DB.NewDBParameter("@p1", report)};
                    var row = DB.ExecuteDataset(query, prmtrs).Rows[0];

                    // The report branch returns five cells. It adds a blank cell and the enabled
                    // flag as "1" or "0" after the id.
                    result.AddedRows.Add(new[]
                    {
                        "<a class='reportLink' id='reportLink" + HttpUtility.HtmlEncode(row["Reportquery"]) + "' href='/report.aspx?det=" +
                        HttpUtility.HtmlEncode(row["Reportquery"]) + "&title=" +
                        HttpUtility.HtmlEncode(row["ReportTitle"].ToString().Replace(' ', '+')) + "'>" +
                        HttpUtility.HtmlEncode(row["ReportTitle"]) + "</a>",
                        HttpUtility.HtmlEncode(desc),
                        id.ToString(),
                        "",
                        enabled.ToString()
                    });
                }

                // One signal covers whichever branch ran. It is reached only when that branch's
                // update and lookup both succeeded.
                UpdateController.Update(UpdateItem.AssetGroupScan);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");

                result.Error = true;
                result.Emsg = ex.Message;
                result.AddedRows.Add(new[] {context.Request["originalvalue"]});
            }

            return result;
        }

        /// <summary>
        /// Sets AssetGroupsScannow to 1 on the scan server's row and signals the AsServers change.
        /// Only servername is read, so the flag applies to that server as a whole. A name that
        /// matches no row updates nothing, yet the confirmation text is still written. Clearing the
        /// response first leaves that text as the only output.
        /// </summary>
        private static void ScanNow()
        {
            var page = (Page) HttpContext.Current.Handler;

            var context = HttpContext.Current;

            var servername = context.Request["servername"];

            //Updates the DB, boolean is set to true.
            var query = "UPDATE tsysASServers SET AssetGroupsScannow=1 WHERE Servername=@p1";
            IDbDataParameter[] prmtrs = {DB.NewDBParameter("@p1", servername)};
            DB.ExecuteNonQuery(query, prmtrs);

            UpdateController.Update(UpdateItem.AsServers);
            page.Response.Clear();
            page.Response.Write("Asset collections will be scanned.");
        }

        /// <summary>
        /// Takes a comma-separated list of asset type ids and inserts an exclusion for each one,
        /// either for every server listed in tsysASServers or only for the posted server. It then
        /// returns an icon and name row for each type it finds. Empty entries are skipped, so
        /// "3,,7," yields 3 and 7. There is no catch here, so a missing excludedTypes or a failed
        /// insert propagates to the caller.
        /// </summary>
        private static void ExcludeAssetType()
        {
            var page = (Page) HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var result = new JsReturnObject();

            var typeArray = context.Request["excludedTypes"];
            var delimiterChars = new[] {','};
            // Split on a null field throws a NullReferenceException. An empty field gives one
            // empty entry, which the loop skips.
            var typeString = typeArray.Split(delimiterChars);
            string rowName;

            var scanserver = context.Request["Servername"];
            // Global mode is used only when isGlobal is exactly "true". Any other value excludes
            // the type for the posted Servername alone.
            var isGlobal = context.Request["isGlobal"] == "true";

            for (var i = 0; i < typeString.Length; i++)
            {
                if (!typeString[i].Equals(""))
                {
                    // Insert into the database
                    if (isGlobal)
                    {
                        // Get servernames
                        var servers = DB.ExecuteDataset("SELECT ServerName FROM tsysASServers");
                        // The server list is read again for each type, so a global exclusion
                        // reaches only the servers present at the time of the call.
                        foreach (DataRow row in servers.Rows)
                        {
                            var query = "insert into tsysAssetTypeExclude(AssetType, ServerName) VALUES(@assettype,@ScanServer)";
                            IDbDataParameter[] prmtrs = {DB.NewDBParameter("@assettype", typeString[i]), DB.NewDBParameter("@ScanServer", row["ServerName"])};
                            DB.ExecuteNonQuery(query, prmtrs);
                        }
                    }
                    else
                    {
                        var query = "insert into tsysAssetTypeExclude(AssetType, ServerName) VALUES(@assettype,@ScanServer)";
                        IDbDataParameter[] prmtrs = {DB.NewDBParameter("@assettype", typeString[i]), DB.NewDBParameter("@ScanServer", scanserver)};
                        DB.ExecuteNonQuery(query, prmtrs);
                    }
                    // The signal is sent once for each non-empty type, not once for the whole
                    // request.
                    UpdateController.Update(UpdateItem.AssetTypeExclusions);


                    // Get the assettype icon and name
                    var query2 = "select AssetTypename, AssetTypeIcon16 from tsysAssetTypes where AssetType = @assettype";
                    IDbDataParameter[] prmtrs2 = {DB.NewDBParameter("@assettype", typeString[i])};
                    var assettable = DB.ExecuteDataset(query2, prmtrs2);
                    // A type id with no row in tsysAssetTypes adds no output row, but its
                    // exclusion rows are still inserted.
                    foreach (DataRow row in assettable.Rows)
                    {
                        // get the icon
                        rowName = "/images/" + HttpUtility.UrlEncode(row["AssetTypeIcon16"].ToString());


                        // Add row for Html
                        result.AddedRows.Add(new[]
                        {
                            "<img src='" + rowName + "' width='16' height='16' >",
                            HttpUtility.HtmlEncode(row["AssetTypename"].ToString())
                        });
                    }
                }
            }

            // Error is never set here, so the JSON only ever carries the rows added in the loop.
            page.Response.Write(result.GetJson());
        }

        /// <summary>
        /// Removes one exclusion for a single server. The type arrives as its display name and is
        /// turned back into an AssetType before the delete. An exclusion added globally stays in
        /// place for every other server. Nothing is written to the response.
        /// </summary>
        private static void RemoveExcludedType()
        {
            var context = HttpContext.Current;

            var type = context.Request["Type"];
            var scanserver = context.Request["ServerName"];

            // Get the at number from the name
            var query = "select AssetType from tsysAssetTypes where AssetTypename = @assettypename";
            IDbDataParameter[] prmtrs = {DB.NewDBParameter("@assettypename", type)};
            // The looked-up AssetType is turned into a string and used as the @assettype value of
            // the delete.
            var at = DB.ExecuteScalar(query, prmtrs).ToString();

            // Remove from the database
            query = "delete from tsysAssetTypeExclude where AssetType = @assettype AND ServerName = @ServerName";
            IDbDataParameter[] prmtrs2 = {DB.NewDBParameter("@assettype", at), DB.NewDBParameter("@ServerName", scanserver)};
            DB.ExecuteNonQuery(query, prmtrs2);
            // The exclusions change is signalled even when the delete matched no row.
            UpdateController.Update(UpdateItem.AssetTypeExclusions);
        }
    }
}
