/*
 * Hooks the web application's request, start, session and error events to shared state kept in
 * application state and in CacheController items. Application_Start builds the empty per-session
 * dictionaries and their lock objects, loads configuration rows and cache contents from the
 * database, clears temporary files and flagged index folders, starts background threads and makes
 * sure a type 66 asset exists. Session_Start may check a client certificate and sends
 * unauthenticated visitors to login.aspx; otherwise ContinueSessionStart builds the session's
 * WebUser, creates the user's database rows on a first visit and starts a per-session refresh
 * thread. Session_End and ContinueRefreshThread stop that thread through the TerminateThreads
 * dictionary, which the thread polls for its own managed id. Application_Error logs the failure
 * and writes an HTML error page, and SetDatabaseInfo records the connection string and provider
 * flags, including the IsSqlServer entry Application_Error reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Caching;
using System.Web.Configuration;
using System.Web.SessionState;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;
using GARTATRO.Exceptions;

namespace GARTATRO.WS {
    /// <summary>
    /// Every member is static and the class keeps no fields, so all shared state lives in
    /// application state, session state or CacheController items, keyed by the string and CacheItem
    /// names used below.
    /// </summary>
    public static class Global {
        /// <summary>
        /// Runs per request and leaves the thread with en-US date rules but the request's own
        /// number format, so for a thread whose culture uses a decimal comma, numbers keep the
        /// comma while dates use M/d/yyyy and "/" and times use HH:mm.
        /// </summary>
        public static void Application_BeginRequest(Object sender, EventArgs e) {
            // Captured before the thread culture is replaced, because after the swap
            // CurrentCulture.NumberFormat would already be the en-US one and the copy back would
            // change nothing.
            NumberFormatInfo informationNumberFormat = Thread.CurrentThread.CurrentCulture.NumberFormat;

            // The native short date pattern goes into application state, which every request
            // shares, so the value held there is the one from the most recent request whose
            // culture set it.
            CultureInfo currentCulture = new CultureInfo(Thread.CurrentThread.CurrentCulture.ToString());
            HttpContext.Current.Application["nativeDateFormat"] = currentCulture.DateTimeFormat.ShortDatePattern;

            // Passing false ignores any regional overrides set on the machine, so both cultures
            // start from the plain en-US defaults before the tweaks below.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US", false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);
            // A CultureInfo made with new is writable, which is what lets NumberFormat and the
            // DateTimeFormat patterns below be assigned; the number format captured above is put
            // back here.
            Thread.CurrentThread.CurrentCulture.NumberFormat = informationNumberFormat;
            // With this pattern a quarter past two in the afternoon formats as "14:15" instead of
            // the en-US "2:15 PM".
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern = "HH:mm";
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.DateSeparator = "/";
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = "M/d/yyyy";
        }

        /// <summary>
        /// Everything runs inside one try, so the first step that throws is logged and every step
        /// after it is skipped; the order matters because the empty dictionaries and lock objects
        /// must exist before the cache fills, sessions and threads that use them.
        /// </summary>
        public static void Application_Start(Object sender, EventArgs e) {
            try {
                HttpContext context = HttpContext.Current;

                // WebUsers maps a session ID to its WebUser; ContinueSessionStart adds entries and
                // Session_End removes them.
                Controllers.CacheController.SetCacheItem(CacheItem.WebUsers, new Dictionary<string, WebUser>());

                // Tabs, AgentTeams and TeamMembers are keyed by session ID as well; Session_End
                // removes the ending session's entry from each of them.
                Controllers.CacheController.SetCacheItem(CacheItem.Tabs, new Dictionary<string, Dictionary<int, DataRow>>());
                Controllers.CacheController.SetCacheItem(CacheItem.AgentTeams, new Dictionary<string, DataTable>());
                Controllers.CacheController.SetCacheItem(CacheItem.TeamMembers, new Dictionary<string, DataTable>());
                // LoginReturn maps a session ID to a URL; Session_End removes the entry unless it
                // is called with manual set.
                Controllers.CacheController.SetCacheItem(CacheItem.LoginReturn, new Dictionary<string, string>());

                // Each _lock item is a bare object used only as a monitor for its matching cache
                // item; it has to exist before any lock statement on it runs, because locking on a
                // null reference throws.
                Controllers.CacheController.SetCacheItem(CacheItem.HDReport_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.TicketTypes_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.TicketStates_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.Teams_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.Priorities_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.Eventtypes_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.KBCategories_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.News_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.HDCustomfields_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.KBArticles_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.HDShortcuts_lock, new Object());
                // TerminateThreads_lock guards the TerminateThreads dictionary in
                // ContinueRefreshThread, ContinueSessionStart and Session_End.
                Controllers.CacheController.SetCacheItem(CacheItem.TerminateThreads_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.ErrorLog_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.ScanningMenuReports_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.TemplateCategories_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.Templates_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.LoginReturn_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.Events_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.HDSource_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.TicketCustomField_lock, new Object());
                Controllers.CacheController.SetCacheItem(CacheItem.Ticketdescription_lock, new Object());

                // TerminateThreads maps a managed thread id to a refresh thread that must stop;
                // RefreshThreads maps a session ID to the refresh thread running for it.
                CacheController.SetCacheItem(CacheItem.TerminateThreads, new Dictionary<int, Thread>());
                CacheController.SetCacheItem(CacheItem.RefreshThreads, new Dictionary<string, Thread>());
                // The web version is stored both as a cache item and in application state;
                // Application_Error reads the application copy and loads it again if it is
                // missing.
                Controllers.CacheController.SetCacheItem(CacheItem.WebVersion, General.GetWebversion());
                context.Application["webversion"] = General.GetWebversion();

                // License is filled by its own FillCache call, ahead of the larger cache list
                // filled further down.
                var cachesToFill = new List<CacheItem>() {
                    CacheItem.License};
                CacheController.FillCache(cachesToFill);
                // These two MemoryCache instances are stored as cache items and are separate from
                // the ticketdescriptions dictionary placed in application state further down.
                Controllers.CacheController.SetCacheItem(CacheItem.TicketCustomField, new System.Runtime.Caching.MemoryCache("TicketCustomField"));
                Controllers.CacheController.SetCacheItem(CacheItem.Ticketdescription, new System.Runtime.Caching.MemoryCache("Ticketdescription"));

                // Removes leftover files named "*(temp).jpg"; the empty catch keeps a missing
                // folder or a locked file from ending startup, but since it sits outside the loop,
                // the first failure also stops deleting the files after it.
                try {
                    foreach (var file in new DirectoryInfo(context.Server.MapPath("~/assetpictures/")).GetFiles("*(temp).jpg")) {
                        file.Delete();
                    }
                }
                catch {
                }

                try {
                    foreach (var file in new DirectoryInfo(context.Server.MapPath("~/userpictures/")).GetFiles("*(temp).jpg")) {
                        file.Delete();
                    }
                }
                catch {
                }

                // hidestack is set only when the setting is exactly "1"; otherwise the entry stays
                // null, which the string comparison in Application_Error treats the same as not
                // hidden.
                var hideStackError = ConfigurationManager.AppSettings["hidestackerror"];
                if (hideStackError != null) {
                    if (hideStackError == "1") {
                        context.Application["hidestack"] = "1";
                    }
                }

                // Each picture Hashtable has a matching lock object below; the Translations table
                // is paired with lock_translate further down.
                context.Application["userpictures"] = new Hashtable();
                context.Application["assetpictures"] = new Hashtable();
                context.Application["Translations"] = new Hashtable();
                context.Application["hduserpictures"] = new Hashtable();
                context.Application["metropictures"] = new Hashtable();

                context.Application["lock_userpictures"] = new Object();
                context.Application["lock_assetpictures"] = new Object();
                context.Application["lock_hduserpictures"] = new Object();
                context.Application["lock_metropictures"] = new Object();

                // Any AddLanguage value other than "1", or no setting at all, is stored as "0", so
                // readers only ever see "1" or "0".
                var language = ConfigurationManager.AppSettings["AddLanguage"];
                if (language != null) {
                    if (language == "1") {
                        context.Application["AddLanguage"] = "1";
                    } else {
                        context.Application["AddLanguage"] = "0";
                    }
                } else {
                    context.Application["AddLanguage"] = "0";
                }

                // TextToXX follows the same rule: exactly "1" gives "1", anything else or a
                // missing setting gives "0".
                var textToX = ConfigurationManager.AppSettings["TextToXX"];
                if (textToX != null) {
                    if (textToX == "1") {
                        context.Application["TextToXX"] = "1";
                    } else {
                        context.Application["TextToXX"] = "0";
                    }
                } else {
                    context.Application["TextToXX"] = "0";
                }
                
                // runningSessions maps a session ID to its WebUser; ContinueSessionStart replaces
                // and Session_End removes entries while holding lock_runningSessions.
                context.Application["runningSessions"] = new Dictionary<string, WebUser>();
                context.Application["lock_runningSessions"] = new Object();
                context.Application["lock_translate"] = new Object();
                context.Application["lock_refreshThreads"] = new Object();

                // Both dictionaries start empty here; each maps an int to an inner dictionary of
                // int to HelpdeskActions.UserStamp.
                context.Application["edittickets"] = new Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>();
                context.Application["addingnotes"] = new Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>();

                context.Application["lock_ticketmozaiek"] = new Object();
                context.Application["ticketmozaiek"] = new Dictionary<int, string[]>();

                context.Application["lock_ticketdescriptions"] = new Object();
                context.Application["ticketdescriptions"] = new Dictionary<int, string>();

                context.Application["lock_ticketSLAfinals"] = new Object();
                context.Application["ticketSLAfinals"] = new Dictionary<int, string[]>();

                context.Application["lock_customfieldsCollection"] = new Object();

                // Both datasets are cached whole in application state. The setup query lists two
                // tables without a join condition, so every htblsetup row is paired with every
                // htblemailsetup row; with one row in each, the result is one row carrying
                // allowkblinks.
                context.Application["hdlook"] = DB.ExecuteDataset("SELECT * FROM htbllook");

                context.Application["hdsetup"] = DB.ExecuteDataset("SELECT htblsetup.*, htblemailsetup.allowkblinks FROM htblsetup, htblemailsetup");

                context.Application["CredentialEncryption"] = new CredentialEncryption();

                // personalfooter is true unless footertype reads as "1"; a missing row gives a
                // null scalar, whose ToString throws and ends the rest of startup through the
                // outer catch.
                context.Application["personalfooter"] = DB.ExecuteScalar("SELECT TOP 1 footertype FROM htblemailsetup").ToString() != "1";

                // Only the first row is kept. For each day, when both time columns hold the same
                // value the query returns 'True' as that day's "not" column instead of the stored
                // one; for example mon equal to mon2 yields monnot 'True' whatever monnot holds.
                context.Application["businesshours"] = DB.ExecuteDataset(@"SELECT [mon],[mon2],[tue],[tue2],[wed],[wed2],[thu],[thu2],[fri],[fri2],[sat],[sat2],[sun],[sun2],
                                                                    CASE WHEN [mon] = [mon2] THEN 'True' ELSE [monnot] END AS [monnot],
                                                                    CASE WHEN [tue] = [tue2] THEN 'True' ELSE [tuenot] END AS [tuenot],
                                                                    CASE WHEN [wed] = [wed2] THEN 'True' ELSE [wednot] END AS [wednot],
                                                                    CASE WHEN [thu] = [thu2] THEN 'True' ELSE [thunot] END AS [thunot],
                                                                    CASE WHEN [fri] = [fri2] THEN 'True' ELSE [frinot] END AS [frinot],
                                                                    CASE WHEN [sat] = [sat2] THEN 'True' ELSE [satnot] END AS [satnot],
                                                                    CASE WHEN [sun] = [sun2] THEN 'True' ELSE [sunnot] END AS [sunnot]
                                                                    FROM [htblbusinesshours]").Rows[0];

                // The banner text is returned only when showbanner is 1; in every other case the
                // query gives an empty string.
                context.Application["banner"] = DB.ExecuteScalar("SELECT TOP 1 CASE WHEN showbanner = 1 THEN banner ELSE '' END AS thebanner FROM TsysConfig").ToString();
                // The direct cast to Boolean throws on a DBNull value, whereas LanguageUpdate on
                // the next line goes through Utils.FixDbNull.
                context.Application["showrolechange"] = (Boolean)DB.ExecuteDataset("SELECT showrolechanges FROM tsysconfig").Rows[0][0];
                context.Application["LanguageUpdate"] = Utils.FixDbNull<int>(DB.ExecuteDataset("SELECT LanguageUpdate FROM tsysconfig").Rows[0][0]);
                context.Application["lock_ClearIndexRecord"] = new Object();

                // The main cache fill runs after the empty dictionaries and the License fill
                // above, and before the thread starts and session code that read these caches.
                var cachesToFillSlim = new List<CacheItem>() {
                        CacheItem.Client,
                        CacheItem.TicketType,
                        CacheItem.Team,
                        CacheItem.Agent,
                        CacheItem.TicketState,
                        CacheItem.Priority,
                        CacheItem.KBCategory,
                        CacheItem.HDCustomField,
                        CacheItem.KBArticle,
                        CacheItem.EventType,
                        CacheItem.Event,
                        CacheItem.News,
                        CacheItem.HDReport,
                        CacheItem.HDShortcut,
                        CacheItem.EventType,
                        CacheItem.Languages,
                        CacheItem.TemplateCategory,
                        CacheItem.Template,
                        CacheItem.HDSource,
                        CacheItem.WebRoles
                    };
                CacheController.FillCache(cachesToFillSlim);
                Tr.ExceptLanguageCodes();

                // Both rebuild flags are read once. For each flag that is set, the index folder is
                // deleted first and the flag cleared afterwards, so if deleting throws, the catch
                // logs it, the flag stays set and the next start tries again.
                var dt = DB.ExecuteDataset("SELECT rebuildTicketIndex, rebuildKBIndex FROM tsysConfig");
                if (Utils.FixDbNull<bool>(dt.Rows[0]["rebuildTicketIndex"])) {
                    try {
                        if (Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "App_Data/tickets_index")) {
                            General.DeleteDirectory(AppDomain.CurrentDomain.BaseDirectory + "App_Data/tickets_index");
                        }
                        DB.ExecuteNonQuery("UPDATE tsysConfig SET rebuildTicketIndex = 0");
                    } catch (Exception ex) {
                        ErrorLogging.LogToFile(ex, "Application_Start");
                    }
                }

                // Same sequence as the ticket index, applied to the kbs_index folder and the
                // rebuildKBIndex flag.
                if (Utils.FixDbNull<bool>(dt.Rows[0]["rebuildKBIndex"])) {
                    try {
                        if (Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "App_Data/kbs_index")) {
                            General.DeleteDirectory(AppDomain.CurrentDomain.BaseDirectory + "App_Data/kbs_index");
                        }
                        DB.ExecuteNonQuery("UPDATE tsysConfig SET rebuildKBIndex = 0");
                    } catch (Exception ex) {
                        ErrorLogging.LogToFile(ex, "Application_Start");
                    }
                }

                HelpdeskActions.UnlockLockedTickets();
                HelpdeskActions.AutocloseKbArticles();

                // HdLuceneRamReady starts at 0 when HdRAMIndex is "1" and at -1 for any other
                // value or a missing setting.
                if (ConfigurationManager.AppSettings["HdRAMIndex"] == "1") {
                    context.Application["HdLuceneRamReady"] = 0;
                } else {
                    context.Application["HdLuceneRamReady"] = -1;
                }

                // This thread starts only when HdUpdateThread is "1". IsBackground lets the
                // process shut down without waiting for it, and the start request's HttpContext is
                // passed to RefreshData as the thread argument.
                if (ConfigurationManager.AppSettings["HdUpdateThread"] == "1") {
                    context.Application["HdUpdateThread"] = new Thread(HelpdeskActions.RefreshData);
                    ((Thread)context.Application["HdUpdateThread"]).IsBackground = true;
                    ((Thread)context.Application["HdUpdateThread"]).Start(context);
                }

                // Unlike the thread above, SetDataOnFirstUse always starts, also as a background
                // thread given the start request's HttpContext.
                context.Application["HdUpdateThread2"] = new Thread(HelpdeskActions.SetDataOnFirstUse);
                ((Thread)context.Application["HdUpdateThread2"]).IsBackground = true;
                ((Thread)context.Application["HdUpdateThread2"]).Start(context);
                // The dynamic images folder is created if missing and then emptied, so only the
                // swatches written below remain after a start.
                string p = context.Server.MapPath("~/images/dynamic");
                if (!Directory.Exists(p))
                    Directory.CreateDirectory(p);
                DirectoryInfo f = new DirectoryInfo(p);
                foreach (FileInfo file in f.GetFiles())
                    file.Delete();
                // Each hex string becomes a 13 by 13 PNG named after the string, so "77B900" is
                // written to images/dynamic/77B900.png.
                string[] sColors = {
                                       "F3B200", "77B900", "2572EB", "AD103C", "632F00",
                                       "B01E00", "C1004F", "7200AC", "4617B4", "006AC1",
                                       "008287", "199900", "00C13F", "FF981D", "FF2E12",
                                       "FF1D77", "AA40FF", "1FAEFF", "56C5FF", "0D8CC",
                                       "91D100", "E1B700", "FF76BC", "00A3A3", "FE7C22", "FFFFFF"
                                   };
                foreach (string sColor in sColors) {
                    Bitmap img;
                    // The bitmap is created before the try, so the finally only disposes one that
                    // exists; when Save throws, the bitmap is still disposed and the exception
                    // reaches the outer catch, stopping the rest of startup.
                    img = ColorImage.Create(sColor, 13, 13);
                    try {
                        img.Save(context.Server.MapPath("~/images/dynamic/" + sColor + ".png"));
                    } finally {
                        if(img != null) { 
                            img.Dispose();
                        }
                    }
                }

                // httpsPort defaults to an empty string; it is read from an IIS Express config
                // file only when ForceHttps is set and that file exists beside the site folder.
                DataRow configRow = DB.ExecuteDataset("SELECT TOP 1 ForceHttps FROM tsysconfig").Rows[0];
                HttpContext.Current.Application["forceHttps"] = (bool)configRow["ForceHttps"];
                HttpContext.Current.Application["httpsPort"] = "";
                if ((bool)HttpContext.Current.Application["forceHttps"]) {
                    if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "..\\IISExpress\\IISExpress.config")) {
                        StreamReader reader = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + "..\\IISExpress\\IISExpress.config");
                        string results;

                        try {
                            results = reader.ReadToEnd();
                            // Given text like `<binding protocol="https"
                            // bindingInformation="*:44300:localhost" />`, everything before the
                            // binding and from its first ">" onward is removed, the first line is
                            // kept and split on ':', and bindings[1] is "44300". A binding with no
                            // ':' makes bindings[1] throw, the reader is still disposed and the
                            // outer catch logs it.
                            int bindingStart = results.ToLowerInvariant().IndexOf("<binding protocol=\"https\"", StringComparison.Ordinal);
                            if (bindingStart >= 0) {
                                results = results.Remove(0, bindingStart);
                                int bindingEnd = results.ToLowerInvariant().IndexOf(">", StringComparison.Ordinal);
                                results = results.Remove(bindingEnd, results.Length - bindingEnd);
                                string[] bindings = results.Split('\n')[0].Split(':');
                                if (!string.IsNullOrWhiteSpace(bindings[1])) {
                                    HttpContext.Current.Application["httpsPort"] = bindings[1];
                                }
                            }
                        } finally {
                            reader.Dispose();
                        }
                    }   
                }

                // When no asset of type 66 exists, one named "Default location" is inserted with a
                // new GUID, and its generated key is then used for the matching tblAssetCustom row
                // with State 1 and the current time; the second insert depends on the key returned
                // by the first.
                string q = "SELECT TOP 1 AssetID FROM tblAssets WHERE Assettype = 66";
                if (DB.ExecuteDataset(q).Rows.Count == 0) {//default location doesn't exist yet.
                    q = "INSERT tblAssets (Assettype, AssetUnique, AssetName) VALUES (66,@p1,@p2)";
                    IDbDataParameter[] p1 = {
                                                   DB.NewDBParameter("@p1",Guid.NewGuid().ToString()),
                                                   DB.NewDBParameter("@p2","Default location")
                                               };
                    int insertKey;
                    DB.ExecuteInsert(q, out insertKey, p1);
                    q = "INSERT tblAssetCustom (AssetID, State, Lastchanged) VALUES (@p1,@p2,@p3)";
                    IDbDataParameter[] p2 = {
                                                   DB.NewDBParameter("@p1",insertKey),
                                                   DB.NewDBParameter("@p2",1),
                                                   DB.NewDBParameter("@p3",DateTime.Now)
                                               };
                    DB.ExecuteNonQuery(q, p2);
                }
            }
            catch (Exception ex) {
                // Any step above that throws lands here, is logged, and leaves every later startup
                // step undone.
                ErrorLogging.LogToFile(ex, "Application_Start");
            }
        }

        /// <summary>
        /// Runs once per new session: it marks the session as new, checks the client certificate
        /// when RequiresCertificate is "1", and then either redirects an unauthenticated visitor to
        /// login.aspx or calls ContinueSessionStart with no credentials, which builds a default
        /// WebUser.
        /// </summary>
        public static void Session_Start(Object sender, EventArgs e) {
            try {
                var context = HttpContext.Current;
                context.Session["newSession"] = true;

                try {
                    if (ConfigurationManager.AppSettings["RequiresCertificate"] == "1") {
                        // The certificate chain is built with the machine store and only offline
                        // revocation data, and a chain that fails to build is rejected. ChainElements[1] is
                        // the issuer directly above the client certificate; a chain with only one
                        // element throws, and the catch below turns that into a redirect.
                        var cert = new X509Certificate2(context.Request.ClientCertificate.Certificate);
                        X509Chain ch = new X509Chain(true /* use machine Certificate Store */);
                        ch.ChainPolicy.RevocationMode = X509RevocationMode.Offline;
                        ch.ChainPolicy.VerificationFlags = X509VerificationFlags.IgnoreEndRevocationUnknown | X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown;
                        if (!ch.Build(cert)) {
                            context.Response.Redirect(General.PathPrefix() + "invalidcertificate.aspx?main", true);
                            return;
                        }

                        // Spaces are stripped and the list split on ',' or ';', with
                        // case-insensitive matching, so "AB12 , cd34;EF56" yields AB12, cd34 and
                        // EF56 and an issuer thumbprint "CD34" matches. A missing setting makes
                        // Replace throw, and the catch below redirects to the ?main page.
                        string certIssuerThumbprintsStringRaw = ConfigurationManager.AppSettings["ClientCertificateIssuerThumbprints"].Replace(" ", "");
                        HashSet<String> validcertissuers = new HashSet<string>(certIssuerThumbprintsStringRaw.Split(new[] { ',', ';' }), StringComparer.OrdinalIgnoreCase);

                        // The allowed list is split the same way and compared against the
                        // certificate's full Subject string, ignoring case; the issuer check runs
                        // first, so a certificate failing both is sent to the ?containsthumb page.
                        string allowedCertificatesRaw = ConfigurationManager.AppSettings["AllowedCertificates"].Replace(" ", "");
                        HashSet<String> allowedCertificates = new HashSet<string>(allowedCertificatesRaw.Split(new[] { ',', ';' }), StringComparer.OrdinalIgnoreCase);
                        if (!validcertissuers.Contains(ch.ChainElements[1].Certificate.Thumbprint)) {
                            context.Response.Redirect(General.PathPrefix() + "invalidcertificate.aspx?containsthumb", true);
                            return;
                        } else if (!allowedCertificates.Contains(cert.Subject)) {
                            context.Response.Redirect(General.PathPrefix() + "invalidcertificate.aspx?containssubject", true);
                            return;
                        }
                        // The subject is stored only after the chain, issuer and subject checks
                        // have all passed.
                        context.Session["x509Subject"] = cert.Subject;
                    }
                } catch {
                    context.Response.Redirect(General.PathPrefix() + "invalidcertificate.aspx?main", true);
                    return;
                }

                // A URL containing api.aspx in any case skips the login redirect and reaches
                // ContinueSessionStart, which itself does nothing for api.aspx URLs.
                var absoluteUrl = HttpContext.Current.Request.Url.AbsoluteUri;
                if (!HttpContext.Current.User.Identity.IsAuthenticated && !(absoluteUrl.ToLowerInvariant().Contains("api.aspx"))) {
                    // Requests for login.aspx are not redirected, so the login page itself can
                    // load; this path test is case-sensitive, unlike the api.aspx test above.
                    if (!context.Request.Url.AbsolutePath.Contains("login.aspx")) {
                        // Expires of -1 marks the redirect response as already expired. The return
                        // URL is stored before redirecting, and passing false lets the current
                        // request finish instead of ending it at once.
                        HttpContext.Current.Response.Expires = -1;
                        HelpdeskActions.SetLoginReturn(absoluteUrl);
                        context.Response.Redirect(General.PathPrefix() + "login.aspx", false);
                    }
                } else {
                    ContinueSessionStart(null, null, null);
                }
            } catch (Exception ex) {
                ErrorLogging.LogToFile(ex, "Session_Start");
            }
        }

        /// <summary>
        /// Refreshes the WebUser cache once a minute until the thread's own managed id appears in
        /// TerminateThreads. ContinueSessionStart passes the session ID as username, which is the
        /// key into WebUsers; if that entry is gone the lookup throws, is logged and the loop keeps
        /// going.
        /// </summary>
        private static void ContinueRefreshThread(string username, WebUser webuser) {
            try {
                // The stop check runs once before each refresh, so a thread marked for stopping
                // while asleep leaves after at most one more sleep of a minute and does no further
                // refresh.
                while (!((Dictionary<int, Thread>)CacheController.GetFromCache(CacheItem.TerminateThreads)).ContainsKey(Thread.CurrentThread.ManagedThreadId)) {
                    try {
                        ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[username].Cache.RefreshCache(webuser, username);
                    }
                    catch (Exception ex) {
                        // The type test is an exact match, so a CustomException is not logged but
                        // a subclass of it is.
                        if (ex.GetType() != typeof(CustomException)) {
                            ErrorLogging.LogToFile(ex);
                        }
                    }

                    // 60000 ms is one minute between refreshes.
                    Thread.Sleep(60000);
                }
            } catch (Exception ex) {
                if (ex.GetType() != typeof (CustomException)) {
                    ErrorLogging.LogToFile(ex);
                }
            }

            // Removes the thread's own id after the loop, so a later thread that receives the same
            // managed id, which the runtime can reuse, is not stopped at once.
            try {
                lock (CacheController.GetFromCache(CacheItem.TerminateThreads_lock)) {
                    ((Dictionary<int, Thread>)CacheController.GetFromCache(CacheItem.TerminateThreads)).Remove(Thread.CurrentThread.ManagedThreadId);
                }
            } catch (Exception ex) {
                ErrorLogging.LogToFile(ex);
            }
        }

        /// <summary>
        /// Builds the session's state for a non-API request: the WebUser, session entries, the
        /// user's htblusers row (created on a first visit), agent settings, visible knowledge base
        /// categories, the ticket summary and a refresh thread. Every step runs in one try, so a
        /// failure is logged and the later steps are skipped.
        /// </summary>
        internal static void ContinueSessionStart(string username, string userdomain, string password) {
            try {
                var context = HttpContext.Current;
                string absoluteUrl = HttpContext.Current.Request.Url.AbsoluteUri;
                if (!absoluteUrl.ToLowerInvariant().Contains("api.aspx")) {
                    // A new License object is attached to each WebUser built here.
                    License license = new License();

                    WebUser web;
                    // All three credentials must be non-empty to use them; if any is null or empty
                    // the parameterless WebUser constructor is used, as on the calls from
                    // Session_Start and Application_Error.
                    if (string.IsNullOrEmpty(password) || string.IsNullOrEmpty(username) || string.IsNullOrEmpty(userdomain))
                        web = new WebUser();
                    else
                        web = new WebUser(username, userdomain, password);
                    web.License = license;
                    try {
                        // The cache write is done while holding lock_runningSessions from
                        // application state, the same lock that guards runningSessions.
                        context.Session["Webuser"] = web;
                        lock (context.Application["lock_runningSessions"]) {
                            ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID] = web;
                        }

                        // The cookie stores the language as its integer value in invariant digits,
                        // so a Lang of 3 gives language=3; an Expires of DateTime.MaxValue makes
                        // it a persistent cookie.
                        HttpCookie langCookie = new HttpCookie("UserSettings");
                        langCookie["language"] = ((int) web.Lang).ToString(CultureInfo.InvariantCulture);
                        langCookie.Expires = DateTime.MaxValue;
                        context.Response.Cookies.Add(langCookie);
                    } catch (Exception ex) {
                        ErrorLogging.LogToFile(ex, "WebUsers");
                    }

                    string sessionid = context.Session.SessionID;

                    // opentickets is an OrderedDictionary, so it keeps insertion order, and it has
                    // its own session lock object.
                    context.Session["lock_opentickets"] = new object();
                    context.Session["opentickets"] = new OrderedDictionary();
                    // The last two filter tabs shown (HelpdeskMaster.Load, the masters' scripts).
                    context.Session["prevtabs"] = new int[2];

                    context.Session["browser"] = "0";

                    // The flag is set only when the custom page file exists; otherwise the session
                    // key stays null.
                    if (File.Exists(context.Server.MapPath("~") + "helpdesk\\CustomPages\\CustomPage.aspx")) {
                        context.Session["custompage.aspx"] = 1;
                    }

                    // Removing before Add lets a repeated call for the same session replace the
                    // earlier WebUser instead of Add throwing on a duplicate key.
                    lock (context.Application["lock_runningSessions"]) {
                        var dic = (Dictionary<string, WebUser>)context.Application["runningSessions"];
                        if (dic.ContainsKey(sessionid)) {
                            dic.Remove(sessionid);
                        }

                        dic.Add(sessionid, web);
                        context.Application["runningSessions"] = dic;
                    }

                    int insertedKey;
                    // An existing htblusers row supplies the user ID; otherwise a row is inserted
                    // and its generated key is used.
                    var q = "SELECT TOP 1 userid FROM htblusers WHERE username=@username AND userdomain=@userdomain";
                    IDbDataParameter[] p = {
                                DB.NewDBParameter("@username", web.UserName),
                                DB.NewDBParameter("@userdomain", web.UserDomain)
                            };

                    DataTable dt = DB.ExecuteDataset(q, p);
                    if (dt.Rows.Count != 0)
                        insertedKey = Int32.Parse(dt.Rows[0]["userid"].ToString());
                    else {
                        // copyFromUnauth starts true only when tsysWebusers holds no user other
                        // than the two Unauthenticated entries and this user, and stays true only
                        // while the license allows more agents than are active; for example a
                        // license for 5 agents with 0 active agents keeps it true, and with 5
                        // active it becomes false.
                        string z = "SELECT COUNT(PageID) FROM tsysWebusers WHERE Username <> '.\\Unauthenticated' AND Username <> '..\\Unauthenticated' AND Username <> @username";
                        IDbDataParameter[] y = {
                                DB.NewDBParameter("@username", web.UserDomain + "\\" + web.UserName)
                            };
                        bool copyFromUnauth = DB.ExecuteScalar(z, y).ToString() == "0";
                        if (copyFromUnauth) {
                            // Counts agents with active = 1 whose user ID is above 0; the scalar
                            // is cast straight to int.
                            int activeAgentsCount = (int)DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE (active = 1) AND htblusers.userid > 0");
                            copyFromUnauth = User.Current().License.LicensedAgents > activeAgentsCount;
                        }

                        // An authenticated user with a tblADusers row gets a full htblusers row
                        // copied from it, with Address built from street, city, zip and country
                        // joined by spaces; without such a row, or when not authenticated, only
                        // name, username, domain and language are stored.
                        if (web.IsAuthenticated) {
                            q = "SELECT *, Street + ' ' + City + ' ' + Zip + ' ' + Country AS Address from tblADusers WHERE username=@username AND userdomain=@userdomain";
                            IDbDataParameter[] p0 = {
                                    DB.NewDBParameter("@username", web.UserName),
                                    DB.NewDBParameter("@userdomain", web.UserDomain)
                                };
                            DataTable adUserInfo = DB.ExecuteDataset(q, p0);
                            if (adUserInfo.Rows.Count != 0) {
                                q = "INSERT INTO htblusers(email,img,name,upn,username,userdomain, description, address, telephone, mobile, fax, company, language) VALUES(@email,@img,@name,@upn,@username,@userdomain,@p7,@p8,@p9,@p10,@p11,@p12,@p13)";
                                IDbDataParameter[] p1 = {
                                       DB.NewDBParameter("@email", adUserInfo.Rows[0]["email"]),
                                       DB.NewDBParameter("@img", ""),
                                       DB.NewDBParameter("@name", adUserInfo.Rows[0]["Displayname"]),
                                       DB.NewDBParameter("@upn", adUserInfo.Rows[0]["UPN"]),
                                       DB.NewDBParameter("@username", adUserInfo.Rows[0]["Username"]),
                                       DB.NewDBParameter("@userdomain", adUserInfo.Rows[0]["Userdomain"]),
                                       DB.NewDBParameter("@p7", adUserInfo.Rows[0]["Description"]),
                                       DB.NewDBParameter("@p8", adUserInfo.Rows[0]["Address"]),
                                       DB.NewDBParameter("@p9", adUserInfo.Rows[0]["Telephone"]),
                                       DB.NewDBParameter("@p10", adUserInfo.Rows[0]["Mobile"]),
                                       DB.NewDBParameter("@p11", adUserInfo.Rows[0]["Fax"]),
                                       DB.NewDBParameter("@p12", adUserInfo.Rows[0]["Company"]),
                                       DB.NewDBParameter("@p13", (int)web.Lang),
                                   };
                                DB.ExecuteInsert(q, out insertedKey, p1);
                            } else {
                                q = "INSERT INTO htblusers(name,username,userdomain,language) VALUES(@name,@username,@userdomain,@language)";
                                IDbDataParameter[] p1 = {
                                       DB.NewDBParameter("@name", web.Displayname),
                                       DB.NewDBParameter("@username", web.UserName),
                                       DB.NewDBParameter("@userdomain", web.UserDomain),
                                       DB.NewDBParameter("@language", (int) web.Lang)
                                   };
                                DB.ExecuteInsert(q, out insertedKey, p1);
                            }
                        } else {
                            q = "INSERT INTO htblusers(name,username,userdomain,language) VALUES(@name,@username,@userdomain,@language)";
                            IDbDataParameter[] p1 = {
                                       DB.NewDBParameter("@name", web.Displayname),
                                       DB.NewDBParameter("@username", web.UserName),
                                       DB.NewDBParameter("@userdomain", web.UserDomain),
                                       DB.NewDBParameter("@language", (int)web.Lang)
                                   };
                            DB.ExecuteInsert(q, out insertedKey, p1);
                        }

                        // The steps below run only for the user for whom copyFromUnauth stayed
                        // true.
                        if (copyFromUnauth) {
                            //Give user role admin when admin role is still empty
                            bool emptyAdmins = DB.ExecuteDataset("SELECT * FROM tsysRoles WHERE Roleid = 1").Rows.Count == 1;
                            if (emptyAdmins) {
                                q = "UPDATE htblusers SET Roleid = 1 WHERE userid = @userid";
                                IDbDataParameter[] p1 = { DB.NewDBParameter("@userid", insertedKey) };
                                DB.ExecuteNonQuery(q, p1);
                            }

                            //Add to agentlist
                            int agentKey = 0;
                            // The new agent row is active, and its generated key becomes the
                            // current user's AgentID before the team rows below use it.
                            q = "INSERT htblagents (userid, active) VALUES (@userid, 1)";
                            IDbDataParameter[] p3 = {
                                                        DB.NewDBParameter("@userid",insertedKey)
                                                    };
                            DB.ExecuteInsert(q, out agentKey, p3);
                            User.Current().AgentID = agentKey;

                            //Give user agent access to all teams but don't give him any custom rights
                            //Because of future role changes
                            foreach (var t in TeamController.GetClonedCachedTeams()) {
                                // Every cached team gets an htblagentteam row for this agent with
                                // webroleid 2.
                                q = "INSERT htblagentteam (agentid, teamid, webroleid) VALUES (@agentid, @teamid, 2)";
                                IDbDataParameter[] p4 = {
                                                            DB.NewDBParameter("@agentid",agentKey),
                                                            DB.NewDBParameter("@teamid",t.Value.TeamID)
                                                        };
                                DB.ExecuteNonQuery(q, p4);
                            }

                            //Insert all the unauthenticated user's tabs into the newly logged in user
                            if (User.Current().PageID != 1) {//atleast isnt the super admin
                                var tabs = DB.ExecuteDataset(
                                    "SELECT tsysWebTabs.* FROM tsysWebTabs " +
                                    "INNER JOIN tsysWebUsers ON tsysWebUsers.PageID = tsysWebTabs.PageID " +
                                    "WHERE tsysWebUsers.Username = '..\\Unauthenticated'");
                                // When the unauthenticated page has tabs, this user's tabs are
                                // deleted first and each tab is copied with its controls pointed
                                // at the new tab ID; for example tab 7 with three controls becomes
                                // a new tab 42 with three control rows whose TabID is 42.
                                if (tabs.Rows.Count > 0) {
                                    q = "DELETE FROM tsysWebTabs WHERE PageID = @pageid";
                                    IDbDataParameter[] p1 = { DB.NewDBParameter("@pageid", User.Current().PageID) };
                                    DB.ExecuteNonQuery(q, p1);
                                    foreach (DataRow tabrow in tabs.Rows) {
                                        int tabid = 0;
                                        q = "INSERT tsysWebTabs (TabName, PageID, TemplateID, Sortorder, GlobalTabs, Helpdesk) VALUES (@p1,@p2,@p3,@p4,@p5,@p6)";
                                        IDbDataParameter[] p5 = {
                                                                        DB.NewDBParameter("@p1",tabrow["TabName"]),
                                                                        DB.NewDBParameter("@p2",User.Current().PageID),
                                                                        DB.NewDBParameter("@p3",tabrow["TemplateID"]),
                                                                        DB.NewDBParameter("@p4",tabrow["Sortorder"]),
                                                                        DB.NewDBParameter("@p5",Utils.FixDbNull<bool>(tabrow["GlobalTabs"])?1:0),
                                                                        DB.NewDBParameter("@p6",Utils.FixDbNull<bool>(tabrow["Helpdesk"])?1:0)
                                                                    };
                                        DB.ExecuteInsert(q, out tabid, p5);
                                        q = "SELECT * FROM tsysWebTabControls WHERE TabID = @tabid";
                                        IDbDataParameter[] p6 = {
                                                                        DB.NewDBParameter("@tabid",tabrow["TabID"])
                                                                    };
                                        DataTable tabcontrols = DB.ExecuteDataset(q, p6);
                                        foreach (DataRow tabcontrol in tabcontrols.Rows) {
                                            q = "INSERT tsysWebTabControls (TabID, ControlID, RowID, ColumnID, State) VALUES (@p1,@p2,@p3,@p4,@p5)";
                                            IDbDataParameter[] p7 = {
                                                                            DB.NewDBParameter("@p1",tabid),
                                                                            DB.NewDBParameter("@p2",tabcontrol["ControlID"]),
                                                                            DB.NewDBParameter("@p3",tabcontrol["RowID"]),
                                                                            DB.NewDBParameter("@p4",tabcontrol["ColumnID"]),
                                                                            DB.NewDBParameter("@p5",tabcontrol["State"])
                                                                        };
                                            DB.ExecuteNonQuery(q, p7);
                                        }
                                    }
                                }
                            }

                            //Look if a different dateformat was given to the unauthenticated user.
                            var unauthuserrow = DB.ExecuteDataset("SELECT * FROM tsysWebUsers WHERE Username = '..\\Unauthenticated'");
                            if (unauthuserrow.Rows.Count > 0) {
                                q = "UPDATE tsysWebUsers SET DateFormat = @dateformat WHERE PageID = @pageid";
                                IDbDataParameter[] p8 = {
                                                            DB.NewDBParameter("@dateformat",unauthuserrow.Rows[0]["DateFormat"]),
                                                            DB.NewDBParameter("@pageid",User.Current().PageID)
                                                        };
                                DB.ExecuteNonQuery(q, p8);
                            }

                            // Runs after the role, agent, tab and date format writes above.
                            User.Current().SetUserData();
                        }

                        // The Client cache is updated with the new user ID, only on the path that
                        // inserted a row.
                        CacheController.UpdateCacheItem(CacheItem.Client, insertedKey);
                    }

                    //The next command is on purpose !
                    User.Current().UserID = insertedKey;
                    User.Current().UserID = insertedKey; //Corrects isfront = false error

                    // Agents get their htblagentconfig row loaded into the session.
                    if (web.IsAgent()) {
                        q = "SELECT * FROM htblagentconfig WHERE agentid = @p1";
                        IDbDataParameter[] p1 = {
                                       DB.NewDBParameter("@p1",User.Current().AgentID)
                                   };
                        DataTable config = DB.ExecuteDataset(q, p1);
                        // A new agent gets a database row with every email option set to 0, and
                        // the DataTable kept in the session is that row, read back.
                        if (config.Rows.Count == 0) {//for new agents
                            q =
                                "INSERT htblagentconfig ([agentid],[emailonassigned],[emailonagentupdate],[emailonclientupdate],[emailonstatechange],[emailonmyupdate],[emailoncreation]) " +
                                "VALUES (@p1,0,0,0,0,0,0)";
                            IDbDataParameter[] p2 = {
                                          DB.NewDBParameter("@p1",User.Current().AgentID)
                                      };
                            DB.ExecuteNonQuery(q, p2);
                            config = DB.ExecuteDataset("SELECT * FROM htblagentconfig WHERE agentid = @p1", DB.NewDBParameter("@p1", User.Current().AgentID));
                        }
                        context.Session["agentconfig"] = config;
                    }

                    //Store the visible kbcategories as a kbcategorie id, bool access dictionary.
                    var kbcategories = new Dictionary<int, bool>();
                    try {
                        foreach (var c in KBCategoryController.GetClonedCachedKbCategories()) {
                            if (User.Current().IsInRole(Permission.EditConfiguration)) {
                                kbcategories.Add(c.Value.KBCatergoryID, true);
                            } else {
                                var isVisible = c.Value.UserAccess;
                                if (User.Current().IsAgent()) {
                                    var agent = AgentController.GetCachedAgent(User.Current().AgentID);
                                    foreach (var team in agent.Teams.Values) {
                                        if (c.Value.Teams.ContainsKey(team.TeamID)) {
                                            isVisible = true;
                                            if (c.Value.Teams[team.TeamID]) {
                                                kbcategories.Add(c.Value.KBCatergoryID, true);
                                                // isVisible is reset after adding the category as
                                                // true, so the check below does not try to add it a
                                                // second time.
                                                isVisible = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (isVisible) {
                                    kbcategories.Add(c.Value.KBCatergoryID, false);
                                }
                            }

                        }
                    } catch (Exception ex) {
                        ErrorLogging.LogToFile(ex, "KBCategory");
                    }

                    context.Session["kbcategories"] = kbcategories;

                    // TicketsSort is read as a string from the user's own row, using the UserID
                    // set above.
                    User.Current().TicketsSort = DB.ExecuteScalar(@"SELECT ticketssort FROM htblusers WHERE userid = @p1", DB.NewDBParameter("@p1", User.Current().UserID)).ToString();

                    HelpdeskActions2.LoadFilterTabs(false);
                    // After LoadFilterTabs runs, prevtabs is replaced with two zeros.
                    context.Session["prevtabs"] = new[] { 0, 0 };
                    context.Session["lock_helpdeskcache"] = new object();

                    // The ticket summary is built only once per session. When the agent has no
                    // stored row, one is created in memory with customtime false, standardtime 11,
                    // a range from seven days before today to today, the agent's own ID, sort 1,
                    // order 0 and amount 100.
                    if (web.IsAgent() && context.Session["ticketssummary"] == null) {
                        q = "SELECT TOP 1 * FROM htblticketssummary WHERE userid = @p1";
                        IDbDataParameter[] p1 = {
                                       DB.NewDBParameter("@p1",User.Current().UserID)
                                   };

                        DataTable ticketssummary = DB.ExecuteDataset(q, p1);
                        if (ticketssummary.Rows.Count == 0) {//first login in helpdesk
                            DataRow row = ticketssummary.NewRow();
                            row["customtime"] = false;
                            row["standardtime"] = 11;
                            row["time1"] = DateTime.Today.AddDays(-7);
                            row["time2"] = DateTime.Today;
                            row["endtoday"] = true;
                            row["agents"] = User.Current().AgentID;
                            row["sort"] = 1;
                            row["order"] = 0;
                            row["amount"] = 100;
                            ticketssummary.Rows.Add(row);
                        }
                        // The page column exists only in the session copy and is set to 1 on the
                        // first row; nothing here writes this table back to the database.
                        ticketssummary.Columns.Add("page", typeof(int));
                        ticketssummary.Rows[0]["page"] = 1;
                        context.Session["ticketssummary"] = ticketssummary;
                    }

                    // The thread runs as a background thread under the invariant culture rather
                    // than the en-US settings applied per request, and captures this session's ID
                    // and WebUser.
                    var refreshThread = new Thread(() => ContinueRefreshThread(sessionid, web)) {
                        IsBackground = true,
                        CurrentCulture = CultureInfo.InvariantCulture
                    };

                    // An older refresh thread for the same session is marked in TerminateThreads,
                    // so it leaves within a minute, and is dropped from RefreshThreads before the
                    // new thread starts and is registered. The lock_refreshThreads then
                    // TerminateThreads_lock order matches the one Session_End takes.
                    lock (context.Application["lock_refreshThreads"]) {
                        var refreshThreads = (Dictionary<string, Thread>)CacheController.GetFromCache(CacheItem.RefreshThreads);
                        if (refreshThreads.ContainsKey(sessionid)) {
                            lock (CacheController.GetFromCache(CacheItem.TerminateThreads_lock)) {
                                try {
                                    ((Dictionary<int, Thread>)CacheController.GetFromCache(CacheItem.TerminateThreads))[refreshThreads[sessionid].ManagedThreadId] = refreshThreads[sessionid];
                                } catch (Exception errEx) {
                                    ErrorLogging.LogToFile(errEx, "TerminateThreads");
                                }
                            }
                            refreshThreads.Remove(sessionid);
                        }

                        refreshThread.Start();
                        refreshThreads[sessionid] = refreshThread;
                    }
                }
            } catch (Exception ex) {
                ErrorLogging.LogToFile(ex, "ContinueSessionStart");
            }
        }

        /// <summary>
        /// Signs the session in as the user whom login.aspx has checked (custom authentication, the
        /// user its custauth cookie names): the session start runs with these credentials, so the
        /// session holds a WebUser with CustomAuth set and the user has its htblusers and
        /// tsysWebUsers rows in the database.
        /// </summary>
        internal static void CookieToDB(string userdomain, string username, string password) {
            // CookieToDB takes the domain first, so the arguments are passed on reordered to the
            // username, domain, password order ContinueSessionStart expects.
            ContinueSessionStart(username, userdomain, password);
        }

        /// <summary>
        /// Sets the session of an authenticated request up again when its WebUser is gone (the
        /// session was ended by login.aspx, or the WebUsers cache no longer holds it).
        /// </summary>
        internal static void UpdateLoginSession(string username, string userdomain, string password) {
            ContinueSessionStart(username, userdomain, password);
        }

        /// <summary>
        /// Handles an unhandled error: a LogoutException becomes a login redirect; otherwise the
        /// status code and any SQL error number are worked out, the error is logged unless
        /// filtered, and an HTML error page is written, after which a session left without a
        /// WebUser is set up again.
        /// </summary>
        public static void Application_Error(Object sender, EventArgs e) {
            // Code that runs when an unhandled error occurs
            var context = HttpContext.Current;
            context.Application["error"] = null;

            // GetBaseException returns the innermost exception, so a LogoutException wrapped in
            // other exceptions is still recognised here.
            Exception currentException = context.Server.GetLastError().GetBaseException();
            // A type match is exact, so subclasses of LogoutException fall through to the error
            // page.
            if (currentException.GetType() == typeof(LogoutException)) {
                HttpContext.Current.Response.Expires = -1;
                HttpContext.Current.Response.Redirect(General.PathPrefix() + "login.aspx", false);
                context.Server.ClearError();
                return;
            }

            var errorCode = 500;
            // The status code comes from the outer last error, not the base exception; any error
            // that is not an HttpException is treated as 500.
            if (context.Server.GetLastError() is HttpException) {
                errorCode = ((HttpException)context.Server.GetLastError() as HttpException).GetHttpCode();
            }

            var sqlErrorCode = 0;
            // For a 500, IsSqlServer picks SqlException.Number or SqlCeException.NativeError. If
            // the IsSqlServer entry is missing, the unboxing throws, the empty catch swallows it
            // and sqlErrorCode stays 0.
            if (errorCode == 500) {
                try {
                    if ((bool)HttpContext.Current.Application["IsSqlServer"]) {
                        if (currentException as SqlException != null) {
                            sqlErrorCode = ((SqlException)currentException).Number;
                        }
                    } else {
                        if (currentException as SqlCeException != null) {
                            sqlErrorCode = ((SqlCeException)currentException).NativeError;
                        }
                    }
                } catch {
                }
            }

            if (context.Application["webversion"] == null) {
                try {
                context.Application["webversion"] = General.GetWebversion();
                } catch {
                }
            }

            // MaxRequestLength is in kilobytes and is floored to megabytes, so 4096 gives 4 MB
            // while 1000 gives 0 and the size clause is left out of both messages.
            if (CausedByFileTooBig(context.Server.GetLastError())) {
                context.Server.ClearError();
                string currentUrl = HttpContext.Current.Request.Url.AbsoluteUri;
                HttpRuntimeSection section = ConfigurationManager.GetSection("system.web/httpRuntime") as HttpRuntimeSection;
                int maxContentLength = 0;
                if (section != null) {
                    maxContentLength = (int)Math.Floor((double)section.MaxRequestLength / 1024);
                }

                context.Response.Write("The file is too big to upload to the webserver." + (maxContentLength > 0 ? " Maximum file size is " + maxContentLength + "MB." : ""));
                context.Response.Redirect(currentUrl + "&error=The file is too big to upload to the webserver." + (maxContentLength > 0 ? " Maximum size is " + maxContentLength + "MB." : ""));
            }

            // The App_Data folder is created if missing before the logging below runs.
            var logPath = context.Server.MapPath("~/") + "App_Data";
            if (!Directory.Exists(logPath)) {
                Directory.CreateDirectory(logPath);
            }

            // 404 and 400 errors are not logged, nor is an HttpException whose inner exception is
            // a CustomException, nor the message raised by a redirect after headers were sent.
            // Application.Lock serialises the log write across requests.
            if (errorCode != 404 && errorCode != 400) {
                if (!(context.Server.GetLastError() is HttpException) || !(((HttpException)context.Server.GetLastError()).InnerException is CustomException)) {
                    if (currentException.Message != "Cannot redirect after HTTP headers have been sent.") {
                        context.Application.Lock();
                        ErrorLogging.LogToFile(currentException);
                        context.Application.UnLock();
                    }
                }
            }

            // With hidestack set, the stack trace and the technical details box are hidden; a
            // request validation error hides only the stack trace.
            var showException = true;
            bool onlyMessage = false;
            if ((string)context.Application["hidestack"] == "1") {
                showException = false;
                onlyMessage = true;
            }

            if (context.Server.GetLastError() is HttpRequestValidationException) {
                showException = false;
            }

            // Any partly written output is discarded before the error page is written with the
            // original status code.
            context.Server.ClearError();
            context.Response.Clear();
            context.Response.StatusCode = errorCode;

            bool databaseInUse = false;
            string databaseErrorMessage = "";
            string errorhelp = "";
            // For a 500, the help text is chosen by SQL error number when there is one or when a
            // connection string is cached; with neither, the connection string help is shown. A
            // cached connection string and no SQL error number lead to the default message.
            if (errorCode == 500) {
                if (sqlErrorCode != 0 || !string.IsNullOrEmpty((string)CacheController.GetFromCache(CacheItem.ConnectionString))) {
                    switch (sqlErrorCode) {
                        case 25009:
                        case 25046:
                            errorhelp = "<p>The Ralvorix database file cannot be found. Please make sure the path to the file is correct. This can be verified by using <b>ConfigEditor.exe</b>, located in Program Files (x86)\\Ralvorix\\Tools. More info about this tool can be found in <a href=\"https://www.vendor.example/kb/211/how-to-use-the-configeditor-tool.html\" target=\"_blank\">this knowledge base article</a>.</p>";
                            break;
                        case 18456:
                            errorhelp = "<p>The Ralvorix web console is unable to connect to the database with the user specified in your configuration files. Please follow the instructions in <a href=\"http://www.vendor.example/kb/173/login-failed-for-database-user.html\" target=\"_blank\">this knowledge base article</a> to resolve this issue.</p>";
                            break;
                        case -1:
                            errorhelp = "<p>The Ralvorix web console is unable to connect to the SQL Server instance hosting the Ralvorix database. Please follow the instructions in <a href=\"http://www.vendor.example/kb/174/a-network-related-or-instance-specific-error-occurred.html\" target=\"_blank\">this knowledge base article</a> to resolve this issue.</p>";
                            break;
                        case 25017:
                            errorhelp = "<p>The Ralvorix database is corrupt. Please follow the instructions in <a href=\"http://www.vendor.example/kb/65/How-to-repair-a-corrupt-SQL-Compact-database.html\" target=\"_blank\">this knowledge base article</a> to resolve this issue.</p>";
                            break;
                        case 25104:
                            errorhelp = "<p>The Ralvorix database has reached the size limit imposed by Microsoft for SQL Compact and SQL Server Express databases. Please follow the instructions in <a href=\"http://www.vendor.example/kb/147/clearing-tables-to-free-up-space-and-improve-performance.html\" target=\"_blank\">this knowledge base article</a> to resolve this issue.</p>";
                            errorhelp += "<br/><p>If this issue persists, please contact <a href=\"mailto:support@vendor.example\">support@vendor.example</a> and provide:</p>";
                            errorhelp += "<ul style=\"padding: 0px; margin-left: 35px;\"><li>A screenshot of this error message. Include your entire browser window.</li>";
                            errorhelp += "<li>Program Files (x86)\\Ralvorix\\Service\\Errorlog.txt, as present on your Ralvorix server.</li>";
                            errorhelp += "<li>If it exists, the error log present in Program Files (x86)\\Ralvorix\\Website\\App_Data.</li>";
                            errorhelp += "<li>Program Files (x86)\\Ralvorix\\Service\\Lansweeperservice.exe.config.</li>";
                            errorhelp += "<li>Program Files (x86)\\Ralvorix\\Website\\web.config.</li></ul>";
                            break;
                        default:
                            errorhelp = "<p>An unexpected error occurred. To troubleshoot this issue, please contact <a href=\"mailto:support@vendor.example\">support@vendor.example</a> and provide:</p>";
                            errorhelp += "<ul style=\"padding: 0px; margin-left: 35px;\"><li>A screenshot of this error message. Include your entire browser window.</li>";
                            errorhelp += "<li>Program Files (x86)\\Ralvorix\\Service\\Errorlog.txt, as present on your Ralvorix server.</li>";
                            errorhelp += "<li>Program Files (x86)\\Ralvorix\\Website\\App_Data\\web_errorlog.txt</li>";
                            errorhelp += "<li>Program Files (x86)\\Ralvorix\\Service\\Lansweeperservice.exe.config.</li>";
                            errorhelp += "<li>Program Files (x86)\\Ralvorix\\Website\\web.config.</li></ul>";
                            break;
                    }
                } else {
                    errorhelp = "<p>There seems to be a problem with your database connectionstring. You can verify and fix this setting using <b>ConfigEditor.exe</b>, located in Program Files (x86)\\Ralvorix\\Tools. More info about this tool can be found in <a href=\"https://www.vendor.example/kb/211/how-to-use-the-configeditor-tool.html\" target=\"_blank\">this knowledge base article</a>.</p>";
                }
            }

            var errorCode2 = 0;
            string collectedErrors;

            // A failed connection test overrides the help chosen above: error 25104 gets the size
            // limit text, a "network-related or instance-specific" message gets the server
            // connection text, and the exception is replaced by a connection failure message. A
            // working connection with IsVersion50 false gets a schema update message instead.
            if (!DB.Connectionsuccess(out collectedErrors, out errorCode2)) {
                if (errorCode2 == 25104) {
                    errorhelp = "<p>The Ralvorix database has reached the size limit imposed by Microsoft for SQL Compact and SQL Server Express databases. Please follow the instructions in <a href=\"http://www.vendor.example/kb/147/clearing-tables-to-free-up-space-and-improve-performance.html\" target=\"_blank\">this knowledge base article</a> to resolve this issue.</p>";
                    errorhelp += "<br/><p>If this issue persists, please contact <a href=\"mailto:support@vendor.example\">support@vendor.example</a> and provide:</p>";
                    errorhelp += "<ul style=\"padding: 0px; margin-left: 35px;\"><li>A screenshot of this error message. Include your entire browser window.</li>";
                    errorhelp += "<li>Program Files (x86)\\Ralvorix\\Service\\Errorlog.txt, as present on your Ralvorix server.</li>";
                    errorhelp += "<li>If it exists, the error log present in Program Files (x86)\\Ralvorix\\Website\\App_Data.</li>";
                    errorhelp += "<li>Program Files (x86)\\Ralvorix\\Service\\Lansweeperservice.exe.config.</li>";
                    errorhelp += "<li>Program Files (x86)\\Ralvorix\\Website\\web.config.</li></ul>";
                } else if (collectedErrors.ToLower().Contains("network-related or instance-specific")) {
                    errorhelp = "<p>The Ralvorix web console is unable to connect to the SQL Server instance hosting the Ralvorix database. Please follow the instructions in <a href=\"http://www.vendor.example/kb/174/a-network-related-or-instance-specific-error-occurred.html\" target=\"_blank\">this knowledge base article</a> to resolve this issue.</p>";
                }
                // The messages built here contain markup, so databaseInUse makes the page insert
                // them without HTML encoding; every other exception message is encoded.
                currentException = new Exception("<div>SQL Error: Cannot connect to database.</br>" + collectedErrors + "</br></br><b><u>If you receive this message after upgrading, the database upgrade is most likely still in progress, Please wait!</u></b></div>");
                databaseInUse = true;
            } else {
                if (!DB.IsVersion50()) {
                    currentException = new Exception("<div>SQL Schema update in progress.</br>" + collectedErrors + "</br></br><b><u>The database upgrade is still in progress, Please wait!</u></b></div>");
                    databaseInUse = true;
                }
            }

            // Messages containing "Invalid AssetID detected", and every 404, hide the stack trace.
            if (currentException.Message.Contains("Invalid AssetID detected")) {
                showException = false;
            }
            if (errorCode == 404)
                showException = false;
            //Custom error message
            StringBuilder res = new StringBuilder();

            // hideWrapper true means the page gets full html, head and body tags; requests for
            // widgets with an action parameter, and for reportjson.aspx, get only the inner
            // markup.
            var hideWrapper = true;
            if (context.Request.CurrentExecutionFilePath.ToLowerInvariant().Contains("widgets") && context.Request["action"] != null) {
                hideWrapper = false;
            } else if (context.Request.CurrentExecutionFilePath.ToLowerInvariant().Contains("reportjson.aspx")) {
                hideWrapper = false;
            }

            if (hideWrapper) {
                res.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"><html xmlns=\"http://www.w3.org/1999/xhtml\"><head runat=\"server\"><title>Ralvorix - Error</title><link href=\"" + General.PathPrefix() + "css/error.css\" rel=\"stylesheet\" type=\"text/css\" /></head><body>");
            }

            // The request URL is HTML-encoded both in the link target and in its visible text.
            res.Append("<div class='errorContainer'><div id=\"errorpage\" style=\"width: 100%\"><img src=\"" + General.PathPrefix() + "images/ralvorix.png\" style=\"margin-bottom: 4px;\"/><h1 style=\"margin-bottom: 4px;\">Webserver Error</h1><strong style=\"font: 15px arial,sans-serif; color: grey;\">");
            res.Append("<a href=\"");
            res.Append(HttpUtility.HtmlAttributeEncode(context.Request.Url.ToString()));
            res.Append("\">");
            res.Append(HttpUtility.HtmlEncode(context.Request.Url.ToString()));
            res.Append("</a>");
            res.Append("</strong><div style=\"float: left; width: 100%; margin-top: 10px;line-height:24px;\">");
            // A 500 shows the chosen help and, unless the message is empty or hidestack is set,
            // the technical details; other status codes show a generic contact box, the details
            // unless hidestack is set, and the stack trace and target when showException allows
            // and a stack trace exists.
            if (errorCode == 500) {
                res.Append("<div style=\"background-color: #FFFFB9; padding: 15px; border-radius: 6px; margin-top: 5px;\">" + errorhelp + "</div>");
                if (currentException.Message != "" && !onlyMessage) {
                    res.Append("<div style=\"background-color: #FFFFE1; padding: 15px; border-radius: 6px; margin-top: 20px; min-height: 75px;\"><b>Technical details:</b><br style=\"margin-bottom: 10px;\"/><img src=\"" + General.PathPrefix() + "images/bug.png\" style=\"float: left;margin-right:4px;\" />" + (databaseInUse ? currentException.Message : HttpUtility.HtmlEncode(currentException.Message)) + "</div>");
                }
            } else {
                res.Append("<div style=\"background-color: #FFFFB9; padding: 15px; border-radius: 6px; margin-top: 5px;\">Please contact <a href=\"mailto:support@vendor.example\">support@vendor.example</a> for technical assistance about this problem. <br /></div>");

                if (!onlyMessage) {
                    res.Append("<div style=\"background-color: #FFFFE1; padding: 15px; border-radius: 6px; margin-top: 20px; min-height: 75px;\"><b>Technical details:</b><br style=\"margin-bottom: 10px;\"/><img src=\"" + General.PathPrefix() + "images/bug.png\" style=\"float: left;margin-right:4px;\" />" + (databaseInUse ? currentException.Message : HttpUtility.HtmlEncode(currentException.Message)) + "</div>");
                }

                if (currentException.StackTrace != null) {
                    if (showException) {
                        res.Append("</p><h2>Details</h2><p><strong>Stack trace: </strong>");
                        res.Append(HttpUtility.HtmlEncode(currentException.StackTrace));
                        res.Append("<br /><strong>Target: </strong>");
                        res.Append(HttpUtility.HtmlEncode(currentException.TargetSite));
                    }
                }
                res.Append("</p>");
            }
            // HtmlEncode returns null for a null HelpLink, and appending null adds nothing.
            res.Append(HttpUtility.HtmlEncode(currentException.HelpLink));
            res.Append("</br class=\"clear\"><p>Webversion: " + context.Application["webversion"] + "</p><br/>");
            res.Append("<a href=\"" + General.PathPrefix() + "default.aspx\">Return to Homepage </a>");

            if (hideWrapper) {
                res.Append("</div></body></html>");
            }

            // TrySkipIisCustomErrors asks IIS not to replace this page with its own error page for
            // the status code.
            context.Response.TrySkipIisCustomErrors = true;
            context.Response.Write(res.ToString());
            res.Clear();
            // A session that exists but has no WebUser gets one again through ContinueSessionStart
            // with no credentials.
            if (context.Session != null && (HttpContext.Current.Session["Webuser"] == null)) {
                ContinueSessionStart(null, null, null);
            }

            context.Server.ClearError();
        }
        /// <summary>
        /// Unwraps an HttpUnhandledException that carries this error code to its inner exception,
        /// then returns true only for an HttpException with the same error code whose stack trace
        /// names GetEntireRawContent; any other exception returns false.
        /// </summary>
        internal static bool CausedByFileTooBig(Exception ex) {
            Exception actualException;
            var unHandledException = ex as HttpUnhandledException;
            if (unHandledException != null && unHandledException.ErrorCode == -2147467259) {
                actualException = unHandledException.InnerException;
            } else {
                actualException = ex;
            }
            var httpException = actualException as HttpException;
            if (httpException != null && httpException.ErrorCode == -2147467259 && httpException.StackTrace.Contains("GetEntireRawContent"))
                return true;
            return false;
        }

        /// <summary>
        /// The session and application objects arrive as parameters rather than through
        /// HttpContext.Current. The ending session's runningSessions entry is always removed; the
        /// rest of its cached state is removed only when its entry in SessionCount is 1 or less.
        /// </summary>
        public static void Session_End(Object sender, EventArgs e, HttpSessionState session, HttpApplicationState application, bool manual = false) {
            try {
                lock (application["lock_runningSessions"]) {
                    var dic = (Dictionary<string, WebUser>)application["runningSessions"];
                    dic.Remove(session.SessionID);
                    application["runningSessions"] = dic;

                    // All of the count-based cleanup is skipped when no SessionCounts_lock item
                    // has been created.
                    if (CacheController.GetFromCache(CacheItem.SessionCounts_lock) != null) {
                        lock(CacheController.GetFromCache(CacheItem.SessionCounts_lock)) {
                            var counts = (Dictionary<string, int>) CacheController.GetFromCache(CacheItem.SessionCount);

                            // With a count of 2 nothing is torn down and the count drops to 1; the
                            // next end at 1 tears down and leaves 0. A session ID missing from
                            // counts throws here, and the outer catch logs it, skipping the
                            // LoginReturn cleanup.
                            if (counts[session.SessionID] <= 1) {
                                lock (application["lock_refreshThreads"]) {
                                    try {
                                        var refreshThreads = (Dictionary<string, Thread>) CacheController.GetFromCache(CacheItem.RefreshThreads);
                                        if (refreshThreads.ContainsKey(session.SessionID)) {
                                            // The refresh thread is marked in TerminateThreads, so
                                            // its loop ends within a minute, and then removed from
                                            // RefreshThreads, taking the locks in the same order
                                            // as ContinueSessionStart.
                                            lock (CacheController.GetFromCache(CacheItem.TerminateThreads_lock)) {
                                                ((Dictionary<int, Thread>) CacheController.GetFromCache(CacheItem.TerminateThreads))[refreshThreads[session.SessionID].ManagedThreadId] = refreshThreads[session.SessionID];
                                            }
                                            refreshThreads.Remove(session.SessionID);
                                        }

                                        if (((Dictionary<string, WebUser>) CacheController.GetFromCache(CacheItem.WebUsers)).ContainsKey(session.SessionID)) {
                                            // The tabs entry is removed while holding the
                                            // WebUser's TabsLock, which is read from the WebUser
                                            // before that WebUser is itself removed from the
                                            // cache.
                                            lock (((Dictionary<string, WebUser>) CacheController.GetFromCache(CacheItem.WebUsers))[session.SessionID].TabsLock) {
                                                if (((Dictionary<string, Dictionary<int, DataRow>>) CacheController.GetFromCache(CacheItem.Tabs)).ContainsKey(session.SessionID)) {
                                                    ((Dictionary<string, Dictionary<int, DataRow>>) CacheController.GetFromCache(CacheItem.Tabs)).Remove(session.SessionID);
                                                }
                                            }

                                            ((Dictionary<string, WebUser>) CacheController.GetFromCache(CacheItem.WebUsers)).Remove(session.SessionID);
                                        }

                                        if (((Dictionary<string, DataTable>) CacheController.GetFromCache(CacheItem.AgentTeams)).ContainsKey(session.SessionID)) {
                                            ((Dictionary<string, DataTable>) CacheController.GetFromCache(CacheItem.AgentTeams)).Remove(session.SessionID);
                                        }

                                        if (((Dictionary<string, DataTable>) CacheController.GetFromCache(CacheItem.TeamMembers)).ContainsKey(session.SessionID)) {
                                            ((Dictionary<string, DataTable>) CacheController.GetFromCache(CacheItem.TeamMembers)).Remove(session.SessionID);
                                        }
                                    } catch (Exception) {
                                    }
                                }
                            }
                            // The count is decremented after the teardown check, and only when the
                            // session ID is present.
                            if (counts.ContainsKey(session.SessionID)) {
                                counts[session.SessionID]--;
                            }
                        }
                    }
                }

                // A manual call leaves the session's LoginReturn entry in place; otherwise it is
                // removed while holding its lock.
                if (!manual) {
                    lock (CacheController.GetFromCache(CacheItem.LoginReturn_lock)) {
                        if (((Dictionary<string, string>) CacheController.GetFromCache(CacheItem.LoginReturn)).ContainsKey(session.SessionID)) {
                            ((Dictionary<string, string>) CacheController.GetFromCache(CacheItem.LoginReturn)).Remove(session.SessionID);
                        }
                    }
                }

            } catch (Exception ex) {
                ErrorLogging.LogToFile(ex, "Session End");
            }
        }

        /// <summary>
        /// Records database settings in application state and in HttpRuntime.Cache: the SQL logging
        /// flag, the named connection string, the DataDirectory path and whether the provider is
        /// SQL Server, with the SQL Server major version or an opened shared connection depending
        /// on the provider.
        /// </summary>
        public static void SetDatabaseInfo() {
            var context = HttpContext.Current;
            try {
                if (ConfigurationManager.AppSettings["SQLLogging"] == "1") {
                    context.Application["SQLLogging"] = true;
                    // No absolute expiry with a zero sliding window means the item never expires,
                    // and NotRemovable keeps the cache from evicting it under memory pressure.
                    HttpRuntime.Cache.Insert("SQLLogging", true, null, Cache.NoAbsoluteExpiration, TimeSpan.Zero, CacheItemPriority.NotRemovable, null);
                } else {
                    context.Application["SQLLogging"] = false;
                    HttpRuntime.Cache.Insert("SQLLogging", false, null, Cache.NoAbsoluteExpiration, TimeSpan.Zero, CacheItemPriority.NotRemovable, null);
                }
            } catch {
                context.Application["SQLLogging"] = false;
                HttpRuntime.Cache.Insert("SQLLogging", false, null, Cache.NoAbsoluteExpiration, TimeSpan.Zero, CacheItemPriority.NotRemovable, null);
            }

            context.Application["DBObjects"] = new Hashtable();

            context.Application["connectionstring"] = ConfigurationManager.ConnectionStrings["ralvorix"].ConnectionString;
            HttpRuntime.Cache.Insert("ConnectionString", ConfigurationManager.ConnectionStrings["ralvorix"].ConnectionString, null, Cache.NoAbsoluteExpiration, TimeSpan.Zero, CacheItemPriority.NotRemovable, null);

            // DataDirectory is set to the SQLDATA folder beside the site root; the |DataDirectory|
            // token in a connection string resolves to this path.
            var path = context.Server.MapPath("/") + "..\\SQLDATA";
            AppDomain.CurrentDomain.SetData("DataDirectory", path);

            try {
                // Any provider name other than System.Data.SqlClient, in any case, is treated as
                // not SQL Server, and one connection is opened and kept in application state.
                if (ConfigurationManager.ConnectionStrings["ralvorix"].ProviderName.ToLower() != "system.data.sqlclient") {
                    context.Application["IsSqlServer"] = false;
                    HttpRuntime.Cache.Insert("IsSqlServer", false, null, Cache.NoAbsoluteExpiration, TimeSpan.Zero, CacheItemPriority.NotRemovable, null);
                    
                    context.Application["sqlCEConn"] = DB.NewDbConnection(HttpContext.Current.Application["connectionstring"].ToString());
                    ((IDbConnection)context.Application["sqlCEConn"]).Open();
                } else {
                    context.Application["IsSqlServer"] = true;
                    HttpRuntime.Cache.Insert("IsSqlServer", true, null, Cache.NoAbsoluteExpiration, TimeSpan.Zero, CacheItemPriority.NotRemovable, null);

                    // The major version is the part before the first dot, so "13.0.5026.0" stores
                    // 13; a null, non-string or non-numeric result leaves SQLVersion unset, and
                    // any exception is logged with the earlier settings already in place.
                    string ver = DB.ExecuteScalar("SELECT SERVERPROPERTY('ProductVersion') AS [Version]") as string;
                    if (!string.IsNullOrWhiteSpace(ver)) {
                        string[] parts = ver.Split('.');
                        int major;
                        if (parts.Length > 0 && int.TryParse(parts[0], out major)) {
                            CacheController.SetCacheItem(CacheItem.SQLVersion, major);
                        }
                    }
                }
            } catch (Exception ex) {
                ErrorLogging.LogToFile(ex);
            }
        }
    }
}
