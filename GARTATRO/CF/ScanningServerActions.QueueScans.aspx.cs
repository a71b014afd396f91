/*
 * Handles scan requests for a single scanning server, identified by a name taken from the HTTP
 * request. Each Queue* method runs an UPDATE that sets ScanNow=1 on the enabled rows of one
 * scan-target table, optionally limited to one type value. It then calls UpdateController.Update
 * with the matching UpdateItem. WriteScanTargets reads seven target tables for one server and
 * builds one display row per target, each holding a numeric type code, a name, action HTML,
 * last-scan HTML, error text and an index. All methods report through a JsReturnObject serialized
 * to JSON and written to the current response, so failures inside the try blocks reach the client
 * as Error/Emsg rather than as exceptions.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    public static partial class ScanningServerActions
    {
        #region ScanNow
        /// <summary>
        /// Queues every enabled domain target of the posted server. Rows with Enabled=0 are left
        /// untouched, and an UPDATE that matches no rows still returns a success response.
        /// </summary>
        internal static void QueueDomainScan() {
            // These lines sit outside the try block. If the current handler is not a Page, or any
            // HttpContext lookup fails, the exception escapes instead of being turned into a JSON
            // error.
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var t = new JsReturnObject();
            var server = context.Request["Servername"];
            try {
                var sql = "UPDATE tsysASDomains SET ScanNow=1 WHERE servername = @p1 AND Enabled=1";
                IDbDataParameter[] param = { DB.NewDBParameter("@p1", server) };
                // UpdateController.Update runs only after the UPDATE returns. If the UPDATE
                // throws, control jumps to the catch and no update notification is sent.
                DB.ExecuteNonQuery(sql, param);
                UpdateController.Update(new[] {UpdateItem.AsDomains});
            } catch {
                // Every failure in the try block, whether from the database or from the
                // notification, yields the same fixed message. The exception itself is neither
                // logged nor returned.
                t.Error = true;
                t.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            // The JSON is written exactly once on both paths, because the write comes after the
            // try/catch.
            page.Response.Write(t.GetJson());
            return;
        }

        /// <summary>
        /// Follows the same pattern as QueueDomainScan, but flags enabled workgroup rows of the
        /// posted server and notifies with UpdateItem.AsWorkgroups.
        /// </summary>
        internal static void QueueWorkgroupScan() {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var t = new JsReturnObject();
            var server = context.Request["Servername"];
            try {
                var sql = "UPDATE tsysASWorkgroups SET ScanNow=1 WHERE servername = @p1 AND Enabled=1";
                IDbDataParameter[] param = { DB.NewDBParameter("@p1", server) };
                DB.ExecuteNonQuery(sql, param);
                UpdateController.Update(new[] { UpdateItem.AsWorkgroups });
            } catch {
                t.Error = true;
                t.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            page.Response.Write(t.GetJson());
            return;
        }

        /// <summary>
        /// Flags every enabled IP scan range of the posted server and notifies with
        /// UpdateItem.IpScanRanges. All of the server's ranges are queued at once, not a single
        /// range.
        /// </summary>
        internal static void QueueIpRangeScan() {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var t = new JsReturnObject();
            var server = context.Request["Servername"];
            try {
                var sql = "UPDATE tsysIPScanRanges SET ScanNow=1 WHERE servername = @p1 AND Enabled=1";
                IDbDataParameter[] param = { DB.NewDBParameter("@p1", server) };
                DB.ExecuteNonQuery(sql, param);
                UpdateController.Update(new[] { UpdateItem.IpScanRanges });
            } catch {
                t.Error = true;
                t.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            page.Response.Write(t.GetJson());
            return;
        }

        /// <summary>
        /// Flags only the asset group scan rows with Type=1. QueueAssetGroupScanType2 and
        /// QueueAssetGroupScanType3 differ only in that constant, and all three send the same
        /// UpdateItem.AssetGroupScan.
        /// </summary>
        internal static void QueueAssetGroupScanType1() {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var t = new JsReturnObject();
            var server = context.Request["Servername"];
            try {
                var sql = "UPDATE tsysAssetGroupScan SET ScanNow=1 WHERE servername = @p1 AND Type=1 AND Enabled=1";
                IDbDataParameter[] param = { DB.NewDBParameter("@p1", server) };
                DB.ExecuteNonQuery(sql, param);
                UpdateController.Update(new[] { UpdateItem.AssetGroupScan });
            } catch {
                t.Error = true;
                t.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            page.Response.Write(t.GetJson());
            return;
        }

        /// <summary>
        /// Same as QueueAssetGroupScanType1, restricted to Type=2.
        /// </summary>
        internal static void QueueAssetGroupScanType2() {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var t = new JsReturnObject();
            var server = context.Request["Servername"];
            try {
                var sql = "UPDATE tsysAssetGroupScan SET ScanNow=1 WHERE servername = @p1 AND Type=2 AND Enabled=1";
                IDbDataParameter[] param = { DB.NewDBParameter("@p1", server) };
                DB.ExecuteNonQuery(sql, param);
                UpdateController.Update(new[] { UpdateItem.AssetGroupScan });
            } catch {
                t.Error = true;
                t.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            page.Response.Write(t.GetJson());
            return;
        }

        /// <summary>
        /// Same as QueueAssetGroupScanType1, restricted to Type=3.
        /// </summary>
        internal static void QueueAssetGroupScanType3() {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var t = new JsReturnObject();
            var server = context.Request["Servername"];
            try {
                var sql = "UPDATE tsysAssetGroupScan SET ScanNow=1 WHERE servername = @p1 AND Type=3 AND Enabled=1";
                IDbDataParameter[] param = { DB.NewDBParameter("@p1", server) };
                DB.ExecuteNonQuery(sql, param);
                UpdateController.Update(new[] { UpdateItem.AssetGroupScan });
            } catch {
                t.Error = true;
                t.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            page.Response.Write(t.GetJson());
            return;
        }
        
        /// <summary>
        /// Flags the enabled tsysAdsischedule rows whose Scantype is 1. The Scantype 2 counterpart
        /// below sends the same UpdateItem.ScheduledComputerScanning.
        /// </summary>
        internal static void QueueAdsScheduleScanType1() {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var t = new JsReturnObject();
            var server = context.Request["Servername"];
            try {
                const string sql = "UPDATE tsysAdsischedule SET ScanNow=1 WHERE servername = @p1 AND Scantype=1 AND Enabled=1";
                IDbDataParameter[] param = { DB.NewDBParameter("@p1", server) };
                DB.ExecuteNonQuery(sql, param);
                UpdateController.Update(new[] { UpdateItem.ScheduledComputerScanning });
            } catch {
                t.Error = true;
                t.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            page.Response.Write(t.GetJson());
            return;
        }

        /// <summary>
        /// Same as QueueAdsScheduleScanType1, restricted to Scantype=2.
        /// </summary>
        internal static void QueueAdsScheduleScanType2() {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var t = new JsReturnObject();
            var server = context.Request["Servername"];
            try {
                var sql = "UPDATE tsysAdsischedule SET ScanNow=1 WHERE servername = @p1 AND Scantype=2 AND Enabled=1";
                IDbDataParameter[] param = { DB.NewDBParameter("@p1", server) };
                DB.ExecuteNonQuery(sql, param);
                UpdateController.Update(new[] { UpdateItem.ScheduledComputerScanning });
            } catch {
                t.Error = true;
                t.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            page.Response.Write(t.GetJson());
            return;
        }

        /// <summary>
        /// Unlike the schedule methods above, this UPDATE has no type filter, so every enabled user
        /// schedule of the server is queued.
        /// </summary>
        internal static void QueueUserScheduleScan() {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var t = new JsReturnObject();
            var server = context.Request["Servername"];
            try {
                const string sql = "UPDATE tsysUserSchedule SET ScanNow=1 WHERE servername = @p1 AND Enabled=1 ";
                IDbDataParameter[] param = { DB.NewDBParameter("@p1", server) };
                DB.ExecuteNonQuery(sql, param);
                UpdateController.Update(new[] { UpdateItem.DomainUserScanning });
            } catch {
                t.Error = true;
                t.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            page.Response.Write(t.GetJson());
            return;
        }

        /// <summary>
        /// Flags the enabled log schedules with Scantype=1 and notifies with
        /// UpdateItem.LogSchedule. The Scantype 2 version differs only in that constant.
        /// </summary>
        internal static void QueueLogScheduleScanType1() {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var t = new JsReturnObject();
            var server = context.Request["Servername"];
            try {
                var sql = "UPDATE tsyslogschedule SET ScanNow=1 WHERE servername=@p1 AND Scantype=1 AND Enabled=1";
                IDbDataParameter[] param = { DB.NewDBParameter("@p1", server) };
                DB.ExecuteNonQuery(sql, param);
                UpdateController.Update(new[] { UpdateItem.LogSchedule });
            } catch {
                t.Error = true;
                t.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            page.Response.Write(t.GetJson());
            return;
        }

        /// <summary>
        /// Same as QueueLogScheduleScanType1, restricted to Scantype=2.
        /// </summary>
        internal static void QueueLogScheduleScanType2() {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var t = new JsReturnObject();
            var server = context.Request["Servername"];
            try {
                var sql = "UPDATE tsyslogschedule SET ScanNow=1 WHERE servername = @p1 AND Scantype=2 AND Enabled=1";
                IDbDataParameter[] param = { DB.NewDBParameter("@p1", server) };
                DB.ExecuteNonQuery(sql, param);
                UpdateController.Update(new[] { UpdateItem.LogSchedule });
            } catch {
                t.Error = true;
                t.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries";
            }
            page.Response.Write(t.GetJson());
            return;
        }
        #endregion

        /// <summary>
        /// Builds the target list for one server by running seven SELECTs in a fixed order:
        /// domains, workgroups, IP ranges, asset groups, ADS schedules, user schedules, log
        /// schedules. Rows are appended to t.AddedRows in that order. The first cell of each row is
        /// a type code. In every section the last cell equals that code minus one; for example a
        /// domain gets type "1" and index "0", and a log schedule with Scantype 2 gets 11 and 10.
        /// </summary>
        internal static void WriteScanTargets() {
            var page = (Page)HttpContext.Current.Handler;
            var t = new JsReturnObject();
            // The server name is read from the "server" request value, while the Queue* methods
            // read "Servername".
            var server = HttpContext.Current.Request["server"];
            try {
                // Domains
                var sql = "Select Servername, Domainname, Netbiosname, Scannow, LastScanned, Enabled, ErrorText FROM " +
                          "tsysASDomains WHERE Servername = @p1";
                IDbDataParameter[] param = { DB.NewDBParameter("@p1", server) };
                // Only the Rows of the result are used below, so a server with no targets in a
                // table simply contributes no rows.
                var dbRows = DB.ExecuteDataset(sql, param);

                foreach (DataRow r in dbRows.Rows) {
                    var sLastScan = "";
                    // A NULL LastScanned leaves the date cell empty. Otherwise it shows the date
                    // in the current user's DateFormat followed by a 24-hour time, so a 14:05 scan
                    // ends with " 14:05".
                    if (r["LastScanned"] != System.DBNull.Value) {
                        var d = (DateTime)r["LastScanned"];
                        sLastScan = d.ToString(User.Current().DateFormat) + " " + ((DateTime)r["LastScanned"]).ToString("HH:mm");
                    }
                    var sDisabled = "";
                    // The Enabled value is compared through its string form, which is "False" for
                    // a false boolean. A disabled target therefore gets disabled=disabled inside
                    // its anchor tag, while NULL converts to "" and is treated as enabled.
                    if (r["Enabled"].ToString() == "False") {
                        sDisabled = "disabled=disabled";
                    }
                    // Query separators are written as &amp; because the URL sits inside an HTML
                    // attribute. The values are URL-encoded so names with spaces or '&' survive
                    // the link.
                    var sAction = "<a class='btn scannow scanbtn' " + sDisabled + " href='ScanningServerActions.aspx?action=scantargetnow&amp;type=1&amp;UniqueInfo=" +
                                  HttpUtility.UrlEncode(r["domainname"].ToString()) +
                                  "&amp;Servername=" + HttpUtility.UrlEncode(r["servername"].ToString()) + "'><img src = '../../images/scannow.png' width='10' height='10' />Scan now</a>";
                    // A target already flagged with ScanNow gets a plain "In scanning queue" label
                    // in place of the link. The link HTML built above is then discarded.
                    if (r["ScanNow"].ToString() == "True") {
                        sAction = "<span class='lastScan'>In scanning queue</span>";
                    }
                    var sScanned = "<span class='lastScan'>" + sLastScan + "</span>";
                    // ErrorText is compared as a string, and DBNull converts to "", so a NULL
                    // error counts as no error. A non-empty error shows the date cell in red.
                    if (r["ErrorText"].ToString() != "") {
                        sScanned = "<span class='lastScan' style='background-color:#ffffff;color:red;'>" + sLastScan + "</span>";
                    }
                    // The domain name and the NetBIOS name are HTML-encoded separately and joined
                    // with "|||" into the second cell. Whatever reads this row has to split on
                    // that separator.
                    var addnew =
                        new[] {
                            "1", HttpUtility.HtmlEncode(r["Domainname"].ToString()) + "|||" + HttpUtility.HtmlEncode(r["Netbiosname"].ToString()),
                            sAction, sScanned, HttpUtility.HtmlEncode(r["ErrorText"].ToString()), "0"
                        };
                    t.AddedRows.Add(addnew);
                }

                // Workgroups
                sql =
                    "SELECT Workgroup,Servername,ScanNow,LastScanned, Enabled, ErrorText from TsysASWorkgroups " +
                    "WHERE Servername = @p1";
                // Each section builds a fresh parameter array instead of reusing param. Keep that
                // pattern when adding a query, since a parameter object handed to one command may
                // be bound to it.
                IDbDataParameter[] param2 = { DB.NewDBParameter("@p1", server) };
                dbRows = DB.ExecuteDataset(sql, param2);

                foreach (DataRow r in dbRows.Rows) {
                    var sLastScan = "";
                    if (r["LastScanned"] != System.DBNull.Value) {
                        sLastScan = ((DateTime)r["LastScanned"]).ToString(User.Current().DateFormat) + " " + ((DateTime)r["LastScanned"]).ToString("HH:mm");
                    }
                    var sAction = "";
                    if (r["Enabled"].ToString() == "False") {
                        sAction = "disabled=disabled";
                    }
                    // Workgroup links take their image path from General.PathPrefix(), while the
                    // domain link above uses a fixed relative path.
                    var sLine = "<a class='btn scannow scanbtn' " +
                                sAction + "" +
                                " href='ScanningServerActions.aspx?action=scantargetnow&amp;type=2&amp;UniqueInfo=" +
                                HttpUtility.UrlEncode(r["Workgroup"].ToString()) +
                                "&amp;Servername=" + HttpUtility.UrlEncode(r["Servername"].ToString()) + "'><img src = '" + General.PathPrefix() +
                                "images/scannow.png' width='10' height='10' />Scan now</a>";

                    if (r["ScanNow"].ToString() == "True") {
                        sLine = "<span class='lastScan'>In scanning queue</span>";
                    }
                    var sScanned = "<span class='lastScan'>" + sLastScan + "</span>";
                    if (r["ErrorText"].ToString() != "") {
                        sScanned = "<span class='lastScan' style='background-color:#ffffff;color:red;'>" + sLastScan + "</span>";
                    }
                    // The workgroup row has no NetBIOS part, so the second cell is just the
                    // encoded workgroup name, with type "2" and index "1".
                    var addnew =
                        new[] { "2", HttpUtility.HtmlEncode(r["workgroup"].ToString()), sLine, sScanned, HttpUtility.HtmlEncode(r["ErrorText"].ToString()), "1" };
                    t.AddedRows.Add(addnew);
                }

                // ip ranges
                sql = "SELECT Ipstart, Ipend, ScanNow, LastIPscan, Servername, Enabled FROM tsysIPScanRanges WHERE Servername = @p1";
                IDbDataParameter[] param3 = { DB.NewDBParameter("@p1", server) };
                dbRows = DB.ExecuteDataset(sql, param3);
                // IP ranges have no ErrorText column in this query, so their error cell is always
                // an empty string and the date cell is never shown in red.
                foreach (DataRow r in dbRows.Rows) {
                    var sLastScan = "";
                    if (r["LastIPscan"] != System.DBNull.Value) {
                        sLastScan = ((DateTime)r["LastIPscan"]).ToString(User.Current().DateFormat) + " " + ((DateTime)r["LastIPscan"]).ToString("HH:mm");
                    }
                    var sAction = "";
                    if (r["Enabled"].ToString() == "False") {
                        sAction = "disabled=disabled";
                    }
                    // UniqueInfo for a range is the start and end addresses joined by a hyphen,
                    // for example "A-B", and the same text is the row's display name.
                    var sLine = "<a class='btn scannow scanbtn' " +
                                sAction + "" +
                                " href='ScanningServerActions.aspx?action=scantargetnow&amp;type=3&amp;UniqueInfo=" +
                                r["Ipstart"] + "-" + r["Ipend"] + "" +
                                "&amp;Servername=" + HttpUtility.UrlEncode(r["Servername"].ToString()) + "'><img src = '" + General.PathPrefix() +
                                "images/scannow.png' width='10' height='10' />Scan now</a>";

                    if (r["ScanNow"].ToString() == "True") {
                        sLine = "<span class='lastScan'>In scanning queue</span>";
                    }             
                    
                    // The row holds type "3" and index "2".
                    var addnew = new[] { "3", r["Ipstart"] + "-" + r["Ipend"], sLine, "<span class='lastScan'>" + sLastScan + "</span>", "", "2" };
                    
                    t.AddedRows.Add(addnew);
                }

                // Assetgroups
                sql =
                    "SELECT Servername, Type, AssetGroupScanID, ScanNow, LastAssetTypescan, Enabled, Servername " +
                    "FROM tsysAssetGroupScan WHERE Servername = @p1";

                IDbDataParameter[] param4 = { DB.NewDBParameter("@p1", server) };
                dbRows = DB.ExecuteDataset(sql, param4);

                foreach (DataRow r in dbRows.Rows) {
                    var sLastScan = "";
                    if (r["LastAssetTypescan"] != System.DBNull.Value) {
                        var d = (DateTime)r["LastAssetTypescan"];
                        sLastScan = d.ToString(User.Current().DateFormat) + " " + ((DateTime)r["LastAssetTypescan"]).ToString("HH:mm");
                    }

                    // Asset group codes continue after the IP range code: Type 1, 2 and 3 give
                    // codes 4, 5 and 6. Int32.Parse throws on a NULL or non-numeric Type. That
                    // jumps to the catch, skips all later sections and keeps only the rows added
                    // so far.
                    var type = 3 + Int32.Parse(r["Type"].ToString());

                    var sAction = "";
                    if (r["Enabled"].ToString() == "False") {
                        sAction = "disabled=disabled";
                    }
                    var sLine = "<a class='btn scannow scanbtn' " +
                                sAction + "" +
                                " href='ScanningServerActions.aspx?action=scantargetnow&amp;type=" + type +
                                "&amp;UniqueInfo=" + HttpUtility.UrlEncode(r["AssetGroupScanID"].ToString()) +
                                "&amp;Servername=" + HttpUtility.UrlEncode(r["Servername"].ToString()) + "'><img src = '" + General.PathPrefix() +
                                "images/scannow.png' width='10' height='10' />Scan now</a>";

                    if (r["ScanNow"].ToString() == "True") {
                        sLine = "<span class='lastScan'>In scanning queue</span>";
                    }

                    // The identifier cell is the AssetGroupScanID itself, and the index is 2 +
                    // Type, which equals the type code minus one.
                    var addnew = new[] {
                                       type.ToString(),r["assetGroupScanID"].ToString(), sLine,"<span class='lastScan'>" + sLastScan + "</span>", "", "" + (2 + Int32.Parse(r["Type"].ToString()))
                                   };
                    t.AddedRows.Add(addnew);
                }

                // TsysAdsischedule
                sql =
                    "SELECT ScheduleID, Scantype, Enabled, LastScanned, ScanNow, Servername, ErrorText " +
                    "FROM tsysAdsischedule WHERE Servername = @p1";
                IDbDataParameter[] param5 = { DB.NewDBParameter("@p1", server) };
                dbRows = DB.ExecuteDataset(sql, param5);
                foreach (DataRow r in dbRows.Rows) {
                    var sLastScan = "";
                    if (r["LastScanned"] != System.DBNull.Value) {
                        var d = (DateTime)r["LastScanned"];
                        sLastScan = d.ToString(User.Current().DateFormat) + " " + ((DateTime)r["LastScanned"]).ToString("HH:mm");
                    }

                    // ADS schedule codes follow the asset groups: ScanType 1 gives 7 and ScanType
                    // 2 gives 8. As in the asset group section, a non-numeric ScanType aborts the
                    // remaining sections.
                    var type = 6 + Int32.Parse(r["ScanType"].ToString());

                    var sAction = "";
                    if (r["Enabled"].ToString() == "False") {
                        sAction = "disabled=disabled";
                    }
                    var sLine = "<a class='btn scannow scanbtn' " +
                                ""+sAction+"" +
                                " href='ScanningServerActions.aspx?action=scantargetnow&amp;type=" + type +
                                "&amp;UniqueInfo=" + HttpUtility.UrlEncode(r["ScheduleID"].ToString()) +
                                "&amp;Servername=" + HttpUtility.UrlEncode(r["Servername"].ToString()) + "'><img src = '" + General.PathPrefix()+"images/scannow.png' width='10' height='10' />Scan now</a>";

                    if (r["ScanNow"].ToString() == "True") {
                        sLine = "<span class='lastScan'>In scanning queue</span>";
                    }
                    var sScanned = "<span class='lastScan'>" + sLastScan + "</span>";
                    if (r["ErrorText"].ToString() != "") {
                        sScanned = "<span class='lastScan' style='background-color:#ffffff;color:red;'>" + sLastScan + "</span>";
                    }
                    // The index cell is 5 + ScanType, which is again the type code minus one, e.g.
                    // 6 for ScanType 1.
                    var addnew = new[] {
                                       type.ToString(),r["ScheduleID"].ToString(),sLine, sScanned,HttpUtility.HtmlEncode(r["ErrorText"].ToString()), "" + (5+Int32.Parse(r["ScanType"].ToString()))
                                   };
                    t.AddedRows.Add(addnew);
                }

                // TsysUserSchedule
                sql = "SELECT ScheduleID, Enabled, LastScanned, ScanNow, Servername, ErrorText FROM tsysUserSchedule WHERE Servername = @p1";
                IDbDataParameter[] param6 = { DB.NewDBParameter("@p1", server) };
                dbRows = DB.ExecuteDataset(sql, param6);
                // User schedules have no type column, so they all share code "9" with index "8".
                // UniqueInfo carries the ScheduleID.
                foreach (DataRow r in dbRows.Rows) {
                    var sLastScan = "";
                    if (r["LastScanned"] != System.DBNull.Value) {
                        var d = (DateTime)r["LastScanned"];
                        sLastScan = d.ToString(User.Current().DateFormat) + " " + ((DateTime)r["LastScanned"]).ToString("HH:mm");
                    }
                    var sAction = "";
                    if (r["Enabled"].ToString() == "False") {
                        sAction = "disabled=disabled";
                    }
                    var sLine = "<a class='btn scannow scanbtn' " +
                                sAction + "" +
                                " href='ScanningServerActions.aspx?action=scantargetnow&amp;type=9&amp;UniqueInfo=" +
                                HttpUtility.UrlEncode(r["ScheduleID"].ToString()) +
                                "&amp;Servername=" + HttpUtility.UrlEncode(r["Servername"].ToString()) + "'><img src = '" + General.PathPrefix() +
                                "images/scannow.png' width='10' height='10' />Scan now</a>";

                    if (r["ScanNow"].ToString() == "True") {
                        sLine = "<span class='lastScan'>In scanning queue</span>";
                    }
                    var sScanned = "<span class='lastScan'>" + sLastScan + "</span>";
                    if (r["ErrorText"].ToString() != "") {
                        sScanned = "<span class='lastScan' style='background-color:#ffffff;color:red;'>" + sLastScan + "</span>";
                    }
                    var addnew =
                        new[] { "9", r["ScheduleID"].ToString(), sLine,sScanned, HttpUtility.HtmlEncode(r["ErrorText"].ToString()), "8" };
                    t.AddedRows.Add(addnew);
                }

                //Tsyslogschedule
                sql =
                    "SELECT ScheduleID, Scantype, Enabled, LastScanned, ScanNow, Servername " +
                    "FROM tsyslogschedule WHERE Servername = @p1";
                IDbDataParameter[] param7 = { DB.NewDBParameter("@p1", server) };
                dbRows = DB.ExecuteDataset(sql, param7);
                // Log schedules are listed last. Their ErrorText is not selected here, so the
                // error cell stays empty.
                foreach (DataRow r in dbRows.Rows) {
                    var sLastScan = "";
                    if (r["LastScanned"] != System.DBNull.Value) {
                        var d = (DateTime)r["LastScanned"];
                        sLastScan = d.ToString(User.Current().DateFormat) + " " + ((DateTime)r["LastScanned"]).ToString("HH:mm");
                    }

                    // Log schedule codes follow code 9 for user schedules: Scantype 1 gives 10 and
                    // Scantype 2 gives 11.
                    var type = 9 + Int32.Parse(r["Scantype"].ToString());

                    var sAction = "";
                    if (r["Enabled"].ToString() == "False") {
                        sAction = "disabled=disabled";
                    }
                    var sLine = "<a class='btn scannow scanbtn' " +
                                sAction + "" +
                                " href='ScanningServerActions.aspx?action=scantargetnow&amp;type=" + type +
                                "&amp;UniqueInfo=" + HttpUtility.UrlEncode(r["ScheduleID"].ToString()) +
                                "&amp;Servername=" + HttpUtility.UrlEncode(r["Servername"].ToString()) + "'><img src = '" + General.PathPrefix() +
                                "images/scannow.png' width='10' height='10' />Scan now</a>";
                    if (r["ScanNow"].ToString() == "True") {
                        sLine = "<span class='lastScan'>In scanning queue</span>";
                    }

                    // The index is 8 + Scantype, for example 9 for Scantype 1, matching the code
                    // minus one.
                    var addnew = new[] { type.ToString(), r["ScheduleID"].ToString(), sLine, "<span class='lastScan'>" + sLastScan + "</span>", "", "" + (8 + Int32.Parse(r["Scantype"].ToString())) };
                    t.AddedRows.Add(addnew);
                }
            } catch (Exception e1) {
                //log exception but continue because data can still be sent to client
                if (e1.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(e1, "" );

                // Rows collected before the failure stay in t.AddedRows and are sent together with
                // Error=true and the exception message. The type check compares exact types, so
                // only a plain CustomException skips the file log and subclasses are still logged.
                t.Error = true;
                t.Emsg = e1.Message;
            }
            // The response is written after the try/catch, so the client receives JSON on success
            // and on any caught failure.
            page.Response.Write(t.GetJson());
            return;
        }
    }
}
