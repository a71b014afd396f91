/*
 * Request handlers for scanning-server settings and IP scan ranges, all reading their inputs from
 * HttpContext.Current.Request and keyed by a server name parameter. Lookup handlers fill
 * DataTables passed by ref, while setting handlers write to the database and then call
 * UpdateController.Update and, for edits and imports, ConfigLog.Write. Three scan-time estimators
 * share one formula: address count times a per-address timeout divided by the server's
 * IPscanThreads. Each estimator writes "duration,colour[,label]" as plain text to the response.
 * The CSV import turns uploaded rows into tsysIPScanRanges records and replies with a
 * JsReturnObject serialized as JSON.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using GARTATRO.CF;
using System.Data.SqlClient;
using System.Configuration;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using System.IO;
using GARTATRO.Exceptions;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using GARTATRO.WS.Exclude;
using System.Web.UI;

namespace GARTATRO.CF
{
    public static partial class ScanningServerActions
    {

        /// <summary>
        /// Replaces the caller's table with every asset type not listed in tsysAssetTypeExclude for
        /// the requested server, ordered by name, with its 16px icon column.
        /// </summary>
        private static void GetAssetTypes(ref DataTable AssetTypes)
        {
            HttpContext context = HttpContext.Current;
            string servername = context.Request["Servername"];
            // The server name goes in as a parameter, so a missing request value reaches the query
            // as the parameter's value rather than altering the SQL text.
            AssetTypes = DB.ExecuteDataset("SELECT a.AssetType, AssetTypename, AssetTypeIcon16 FROM tsysAssetTypes a where a.AssetType not in (select b.AssetType from tsysAssetTypeExclude b WHERE b.servername = @servername) order by AssetTypename", DB.NewDBParameter("@servername", servername));
        }

        /// <summary>
        /// Fills three ref tables with the asset groups, asset types and reports that
        /// tsysAssetGroupScan does not yet hold for the requested server, so each list offers only
        /// entries still free to be added.
        /// </summary>
        private static void GetWMINamespaces(ref DataTable AssetTypes, ref DataTable AssetGroups, ref DataTable classSettings)
        {
            HttpContext context = HttpContext.Current;
            string servername = context.Request["Servername"];

            // The IS NOT NULL filters matter because NOT IN against a subquery that returns any
            // NULL matches no rows at all.
            AssetGroups = DB.ExecuteDataset("SELECT AssetGroupID, AssetGroup FROM tblAssetGroups WHERE AssetGroupID NOT IN (SELECT AssetGroupID FROM tsysAssetGroupScan WHERE servername = @servername AND AssetGroupID IS NOT NULL) ORDER BY AssetGroup", DB.NewDBParameter("@servername", servername));

            AssetTypes = DB.ExecuteDataset("SELECT AssetType, AssetTypename FROM tsysAssetTypes WHERE AssetType NOT IN (SELECT AssetType FROM tsysAssetGroupScan WHERE servername = @servername AND AssetType IS NOT NULL) ORDER BY AssetTypename", DB.NewDBParameter("@servername", servername));

            // Unboxing Application["IsSqlServer"] to bool throws if the key was never set, so this
            // must be set at application start.
            if ((bool)HttpContext.Current.Application["IsSqlServer"])
            {
                // On SQL Server, only reports whose query names a view (type 'v') with a column
                // whose name contains AssetID are offered, using the system catalogs and a
                // collation cast so the name comparison cannot fail on mismatched collations.
                classSettings = DB.ExecuteDataset("SELECT r.Reporttitle AS ReportName, r.Reportquery FROM tsysreports r " +
                                                  "JOIN sysobjects v ON v.name COLLATE DATABASE_DEFAULT = r.Reportquery COLLATE DATABASE_DEFAULT\r\n" +
                                                  "JOIN syscolumns c ON c.id = v.id \r\n" +
                                                  "WHERE c.name LIKE '%AssetID%' AND v.type='v' \r\n" +
                                                  "AND r.Reportquery NOT IN (SELECT report FROM tsysAssetGroupScan WHERE servername = @servername AND report IS NOT NULL)\r\n" +
                                                  "ORDER BY r.Reporttitle", DB.NewDBParameter("@servername", servername));
            }
            else
            {
                // Without SQL Server catalogs, eligibility is judged by the stored object text in
                // tsysDBobjects containing AssetID, which is a text match and not a column check.
                classSettings = DB.ExecuteDataset("SELECT r.Reporttitle AS ReportName, r.Reportquery FROM tsysreports AS r " +
                                                          "INNER JOIN tsysDBobjects AS o ON r.Reportquery = o.DBobjName " +
                                                          "WHERE o.Query LIKE '%AssetID%'\r\n" +
                                                          "AND r.Reportquery NOT IN (SELECT report FROM tsysAssetGroupScan WHERE servername = @servername AND report IS NOT NULL)\r\n" +
                                                          "ORDER BY r.Reporttitle", DB.NewDBParameter("@servername", servername));
            }
        }

        /// <summary>
        /// Sets the Enabled flag on every tsysAssetGroupScan row of one server at once; there is no
        /// per-row toggle.
        /// </summary>
        private static void ToggleActiveScanning()
        {
            HttpContext context = HttpContext.Current;
            string servername = context.Request["servername"];
            // The flag is true when no "disable" parameter is sent at all and false whenever it is
            // present, whatever its value.
            bool disabled = context.Request["disable"] == null;


            DB.ExecuteNonQuery("UPDATE tsysAssetGroupScan SET Enabled=@disabled WHERE Servername=@servername",
                DB.NewDBParameter("@disabled", disabled),
                DB.NewDBParameter("@servername", servername)
                               );
            // Called only after the UPDATE completes, with the AssetGroupScan item, so the change
            // is announced after it is stored.
            UpdateController.Update(new[] { UpdateItem.AssetGroupScan });
        }

        /// <summary>
        /// Updates one active-scanning timing column of tsysASServers, chosen by the "changed"
        /// request value, and records the change in the config log under a readable label.
        /// </summary>
        private static void EditSetting()
        {
            HttpContext context = HttpContext.Current;
            string changedValue = context.Request["changed"];
            string value = context.Request["value"];
            string servername = context.Request["servername"];

            string setting = "";
            string settingtxt = "";
            // The column name comes only from these fixed cases, never from the request, while the
            // new value itself travels as the @value parameter.
            switch (changedValue)
            {
                case "minTime":
                    setting = "ActiveScanningMinRescanTime=@value";
                    settingtxt = "Min. time between scan (per asset)";
                    break;
                case "maxTime":
                    setting = "ActiveScanningMaxRescanTime=@value";
                    settingtxt = "Max. time between scan (per asset)";
                    break;
                case "interval":
                    setting = "ActiveScanningInterval=@value";
                    settingtxt = "Check interval";
                    break;
            }

            // Every row of tsysASServers with the given server name is updated.
            DB.ExecuteNonQuery("UPDATE tsysASServers SET " + setting + " WHERE Servername=@servername",
                              DB.NewDBParameter("@value", value), DB.NewDBParameter("@servername", servername)
                              );
            UpdateController.Update(new[] { UpdateItem.AsServers });

            // The log text uses the label picked in the switch, for example "Altered 'Check
            // interval'. (Active scanning)".
            ConfigLog.Write((int)ChangeType.updated, "Altered '" + settingtxt + "'. (Active scanning)", User.Current());
        }

        /// <summary>
        /// Estimates how long an existing stored range takes to ping-scan, using that range's saved
        /// PingTimeout, and writes "duration,colour" to the response.
        /// </summary>
        private static void CalculateScanRange()
        {
            // The current handler must be a Page, otherwise this cast throws before any work is
            // done.
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            string ipstartval = context.Request["ipstart"];
            string ipendval = context.Request["ipend"];
            string servername = context.Request["servername"];

            string[] ipStart, ipEnd;
            int threads = 0;
            long numberofips = 0;
            // Rows[0] throws if no tsysIPScanRanges row matches this server, start and end, so the
            // range must already be saved.
            string default_Timeout = DB.ExecuteDataset("Select PingTimeout from TsysIPScanRanges Where Servername=@p1 AND Ipstart=@p2 AND Ipend=@p3", DB.NewDBParameter("@p1", servername), DB.NewDBParameter("p2", ipstartval), DB.NewDBParameter("@p3", ipendval)).Rows[0]["PingTimeout"].ToString();

            try
            {
                //calculate the amount of active ip's added in scanning targets
                ipStart = ipstartval.Split('.');
                ipEnd = ipendval.Split('.');
                if (ipStart[0] != ipEnd[0])
                {
                    int ipsstart = (int.Parse(ipStart[0]));
                    int ipsend = (int.Parse(ipEnd[0]));
                    for (long i = ipsstart; i <= ipsend; i++)
                    {
                        numberofips += (255L * 255L * 255L);
                    }
                }
                if (ipStart[1] != ipEnd[1])
                {
                    int ipsstart = (int.Parse(ipStart[1]));
                    int ipsend = (int.Parse(ipEnd[1]));
                    for (long i = ipsstart; i <= ipsend; i++)
                    {
                        numberofips += (255L * 255L);
                    }
                }
                if (ipStart[2] != ipEnd[2])
                {
                    int ipsstart = (int.Parse(ipStart[2]));
                    int ipsend = (int.Parse(ipEnd[2]));
                    for (long i = ipsstart; i <= ipsend; i++)
                    {
                        numberofips += (255L);
                    }
                }
                if (ipStart[3] != ipEnd[3])
                {
                    int ipsstart = (int.Parse(ipStart[3]));
                    int ipsend = (int.Parse(ipEnd[3]));
                    for (long i = ipsstart; i <= ipsend; i++)
                    {
                        numberofips += (1L);
                    }
                }
            }
            catch
            { }
            // If the input is not four dotted numbers, the empty catch keeps whatever was summed
            // before the failure, possibly 0.
            DataTable dtIPscanThreads = DB.ExecuteDataset("SELECT IPscanThreads from tsysASServers WHERE servername = @servername", DB.NewDBParameter("@servername", servername));
            foreach (DataRow row in dtIPscanThreads.Rows)
            {
                // With several rows the last one wins; with none, threads stays 0 and the division
                // below throws DivideByZeroException.
                threads = int.Parse(row["IPscanThreads"].ToString());
            }
            // Example: 254 addresses × timeout 200 ÷ 10 threads = 5080, which TimeSpan.FromSeconds
            // reads as 1 hour 24 minutes 40 seconds.
            long totalseconds = (numberofips * int.Parse(default_Timeout) / (threads));
            string bgcolor = "#000";
            // Estimates above 4 hours (14400 seconds) turn the reply colour red; anything shorter
            // stays black.
            if (totalseconds > (4L * 60L * 60L))
            {
                bgcolor = "#FF0000";
            }


            // Days is the total count of whole days, while Hours, Minutes and Seconds are the
            // remainders within those units.
            TimeSpan res = TimeSpan.FromSeconds(totalseconds);
            string weekday = "{0} days {1} hours {2} minutes {3} second(s)";
            string tx = string.Format(weekday, res.Days, res.Hours, res.Minutes, res.Seconds);

            // The caller splits this reply on commas: the formatted duration first, then the
            // colour.
            page.Response.Write(tx + "," + bgcolor);


        }

        /// <summary>
        /// Same estimate as CalculateScanRange, but the timeout comes from the posted form instead
        /// of the database, so it works for a range not yet saved.
        /// </summary>
        private static void CalculateScanRangePost()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            string ipstartval = context.Request["ipstart"];
            string ipendval = context.Request["ipend"];
            string timeout = context.Request["timeout"];
            string servername = context.Request["servername"];

            string[] ipStart, ipEnd;
            int threads = 0;
            long numberofips = 0;

            try
            {
                //calculate the amount of active ip's added in scanning targets
                ipStart = ipstartval.Split('.');
                ipEnd = ipendval.Split('.');
                if (ipStart[0] != ipEnd[0])
                {
                    int ipsstart = (int.Parse(ipStart[0]));
                    int ipsend = (int.Parse(ipEnd[0]));
                    for (long i = ipsstart; i <= ipsend; i++)
                    {
                        numberofips += (255L * 255L * 255L);
                    }
                }
                if (ipStart[1] != ipEnd[1])
                {
                    int ipsstart = (int.Parse(ipStart[1]));
                    int ipsend = (int.Parse(ipEnd[1]));
                    for (long i = ipsstart; i <= ipsend; i++)
                    {
                        numberofips += (255L * 255L);
                    }
                }
                if (ipStart[2] != ipEnd[2])
                {
                    int ipsstart = (int.Parse(ipStart[2]));
                    int ipsend = (int.Parse(ipEnd[2]));
                    for (long i = ipsstart; i <= ipsend; i++)
                    {
                        numberofips += (255L);
                    }
                }
                if (ipStart[3] != ipEnd[3])
                {
                    int ipsstart = (int.Parse(ipStart[3]));
                    int ipsend = (int.Parse(ipEnd[3]));
                    for (long i = ipsstart; i <= ipsend; i++)
                    {
                        numberofips += (1L);
                    }
                }
            }
            catch
            { }
            DataTable dtIPscanThreads = DB.ExecuteDataset("SELECT IPscanThreads from tsysASServers WHERE servername = @servername", DB.NewDBParameter("@servername", servername));
            foreach (DataRow row in dtIPscanThreads.Rows)
            {
                threads = int.Parse(row["IPscanThreads"].ToString());
            }
            // A missing or non-numeric "timeout" makes int.Parse throw here, outside the try
            // block.
            long totalseconds = (numberofips * int.Parse(timeout) / (threads));
            string bgcolor = "#000";
            if (totalseconds > (4L * 60L * 60L))
            {
                bgcolor = "#FF0000";
            }


            TimeSpan res = TimeSpan.FromSeconds(totalseconds);
            string weekday = "{0} days {1} hours {2} minutes {3} second(s)";
            string tx = string.Format(weekday, res.Days, res.Hours, res.Minutes, res.Seconds);

            // A third field, the HTML-encoded "start-end" label, lets the caller show which range
            // the estimate belongs to.
            page.Response.Write(tx + "," + bgcolor + "," + HttpUtility.HtmlEncode(context.Request["ipstart"] + "-" + context.Request["ipend"]));
        }
        internal static object ConvertIPv4(string IP)
        {
            object ipnr = DBNull.Value;
            if (IP != "")
            {
                try
                {
                    // An input with fewer than four parts throws IndexOutOfRange in the loop, and
                    // the catch then resets the result to DBNull.Value.
                    string[] arrDec = IP.Split(Convert.ToChar(".").ToString().ToCharArray());
                    ipnr = arrDec[0];
                    int i;
                    // An octet longer than three characters, or empty, matches no branch and is
                    // silently left out of the result.
                    for (i = 1; i <= 3; i++)
                    {
                        if (arrDec[i].Length == 1)
                        {
                            ipnr = ipnr + "00" + arrDec[i];
                        }
                        else if (arrDec[i].Length == 2)
                        {
                            ipnr = ipnr + "0" + arrDec[i];

                        }
                        else if (arrDec[i].Length == 3)
                        {
                            ipnr = ipnr + arrDec[i];
                        }

                    }

                }
                catch (Exception)
                {
                    // A failure discards any digits built so far, so a partial string is never
                    // returned.
                    ipnr = DBNull.Value;
                }
            }

            // The result is always passed through ToString, so callers get a string even though
            // the signature returns object.
            return ipnr.ToString();
        }

        /// <summary>
        /// Estimates scan time for a CIDR block: 2^(32 − prefix) addresses at a fixed 4 per
        /// address, divided by the server's thread count.
        /// </summary>
        private static void CalculateScanRangeBit()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            string servername = context.Request["servername"];


            int threads = 0;
            long numberofips = 0;

            try
            {
                //calculate the amount of active ip's added in scanning targets
                int prefix = int.Parse(context.Request["range"]);
                // Prefix 24 gives 2^8 = 256 addresses. A non-numeric range leaves the count at 0,
                // so the reply becomes "0 days 0 hours 0 minutes 0 second(s)".
                numberofips = (int)Math.Pow(2, (32 - prefix));
            }
            catch
            { }
            DataTable dtIPscanThreads = DB.ExecuteDataset("SELECT IPscanThreads from tsysASServers WHERE servername = @servername", DB.NewDBParameter("@servername", servername));
            foreach (DataRow row in dtIPscanThreads.Rows)
            {
                threads = int.Parse(row["IPscanThreads"].ToString());
            }
            // Example: 256 × 4 ÷ 8 threads = 128 seconds, shown as 2 minutes 8 seconds.
            long totalseconds = (numberofips * 4 / (threads));
            string bgcolor = "#000";
            if (totalseconds > (4L * 60L * 60L))
            {
                bgcolor = "#FF0000";
            }


            TimeSpan res = TimeSpan.FromSeconds(totalseconds);
            string weekday = "{0} days {1} hours {2} minutes {3} second(s)";
            string tx = string.Format(weekday, res.Days, res.Hours, res.Minutes, res.Seconds);

            // The third field is the HTML-encoded "ip/prefix" label taken from the request.
            page.Response.Write(tx + "," + bgcolor + "," + HttpUtility.HtmlEncode(context.Request["ip"] + "/" + context.Request["range"]));


        }

        /// <summary>
        /// Imports scan ranges from an uploaded CSV into tsysIPScanRanges, one row at a time, and
        /// answers with JSON holding an error flag and an HTML message.
        /// </summary>
        private static void ImportIPRanges()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            string error = "";

            // This expects the current page to contain a FileUpload control with ID "FileUpload".
            FileUpload fileUpload = (FileUpload)page.FindControl("FileUpload");
            JsReturnObject jsClass = new JsReturnObject();
            // The response is cleared so that only the JSON written at the end reaches the client.
            context.Response.Clear();
            if (fileUpload.PostedFile != null && fileUpload.PostedFile.ContentLength > 0)
            {
                string extension = System.IO.Path.GetExtension(fileUpload.FileName).ToLower();


                try
                {
                    // Only the extension is checked, case-insensitively; the outer catch turns
                    // this exception into the error reply.
                    if (extension != ".csv")
                    {
                        error += "Only file extensions .csv are allowed.";
                        throw new CustomException(error);
                    }

                    using (var fileStream = fileUpload.PostedFile.InputStream)
                    {
                        int imported = 0;
                        // Each parsed entry is one CSV line split into fields.
                        List<string[]> posts = General.ParseCSV(fileStream, -1);
                        if (posts.Count > 0)
                        {
                            foreach (string[] column in posts)
                            {
                                // A line needs at least 10 fields. A line whose first field is
                                // "start ip" or whose second is "end ip" is treated as a header
                                // and skipped without being reported.
                                if (column.Length > 9 && column[0].ToLower() != "start ip" && column[1].ToLower() != "end ip")
                                {
                                    // The server name is URL-decoded before being stored with
                                    // every imported range.
                                    string _servername = HttpUtility.UrlDecode(context.Request["servername"]);

                                    try
                                    {

                                        string _ipstart = Regex.Replace(column[0], @"0*([0-9]+)", "${1}").Trim();
                                        string _ipend = Regex.Replace(column[1], @"0*([0-9]+)", "${1}").Trim();
                                        string _default_Description = column[2];

                                        int _default_Enabled = 1;

                                        // Fields in order: 0 start, 1 end, 2 description, 3 ping
                                        // timeout, 4 don't ping, 5 ignore Windows, 6 no SSH, 7
                                        // save pinged IP, 8 ignore known Windows, 9 SSH port, 10
                                        // SIP port. Any non-numeric value fails only this row.
                                        int _default_PingTimeout = int.Parse(column[3]);
                                        int _default_IpignoreKnownWindows = int.Parse(column[8]);
                                        int _default_IpIgnoreWindows = int.Parse(column[5]);
                                        int _default_NoSSH = int.Parse(column[6]);
                                        int _default_SavePingedIP = int.Parse(column[7]);
                                        int _default_DontPing = int.Parse(column[4]);
                                        int _default_SSHport = int.Parse(column[9]);
                                        int _default_SIPport = int.Parse(column[10]);

                                        // Every imported range is enabled and scheduled on all
                                        // seven days at this time, with Recurring 0 and Minutes
                                        // and Waittime 1, as the VALUES list fixes.
                                        string _default_Starttime = "12:00";

                                        if (_ipstart == "" || _ipend == "")
                                        {
                                            throw new CustomException("no range specified");
                                        }

                                        // The parameter numbers do not follow column order; for
                                        // example @p8 fills NoSSH and @p14 fills SIPport, so
                                        // changes must keep the two lists matched.
                                        string sql1 = "INSERT INTO tsysIPScanRanges(Servername,Ipstart,Ipend,Enabled,PingTimeout,IPIgnoreWindows,DontPing,Day1,Day2,Day3,Day4,Day5,Day6,Day7,Day1time,Day2time,Day3time,Day4time,Day5time,Day6time,Day7time,NoSSH,Recurring,Minutes,Waittime,SSHport,SIPport,SavePingedIP,Description,IPIgnoreKnownWindows) " +
                                         "VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,1,1,1,1,1,1,1,@p9,@p9,@p9,@p9,@p9,@p9,@p9,@p8,0,1,1,@p10,@p14,@p11,@p12,@p13)";

                                        int cmdId;
                                        DB.ExecuteInsert(sql1, out cmdId,
                                               DB.NewDBParameter("@p1", _servername),
                                               DB.NewDBParameter("@p2", _ipstart),
                                               DB.NewDBParameter("@p3", _ipend),
                                               DB.NewDBParameter("@p4", _default_Enabled),
                                               DB.NewDBParameter("@p5", _default_PingTimeout),
                                               DB.NewDBParameter("@p6", _default_IpIgnoreWindows),
                                               DB.NewDBParameter("@p7", _default_DontPing),
                                               DB.NewDBParameter("@p8", _default_NoSSH),
                                               DB.NewDBParameter("@p9", _default_Starttime),
                                               DB.NewDBParameter("@p10", _default_SSHport),
                                               DB.NewDBParameter("@p11", _default_SavePingedIP),
                                               DB.NewDBParameter("@p12", _default_Description),
                                               DB.NewDBParameter("@p13", _default_IpignoreKnownWindows),
                                               DB.NewDBParameter("@p14", _default_SIPport)

                                        );

                                        imported += 1;
                                    }
                                    catch (Exception ex)
                                    {

                                        // Each failed row adds an HTML-encoded "start-end message"
                                        // line under one shared heading, so a duplicate key or a
                                        // bad field never stops the rest of the file.
                                        if (column[0].ToLower() != "start ip")
                                        {
                                            if (error == "")
                                            {
                                                error += " Some of the rows in the csv could not be imported! Could be that the key has already been imported, or some information is missing. <br><br> Not imported Ranges";
                                            }

                                            if (column[0] != "" || column[1] != "")
                                            {
                                                // The user's values and the exception text are
                                                // HTML-encoded because the message is shown as HTML.
                                                error += "<br>" + HttpUtility.HtmlEncode(column[0]) + "-" + HttpUtility.HtmlEncode(column[1]) + "      " + HttpUtility.HtmlEncode(ex.Message);
                                            }
                                            else
                                            {
                                                error += "<br>" + HttpUtility.HtmlEncode(ex.Message);
                                            }

                                            jsClass.Emsg = error;
                                        }
                                    }
                                }
                            }

                            // Throwing only when nothing was imported means a partly failed file
                            // still returns Error false, with the failed rows listed in Emsg.
                            if (imported == 0)
                            {
                                throw new Exception("There are no valid entries in this file, or the file does not have the correct format. <br><br>" + jsClass.Emsg);
                            }
                        }
                    }

                    // The log entry is written when processing ends without an exception,
                    // including when the parser returned no lines.
                    ConfigLog.Write((int)ChangeType.updated, "Imported IP Ranges from file '" + fileUpload.FileName + "'. (Scanning targets)", User.Current());

                }
                catch (Exception ex)
                {
                    // Handle the Error
                    jsClass.Error = true;
                    // This replaces any per-row list in Emsg with a general message followed by
                    // the exception text, which may itself contain that list.
                    jsClass.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries. <br><br>" + ex.Message;


                }
            }
            else
            {
                jsClass.Error = true;


                // The size limit shown to the user comes from the httpRuntime section's
                // maxRequestLength, which is in kilobytes.
                System.Web.Configuration.HttpRuntimeSection diskExample = System.Configuration.ConfigurationManager.GetSection("system.web/httpRuntime") as System.Web.Configuration.HttpRuntimeSection;

                int filesize = 0;
                if (diskExample != null)
                {
                    // Example: 30720 KB ÷ 1024 = 30, shown as 30MB. If the section is missing, the
                    // size stays 0 and the message falls back to "30MB".
                    filesize = (int)((Math.Floor((double)diskExample.MaxRequestLength / (double)1024)));
                }

                jsClass.Emsg = "Filesize has to be between 0MB and " + ((filesize == 0 ? "30MB" : filesize + "MB")) + ".";
            }

            // All three outcomes (imported, failed or no file) end here with one JSON reply.
            context.Response.Write(jsClass.GetJson());
        }
    }
}
