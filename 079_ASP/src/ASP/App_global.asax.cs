/*
 * Gates every request and session on whether a database schema upgrade is pending and the scan
 * server is reachable, and hands normal work to GARTATRO.WS.Global. Application_Start clears the
 * runtime cache, seeds shared cache entries, records database info and sets the application-wide
 * "updateinprogress" flag from those two checks. While the flag is true, BeginRequest sends pages
 * to UpgradeInProgress.aspx and rechecks on each request; once both checks pass it clears the flag
 * and runs the deferred Global.Application_Start. Because "sessionInitiated" is application-wide,
 * AcquireRequestState runs Global.Session_Start once after the upgrade ends if no session start
 * has done so.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;
using GARTATRO.WS;
using System.Diagnostics;
using System.Web.Profile;
using System.Security;
using System.Security.Principal;
using System.ServiceProcess;
using System.Net.NetworkInformation;


namespace ASP {
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class global_asax : global::System.Web.HttpApplication {

        private static bool __initialized;

        /// <summary>
        /// Three outcomes: normal handling, HTTPS redirect, or a recheck that either ends upgrade
        /// mode or redirects. For example, with the flag true and "/Default.aspx", the else-if
        /// branch repeats the schema and scan-server checks.
        /// </summary>
        private void Application_BeginRequest(Object sender, EventArgs e) {
            HttpContext cur = HttpContext.Current;
            int dbVersion = 0;

            // A null flag, meaning Application_Start has not set it, falls through to the recheck
            // branch like an active upgrade.
            if (cur.Application["updateinprogress"] != null && !(bool)cur.Application["updateinprogress"] && !cur.Request.RawUrl.ToLower().Contains("upgradeinprogress.aspx")) {
                // HTTPS forcing applies only when the process command line mentions
                // iisexpress.config; the toggleHttps action is exempt so the setting can be
                // changed over plain HTTP.
                if (cur.Request["action"] != "toggleHttps" && cur.Application != null && cur.Application["forceHttps"] != null && cur.Application["httpsPort"] != null && Strings.InStr(Environment.CommandLine.ToLowerInvariant(), "iisexpress.config") != -1)
                {
                    if ((bool)cur.Application["forceHttps"] && !cur.Request.IsSecureConnection && (string)cur.Application["httpsPort"] != "")
                    {
                        Response.Redirect("https://" + Request.ServerVariables["SERVER_NAME"] + ":" + cur.Application["httpsPort"] + cur.Request.RawUrl);
                    }
                    else
                    {
                        Global.Application_BeginRequest(sender, e);
                    }
                }
                else
                {
                    Global.Application_BeginRequest(sender, e);
                }
            }
            else if (!cur.Request.RawUrl.ToLower().Contains("upgradeinprogress.aspx") && !cur.Request.RawUrl.ToLower().Contains("compilecheck.aspx")) {

                bool schemaVersionUpToDate = false;
                // Any exception from the schema check is swallowed, leaving the result false so
                // the request is redirected.
                try {
                    schemaVersionUpToDate = General.SchemaVersionUpToDate(out dbVersion);
                }
                catch { 
                }

                if (schemaVersionUpToDate && General.ScanServerAvailable()) {
                    // if a schema update was required and the ScanServer is now back up, we're good to go
                    cur.Application["updateinprogress"] = false;
                    // Runs the application start work that Application_Start skipped while the
                    // upgrade was pending.
                    Global.Application_Start(sender, e);
                }
                else
                {
                    cur.Response.Redirect(General.PathPrefix() + "UpgradeInProgress.aspx?action=schema");
                }
            }

            // Checked after every branch, so a stored startup error fails each request that
            // reaches this line.
            if (Application["error"] != null) {
                throw (Exception)Application["error"];
            }
        }

        void Application_AcquireRequestState(Object sender, EventArgs e) {

            HttpContext context = HttpContext.Current;

            // Both flags must already exist and be false, and the request must have session state,
            // before the deferred session start runs.
            if (context.Application["updateinprogress"] != null && context.Application["sessionInitiated"] != null && !(bool)context.Application["updateinprogress"] && !(bool)context.Application["sessionInitiated"] && context.Session != null)
            {
                Global.Session_Start(sender, e);
                context.Application["sessionInitiated"] = true;
            }
        }

        void Application_Start(Object sender, EventArgs e) {

            // Invariant culture keeps number and date formatting on this thread independent of
            // server locale.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            HttpContext context = HttpContext.Current;
            context.Application.Lock();

            // Retrieve cache and clear it
            if (HttpRuntime.Cache != null) {
                IDictionaryEnumerator CacheEnum = HttpRuntime.Cache.GetEnumerator();
                while (CacheEnum.MoveNext()) {
                    HttpRuntime.Cache.Remove((string)CacheEnum.Key);
                }
            }

            context.Application.UnLock();

            // Session_Start casts SessionCount and locks on SessionCounts_lock, so both must be
            // seeded before any session begins.
            CacheController.SetCacheItem (CacheItem.SessionCount, new Dictionary<string, int>());
            CacheController.SetCacheItem (CacheItem.SessionCounts_lock, new Object()); // for concurrency
            CacheController.SetCacheItem (CacheItem.ScanServerVersion, "");
            CacheController.SetCacheItem (CacheItem.ScanServerAvailable, true);
            CacheController.SetCacheItem (CacheItem.InventoryServerAvailable, true);
            CacheController.SetCacheItem (CacheItem.ServerType, "");

            //We check for IIS Express here by looking at this running process name
            bool isIISExpress = (string.Compare(Process.GetCurrentProcess().ProcessName, "iisexpress") == 0);
            CacheController.SetCacheItem(CacheItem.IISVersion, isIISExpress ? "IIS Express" : "IIS Server");

            CacheController.SetCacheItem(CacheItem.LockObjDailyScansComplete, new object());
            CacheController.SetCacheItem(CacheItem.ScanServerStatus, 0);

            Global.SetDatabaseInfo();

            int dbVersion = 0;
            bool schemaVersionUpToDate = false;
            try {
                schemaVersionUpToDate = General.SchemaVersionUpToDate(out dbVersion);
            }
            catch { 
            }


            // True when the schema is outdated, the check threw, or the scan server is
            // unavailable.
            context.Application["updateinprogress"] = (!schemaVersionUpToDate || !General.ScanServerAvailable());


            // Reset so that AcquireRequestState can run the deferred session start once.
            HttpContext.Current.Application["sessionInitiated"] = false;

            if (!(bool)context.Application["updateinprogress"]) {
                Global.Application_Start(sender, e);
            }

            // Runs whether or not an upgrade is pending.
            PasswordChanger.EncryptConnectionString();
        }

        void Session_Start(Object sender, EventArgs e) {
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            // The shared lock object serializes updates to the per-session counter: a new session
            // ID gets 1, and a repeat start for the same ID raises 1 to 2.
            lock (CacheController.GetFromCache(GARTATRO.Enums.CacheItem.SessionCounts_lock)) {
                Dictionary<string, int> CDictSessions = (Dictionary<string, int>)CacheController.GetFromCache(CacheItem.SessionCount);
                if (CDictSessions.ContainsKey(Session.SessionID)) {
                    CDictSessions[Session.SessionID]++;
                }
                else {
                    CDictSessions.Add(Session.SessionID, 1);
                }
            }

            HttpContext context = HttpContext.Current;

            // The cast assumes Application_Start has already stored the flag; during an upgrade
            // the session start is left to AcquireRequestState.
            if (!(bool)context.Application["updateinprogress"]) {
                Global.Session_Start(sender, e);
                HttpContext.Current.Application["sessionInitiated"] = true;
            }

            if (Application["error"] != null) {
                throw (Exception)Application["error"];
            }

        }

        void Application_Error(Object sender, EventArgs e) {
            GARTATRO.WS.Global.Application_Error(sender, e);
        }

        void Session_End(Object sender, EventArgs e) {
            GARTATRO.WS.Global.Session_End(sender, e, Session, Application, false);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global_asax() {
            // The static flag is set by the first instance created in the application domain and
            // stays true.
            if (!__initialized) {
                __initialized = true;
            }
        }

        /// <summary>
        /// Hides the base Profile and casts the context profile to DefaultProfile.
        /// </summary>
        new protected DefaultProfile Profile {
            get {
                return (DefaultProfile)Context.Profile;
            }
        }



    }
}
