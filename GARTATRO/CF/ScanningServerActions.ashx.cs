/*
 * Handles scanning-setting requests by reading form and query values from the current HttpContext
 * and writing them to scanning tables through parameterized DB queries. After each successful
 * write it calls UpdateController.Update with the UpdateItem entries for the tables it changed, so
 * dependent data is refreshed after the change and never before. Results go back to the client in
 * different ways: a JSON JsReturnObject, a plain text or HTML fragment, or a script block that
 * passes parsed upload rows to the parent window. Several methods cast HttpContext.Current.Handler
 * to Page, so they must run during a request served by a Page. LoadSchedule instead fills the
 * caller's ref DataRow on the first, non-postback load.
 */
using System;
using System.Web;
using System.Data;
using System.Linq;
using HtmlAgilityPack;
using System.Web.SessionState;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json.Linq;

namespace GARTATRO.CF
{
    public static partial class ScanningServerActions
    {
        /// <summary>
        /// Renames one excluded domain for a server by replacing rows whose DomainName equals
        /// originalvalue with value. On success the JSON row carries the new value, and on failure
        /// it carries the original value, so the client can restore the cell either way. Both
        /// values are HTML-encoded before they are returned.
        /// </summary>
        internal static void UpdateDomainExclusion()
        {
            HttpContext context;
            GARTATRO.WS.Exclude.JsReturnObject ReturnList;
            System.Data.IDbDataParameter[] parameters;
            // This cast runs outside the try block, so if the handler is not a Page the exception
            // leaves the method and no JSON is written.
            System.Web.UI.Page pageCur = (Page)HttpContext.Current.Handler;
            context = HttpContext.Current; ReturnList = new WS.Exclude.JsReturnObject();

            try
            {
                // Only the server name is URL-decoded; value and originalvalue are used as posted.
                String ServerName = HttpUtility.UrlDecode(context.Request["Servername"]);
                string newammount = context.Request["value"],
                    oldamount = context.Request["originalvalue"];

                string query = "UPDATE tsysDomainExclude SET DomainName = @p1 WHERE DomainName = @p2 and ServerName = @p3";

                parameters = new IDbDataParameter[3]
                    {
                        DB.NewDBParameter("@p1",newammount),
                        DB.NewDBParameter("@p2", oldamount),
                        DB.NewDBParameter("@p3", ServerName)
                    };

                // The affected row count is not read, so a rename that matches no row still takes
                // the success path.
                GARTATRO.DB.ExecuteNonQuery(query, parameters);

                // Reached only when the update did not throw; if it throws, control jumps to the
                // catch block and no refresh happens.
                UpdateController.Update(new UpdateItem[] { UpdateItem.DomainExclusions });

                ReturnList.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(context.Request["value"]) });
            }
            catch (Exception ex)
            {
                // The check compares exact types, so CustomException itself is not logged to file,
                // but any subclass of it still is.
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) { ErrorLogging.LogToFile(ex, ""); }

                ReturnList.Error = true;
                ReturnList.Emsg = ex.Message;
                ReturnList.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(context.Request["originalvalue"]) });
            }

            // Written after the try/catch, so exactly one JSON object is sent on both the success
            // and the error path.
            pageCur.Response.Write(ReturnList.GetJson());
        }



        /// <summary>
        /// UniqueInfo is expected as "domain|||sitename". If the separator is missing, Split
        /// returns one element and index [1] throws IndexOutOfRangeException before anything is
        /// deleted. The method deletes the site, then the domain's OUs, then the domain row, all
        /// limited to the given server, and refreshes the three related items at the end.
        /// </summary>
        private static void RemoveDomain(HttpContext context)
        {
            string domainString;
            String ServerName;

            string UniqueDat = context.Request["UniqueInfo"],
                Domain = (UniqueDat).Split(new string[] { "|||" }, StringSplitOptions.None)[0],
                Sitename = (context.Request["UniqueInfo"]).Split(new string[] { "|||" }, StringSplitOptions.None)[1];

            ServerName = HttpUtility.UrlDecode(context.Request["servername"]);

            // Turns the dotted domain into a comma-joined dc= sequence. For example,
            // "corp.example.com" becomes "dc=corp,dc=example,dc=com", with a comma only between
            // parts because of the empty check.
            string[] dArr = Domain.Split('.');
            domainString = "";
            foreach (string n in dArr)
            {
                if (domainString != "")
                {
                    domainString += ",";
                }
                domainString += "dc=" + n;
            }

            // Remove Site
            string query = "DELETE FROM tsysASSites WHERE NetbiosName=@p1 AND Servername=@p2";
            IDbDataParameter[] parameters;


            parameters = new IDbDataParameter[]
            {
                DB.NewDBParameter("@p1", Sitename),
                DB.NewDBParameter("@p2",ServerName)
            };

            // The site is matched by NetbiosName using the second part of UniqueInfo, not the
            // domain part.
            DB.ExecuteNonQuery(query,parameters);

            // The pattern has % on both sides, so any OU path that contains this dc= sequence is
            // deleted. OUs of child domains, which have another dc= part before it, are kept.
            query = "DELETE FROM tsysASOU WHERE OU like @p1 AND OU NOT LIKE @p3 AND Servername=@p2";
            // With domainString "dc=corp,dc=com", @p1 is "%dc=corp,dc=com%" and @p3 is
            // "%dc=%,dc=corp,dc=com%". Under these patterns "ou=x,dc=corp,dc=com" is deleted,
            // while "ou=x,dc=sub,dc=corp,dc=com" matches @p3 and is kept.
            parameters = new IDbDataParameter[]{
                DB.NewDBParameter("@p1","%" + domainString + "%"),
                    DB.NewDBParameter("@p2",ServerName),
                    DB.NewDBParameter("@p3","%dc=%," + domainString + "%")};

            DB.ExecuteNonQuery(query,parameters);


            // Remove domain
            query = "DELETE FROM tsysASDomains WHERE Domainname=@p1 AND Servername=@p2";
            parameters = new IDbDataParameter[]{
                DB.NewDBParameter("@p1",Domain),
                    DB.NewDBParameter("@p2",ServerName)};
            // The domain row is matched by its exact dotted name, not by the dc= form.
            DB.ExecuteNonQuery(query,parameters);

            // Update Data
            UpdateController.Update(new UpdateItem[] { UpdateItem.ASSites, UpdateItem.AsOU, UpdateItem.AsDomains });
        }


        /// <summary>
        /// Runs only on the initial GET, because postbacks skip the whole body. The "type" value
        /// picks the table and the request key that holds the ID. An unknown or missing type leaves
        /// LoadInformation unchanged. Int32.Parse throws on a missing or non-numeric ID, and
        /// Rows[0] throws IndexOutOfRangeException when no row matches.
        /// </summary>
        public static void LoadSchedule(object sender, EventArgs e, ref DataRow LoadInformation)
        {
            System.Web.UI.Page pageCur = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            pageCur = (Page)HttpContext.Current.Handler;
            context = HttpContext.Current;

            if (!pageCur.IsPostBack)
            {
                String type = context.Request["type"];

                if (type == "IPrange")
                {
                    int ID = Int32.Parse(context.Request["IprangeID"]);
                    LoadInformation =
                        DB.ExecuteDataset("SELECT * FROM tsysIPScanRanges WHERE IprangeID=@p1",
                        new IDbDataParameter[] { DB.NewDBParameter("@p1",ID) }).Rows[0];
                }
                else if (type == "Adsischedule")
                {
                    int ID = Int32.Parse(context.Request["ScheduleID"]);
                    LoadInformation =
                        DB.ExecuteDataset("SELECT * FROM tsysAdsischedule WHERE ScheduleID=@p1",
                        new IDbDataParameter[] { DB.NewDBParameter("@p1",ID) }).Rows[0];
                }
                else if (type == "userschedule")
                {
                    int ID = Int32.Parse(context.Request["ScheduleID"]);
                    LoadInformation =
                        DB.ExecuteDataset("SELECT * FROM tsysUserSchedule WHERE ScheduleID=@p1",
                        new IDbDataParameter[] { DB.NewDBParameter("@p1",ID) }).Rows[0];
                }
                else if(type == "AssetGroup")
                {
                    // Unlike the other branches, the asset group ID is passed to the query as the
                    // raw request string without parsing.
                    String id = context.Request["AssetGroupScanID"];
                    LoadInformation =
                        DB.ExecuteDataset("SELECT * FROM tsysAssetGroupScan WHERE AssetGroupScanID = @p1",
                        new IDbDataParameter[] { DB.NewDBParameter("@p1",id) }).Rows[0];
                }
                else if(type == "EventlogScan")
                {
                    int id = Int32.Parse(context.Request["ScheduleID"]);
                    LoadInformation =
                        DB.ExecuteDataset("SELECT * FROM tsysLogSchedule WHERE ScheduleID = @p1",
                        new IDbDataParameter[] { DB.NewDBParameter("@p1",id) }).Rows[0];

                }
            }
        }


        /// <summary>
        /// Writes the weekly schedule posted by the form to the table chosen by "ttype". Day1 to
        /// Day7 map to Monday through Sunday, and Day1time to Day7time hold the matching time
        /// strings as posted. The IP range and asset group branches also store Minutes, Recurring
        /// and Waittime; the ADSI and user schedule branches do not. An unrecognised ttype writes
        /// nothing and triggers no refresh.
        /// </summary>
        private static void UpdateSchedule()
        {
            HttpContext context = HttpContext.Current;
            string ServerName = HttpUtility.UrlDecode(context.Request["servername"]);

            int
            Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday;
            string Monday_Time, Tuesday_Time, Wednesday_Time, Thursday_Time, Friday_Time, Saturday_Time, Sunday_Time;
            int Recurring;
            string Wait_Time;
            int Minutes;

            // A checkbox counts as set only when its value is exactly "on"; an absent field gives
            // null, which compares unequal and stores 0.
            Monday = (context.Request["chMon"] == "on" ? 1 : 0);
            Tuesday = (context.Request["chTue"] == "on" ? 1 : 0);
            Wednesday = (context.Request["chWed"] == "on" ? 1 : 0);
            Thursday = (context.Request["chThu"] == "on" ? 1 : 0);
            Friday = (context.Request["chFri"] == "on" ? 1 : 0);
            Saturday = (context.Request["chSat"] == "on" ? 1 : 0);
            Sunday = (context.Request["chSun"] == "on" ? 1 : 0);
            Recurring = (context.Request["chRecurring"] ?? "") == "on" ? 1 : 0;

            Monday_Time = context.Request["txtMon"];
            Tuesday_Time = context.Request["txtTue"];
            Wednesday_Time = context.Request["txtWed"];
            Thursday_Time = context.Request["txtThu"];
            Friday_Time = context.Request["txtFri"];
            Saturday_Time = context.Request["txtSat"];
            Sunday_Time = context.Request["txtSun"];
            // The wait time is stored as the raw string, and an empty string is stored when the
            // field is absent.
            Wait_Time = context.Request["txtRecurringg"] ?? "";
            // Stores 1 only for the exact text "Minutes", so "Hours" or a missing field both give
            // 0.
            Minutes = (context.Request["minhour"] ?? "") == "Minutes" ? 1 : 0;

            IDbDataParameter[] pc;

            if (context.Request["ttype"] == "IPrange")
            {

                String ipstart = context.Request["ipstart"],
                    ipend = context.Request["ipend"];

                // An IP range row is identified by server name plus exact start and end addresses,
                // not by an ID, so a range whose bounds were edited elsewhere will not be matched.
                string query = "UPDATE tsysIPScanRanges SET Day1=@p4,Day2=@p5,Day3=@p6,Day4=@p7,Day5=@p8,Day6=@p9,Day7=@p10,Day1time=@p11," +
                    "Day2time=@p12,Day3time=@p13,Day4time=@p14,Day5time=@p15,Day6time=@p16,Day7time=@p17, Minutes=@minutes, Recurring=@recurring, Waittime=@waittime " +
                    "WHERE Servername=@p1 AND Ipstart=@p2 AND Ipend=@p3";
                pc = new IDbDataParameter[]{
                    DB.NewDBParameter("@p1",ServerName),
                    DB.NewDBParameter("@p2",ipstart),
                    DB.NewDBParameter("@p3",ipend),
                    DB.NewDBParameter("@p4",Monday),
                    DB.NewDBParameter("@p5",Tuesday),
                    DB.NewDBParameter("@p6",Wednesday),
                    DB.NewDBParameter("@p7",Thursday),
                    DB.NewDBParameter("@p8",Friday),
                    DB.NewDBParameter("@p9",Saturday),
                    DB.NewDBParameter("@p10",Sunday),
                    DB.NewDBParameter("@p11",Monday_Time),
                    DB.NewDBParameter("@p12",Tuesday_Time),
                    DB.NewDBParameter("@p13",Wednesday_Time),
                    DB.NewDBParameter("@p14",Thursday_Time),
                    DB.NewDBParameter("@p15",Friday_Time),
                    DB.NewDBParameter("@p16",Saturday_Time),
                    DB.NewDBParameter("@p17",Sunday_Time),
                    DB.NewDBParameter("@minutes", Minutes),
                    DB.NewDBParameter("@recurring", Recurring),
                    DB.NewDBParameter("@waittime",Wait_Time)
                }; DB.ExecuteNonQuery(query, pc);

                UpdateController.Update(new UpdateItem[] { UpdateItem.IpScanRanges });
            }
            else if (context.Request["ttype"] == "Adsischedule")
            {
                // Int32.Parse throws here on a missing or non-numeric ScheduleID, before the
                // update runs.
                int ID = Int32.Parse(context.Request["ScheduleID"]);

                string query = "UPDATE tsysAdsischedule SET Day1=@p4,Day2=@p5,Day3=@p6,Day4=@p7,Day5=@p8,Day6=@p9,Day7=@p10,Day1time=@p11,Day2time=@p12," +
                    "Day3time=@p13,Day4time=@p14,Day5time=@p15,Day6time=@p16,Day7time=@p17 WHERE ScheduleID=@p1";
                pc = new IDbDataParameter[]{
                    DB.NewDBParameter("@p1",ID),
                    DB.NewDBParameter("@p4",Monday),
                    DB.NewDBParameter("@p5",Tuesday),
                    DB.NewDBParameter("@p6",Wednesday),
                    DB.NewDBParameter("@p7",Thursday),
                    DB.NewDBParameter("@p8",Friday),
                    DB.NewDBParameter("@p9",Saturday),
                    DB.NewDBParameter("@p10",Sunday),
                    DB.NewDBParameter("@p11",Monday_Time),
                    DB.NewDBParameter("@p12",Tuesday_Time),
                    DB.NewDBParameter("@p13",Wednesday_Time),
                    DB.NewDBParameter("@p14",Thursday_Time),
                    DB.NewDBParameter("@p15",Friday_Time),
                    DB.NewDBParameter("@p16",Saturday_Time),
                    DB.NewDBParameter("@p17",Sunday_Time)
                }; DB.ExecuteNonQuery(query, pc);

                UpdateController.Update(new UpdateItem[] { UpdateItem.ScheduledComputerScanning });
            }
            else if (context.Request["ttype"] == "userschedule")
            {
                int ID = Int32.Parse(context.Request["ScheduleID"]);

                string query = "UPDATE tsysUserSchedule SET Day1=@p4,Day2=@p5,Day3=@p6,Day4=@p7,Day5=@p8,Day6=@p9,Day7=@p10,Day1time=@p11,Day2time=@p12," +
                    "Day3time=@p13,Day4time=@p14,Day5time=@p15,Day6time=@p16,Day7time=@p17 WHERE ScheduleID=@p1";
                pc = new IDbDataParameter[]{
                    DB.NewDBParameter("@p1",ID),
                    DB.NewDBParameter("@p4",Monday),
                    DB.NewDBParameter("@p5",Tuesday),
                    DB.NewDBParameter("@p6",Wednesday),
                    DB.NewDBParameter("@p7",Thursday),
                    DB.NewDBParameter("@p8",Friday),
                    DB.NewDBParameter("@p9",Saturday),
                    DB.NewDBParameter("@p10",Sunday),
                    DB.NewDBParameter("@p11",Monday_Time),
                    DB.NewDBParameter("@p12",Tuesday_Time),
                    DB.NewDBParameter("@p13",Wednesday_Time),
                    DB.NewDBParameter("@p14",Thursday_Time),
                    DB.NewDBParameter("@p15",Friday_Time),
                    DB.NewDBParameter("@p16",Saturday_Time),
                    DB.NewDBParameter("@p17",Sunday_Time)
                }; DB.ExecuteNonQuery(query, pc);

                UpdateController.Update(new UpdateItem[] { UpdateItem.DomainUserScanning });
            }
            else if (context.Request["ttype"] == "AssetGroup")
            {
                String id = context.Request["AssetGroupScanID"];
                String query = "UPDATE tsysAssetGroupScan SET Day1=@p4,Day2=@p5,Day3=@p6,Day4=@p7,Day5=@p8,Day6=@p9,Day7=@p10,Day1time=@p11," +
                    "Day2time=@p12,Day3time=@p13,Day4time=@p14,Day5time=@p15,Day6time=@p16,Day7time=@p17, Minutes=@minutes, Recurring=@recurring, Waittime=@waittime WHERE AssetGroupScanID=@p2";
                // Only @p2 identifies the row here; @p4 to @p17 carry the same day flags and times
                // as in the other branches.
                pc = new IDbDataParameter[]{
                    DB.NewDBParameter("@p2",id),
                    DB.NewDBParameter("@p4",Monday),
                    DB.NewDBParameter("@p5",Tuesday),
                    DB.NewDBParameter("@p6",Wednesday),
                    DB.NewDBParameter("@p7",Thursday),
                    DB.NewDBParameter("@p8",Friday),
                    DB.NewDBParameter("@p9",Saturday),
                    DB.NewDBParameter("@p10",Sunday),
                    DB.NewDBParameter("@p11",Monday_Time),
                    DB.NewDBParameter("@p12",Tuesday_Time),
                    DB.NewDBParameter("@p13",Wednesday_Time),
                    DB.NewDBParameter("@p14",Thursday_Time),
                    DB.NewDBParameter("@p15",Friday_Time),
                    DB.NewDBParameter("@p16",Saturday_Time),
                    DB.NewDBParameter("@p17",Sunday_Time),
                    DB.NewDBParameter("@minutes", Minutes),
                    DB.NewDBParameter("@recurring", Recurring),
                    DB.NewDBParameter("@waittime", Wait_Time)
                }; DB.ExecuteNonQuery(query, pc);

                UpdateController.Update(new UpdateItem[] { UpdateItem.AssetGroupScan });
            }
        }

        /// <summary>
        /// Splits the posted text into targets and inserts each non-empty one into the scan queue
        /// for the given server. A target whose insert throws adds its message to the response, and
        /// the loop moves on to the next target. The ping value 1 queues a ping; any other number
        /// queues a full scan.
        /// </summary>
        private static void AddToScanningQueue()
        {
            String response = "";
            HttpContext context;
            System.Web.UI.Page pageCur = (Page)HttpContext.Current.Handler;
            context = HttpContext.Current;

            string ScanningData = context.Request["scanningtext"];

            IDbDataParameter[] parameters;

            // "\r\n" is listed as its own separator so Windows line ends split cleanly; with only
            // "\n", each piece would keep a trailing "\r". StringSplitOptions.None keeps empty
            // pieces, so "a,,b" gives "a", "", "b", and pieces are not trimmed.
            string[] Interval = ScanningData.Split(new string[] { "\r\n", "\n", ",", ";" }, StringSplitOptions.None);
            response = "";

            string ServerName = context.Request["scanningserver"];
            // Parsed outside the per-target try, so a missing or non-numeric ping value throws
            // before any target is queued.
            int doping = Int32.Parse(context.Request["ping"]);
            foreach (string target in Interval)
            {


                try
                {

                    // Empty pieces, for example from a trailing comma or a blank line, are skipped
                    // here.
                    if (target != "")
                    {

                        string query = "INSERT INTO tsysscanqueue (Servername, Type, Scantarget) VALUES (@servername, @ping, @target)";
                        parameters = new IDbDataParameter[]{
                            DB.NewDBParameter("@servername",ServerName),
                            DB.NewDBParameter("@target",target),
                            DB.NewDBParameter("@ping",(doping == 1 ? (int)GARTATRO.Enums.ScanningQueueType.Ping : (int)GARTATRO.Enums.ScanningQueueType.Scan))
                        };

                        // Used for an INSERT; the returned data set is not read.
                        DB.ExecuteDataset(query, parameters);
                    }
                }
                catch (Exception ex)
                {
                    if (response != "") response += Environment.NewLine;
                    response += "- " + ex.Message;
                }

                // Sits inside the loop, so one log entry is written per split piece, including
                // skipped empty pieces and failed inserts.
                ConfigLog.Write((int)ChangeType.updated, "Batch scanned targets. (Batch scanning)", User.Current());
            }


            if (response != "") response += Environment.NewLine;
            // The success line is always appended after any error lines, even when every insert
            // failed.
            response += "<span>- Added to the scanning queue</span>";

            pageCur.Response.Write(response);

        }


        /// <summary>
        /// Reads the file posted to the FileText control and turns each line into a row of values,
        /// then hands the rows to the parent window's closeIframe function inside a script block. A
        /// file type other than .txt or .csv, or a parsing error, writes the error text and
        /// redirects back with the message as an error parameter. A missing or empty file redirects
        /// with a size message instead.
        /// </summary>
        private static void UploadScanningFile()
        {
            String message;
            HttpContext context;
            System.Web.UI.WebControls.FileUpload fileCont;
            fileCont = (FileUpload)((Page)HttpContext.Current.Handler).FindControl("FileText");
            message = "";
            WS.Exclude.JsReturnObject ReturnList = new WS.Exclude.JsReturnObject();

            context = HttpContext.Current;
            context.Response.Clear();
            if (fileCont.PostedFile != null &&
                fileCont.PostedFile.ContentLength > 0)
            {
                // The extension is lowercased, so ".TXT" and ".Csv" are accepted.
                var fileExtension = System.IO.Path.GetExtension(fileCont.FileName).ToLower();
                try
                {
                    // Throwing CustomException sends the extension error through the same catch
                    // and redirect path as parse failures.
                    if(fileExtension != ".txt" && fileExtension != ".csv") { message += "Only file extensions .csv and .txt are allowed."; throw new GARTATRO.Exceptions.CustomException(message); }
                    using (System.IO.Stream fs = fileCont.PostedFile.InputStream)
                    {
                        if (fileExtension == ".txt")
                        {
                            using (System.IO.StreamReader reader = new System.IO.StreamReader(fs))
                            {
                                string line;
                                while ((line = reader.ReadLine()) != null)
                                {
                                    String[] IPLine = line.Split(new string[] { "\r\n", "\n", ",", ";" }, StringSplitOptions.None);
                                    ReturnList.AddedRows.Add(IPLine);
                                }
                            }
                        }
                        else
                        {
                            // CSV rows come from General.ParseCSV; each row is copied into
                            // AddedRows as its own array.
                            var LinesArray = General.ParseCSV(fs, -1);
                            if (LinesArray.Count > 0)
                            {
                                foreach (string[] lines in LinesArray)
                                {
                                    ReturnList.AddedRows.Add(lines.ToArray());
                                }
                            }

                        }
                    }
                    context.Response.Write("<script>window.parent.closeIframe(" + ReturnList.GetJson().Replace("<", "\\u003c") + ");</script>");
                }
                catch (Exception ex)
                {
                    context.Response.Write(HttpUtility.HtmlEncode(ex.Message));
                    // The message is URL-encoded here so it can be carried as a query string
                    // value.
                    context.Response.Redirect("ScanningServerActions.aspx?action=addscanningtext&error=" + HttpUtility.UrlEncode(ex.Message));
                }

            }
            else
            {
                // This branch runs for a missing or zero-length upload. The size limit shown to
                // the user comes from httpRuntime maxRequestLength.
                var section = System.Configuration.ConfigurationManager.GetSection("system.web/httpRuntime") as System.Web.Configuration.HttpRuntimeSection;
                int asdf = 0;
                if (section != null)
                {
                    // maxRequestLength is in kilobytes, so dividing by 1024 and flooring gives
                    // whole megabytes. For example, 30720 gives 30 and 4096 gives 4.
                    asdf = (int)Math.Floor(section.MaxRequestLength / 1024.00); 
                }

                // When the section is not found, or the limit is under 1 MB so it floors to 0, the
                // message falls back to the text "30MB".
                message += "Filesize has to be between 0MB and " + (asdf == 0 ? "30MB" : (asdf+"MB")) + ".";

                context.Response.Write(message);
                context.Response.Redirect("ScanningServerActions.aspx?action=addscanningtext&error=" + message);
            }
        }
    }
}
