/*
 * Appends error and diagnostic entries to text files in the App_Data folder under the
 * application's base directory, and creates that folder when it is missing. Server exceptions and
 * script errors reported by the browser both go to web_errorlog.txt, under a lock on the object
 * cached as ErrorLog_lock. Troubleshooting messages go to troubleshootLog.txt without that lock.
 * Entries carry the cached web version and, when available, the request URL, client IP, browser
 * mode, user agent, server description and the display name of the cached user matched by session
 * ID. ForLog escapes request-derived text so it stays on one line.
 */
using System.Diagnostics;
using System;
using System.IO;
using System.Web;
using System.Security.Principal;
using GARTATRO.Extensions;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using System.Collections.Generic;
using System.IO.Compression;
using DDay.iCal;
using System.Data.Common;
using System.Data.SqlClient;

namespace GARTATRO
{
    public static class ErrorLogging
    {
        /// <summary>
        /// Never lets an exception escape: every failure below ends in the empty outer catch, and
        /// the entry is then dropped.
        /// </summary>
        public static void LogToFile(Exception ex, string extra = "")
        {

            try
            {
                // Compares exact types, so subclasses of CustomException or ValidationException
                // are still logged.
                if (ex.GetType() != typeof(CustomException) && ex.GetType() != typeof(ValidationException))
                {
                    HttpContext context = HttpContext.Current;
                    string path = AppDomain.CurrentDomain.BaseDirectory + "App_Data";
                    // Stays 500 unless the server's last error is an HttpException, so an
                    // exception logged without one is written as (500).
                    int   HTTPERROR = 500;
                    WebUser user = null;
                    // The checks on context and Session keep the lookup from failing outside a
                    // request or where session state is absent.
                    if (context != null && context.Session != null && CacheController.GetFromCache(CacheItem.WebUsers) != null && ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers)).ContainsKey(context.Session.SessionID))
                    {
                        user = ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID];
                    }
                    if(context != null)
                    {
                        var httpException = context.Server.GetLastError() as HttpException;
                        if (httpException != null)
                        {
                            HTTPERROR = httpException.GetHttpCode();
                        }
                    }
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    // Errors with status 404 are not written.
                    if (HTTPERROR != 404)
                    {
                        // Without the cached lock object, nothing is written.
                        if (CacheController.GetFromCache(CacheItem.ErrorLog_lock) != null)
                        {
                            lock (CacheController.GetFromCache(CacheItem.ErrorLog_lock))
                            {
                                try
                                {
                                    string identityString = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                                    string apppoolutnameString = context.Request.ServerVariables["APP_POOL_ID"];
                                    // The full entry puts timestamp, version, status and URL on
                                    // its first line, then the message and stack trace, then
                                    // client details and the server description. App pool and
                                    // identity are added only when that description equals "iis
                                    // server" in any case, followed by an optional user line and
                                    // the extra text.
                                    File.AppendAllText(path + "/web_errorlog.txt", DateTime.Now + " v|" + (string)CacheController.GetFromCache(CacheItem.WebVersion) + "| : ("+ HTTPERROR + ") " + (context != null ? ForLog(context.Request.Url.ToString()) : "") + " : " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + "   IP: " + ForLog(GetIpAddress()) + " Browser: " + General.GetIEBrowserMode() + " (" + ForLog(context.Request.UserAgent) + ")" + Environment.NewLine + (string)CacheController.GetFromCache(CacheItem.IISVersion) + Environment.NewLine + ((((string)CacheController.GetFromCache(CacheItem.IISVersion)).ToLowerInvariant() == "iis server") ? ("Application Pool: " + apppoolutnameString + ", Identity: " + identityString + Environment.NewLine):"") + (user != null ? "User: " + user.Displayname + Environment.NewLine : "") + extra + Environment.NewLine);
                                }
                                catch
                                {
                                    // Used when the full entry throws, for example when there is
                                    // no request context. It writes the same entry without
                                    // request, browser, pool or identity details, with ??? in
                                    // place of the URL.
                                    try
                                    {
                                        File.AppendAllText(path + "/web_errorlog.txt", DateTime.Now + " v|" + (string)CacheController.GetFromCache(CacheItem.WebVersion) + "| : (" + HTTPERROR + ") ??? : " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + (string)CacheController.GetFromCache(CacheItem.IISVersion) + Environment.NewLine + (user != null ? "User: " + user.Displayname + Environment.NewLine : "") + extra + Environment.NewLine);
                                    }
                                    catch
                                    {
                                        // Last attempt, with no cached values, for when the
                                        // version, server description or user line also fail.
                                        File.AppendAllText(path + "/web_errorlog.txt", DateTime.Now + "| : (" + HTTPERROR + ") ??? : " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + extra + Environment.NewLine);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Logs the text sent in the request's "error" value. There is no try/catch here, so
        /// failures reach the caller. A current request with session state is required.
        /// </summary>
        public static void WriteJSError()
        {
            HttpContext context = HttpContext.Current;
            WebUser user = null;
            if (CacheController.GetFromCache(CacheItem.WebUsers) != null && ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers)).ContainsKey(context.Session.SessionID))
            {
                user = ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID];
            }
            string msg = context.Request["error"];
            string logpath= AppDomain.CurrentDomain.BaseDirectory + "App_Data";
            lock (CacheController.GetFromCache(CacheItem.ErrorLog_lock))
            {
                if (!Directory.Exists(logpath))
                {
                    Directory.CreateDirectory(logpath);
                }
                // Starts with a blank line and shows (JSError) where server entries show the
                // status code.
                File.AppendAllText(logpath + "/web_errorlog.txt", Environment.NewLine + DateTime.Now + " v|" + (string)CacheController.GetFromCache(CacheItem.WebVersion) + "| : (JSError) " + ForLog(msg) + Environment.NewLine + "   IP: " + ForLog(GetIpAddress()) + " Browser: " + General.GetIEBrowserMode() + " (" + ForLog(context.Request.UserAgent) + ")" + Environment.NewLine + (string)CacheController.GetFromCache(CacheItem.IISVersion) + Environment.NewLine + (user != null ? "User: " + user.Displayname + Environment.NewLine : ""));
            }
        }

        /// <summary>
        /// Escapes CR and LF so a value cannot split a log entry, e.g. "a\r\nb" is written as
        /// a\r\nb with literal backslashes; null is returned unchanged.
        /// </summary>
        private static string ForLog(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("\r", "\\r").Replace("\n", "\\n");
        }

        /// <summary>
        /// Appends the message under a header of timestamp and version; any error is swallowed.
        /// </summary>
        internal static void WriteTroubleshootLog(string msg)
        {
            try
            {
                string logpath = AppDomain.CurrentDomain.BaseDirectory + "App_Data";
                if (!Directory.Exists(logpath))
                {
                    Directory.CreateDirectory(logpath);
                }
                File.AppendAllText(logpath + "/troubleshootLog.txt", DateTime.Now + " v|" + (string)CacheController.GetFromCache(CacheItem.WebVersion) + Environment.NewLine  + msg + Environment.NewLine);
            }
            catch(Exception)
            {

            }
        }

        internal static string GetIpAddress()
        {
            HttpContext context = HttpContext.Current;
            string ipList = context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];

            if (!string.IsNullOrEmpty(ipList))
            {
                var ips = ipList.Split(',');
                if (ips.Length > 0)
                {
                    return ips[0];
                }
            }

            // Without a forwarded header, returns the address of the direct connection.
            return context.Request.ServerVariables["REMOTE_ADDR"];
        }
    }
}
