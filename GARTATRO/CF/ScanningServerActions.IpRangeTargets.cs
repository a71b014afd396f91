/*
 * Handles web requests that add, edit and delete IP-range scanning targets in tsysIPScanRanges,
 * and that switch a scanning server's activescanning or workgroupscanning flag in tsysASServers.
 * The add and edit handlers read form fields from the HttpContext request, write the row with
 * named parameters, call UpdateController.Update, and then call SetScanTimeRangesDetails, which
 * reads the stored row back to estimate scan time. The results go back in a JsReturnObject as HTML
 * table cells, or as an error message plus the request's originalvalue. Because
 * SetScanTimeRangesDetails queries by server name, start and end, it must run after the insert or
 * update has been written.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public static partial class ScanningServerActions
    {
        #region Add Scanning Target

        /// <summary>
        /// Adds one IP-range target from the posted form. It validates lengths and the schedule,
        /// strips leading zeros from the addresses, and inserts only when the posted checksum
        /// matches. It then returns one 14-cell table row in JSreturn.AddedRows. If the checksum
        /// does not match, nothing is written and JSreturn is returned with neither Error set nor
        /// rows added.
        /// </summary>
        private static GARTATRO.WS.Exclude.JsReturnObject detail(HttpContext context)
        {
            HttpContext cxt = context;
            IDbDataParameter[] dbParams1;
            string[] addedRow;

            WS.Exclude.JsReturnObject JSreturn = new WS.Exclude.JsReturnObject();
            try
            {
                // The server name arrives URL-encoded and is decoded before it is used as a key in
                // the insert, the links and the scan-time lookup.
                string servername = HttpUtility.UrlDecode(cxt.Request["servername"]);
                //Validation
                if (cxt.Request["txtPingTimeout"].Length > 9)
                    throw new GARTATRO.Exceptions.CustomException("Ping Time-out is too big. Please enter a smaller number.");
                // Up to 9 digits always fits in Int32, so the Int32.Parse calls below cannot
                // overflow for these fields. Non-digit input still makes them throw
                // FormatException, which is handled by the general catch.
                if (cxt.Request["SSHPort"].Length > 9)
                    throw new GARTATRO.Exceptions.CustomException("SHH port is too big. Please enter a smaller number.");
                if (cxt.Request["SIPPort"].Length > 9)
                    throw new GARTATRO.Exceptions.CustomException("SIP port is too big. Please enter a smaller number.");

                string ipStart = System.Text.RegularExpressions.Regex.Replace(cxt.Request["txtIpstart"], @"0*([0-9]+)", "${1}");
                string ipEnd = System.Text.RegularExpressions.Regex.Replace(cxt.Request["txtIpend"], @"0*([0-9]+)", "${1}");
                string description = cxt.Request["description"];

                // Checkbox fields count as set only when they hold exactly "on". Any other value,
                // or a missing field, gives 0.
                int enabled = (cxt.Request["enabledcheck"] == "on" ? 1 : 0);
                int pingTimeout = Int32.Parse(cxt.Request["txtPingTimeout"]);
                int ignoreWindows = cxt.Request["chWindows"] == "on" ? 1 : 0;
                int ignoreKnownWindows = cxt.Request["chNewWindowsOnly"] == "on" ? 1 : 0;
                int dontPing = cxt.Request["chPing"] == "on" ? 1 : 0;
                int dontssh = cxt.Request["chNoSSH"] == "on" ? 1 : 0;

                int saveip = cxt.Request["savePingedId"] == "on" ? 1 : 0;

                int senablechMon = cxt.Request["chMon"] == "on" ? 1 : 0;
                int h1enablechTue = cxt.Request["chTue"] == "on" ? 1 : 0;
                int h2enablechWed = cxt.Request["chWed"] == "on" ? 1 : 0;
                int h3enablechThu = cxt.Request["chThu"] == "on" ? 1 : 0;
                int h4enablechFri = cxt.Request["chFri"] == "on" ? 1 : 0;
                int h5enablechSat = cxt.Request["chSat"] == "on" ? 1 : 0;
                int h6enablechSun = cxt.Request["chSun"] == "on" ? 1 : 0;
                // chRecur and txtRecurr can be absent from the form. They default to 0 and an
                // empty string, so the recurrence value still has something to bind to in the
                // insert and to append to the checksum string.
                int recurring = cxt.Request["chRecur"] == null ? 0 : (cxt.Request["chRecur"] == "on" ? 1 : 0);
                string schedule1txtMon = cxt.Request["txtMon"];
                string schedule2txtTue = cxt.Request["txtTue"];
                string schedule3txtWed = cxt.Request["txtWed"];
                string schedule4txtThu = cxt.Request["txtThu"];
                string schedule5txtFri = cxt.Request["txtFri"];
                string schedule6txtSat = cxt.Request["txtSat"];
                string schedule7txtSun = cxt.Request["txtSun"];
                string scheduleRecurr = cxt.Request["txtRecurr"] == null ? "" : cxt.Request["txtRecurr"];
                // Only the exact value "Minutes" stores 1 in the Minutes column. Any other value,
                // or a missing field, stores 0.
                int minhourip = cxt.Request["minhourip"] == null ? 0 : (cxt.Request["minhourip"] == "Minutes" ? 1 : 0);         
  
                int sshport = Int32.Parse(cxt.Request["SSHPort"]);
                int sipport = Int32.Parse(cxt.Request["SIPPort"]);

                // At least one weekday or the recurring option must be selected. With all eight
                // flags at 0, a plain Exception is thrown; the general catch logs it to file and
                // sends its message back.
                if (((((((senablechMon + h1enablechTue + h2enablechWed + h3enablechThu) + h4enablechFri + h5enablechSat) + h6enablechSun) +
                recurring) == 0)))
                {
                    // This is not a CustomException, so unlike the length checks above it is
                    // written to the error log file.
                    throw new Exception("No schedule has been defined. \n Please enter a valid schedule.");
                }

                // Check ChkSum of all passed in Values:
                string checksum1 = cxt.Request["chksm"];
                // The checksum input concatenates the raw, unstripped txtIpstart and txtIpend,
                // then the parsed ping timeout, SSH port, the seven day times, the recurrence text
                // and the SIP port, in that order. The client must build its checksum over exactly
                // the same sequence, or the insert is skipped without an error.
                if (General.ValidChecksum(checksum1, cxt.Request["txtIpstart"]
                    + cxt.Request["txtIpend"]
                    + pingTimeout.ToString()
                    + sshport.ToString()
                    + schedule1txtMon
                    + schedule2txtTue
                    + schedule3txtWed
                    + schedule4txtThu
                    + schedule5txtFri
                    + schedule6txtSat
                    + schedule7txtSun
                    + scheduleRecurr + sipport))
                
        {
                // The VALUES list does not follow parameter number order: SIPPort takes @p30, and
                // @p27 to @p29 follow it. Parameters are matched by name, so the array below only
                // has to cover every name once.
                string query2 = "INSERT INTO tsysIPScanRanges(Servername,Ipstart,Ipend,Enabled,PingTimeout,IPIgnoreWindows,DontPing,Day1,Day2,Day3,Day4,Day5,Day6,Day7,Day1time,Day2time,Day3time,Day4time,Day5time,Day6time,Day7time,NoSSH,Recurring,Minutes,Waittime,SSHport,SIPPort,SavePingedIP,Description,IPIgnoreKnownWindows) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18,@p19,@p20,@p21,@p22,@p23,@p24,@p25,@p26,@p30,@p27,@p28,@p29)";
                // The array holds 30 slots, one for each placeholder @p1 to @p30.
                dbParams1 = new IDbDataParameter[30];
                dbParams1[0] = DB.NewDBParameter("@p1", servername);
                dbParams1[1] = DB.NewDBParameter("@p2", ipStart);
                dbParams1[2] = DB.NewDBParameter("@p3", ipEnd);
                dbParams1[3] = DB.NewDBParameter("@p4", enabled);
                dbParams1[4] = DB.NewDBParameter("@p5", pingTimeout);
                dbParams1[5] = DB.NewDBParameter("@p6", ignoreWindows);
                dbParams1[6] = DB.NewDBParameter("@p7", dontPing);
                dbParams1[7] = DB.NewDBParameter("@p8", senablechMon);
                dbParams1[8] = DB.NewDBParameter("@p9", h1enablechTue);
                dbParams1[9] = DB.NewDBParameter("@p10", h2enablechWed);
                dbParams1[10] = DB.NewDBParameter("@p11", h3enablechThu);
                dbParams1[11] = DB.NewDBParameter("@p12", h4enablechFri);
                dbParams1[12] = DB.NewDBParameter("@p13", h5enablechSat);
                dbParams1[13] = DB.NewDBParameter("@p14", h6enablechSun);
                dbParams1[14] = DB.NewDBParameter("@p15", schedule1txtMon);
                dbParams1[15] = DB.NewDBParameter("@p16", schedule2txtTue);
                dbParams1[16] = DB.NewDBParameter("@p17", schedule3txtWed);
                dbParams1[17] = DB.NewDBParameter("@p18", schedule4txtThu);
                dbParams1[18] = DB.NewDBParameter("@p19", schedule5txtFri);
                dbParams1[19] = DB.NewDBParameter("@p20", schedule6txtSat);
                dbParams1[20] = DB.NewDBParameter("@p21", schedule7txtSun);
                dbParams1[21] = DB.NewDBParameter("@p22", dontssh);
                dbParams1[22] = DB.NewDBParameter("@p23", recurring);
                dbParams1[23] = DB.NewDBParameter("@p24", minhourip);
                dbParams1[24] = DB.NewDBParameter("@p25", scheduleRecurr);
                dbParams1[25] = DB.NewDBParameter("@p26", sshport);
                dbParams1[26] = DB.NewDBParameter("@p27", saveip);
                dbParams1[27] = DB.NewDBParameter("@p28", description);
                dbParams1[28] = DB.NewDBParameter("@p29", ignoreKnownWindows);
                dbParams1[29] = DB.NewDBParameter("@p30", sipport);
                int inserted;
                // The value ExecuteInsert writes to inserted is used below as IprangeID in the
                // schedule and options links.
                DB.ExecuteInsert(query2, out inserted, dbParams1);

                GARTATRO.Enums.UpdateItem[] updates = new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.IpScanRanges };
                // Update is reached only after the insert has succeeded, because any exception
                // from the insert jumps straight to a catch block.
                GARTATRO.Controllers.UpdateController.Update(updates);

                // This reads the row just inserted, so it must stay after the insert. The result
                // has the form "<duration text>,<color>".
                string returnVal = SetScanTimeRangesDetails(ipStart, ipEnd, servername);
                string IPcolor = "<span style='color:#000000'>" + HttpUtility.HtmlEncode(ipStart + "-" + ipEnd) + "</span>";

                // The duration text built by SetScanTimeRangesDetails contains no commas, so the
                // element at index 1 is always the color. Only red switches the cell to the
                // floating red span with the estimate tooltip image.
                if (returnVal.Split(',')[1] == "#FF0000")
                {
                    IPcolor = "<span style='color:#FF0000; float:left;'>" + HttpUtility.HtmlEncode(ipStart + "-" + ipEnd) + "</span><img align='absmiddle' class='infoImageBalloon' style='cursor: help;float:right;' src='../../images/unknown16.png' width='10' height='10' rel='EEstimate scanning time is " + returnVal.Split(',')[0] + "'/>";
                }
                // The cell order must match the columns of the client-side table. Cells 10 and 13
                // are left empty.
                addedRow = new string[14];
                // The Scan now link carries the range as "start-end" plus the server name.
                // DeleteDetail and edit_detail split that same UniqueInfo format on '-'. A
                // disabled target gets a disabled attribute on the link.
                addedRow[0] = "<a href='ScanningServerActions.aspx?action=scantargetnow&amp;type=3&amp;UniqueInfo=" + HttpUtility.UrlEncode(ipStart + "-" + ipEnd) + "&amp;Servername=" + HttpUtility.UrlEncode(servername) + "' " + (enabled == 0 ? "disabled='disabled'" : "") + " class='btn scannow scanbtn'>" + "<img alt='' src='" + GARTATRO.General.PathPrefix() + "images/scannow.png' align='absbottom' width='10' height='10' style='padding-top: 2px;'>&nbsp;Scan now</a>";
                addedRow[1] = HttpUtility.HtmlEncode(servername);
                addedRow[2] = HttpUtility.HtmlEncode(ipStart + "-" + ipEnd);
                addedRow[3] = "<input type='checkbox' class='checkenabled iprangescanningenabled' name='chkEnabled' " + RetURLChecked(enabled) + " title='Enabled'/>";
                addedRow[4] = "<img src='" + GARTATRO.General.PathPrefix() + "images/network.gif' width='16' height='16'>";
                addedRow[5] = "IP Range";
                addedRow[6] = IPcolor;
                addedRow[7] = HttpUtility.HtmlEncode(description);
                // IprangeID carries the value ExecuteInsert returned, so the schedule and options
                // pages can open the new row.
                addedRow[8] = "<span class='lock'><a href='ShowSchedule.aspx?type=IPrange&amp;at=1&amp;IprangeID=" + inserted + "' class='ShowIPSchedule showdetails'><img width='9' height='9' src='" + GARTATRO.General.PathPrefix() + "images/expand.gif' style='padding-top:1px'/>&nbsp;Show schedule</a></span>";
                addedRow[9] = "<span class='lock'><a href='ShowOptions.aspx?type=IPrange&amp;at=1&amp;IprangeID=" + inserted + "' class='ShowIPOptions showdetails'><img width='9' height='9' src='" + GARTATRO.General.PathPrefix() + "images/expand.gif' style='padding-top:1px'/>&nbsp;Show options</a></span>";
                addedRow[10] = "";
                addedRow[11] = "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=3&UniqueInfo=" + HttpUtility.UrlEncode(ipStart + "-" + ipEnd) + "&amp;Servername=" + HttpUtility.UrlEncode(servername) + "' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='" + GARTATRO.General.PathPrefix() + "images/edit.png'/></a>";
                addedRow[12] = "<a class='actDelScanTarget' href='#' rel='actDelScanTarget'><img src='" + GARTATRO.General.PathPrefix() + "images/delete16.png'></a>";
                addedRow[13] = "";
                JSreturn.AddedRows.Add(addedRow);

                // The audit entry is written only on a successful insert, since it sits inside the
                // checksum branch.
                ConfigLog.Write((int)ChangeType.added, "Added Scanning target of type 'IP Range' with start '" + ipStart + "' and end '" + ipEnd + "'. (Scanning targets)", User.Current());
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                JSreturn.Error = true;
                // SQL Server numbers 2601 and 2627 are duplicate-key violations on a unique index
                // or constraint. They are reported as an existing IP range.
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                    JSreturn.Emsg = "This IP range already exists! \n Please enter a unique IP range.";
                else                    
                    JSreturn.Emsg = ex.ErrorCode + ": " + ex.Message;
            }
            catch (System.Data.SqlServerCe.SqlCeException ex)
            {
                JSreturn.Error = true;
                // On SQL Server Compact, native error 25016 is treated the same way as a duplicate
                // range.
                if (ex.Errors[0].NativeError == 25016)
                    JSreturn.Emsg = "This IP range already exists! \n Please enter a unique IP range.";
                else
                    JSreturn.Emsg = ex.ErrorCode + ": " + ex.Message;
            }
            catch(Exception ex)
            {
                // CustomException marks expected validation messages, and these are not written to
                // the log file. Every other exception type is logged.
                if(ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");

                JSreturn.Error = true;
                JSreturn.Emsg = ex.Message;
                // On error, the request's originalvalue is returned as a one-cell row, so the
                // client can put back what was shown before.
                JSreturn.AddedRows.Add(new string[1] { cxt.Request["originalvalue"] });
            }
            return JSreturn;
        }
        #endregion

        /// <summary>
        /// Estimates how long a scan of the stored range takes. It multiplies an address count by
        /// the row's PingTimeout, divides by the server's IPscanThreads, and returns "&lt;d&gt;
        /// days &lt;h&gt; hours &lt;m&gt; minutes &lt;s&gt; second(s),&lt;color&gt;". The color is
        /// "#FF0000" above 14400 and "#000" otherwise. The range row must already exist, because
        /// Rows[0] is read without a check.
        /// </summary>
        internal static string SetScanTimeRangesDetails(string Ipstart, string Ipend, string servername)
        {
            long ipRangeTotal = 0;
            string returnval;
            IDbDataParameter[] dbParamsIp;

            //get ping timeout
            string query1 = "Select PingTimeout from TsysIPScanRanges Where Servername=@p1 AND Ipstart=@p2 AND Ipend=@p3";
            dbParamsIp = new IDbDataParameter[3];
            dbParamsIp[0] = DB.NewDBParameter("@p1", servername);
            dbParamsIp[1] = DB.NewDBParameter("p2", Ipstart);
            dbParamsIp[2] = DB.NewDBParameter("@p3", Ipend);
            DataTable pingTimeouts = DB.ExecuteDataset(query1, dbParamsIp);
            // Takes PingTimeout from the first matching row. If no row matches, Rows[0] throws,
            // and the exception goes to the caller's catch.
            string pingTimeout = pingTimeouts.Rows[0]["PingTimeout"].ToString();


            //find number of ips in range
            try
            {
                string[] firstIP = Ipstart.Split('.');
                string[] lastIp = Ipend.Split('.');

                // Octets are compared as text, so both addresses need the same zero-stripped form
                // for equal octets to be skipped.
                if (firstIP[0] != lastIp[0])
                {
                    int c1 = int.Parse(firstIP[0]);
                    int c2 = int.Parse(lastIp[0]);
                    for (long z = c1; z <= c2; z++)
                    {
                        // The constant 255 * 255 * 255 is 16,581,375 and stays within int before
                        // it is added to the long total.
                        ipRangeTotal = ipRangeTotal + (255 * 255 * 255);
                    }
                }

                if (firstIP[1] != lastIp[1])
                {
                    int c1 = int.Parse(firstIP[1]);
                    int c2 = int.Parse(lastIp[1]);
                    for (long z = c1; z <= c2; z++)
                    {
                        ipRangeTotal = ipRangeTotal + (255 * 255);
                    }
                }

                if (firstIP[2] != lastIp[2])
                {
                    int c1 = int.Parse(firstIP[2]);
                    int c2 = int.Parse(lastIp[2]);
                    for (long z = c1; z <= c2; z++)
                    {
                        ipRangeTotal = ipRangeTotal + 255;
                    }
                }

                if (firstIP[3] != lastIp[3])
                {
                    int c1 = int.Parse(firstIP[3]);
                    int c2 = int.Parse(lastIp[3]);
                    for (long z = c1; z <= c2; z++)
                    {
                        ipRangeTotal = ipRangeTotal + 1;
                    }
                }
            }
            catch
            {
            }

            //find number of scanning threads used for server
            int iTrueScanThreads = 0;


            // Scan threads are read per server. If no row is returned, iTrueScanThreads stays 0
            // and the division below throws DivideByZeroException to the caller.
            string query2 = "SELECT IPscanThreads from tsysASServers WHERE servername = @servername";
            dbParamsIp = new IDbDataParameter[1];
            dbParamsIp[0] = DB.NewDBParameter("@servername", servername);
            DataTable applicationPools = DB.ExecuteDataset(query2, dbParamsIp);


            foreach (DataRow dr in applicationPools.Rows)
            {
                // With several matching rows, the last row's value wins.
                iTrueScanThreads = int.Parse(dr["IPscanThreads"].ToString());
            }

            // Example: 766 addresses × PingTimeout 1000 ÷ 10 threads gives 76600. That is above 4
            // × 60 × 60 = 14400, so the color is red, and the text reads "0 days 21 hours 16
            // minutes 40 second(s)".
            long totalScanTime = (ipRangeTotal * int.Parse(pingTimeout)) / iTrueScanThreads;

            string color = "#000";
            if (totalScanTime > (4 * 60 * 60))
            {
                color = "#FF0000";
            }


            // The product is treated as a count of seconds. TimeSpan splits it into days, hours,
            // minutes and seconds, so durations of a day or more show up in the days field.
            TimeSpan timespan = TimeSpan.FromSeconds(totalScanTime);
            string output = string.Format("{0} days {1} hours {2} minutes {3} second(s)", timespan.Days, timespan.Hours, timespan.Minutes, timespan.Seconds);
            returnval = output + "," + color;
            return returnval;
        }

        /// <summary>
        /// Returns the checked attribute text only for 1. Any other value leaves the checkbox
        /// unchecked.
        /// </summary>
        private static string RetURLChecked(int val)
        {
            if (val == 1)
                return "checked='checked'";
            else
                return "";
        }

        #region Delete Targets

        private static void DeleteDetail(HttpContext context)
        {
            HttpContext cxt = context;
            IDbDataParameter[] dbParamsDelete;
            string servername = HttpUtility.UrlDecode(cxt.Request["servername"]);
            string UniqueTargetValue = cxt.Request["UniqueInfo"];
            string[] UniqueTargetInfo11 = UniqueTargetValue.Split('-');
            string ipTarget = UniqueTargetInfo11[1].Replace(" ", "");
            string ipEnd = UniqueTargetInfo11[0].Replace(" ", "");
            string query3 = "DELETE FROM tsysIPScanRanges WHERE Servername=@p1 AND Ipstart=@p2 AND Ipend=@p3";
            dbParamsDelete = new IDbDataParameter[3];
            dbParamsDelete[0] = DB.NewDBParameter("@p1", servername);
            dbParamsDelete[1] = DB.NewDBParameter("@p2", ipEnd);
            dbParamsDelete[2] = DB.NewDBParameter("@p3", ipTarget);
            // Update is called only after the delete statement has returned without an exception.
            DB.ExecuteNonQuery(query3, dbParamsDelete);

            GARTATRO.Enums.UpdateItem[] updates = new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.IpScanRanges };
            GARTATRO.Controllers.UpdateController.Update(updates);
        }
        #endregion

        #region Edit Scanning Target
        /// <summary>
        /// Update the scanning target.
        /// </summary>
        /// <param name="context">A System.Web.HttpContext object with all the nessesary request details.</param>
        private static GARTATRO.WS.Exclude.JsReturnObject edit_detail(HttpContext context)
        {
            // Serves both the full edit form and single-field inline edits. Each field is taken
            // from its named request key when present; otherwise it falls back to the generic
            // "value" key, which inline editing posts.
            HttpContext cxt = context;
            IDbDataParameter[] dbParamsEditScanTarget;

            WS.Exclude.JsReturnObject JSreturn = new WS.Exclude.JsReturnObject();
            try
            {
                string[] rangeStr = null;
                string servername = HttpUtility.UrlDecode(cxt.Request["servername"]);

                //Validation
                if (cxt.Request["PingTimeout"].Length > 9)
                    throw new GARTATRO.Exceptions.CustomException("Ping Time-out is too big. Please enter a smaller number.");
                if (cxt.Request["SSHPort"].Length > 9)
                    throw new GARTATRO.Exceptions.CustomException("SHH port is too big. Please enter a smaller number.");
                if (cxt.Request["SIPPort"].Length > 9)
                    throw new GARTATRO.Exceptions.CustomException("SIP port is too big. Please enter a smaller number.");

                // UniqueInfo holds the range before the edit, as "start-end". These parts fill the
                // WHERE clause, so the update can change Ipstart and Ipend themselves. A value
                // without '-' makes rangeStr[1] throw, which the general catch handles.
                rangeStr = (cxt.Request["UniqueInfo"].Split('-'));
                string UpdateIpEnd = rangeStr[1] != null ? rangeStr[1] : System.Text.RegularExpressions.Regex.Replace(cxt.Request["originalvalue"], @"0*([0-9]+)", "${1}");
                string OriginalIp = rangeStr[0] != null ? rangeStr[0] : System.Text.RegularExpressions.Regex.Replace(cxt.Request["originalvalue"], @"0*([0-9]+)", "${1}");

                // When Ipstart or Ipend come from "value", leading zeros are stripped as on
                // insert. Values posted under their named keys are used as given.
                string IpEnd = cxt.Request["Ipend"] != null ? cxt.Request["Ipend"] : System.Text.RegularExpressions.Regex.Replace(cxt.Request["value"], @"0*([0-9]+)", "${1}");
                string IpStart = cxt.Request["Ipstart"] != null ? cxt.Request["Ipstart"] : System.Text.RegularExpressions.Regex.Replace(cxt.Request["value"], @"0*([0-9]+)", "${1}");
                // The port values are passed to the update as strings, not parsed. The length
                // checks above run on the SSHPort and SIPPort keys, not on these SSHport and
                // SIPport keys.
                string SshPort = cxt.Request["SSHport"] != null ? cxt.Request["SSHport"] : cxt.Request["value"];
                string SipPort = cxt.Request["SIPport"] != null ? cxt.Request["SIPport"] : cxt.Request["value"];

                int pingTimeout = Int32.Parse(cxt.Request["PingTimeout"]);
                int ignoreWindows = cxt.Request["chWindows"] == "on" ? 1 : 0;
                int ignoreKnownWindows = cxt.Request["chNewWindowsOnly"] == "on" ? 1 : 0;
                int dontssh = cxt.Request["chNoSSH"] == "on" ? 1 : 0;
                int savepingedip = cxt.Request["savePingedId"] == "on" ? 1 : 0;
                int dontPing = cxt.Request["chPing"] == "on" ? 1 : 0;
                // The edit form names the day checkboxes chkDay1 to chkDay7 rather than chMon to
                // chSun as on add. Missing keys give 0.
                int senablechMon1 = cxt.Request["chkDay1"] == null ? 0 : (cxt.Request["chkDay1"] == "on" ? 1 : 0);
                int h1enablechTue2 = cxt.Request["chkDay2"] == null ? 0 : (cxt.Request["chkDay2"] == "on" ? 1 : 0);
                int h2enablechWed3 = cxt.Request["chkDay3"] == null ? 0 : (cxt.Request["chkDay3"] == "on" ? 1 : 0);
                int h3enablechThu4 = cxt.Request["chkDay4"] == null ? 0 : (cxt.Request["chkDay4"] == "on" ? 1 : 0);
                int h4enablechFri5 = cxt.Request["chkDay5"] == null ? 0 : (cxt.Request["chkDay5"] == "on" ? 1 : 0);
                int h5enablechSat6 = cxt.Request["chkDay6"] == null ? 0 : (cxt.Request["chkDay6"] == "on" ? 1 : 0);
                int h6enablechSun7 = cxt.Request["chkDay7"] == null ? 0 : (cxt.Request["chkDay7"] == "on" ? 1 : 0);
                string schedule1txtMon1 = cxt.Request["txtMon"];
                string schedule2txtTue2 = cxt.Request["txtTue"];
                string schedule3txtWed3 = cxt.Request["txtWed"];
                string schedule4txtThu4 = cxt.Request["txtThu"];
                string schedule5txtFri5 = cxt.Request["txtFri"];
                string schedule6txtSat6 = cxt.Request["txtSat"];
                string schedule7txtSun7 = cxt.Request["txtSun"];
                int recurring = cxt.Request["chRecurringip"] == null ? 0 : (cxt.Request["chRecurringip"] == "on" ? 1 : 0);
                string scheduleRecurr = cxt.Request["txtRecurr"] == null ? "" : cxt.Request["txtRecurr"];
                int enable = cxt.Request["Enabled"] == "on" ? 1 : 0;
                int minhourip = cxt.Request["minhourip"] == null ? 0 : (cxt.Request["minhourip"] == "Minutes" ? 1 : 0);
                // Description falls back to "value", so an inline edit of the description cell can
                // be saved through the same statement.
                string description = cxt.Request["Description"] != null ? cxt.Request["Description"] : cxt.Request["value"];

                // Every column is rewritten, so an inline edit of one field sets the others from
                // whatever the request carries, or from the 0 and empty-string defaults above. If
                // the new start and end collide with another row, the unique error is reported
                // below as a duplicate range.
                string query1 = "UPDATE tsysIPScanRanges SET Ipstart = @p1, Ipend = @p2, Enabled = @p3, PingTimeout = @p4, IPIgnoreWindows = @p5, DontPing = @p6, Day1 = @p7, Day2 = @p8, Day3 = @p9, Day4 = @p10, Day5 =@p11, Day6 =@p12, Day7 = @p13, Day1time = @p14, Day2time = @p15, Day3time = @p16, Day4time = @p17, Day5time = @p18, Day6time = @p19, Day7time =@p20, NoSSH =@p21, Recurring = @p22, Minutes = @p23, Waittime = @p24, SSHport = @p25, SIPPort = @p26, SavePingedIP = @p27, Description = @p28, IPIgnoreKnownWindows = @p29 WHERE Servername=@p30 AND Ipstart=@p31 AND Ipend=@p32";
                // The 32 parameters are listed with the WHERE keys first. The order does not
                // matter, because they are bound by name.
                dbParamsEditScanTarget = new IDbDataParameter[32];
                dbParamsEditScanTarget[0] = DB.NewDBParameter("@p30", servername);
                dbParamsEditScanTarget[1] = DB.NewDBParameter("@p31", OriginalIp);
                dbParamsEditScanTarget[2] = DB.NewDBParameter("@p32", UpdateIpEnd);
                dbParamsEditScanTarget[3] = DB.NewDBParameter("@p1", IpStart);
                dbParamsEditScanTarget[4] = DB.NewDBParameter("@p2", IpEnd);
                dbParamsEditScanTarget[5] = DB.NewDBParameter("@p3", enable);
                dbParamsEditScanTarget[6] = DB.NewDBParameter("@p4", pingTimeout);
                dbParamsEditScanTarget[7] = DB.NewDBParameter("@p5", ignoreWindows);
                dbParamsEditScanTarget[8] = DB.NewDBParameter("@p6", dontPing);
                dbParamsEditScanTarget[9] = DB.NewDBParameter("@p7", senablechMon1);
                dbParamsEditScanTarget[10] = DB.NewDBParameter("@p8", h1enablechTue2);
                dbParamsEditScanTarget[11] = DB.NewDBParameter("@p9", h2enablechWed3);
                dbParamsEditScanTarget[12] = DB.NewDBParameter("@p10", h3enablechThu4);
                dbParamsEditScanTarget[13] = DB.NewDBParameter("@p11", h4enablechFri5);
                dbParamsEditScanTarget[14] = DB.NewDBParameter("@p12", h5enablechSat6);
                dbParamsEditScanTarget[15] = DB.NewDBParameter("@p13", h6enablechSun7);
                dbParamsEditScanTarget[16] = DB.NewDBParameter("@p14", schedule1txtMon1);
                dbParamsEditScanTarget[17] = DB.NewDBParameter("@p15", schedule2txtTue2);
                dbParamsEditScanTarget[18] = DB.NewDBParameter("@p16", schedule3txtWed3);
                dbParamsEditScanTarget[19] = DB.NewDBParameter("@p17", schedule4txtThu4);
                dbParamsEditScanTarget[20] = DB.NewDBParameter("@p18", schedule5txtFri5);
                dbParamsEditScanTarget[21] = DB.NewDBParameter("@p19", schedule6txtSat6);
                dbParamsEditScanTarget[22] = DB.NewDBParameter("@p20", schedule7txtSun7);
                dbParamsEditScanTarget[23] = DB.NewDBParameter("@p21", dontssh);
                dbParamsEditScanTarget[24] = DB.NewDBParameter("@p22", recurring);
                dbParamsEditScanTarget[25] = DB.NewDBParameter("@p23", minhourip);
                dbParamsEditScanTarget[26] = DB.NewDBParameter("@p24", scheduleRecurr);
                dbParamsEditScanTarget[27] = DB.NewDBParameter("@p25", SshPort);
                dbParamsEditScanTarget[28] = DB.NewDBParameter("@p26", SipPort);
                dbParamsEditScanTarget[29] = DB.NewDBParameter("@p27", savepingedip);
                dbParamsEditScanTarget[30] = DB.NewDBParameter("@p28", description);
                dbParamsEditScanTarget[31] = DB.NewDBParameter("@p29", ignoreKnownWindows);
                DB.ExecuteNonQuery(query1, dbParamsEditScanTarget);

                GARTATRO.Enums.UpdateItem[] updates = new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.IpScanRanges };
                GARTATRO.Controllers.UpdateController.Update(updates);

                // Reset values for the response
                string returnVal = SetScanTimeRangesDetails(IpStart, IpEnd, servername);
                string IPcolor = "<span style='color:#000000'>" + HttpUtility.HtmlEncode(IpStart + "-" + IpEnd) + "</span>";

                if (returnVal.Split(',')[1] == "#FF0000")
                {
                    // Unlike the add handler, the tooltip image path here is built from
                    // PathPrefix.
                    IPcolor = "<span style='color:#FF0000; float:left;'>" + HttpUtility.HtmlEncode(IpStart + "-" + IpEnd) + "</span><img align='absmiddle' class='infoImageBalloon' style='cursor: help;float:right;' src='" + GARTATRO.General.PathPrefix() + "images/unknown16.png' width='10' height='10' rel='EEstimate scanning time is " + returnVal.Split(',')[0] + "'/>";
                }

                // The inline-edit response is a 5-cell row: colored range, encoded description,
                // encoded range, the edit link with the new UniqueInfo, and the enabled flag as
                // "1" or "0".
                JSreturn.AddedRows.Add(new string[5]
                        {
                            IPcolor,
                            HttpUtility.HtmlEncode(description),
                            HttpUtility.HtmlEncode(IpStart + "-" + IpEnd),
                            "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=3&UniqueInfo=" + HttpUtility.UrlEncode(IpStart + "-" + IpEnd) + "&amp;Servername=" + HttpUtility.UrlEncode(servername) + "' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='" + GARTATRO.General.PathPrefix() + "images/edit.png'/></a>",
                            enable.ToString()
                        });
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                JSreturn.Error = true;
                // The same duplicate-key numbers as the add handler are mapped to the
                // existing-range message.
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                    JSreturn.Emsg = "This IP range already exists! \n Please enter a unique IP range.";
                else
                    JSreturn.Emsg = ex.ErrorCode + ": " + ex.Message;
            }
            catch (System.Data.SqlServerCe.SqlCeException ex)
            {
                JSreturn.Error = true;
                if (ex.Errors[0].NativeError == 25016)
                    JSreturn.Emsg = "This IP range already exists! \n Please enter a unique IP range.";
                else
                    JSreturn.Emsg = ex.ErrorCode + ": " + ex.Message;
            }
            catch (Exception ex)
            {
                // Expected validation errors, raised as CustomException, are not logged. Other
                // exceptions are logged, and their message goes back together with originalvalue.
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");

                JSreturn.Error = true;
                JSreturn.Emsg = ex.Message;
                JSreturn.AddedRows.Add(new string[1] { cxt.Request["originalvalue"] });
            }
            return JSreturn;
        }
        #endregion

        #region Mark ScansEnabled state
        /// <summary>
        /// Sets either activescanning or workgroupscanning for one server, chosen by the "sortscan"
        /// request value. The flag is 1 only when "scan" is exactly "true". This method reads
        /// HttpContext.Current rather than taking a context parameter.
        /// </summary>
        private static void SetScanningEnabledState()
        {
            HttpContext cxt = HttpContext.Current;
            int ScanningTarget = (cxt.Request["scan"] == "true") ? 1 : 0;
            string ServerName = HttpUtility.UrlDecode(cxt.Request["servername"]);

            string SortScan = cxt.Request["sortscan"];
            string query1 = "";
            // The column name is chosen from fixed statement text, not taken from the request, so
            // only "activescanning" and "workgroupscanning" select a statement.
            if (SortScan == "activescanning")
            {
                query1 = "UPDATE tsysASServers SET activescanning=@p2 WHERE Servername=@p1";
            }
            else if (SortScan == "workgroupscanning")
            {
                query1 = "UPDATE tsysASServers SET workgroupscanning=@p2 WHERE Servername=@p1";
            }

            IDbDataParameter[] dbParams = new IDbDataParameter[2];
            dbParams[0] = DB.NewDBParameter("@p1", ServerName);
            dbParams[1] = DB.NewDBParameter("@p2", ScanningTarget);
            DB.ExecuteNonQuery(query1, dbParams);

            GARTATRO.Enums.UpdateItem[] updates = new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.AsServers };
            // AsServers is the update item signalled here, rather than IpScanRanges, because the
            // change is made in tsysASServers.
            GARTATRO.Controllers.UpdateController.Update(updates);
        }
        #endregion
    }
}
