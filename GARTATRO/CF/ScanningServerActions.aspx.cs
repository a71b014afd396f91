/*
 * Request handlers that read form and query fields from the current HTTP request and change scan
 * settings for a named server: a scan-now flag in tsysASServers, event log schedules in
 * tsyslogschedule, weekday schedules in tsysAdsischedule and excluded IPs in tsysIPExclude. Each
 * write goes through DB with @p parameters. After it, the handler passes UpdateController.Update
 * the UpdateItem for the table it just touched. Add and update handlers collect their result in a
 * JsReturnObject: on success a row of cells, on failure Error, Emsg and a single cell echoing the
 * submitted originalvalue. The two IP exclusion writers serialize that object to the response
 * themselves; the schedule handlers return it to their caller. Every insert here runs only when
 * General.ValidChecksum accepts the chksm field against a concatenation of submitted values.
 */
namespace GARTATRO.CF
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    using System.Web;
    using System.Web.UI;

    using GARTATRO;
    using GARTATRO.Controllers;
    using GARTATRO.Enums;
    using GARTATRO.Exceptions;

    public static partial class ScanningServerActions
    {
        /// <summary>
        /// Sets IPscannow to 1 on the tsysASServers row whose Servername matches the request, then
        /// answers with plain text rather than JSON. A server name that matches no row updates zero
        /// rows, and the same message is still written.
        /// </summary>
        private static void ScanAllIpRanges()
        {
            // The as-cast gives null when the handler is not a Page, and the Response calls at the
            // end would then throw, so this method must run under a Page.
            Page currentPage = HttpContext.Current.Handler as Page;
            HttpContext ct = HttpContext.Current;
            // Only this handler URL-decodes the server name before binding it; the others bind the
            // raw field.
            string servername = HttpUtility.UrlDecode(ct.Request["servername"]);

            const string sqlUpdateIpranges = "UPDATE tsysASServers SET IPscannow=1 WHERE Servername=@p1";
            IDbDataParameter[] sqlParams;

            // The server name is bound as @p1, so it never becomes part of the SQL text.
            sqlParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", servername) };
            DB.ExecuteNonQuery(sqlUpdateIpranges, sqlParams);

            // Reached only after ExecuteNonQuery returns, so UpdateController is not notified if
            // the update throws.
            UpdateItem[] updateItems = { UpdateItem.AsServers };
            UpdateController.Update(updateItems);

            // Clear drops anything already buffered in the response, so the client receives only
            // the confirmation text.
            currentPage.Response.Clear();
            currentPage.Response.Write("All IP ranges will be scanned");
        }

        /// <summary>
        /// Inserts one tsyslogschedule row for an event log scan target and returns a table row
        /// describing it. When scantype is 2 the target comes from the Adsi field and is labelled
        /// an Active Directory path. Any other value reads the target field and labels it a Windows
        /// computer. Failures inside the try are caught and reported through the returned object
        /// instead of being thrown.
        /// </summary>
        private static GARTATRO.WS.Exclude.JsReturnObject AddEventlogScanTarget(HttpContext ctx, int scantype)
        {
            #region Initialization

            // All request fields below are read through ctx, not HttpContext.Current, so the
            // caller decides which request is used.
            HttpContext ct = ctx;

            GARTATRO.WS.Exclude.JsReturnObject ro = new GARTATRO.WS.Exclude.JsReturnObject();

            string servername;
            int enabled;
            string minhourip;
            int scanType = scantype;
            string target;
            string dom;
            string recurr;
            string description;
            IDbDataParameter[] sqlParams;

            #endregion

            #region Statement

            // The unit letter goes into EveryX (@p6) and the repeat count into EveryXvalue (@p5);
            // UpdateEventlogSchedule writes the same two columns.
            const string sqlInsertSchedule =
                    "INSERT INTO tsyslogschedule(Servername,Scantype,Scantarget,Netbiosdomain,EveryXvalue,EveryX,Enabled,Description)" +
                    "VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8)";

            #endregion

            try
            {
                #region Variables (get)

                servername = ct.Request["servername"];
                // A checkbox field is "on" only when ticked; any other value or a missing field
                // gives 0.
                enabled = (ct.Request["enabledcheck"] == "on") ? 1 : 0;
                minhourip = ct.Request["minhourip"];
                scanType = scantype;

                string devType = string.Empty;
                if (scantype == 2)
                {
                    target = ct.Request["Adsi"];
                    devType = "Active Directory Path (Eventlog only)";
                }
                else
                {
                    target = ct.Request["target"];
                    devType = "Windows Computer (Eventlog only)";
                }

                // Example: "Minutes" becomes "M", while "Hours", any other text or a missing field
                // becomes "H".
                minhourip = (minhourip == "Minutes") ? "M" : "H";
                dom = ct.Request["DomNetbios"];
                // recurr stays a string here and is bound without being parsed.
                recurr = ct.Request["txtRecurr"];
                description = ct.Request["Description"];

                #endregion

                //Check the checksum to prevent fuckin' hackers.
                if (General.ValidChecksum(ct.Request["chksm"], target + dom + recurr))
                {
                    #region Variables (post)

                    //Get the insert id.
                    int insertId;

                    // Reached only when ValidChecksum accepts chksm for target + dom + recurr,
                    // concatenated in that order. Otherwise nothing is inserted, and ro comes back
                    // with no rows and Error still false.
                    sqlParams = new IDbDataParameter[] 
                        {
                            DB.NewDBParameter("@p1", servername),
                            DB.NewDBParameter("@p2", scanType),
                            DB.NewDBParameter("@p3", target),
                            DB.NewDBParameter("@p4", dom),
                            DB.NewDBParameter("@p5", recurr),
                            DB.NewDBParameter("@p6", minhourip),
                            DB.NewDBParameter("@p7", enabled),
                            DB.NewDBParameter("@p8", description)
                        };

                    //Do the insert!
                    DB.ExecuteInsert(sqlInsertSchedule, out insertId, sqlParams);
                    // ExecuteInsert has already put the new ScheduleID into insertId. The row
                    // built below uses it in its links and in its ID cell.
                    UpdateItem[] updateItems = { UpdateItem.LogSchedule };
                    UpdateController.Update(updateItems);

                    // Example: scantype 1 gives type 10 and scantype 2 gives 11 in the scan-now
                    // and edit links.
                    int tNumber = scantype + 9;

                    // Builds a fourteen-cell row. In order: a scan-now link (marked disabled when
                    // enabled is 0), the encoded server name, the new ID, an enabled checkbox
                    // checked through RetURLChecked, an icon, the type label, the target with the
                    // upper-cased domain in parentheses, the description, a show-schedule link,
                    // two empty cells, an edit link, a delete link and a final empty cell. User
                    // text is HTML-encoded inside cells and URL-encoded inside links.
                    string[] scanningTarget = 
                        new string[] {
                        "<a href='ScanningServerActions.aspx?action=scantargetnow&amp;type=" + tNumber + "&amp;UniqueInfo=" + insertId + "&amp;Servername=" + HttpUtility.UrlEncode(servername) + "' " +
                               ((enabled == 0) ? "disabled='disabled'" : "") +
                               " class='btn scannow scanbtn'>" +
                               "<img alt='' src='" + General.PathPrefix() + "images/scannow.png' " +
                               "align='absbottom' width='10' height='10' style='padding-top: 2px;'>" +
                               "&nbsp;Scan now</a>",
                        HttpUtility.HtmlEncode(servername),
                        insertId.ToString(), 
                        "<input type='checkbox' class='checkenabled " + ((scantype == 1) ? "eventlogcomputerscanningenabled" : "eventlogadpathscanningenabled") + "' name='chkEnabled' " + RetURLChecked(enabled) + " title='Enabled'/>",
                                " <img src='" + General.PathPrefix() + "images/event.png' width='16' height='16' > ",
                        HttpUtility.HtmlEncode(devType),
                        HttpUtility.HtmlEncode(target + "(" + dom.ToUpper() + ")"),
                        HttpUtility.HtmlEncode(description),
                        "<a href='ShowSchedule.aspx?type=EventlogScan&amp;servername=" + HttpUtility.UrlEncode(servername) + "&amp;ScheduleID=" + insertId + "' class='ShowIPSchedule showdetails'>" +
                               "<img width='9' height='9' src='" + General.PathPrefix() + "images/expand.gif'>Show schedule</a>",
                               "" ,
                               "",
                               "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=" + tNumber + "&UniqueInfo=" + insertId + "&amp;Servername=" + HttpUtility.UrlEncode(servername) + "' " +
                                   "class='actEditScanTarget' class='table-action-editlink AddForm'><img src='" + General.PathPrefix() + "images/edit.png'/></a>",
                                    "<a class='actDelScanTarget' href='#' rel='actDelScanTarget'><img src='" + General.PathPrefix() + "images/delete16.png'></a>",
                                    ""
                    };

                    // One row is added per successful insert.
                    ro.AddedRows.Add(scanningTarget);

                    // The log text uses raw request values, not the encoded ones. A scantype other
                    // than 1 or 2 still inserts and returns the row but writes no config log
                    // entry.
                    switch (scantype)
                    {
                        case 1:
                            ConfigLog.Write((int)ChangeType.added, "Added Scanning target of type 'Windows computer (eventlog only)' with target '" + ct.Request["target"] + "' and domain '" + ct.Request["domnetbios"] + "'. (Scanning targets)", User.Current());
                            break;
                        case 2:
                            ConfigLog.Write((int)ChangeType.added, "Added Scanning target of type 'Active directory path (eventlog only)' with adsi path '" + ct.Request["adsi"] + "' and domain '" + ct.Request["domnetbios"] + "'. (Scanning targets)", User.Current());
                            break;
                        default:
                            break;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // The comparison is on the exact type. Only CustomException itself skips the error
                // file; its subclasses and every other exception are logged.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);

                ro.Error = true;
                ro.Emsg = ex.Message;
                // On failure the returned row is a single cell holding the encoded originalvalue
                // field instead of the fourteen-cell row.
                ro.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(ct.Request["originalvalue"]) });
            }

            return ro;
        }

        /// <summary>
        /// Deletes the tsyslogschedule row that matches both servername and the UniqueInfo ID.
        /// There is no try block, so a missing or non-numeric UniqueInfo makes int.Parse throw to
        /// the caller before any delete runs. The method reports nothing back, not even how many
        /// rows were removed.
        /// </summary>
        private static void DeleteEventlogSchedule(HttpContext ctx)
        {
            #region Initialization

            HttpContext ct = ctx;
            string servername;
            int scheduleId;
            IDbDataParameter[] sqlParams;

            #endregion

            #region Statement

            // Both conditions must match, so an ID that belongs to another server deletes nothing.
            const string sqlDeleteSchedule = "DELETE FROM tsyslogschedule WHERE Servername=@p1 AND ScheduleID=@p2";

            #endregion

            #region Variables (get)

            servername = ct.Request["servername"];
            // int.Parse throws ArgumentNullException when the field is absent and FormatException
            // when it is not a whole number.
            scheduleId = int.Parse(ct.Request["UniqueInfo"]);

            sqlParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", scheduleId) };

            #endregion

            //Do the delete.
            DB.ExecuteNonQuery(sqlDeleteSchedule, sqlParams);
            // The LogSchedule item is the same one the event log add and update handlers pass.
            UpdateItem[] updateItems = { UpdateItem.LogSchedule };
            UpdateController.Update(updateItems);
        }

        /// <summary>
        /// Rewrites the target, domain, interval, description and enabled flag of one
        /// tsyslogschedule row, keyed by servername and the ID in the UniqueInformation field.
        /// Scantype is not written. scanType only decides whether the target or the adsi field
        /// supplies the new target.
        /// </summary>
        private static GARTATRO.WS.Exclude.JsReturnObject UpdateEventlogSchedule(HttpContext ctx, int scanType)
        {
            #region Initialization

            HttpContext ct = ctx;

            GARTATRO.WS.Exclude.JsReturnObject ro = new GARTATRO.WS.Exclude.JsReturnObject();

            string servername,
                    target, minhourip, netbiosdomain, description;
            int enabled;
            int everyx = 0;
            IDbDataParameter[] sqlParams;

            #endregion

            #region Statement

            // EveryX (@p4) gets the M/H unit and EveryXvalue (@p6) the parsed count, the same
            // columns the insert fills.
            const string sqlUpdateSchedule =
                    "UPDATE tsyslogschedule SET Description=@p7 ,EveryX=@p4, EveryXvalue=@p6,Scantarget=@p3,Netbiosdomain=@p5, Enabled=@p8 " +
                    "WHERE Servername=@p1 AND ScheduleID=@p2";

            #endregion

            try
            {
                #region Variables (get)

                servername = ct.Request["servername"];
                // This handler reads the schedule ID from UniqueInformation, while the delete
                // handlers read UniqueInfo.
                int scheduleID = int.Parse(ct.Request["UniqueInformation"]);
                target =
                        (scanType == 1)
                                ? ct.Request["target"]
                                : ct.Request["adsi"];
                minhourip = (ct.Request["minhourip"] == "Minutes") ? "M" : "H";
                netbiosdomain = ct.Request["Netbiosdomain"];
                description = ct.Request["Description"];
                // Unlike the insert, txtRecurr is parsed to int. A missing or non-numeric value
                // throws before the update, and the catch turns that into an error reply.
                everyx = int.Parse(ct.Request["txtRecurr"]);
                // This handler reads the enabled flag from the enabled field, whereas the insert
                // reads enabledcheck.
                enabled = ((ct.Request["enabled"] == "on") ? 1 : 0);

                sqlParams = new IDbDataParameter[] {
                    DB.NewDBParameter("@p1", servername),
                    DB.NewDBParameter("@p2", scheduleID),
                    DB.NewDBParameter("@p4", minhourip),
                    DB.NewDBParameter("@p3", target),
                    DB.NewDBParameter("@p5", netbiosdomain),
                    DB.NewDBParameter("@p6", everyx),
                    DB.NewDBParameter("@p7", description),
                    DB.NewDBParameter("@p8", enabled)
                };
                #endregion

                #region Do the update

                // The update runs only after every field has been read and parsed, so a parse
                // failure leaves the row untouched.
                DB.ExecuteNonQuery(sqlUpdateSchedule, sqlParams);
                UpdateItem[] updateItems = { UpdateItem.LogSchedule };
                UpdateController.Update(updateItems);
                #endregion

                #region Give the new value back

                // Success returns a five-cell row: the encoded target(DOMAIN), the encoded
                // description, the ID, an empty cell, and enabled as "1" or "0".
                ro.AddedRows.Add(new string[] {
                        HttpUtility.HtmlEncode(target + "(" + netbiosdomain.ToUpper() + ")"),
                        HttpUtility.HtmlEncode(description),
                        scheduleID.ToString(),
                        "",
                        enabled.ToString() 
                    });
                #endregion
            }
            catch (Exception ex)
            {
                // As in the insert, only the exact CustomException type is kept out of the error
                // file.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);

                ro.Error = true;
                ro.Emsg = ex.Message;
                ro.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(ct.Request["originalvalue"]) });
            }

            return ro;
        }

        /// <summary>
        /// Inserts one tsysAdsischedule row with an on/off flag and a time text for each weekday,
        /// then returns a row in the same layout as the event log add. When scantype is 2 the
        /// target comes from Adsi and the OU icon is used; other values take Target and the
        /// computer icon. These two image tags use fixed relative paths, while the other images in
        /// the row are built with General.PathPrefix.
        /// </summary>
        private static GARTATRO.WS.Exclude.JsReturnObject AddAdsiSchedule(HttpContext ctx, int scantype)
        {
            #region Initialization

            HttpContext ct = ctx;

            GARTATRO.WS.Exclude.JsReturnObject ro = new GARTATRO.WS.Exclude.JsReturnObject();

            string servername, target, dom, description, imageTag,
                 mon, tue, wed, thu, fri, sat, sun;
            int enabled, chMon, chTue, chWed, chThu, chFri, chSat, chSun;
            string devType = string.Empty;
            IDbDataParameter[] sqlParams;

            #endregion

            #region Statement

            const string sqlInsertSchedule =
                        "INSERT INTO " +
                              "tsysAdsischedule(Servername,Scantarget,Scantype,Netbiosdomain,Enabled,Day1,Day2,Day3,Day4,Day5,Day6,Day7,Day1time,Day2time,Day3time,Day4time,Day5time,Day6time,Day7time,Description) " +
                        "VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18,@p19,@p20)";

            #endregion

            try
            {
                #region Get variables

                servername = ct.Request["Servername"];
                
                if (scantype == 2)
                {
                    target = ct.Request["Adsi"];
                    devType = "Active Directory Computer Path";
                    imageTag = " <img src='../../images/ou.gif' width='16' height='16' > ";
                }
                else
                {
                    target = ct.Request["Target"];
                    devType = "Windows Computer";
                    imageTag = " <img src='../../images/cok.png' width='16' height='16' > ";
                }
                int scanType = scantype;
                dom = ct.Request["DomNetbios"];
                // Ticked checkboxes arrive as "on"; anything else, including a missing field,
                // counts as 0.
                enabled = ((ct.Request["enabledcheck"] == "on") ? 1 : 0);

                chMon = ((ct.Request["chMon"] == "on") ? 1 : 0);
                chTue = ((ct.Request["chTue"] == "on") ? 1 : 0);
                chWed = ((ct.Request["chWed"] == "on") ? 1 : 0);
                chThu = ((ct.Request["chThu"] == "on") ? 1 : 0);
                chFri = ((ct.Request["chFri"] == "on") ? 1 : 0);
                chSat = ((ct.Request["chSat"] == "on") ? 1 : 0);
                chSun = ((ct.Request["chSun"] == "on") ? 1 : 0);

                // Example: with all seven day boxes unticked the sum is 0, so a plain Exception is
                // thrown. The catch logs it to file, because it is not a CustomException, and
                // returns its message as the error.
                if (chMon + chTue + chWed + chThu + chFri + chSat + chSun == 0)
                    throw new Exception("No schedule has been defined. \n Please enter a valid " +
                                        "schedule.");

                mon = ct.Request["txtMon"];
                tue = ct.Request["txtTue"];
                wed = ct.Request["txtWed"];
                thu = ct.Request["txtThu"];
                fri = ct.Request["txtFri"];
                sat = ct.Request["txtSat"];
                sun = ct.Request["txtSun"];
                description = ct.Request["Description"];

                #endregion

                // The checksum covers the target, the domain and the seven time strings from
                // Monday to Sunday. The day flags and the description are not part of it.
                string chksm = ct.Request["chksm"];

                //Check the checksum to prevent fuckin' hackers.
                if (General.ValidChecksum(chksm, (target + dom + mon + tue + wed + thu + fri + sat + sun)))
                {
                    #region Insert into database

                    // @p6 to @p12 bind the Monday-to-Sunday flags to Day1 to Day7, and @p13 to
                    // @p19 bind the matching times to Day1time to Day7time.
                    sqlParams = new IDbDataParameter[] 
                            {
                                DB.NewDBParameter("@p1", servername),
                                DB.NewDBParameter("@p2", target),
                                DB.NewDBParameter("@p3", scanType),
                                DB.NewDBParameter("@p4", dom),
                                DB.NewDBParameter("@p5", enabled),
                                DB.NewDBParameter("@p6", chMon),
                                DB.NewDBParameter("@p7", chTue),
                                DB.NewDBParameter("@p8", chWed),
                                DB.NewDBParameter("@p9", chThu),
                                DB.NewDBParameter("@p10", chFri),
                                DB.NewDBParameter("@p11", chSat),
                                DB.NewDBParameter("@p12", chSun),
                                DB.NewDBParameter("@p13", mon),
                                DB.NewDBParameter("@p14", tue),
                                DB.NewDBParameter("@p15", wed),
                                DB.NewDBParameter("@p16", thu),
                                DB.NewDBParameter("@p17", fri),
                                DB.NewDBParameter("@p18", sat),
                                DB.NewDBParameter("@p19", sun),
                                DB.NewDBParameter("@p20", description)
                            };

                    DB.ExecuteInsert(sqlInsertSchedule, out int insertId, sqlParams);
                    // The ScheduledComputerScanning item is notified only after the insert has
                    // returned an ID.
                    UpdateItem[] updateItems = { UpdateItem.ScheduledComputerScanning };
                    UpdateController.Update(updateItems);
                    #endregion

                    #region Eventlog Scan target data

                    // Example: scantype 1 gives type 7 and scantype 2 gives 8 in the scan-now and
                    // edit links.
                    int tNumber = scantype + 6;

                    // The row has the same fourteen cells as the event log row. The checkbox class
                    // is chosen by scantype, and the icon cell is imageTag.
                    string[] scanningTarget = new string[] 
                        {
                            "<a href='ScanningServerActions.aspx?action=scantargetnow&amp;type=" + tNumber + "&amp;UniqueInfo=" + insertId + "&amp;Servername=" + HttpUtility.UrlEncode(servername) + "' " +
                                ((enabled == 0) ? "disabled='disabled'" : "") +
                                " class='btn scannow scanbtn'>" +
                                "<img alt='' src='" + General.PathPrefix() + "images/scannow.png' " +
                                "align='absbottom' width='10' height='10' style='padding-top: 2px;'>" +
                                "&nbsp;Scan now</a>",
                            HttpUtility.HtmlEncode(servername),
                            insertId.ToString(), 
           "<input type='checkbox' class='checkenabled " + 
           ((scantype == 1) ? "windowscomputerscanningenabled" : "adcomputerpathscanningenabled")
           + "' name='chkEnabled' " + RetURLChecked(enabled) + " title='Enabled'/>",
                                imageTag,
                            HttpUtility.HtmlEncode(devType),
                            HttpUtility.HtmlEncode(target + "(" + dom.ToUpper() + ")"),
                            HttpUtility.HtmlEncode(description),
                            "<a href='ShowSchedule.aspx?type=Adsischedule&amp;servername=" + HttpUtility.UrlEncode(servername) + "&amp;ScheduleID=" + insertId + "' class='ShowIPSchedule showdetails'>" +
                    "<img width='9' height='9' src='" + General.PathPrefix() + "images/expand.gif'>Show schedule</a>",
                                       "" ,
                                       "",
                        "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=" + tNumber + "&UniqueInfo=" + insertId + "&amp;Servername=" + HttpUtility.UrlEncode(servername) + "' " +
                                            "class='actEditScanTarget' class='table-action-editlink AddForm'><img src='" + General.PathPrefix() + "images/edit.png'/></a>",
                                        "<a class='actDelScanTarget' href='#' rel='actDelScanTarget'><img src='" + General.PathPrefix() + "images/delete16.png'></a>",
                                        ""
                        };

                    ro.AddedRows.Add(scanningTarget);

                    // As in the event log add, the log text uses the raw request fields, and a
                    // scantype other than 1 or 2 writes no log entry.
                    switch (scantype)
                    {
                        case 1:
                            ConfigLog.Write((int)ChangeType.added, "Added Scanning target of type 'Windows computer' with target '" + ct.Request["target"] + "' and domain '" + ct.Request["domnetbios"] + "'. (Scanning targets)", User.Current());
                            break;
                        case 2:
                            ConfigLog.Write((int)ChangeType.added, "Added Scanning target of type 'Active directory computer path' with Adsi path '" + ct.Request["adsi"] + "' and domain '" + ct.Request["domnetbios"] + "'. (Scanning targets)", User.Current());
                            break;
                        default:
                            break;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);

                ro.Error = true;
                ro.Emsg = ex.Message;
                // The failure row is again a single cell with the encoded originalvalue.
                ro.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(ct.Request["originalvalue"]) });
            }

            return ro;
        }

        /// <summary>
        /// Deletes the tsysAdsischedule row that matches both servername and the UniqueInfo ID.
        /// There is no try block, so a parse failure propagates to the caller and nothing is
        /// deleted.
        /// </summary>
        private static void DeleteAdsiSchedule(HttpContext ctx)
        {
            #region Initialization

            HttpContext ct = ctx;
            string servername;
            int scheduleId;
            IDbDataParameter[] sqlParams;

            #endregion

            #region Statement

            const string sqlDeleteSchedule = "DELETE FROM tsysAdsischedule WHERE Servername=@p1 AND ScheduleID=@p2";

            #endregion

            #region Variables (get)

            servername = ct.Request["servername"];
            // A missing or non-numeric UniqueInfo throws here, before the statement runs.
            scheduleId = int.Parse(ct.Request["UniqueInfo"]);

            sqlParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", scheduleId) };

            #endregion
            //Do the delete
            DB.ExecuteNonQuery(sqlDeleteSchedule, sqlParams);
            // ScheduledComputerScanning is the item the Adsi add and update handlers also pass.
            UpdateItem[] updateItems = { UpdateItem.ScheduledComputerScanning };
            UpdateController.Update(updateItems);
        }

        /// <summary>
        /// Overwrites every schedule column of one tsysAdsischedule row, including Scantype and
        /// Enabled, keyed by servername and UniqueInfo. The day flags come from chkDay1 to chkDay7,
        /// not from the chMon to chSun fields the insert reads. No checksum is checked, and a
        /// schedule with no day ticked is stored as given.
        /// </summary>
        private static GARTATRO.WS.Exclude.JsReturnObject UpdateAdsiSchedule(HttpContext ctx, int scanType)
        {
            #region Initialization

            HttpContext ct = ctx;

            GARTATRO.WS.Exclude.JsReturnObject ro = new GARTATRO.WS.Exclude.JsReturnObject();

            string servername;
            int scheduleId;
            int chMon, chTue, chWed, chThu, chFri, chSat, chSun;
            string mon, tue, wed, thu, fri, sat, sun, target, dom, description;
            int enabled;
            IDbDataParameter[] sqlParams;
            #endregion

            #region Statement

            const string sqlUpdateSchedule =
                "UPDATE tsysAdsischedule SET Scantarget=@p3,Netbiosdomain=@p5, Description=@p6, Day1 = @p7, Day2 = @p8, Day3 = @p9, Day4 = @p10, Day5 =@p11, Day6 =@p12, Day7 = @p13, Day1time = @p14, Day2time = @p15, Day3time = @p16, Day4time = @p17, Day5time = @p18, Day6time = @p19, Day7time =@p20, Scantype=@p21, Enabled=@p22 WHERE Servername=@p1 AND ScheduleID=@p2";

            #endregion

            try
            {
                #region Variables (get)

                servername = ct.Request["servername"];
                // A parse failure here is caught below and returned as an error before any write.
                scheduleId = int.Parse(ct.Request["UniqueInfo"]);
                chMon = ((ct.Request["chkDay1"] == "on") ? 1 : 0);
                chTue = ((ct.Request["chkDay2"] == "on") ? 1 : 0);
                chWed = ((ct.Request["chkDay3"] == "on") ? 1 : 0);
                chThu = ((ct.Request["chkDay4"] == "on") ? 1 : 0);
                chFri = ((ct.Request["chkDay5"] == "on") ? 1 : 0);
                chSat = ((ct.Request["chkDay6"] == "on") ? 1 : 0);
                chSun = ((ct.Request["chkDay7"] == "on") ? 1 : 0);
                mon = ct.Request["txtMon"];
                tue = ct.Request["txtTue"];
                wed = ct.Request["txtWed"];
                thu = ct.Request["txtThu"];
                fri = ct.Request["txtFri"];
                sat = ct.Request["txtSat"];
                sun = ct.Request["txtSun"];
                // The flag is read from the Enabled field.
                enabled = ((ct.Request["Enabled"] == "on") ? 1 : 0);
                description = ct.Request["Description"]; 
                target =
                    (scanType == 1)
                        ? ct.Request["target"]
                        : ct.Request["adsi"];
                // The ?? operator falls back to the value field only when Netbiosdomain is absent;
                // an empty string is kept as it is.
                dom = ct.Request["Netbiosdomain"] ?? ct.Request["value"];

                // @p4 is not used by this statement, so no parameter is built for it.
                sqlParams = new IDbDataParameter[] {
                    DB.NewDBParameter("@p1", servername),
                    DB.NewDBParameter("@p2", scheduleId),
                    DB.NewDBParameter("@p3", target),
                    DB.NewDBParameter("@p5", dom),
                    DB.NewDBParameter("@p6", description),
                    DB.NewDBParameter("@p7", chMon),
                    DB.NewDBParameter("@p8", chTue),
                    DB.NewDBParameter("@p9", chWed),
                    DB.NewDBParameter("@p10", chThu),
                    DB.NewDBParameter("@p11", chFri),
                    DB.NewDBParameter("@p12", chSat),
                    DB.NewDBParameter("@p13", chSun),
                    DB.NewDBParameter("@p14", mon),
                    DB.NewDBParameter("@p15", tue),
                    DB.NewDBParameter("@p16", wed),
                    DB.NewDBParameter("@p17", thu),
                    DB.NewDBParameter("@p18", fri),
                    DB.NewDBParameter("@p19", sat),
                    DB.NewDBParameter("@p20", sun),
                    DB.NewDBParameter("@p21", scanType),
                    DB.NewDBParameter("@p22", enabled)
                };
                #endregion

                #region Do the update

                // The UPDATE matches on both servername and ScheduleID, so an ID belonging to
                // another server changes nothing.
                DB.ExecuteNonQuery(sqlUpdateSchedule, sqlParams);
                UpdateItem[] updateItems = { UpdateItem.ScheduledComputerScanning };
                UpdateController.Update(updateItems);
                #endregion

                #region Give the new value back

                // Returns the same five cells as the event log update: target(DOMAIN),
                // description, ID, an empty cell and the enabled flag.
                ro.AddedRows.Add(new string[] {
                        HttpUtility.HtmlEncode(target + "(" + dom.ToUpper() + ")"),
                        HttpUtility.HtmlEncode(description),
                        scheduleId.ToString(),
                        "",
                        enabled.ToString() 
                    });

                #endregion
            }
            catch (Exception ex)
            {
                // Only an exception whose type is exactly CustomException skips the error file.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);

                ro.Error = true;
                ro.Emsg = ex.Message;
                ro.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(ct.Request["originalvalue"]) });
            }

            return ro;
        }

        /// <summary>
        /// Removes the tsysIPExclude row for the server whose IPaddress equals the request value
        /// exactly as sent. It does not apply the leading-zero stripping that the add and update
        /// handlers use. There is no try block, and nothing is written to the response.
        /// </summary>
        private static void DeleteIpExclusion()
        {
            #region Initialization

            HttpContext ct = HttpContext.Current;
            string servername;
            string ipAdd;
            IDbDataParameter[] sqlParams;

            #endregion

            #region Statement

            const string sqlDeleteExludedIp = "DELETE FROM tsysIPExclude WHERE Servername=@p1 AND IPaddress=@p2";

            #endregion

            #region Variables (get)

            servername = ct.Request["servername"];
            ipAdd = ct.Request["Ipaddress"];

            // Both the server name and the address are bound as parameters, and both must match
            // for a row to be deleted.
            sqlParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", ipAdd) };

            #endregion

            //Do the delete.
            DB.ExecuteNonQuery(sqlDeleteExludedIp, sqlParams);
            // IpExcluxions is passed under that exact enum name, the same value the add and update
            // handlers use.
            UpdateItem[] updateItems = { UpdateItem.IpExcluxions };
            UpdateController.Update(updateItems);
        }

        /// <summary>
        /// Stores one excluded IP for a server. Leading zeros are stripped from the address, and
        /// the checksum is checked against the raw field. The method then writes the JsReturnObject
        /// as JSON to the response instead of returning it.
        /// </summary>
        private static void AddIpExclusion()
        {
            #region Initialization

            GARTATRO.WS.Exclude.JsReturnObject ro = new GARTATRO.WS.Exclude.JsReturnObject();
            // The as-cast yields null outside a Page handler, and the final Response.Write would
            // then throw.
            Page currentPage = HttpContext.Current.Handler as Page;
            HttpContext ct = HttpContext.Current;
            string servername;
            string ipAdd;
            string checksumParams;
            IDbDataParameter[] sqlParams;

            #endregion

            #region Statement

            const string sqlInsertExcludedIp = "INSERT INTO tsysIPExclude(Servername, IPaddress) VALUES(@p1,@p2)";

            #endregion

            try
            {
                #region Variables (get+parse)

                servername = ct.Request["servername"];
                ipAdd = System.Text.RegularExpressions.Regex.Replace(ct.Request["IPaddress"], "0*([0-9]+)", "${1}");
                // The checksum is checked against the address as typed, before normalization.
                checksumParams = ct.Request["IPaddress"];

                #endregion

                #region Check checksum

                if (General.ValidChecksum(ct.Request["chksm"], checksumParams))
                {
                    // With an invalid checksum the insert is skipped, and the JSON then carries no
                    // rows and no error.
                    sqlParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", ipAdd) };

                    //Do the insert!
                    DB.ExecuteNonQuery(sqlInsertExcludedIp, sqlParams);

                    UpdateItem[] updateItems = { UpdateItem.IpExcluxions };
                    UpdateController.Update(updateItems);

                    // The single returned cell is the normalized address, HTML-encoded.
                    ro.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(ipAdd) });
                }
                #endregion
            }
            catch (SqlException sex)
            {
                // SQL Server error numbers 2601 and 2627 are duplicate-key violations of a unique
                // index or constraint, and they get a friendly message. Any other SQL error shows
                // ErrorCode and message. Only the first error in the collection is inspected, and
                // these branches neither log to file nor echo originalvalue.
                ro.Error = true;
                if (sex.Errors[0].Number == 2601 || sex.Errors[0].Number == 2627)
                {
                    ro.Emsg = "This IP address already exists! \n Please enter a unique IP address.";
                }
                else
                {
                    ro.Emsg = sex.ErrorCode + ": " + sex.Message;
                }
            }
            catch (SqlCeException cex)
            {
                // For SQL Server Compact, native error 25016 is handled as the same
                // duplicate-address case.
                ro.Error = true;
                if (cex.Errors[0].NativeError == 25016)
                {
                    ro.Emsg = "This IP address already exists! \n Please enter a unique IP address.";
                }
                else
                {
                    ro.Emsg = cex.ErrorCode + ": " + cex.Message;
                }
            }
            catch (Exception ex)
            {
                // Non-database failures follow the same pattern as the other handlers: log unless
                // the type is exactly CustomException, then echo originalvalue.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);

                ro.Error = true;
                ro.Emsg = ex.Message;
                ro.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(ct.Request["originalvalue"]) });
            }

            // The JSON is written in every outcome, including when the checksum fails; the method
            // itself returns nothing.
            currentPage.Response.Write(ro.GetJson());
        }

        /// <summary>
        /// Replaces one excluded IP for a server. The row is found by the originalvalue field as
        /// sent and is given the new value after leading-zero stripping. No checksum is checked
        /// here, and a duplicate-key error falls into the general catch and returns the database
        /// message.
        /// </summary>
        private static void UpdateIpExclusion()
        {
            #region Initialization

            HttpContext ct = HttpContext.Current;

            GARTATRO.WS.Exclude.JsReturnObject ro = new GARTATRO.WS.Exclude.JsReturnObject();

            string servername;
            string orival;
            string value;
            IDbDataParameter[] sqlParams;

            #endregion

            #region Statement

            // The original address is part of the WHERE clause, so an originalvalue that matches
            // no stored row updates nothing and still reports success.
            const string sqlUpdateExcludedIp = "UPDATE tsysIPExclude SET IPaddress=@p3 WHERE Servername=@p1 AND IPaddress=@p2";

            #endregion

            Page currentPage = HttpContext.Current.Handler as Page;

            try
            {
                #region Variables (get)

                servername = ct.Request["servername"];
                // orival is bound unchanged, so it must equal the stored text exactly.
                orival = ct.Request["originalvalue"];
                value = System.Text.RegularExpressions.Regex.Replace(ct.Request["value"], "0*([0-9]+)", "${1}");

                sqlParams = new IDbDataParameter[] 
                { 
                    DB.NewDBParameter("@p1",servername ),
                    DB.NewDBParameter("@p2",orival ),
                    DB.NewDBParameter("@p3",value ),
                };
                #endregion

                #region Do the update

                // UpdateController is notified only after this statement returns without an
                // exception.
                DB.ExecuteNonQuery(sqlUpdateExcludedIp, sqlParams);

                UpdateItem[] updateItems = { UpdateItem.IpExcluxions };
                UpdateController.Update(updateItems);
                #endregion

                #region Give the new value back

                // The single success cell holds the normalized value, not the raw one,
                // HTML-encoded.
                ro.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(value) });

                #endregion
            }
            catch (Exception ex)
            {
                // On failure the cell echoes originalvalue instead of the new value.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);

                ro.Error = true;
                ro.Emsg = ex.Message;
                ro.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(ct.Request["originalvalue"]) });
            }

            // As in the add handler, the JSON goes straight to the response, and nothing is
            // returned.
            currentPage.Response.Write(ro.GetJson());
        }
    }
}
