/*
 * Gathers what the master page needs on each request: the user's tabs; cached counts for domains,
 * devices, asset groups, IP locations, states and reports; scanning error totals; and help desk
 * shortcuts and settings. It redirects to firstrun.aspx while setup is pending. Entries in
 * User.Current().SessionObjects that read as an empty string make the first-run, browser and
 * update checks run, and each check then sets its entry. When the asset count exceeds the license,
 * it registers a warning dialog. Shared data is read under Monitor locks whose objects live in
 * Application, the cache or the current user object.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SqlClient;
using GARTATRO.Models;
using System.Text;
using GARTATRO.Controllers;

namespace GARTATRO.WS
{
    /// <summary>
    /// Static helper whose results reach the caller only through out and ref parameters.
    /// </summary>
    public static class MainMaster
    {
        // Methods
        public static void Init(object sender, EventArgs e, out DataTable dsTabs, out DataTable dsdomains, out DataTable dsdevices, out DataTable dsassetgroups, ref bool browsercheck, out bool updatecheck, out string webversion, out System.Collections.Generic.List<Dictionary<string, string>> serviceversions, ref DataTable dsstates, ref DataTable dsreports, ref bool kbenabled, ref string banner, ref DataTable dsassetgroupsDynamic, ref DataTable scanServers, ref OrderedDictionary lasttickets, ref int[] reportamounts, ref Dictionary<int, HDShortcut> hdshortcuts, ref DataTable hdSettings, ref Exclude.JsHelpdeskCache hdcache, ref bool showrolechanges, ref DataTable dsiplocation, ref int assetCount, ref bool sendData)
        {
            // kbenabled and sendData are only ever set to true here, so in every other case they
            // keep the value the caller passed in.
            HttpContext current = HttpContext.Current;
            // updatecheck and browsercheck start at false on every call. webversion gets a value
            // now and may be replaced below by GetCurrentVersion.
            updatecheck = false;
            browsercheck = false;
            webversion = General.GetWebversion(false);
            serviceversions = new List<Dictionary<string, string>>();
            General.CheckWebsiteAccess();
            // While TsysConfig.Firstrun parses as true, every page redirects to firstrun.aspx.
            // Once it is false, firstrun is set to OK and the query is skipped afterwards. A value
            // that does not parse counts as false.
            if (User.Current().SessionObjects["firstrun"].ToString() == "")
            {
                DataTable dt = DB.ExecuteDataset("SELECT TOP 1 Firstrun FROM TsysConfig");
                bool result = false;
                bool.TryParse(dt.Rows[0]["Firstrun"].ToString(), out result);
                if (result == true)
                {
                    current.Response.Redirect(General.PathPrefix() + "firstrun.aspx");
                }
                else
                {
                    User.Current().SessionObjects["firstrun"] = "OK";
                }
            }
            // For an agent with no active htblagents row, AgentID is reset to 0.
            if (User.Current().IsAgent())
            {
                if ((DB.ExecuteDataset( "SELECT agentid FROM htblagents WHERE agentid = @p1 AND active = 1", true, new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", User.Current().AgentID) }).Rows.Count == 0))
                {
                    User.Current().AgentID = 0;
                }
            }
            // Tabs come from the web50getusertabs procedure for the user's page. Non-agents keep
            // only rows whose hd column is "0"; CopyToDataTable throws on an empty sequence, so
            // the filter must leave at least one row.
            dsTabs = DB.ExecuteObject("web50getusertabs", true, new System.Data.IDbDataParameter[] { DB.NewDBParameter("@pageID", User.Current().PageID) });
            if (!User.Current().IsAgent())
            {
                dsTabs = System.Data.DataTableExtensions.CopyToDataTable<DataRow>(System.Data.EnumerableRowCollectionExtensions.Where<DataRow>(System.Data.DataTableExtensions.AsEnumerable(dsTabs), (dr => dr.Field<string>("hd") == "0")));
            }
            // Sorting the DefaultView and calling ToTable produces a new table in Sortorder order.
            var srcView = dsTabs.DefaultView;
            srcView.Sort = "Sortorder ASC";
            dsTabs = srcView.ToTable();
            // The first two calls use a procedure name as both cache key and command with the flag
            // true. The later calls pass false and inline SQL.
            dsdomains = DB.GetDataFromCache(true, 30, "web50domaincount", "web50domaincount");
            dsdevices = DB.GetDataFromCache(true, 30, "web50assetoverview", "web50assetoverview");
            // Lists non-dynamic groups with their count of assets in state 1. Dynamic groups
            // (Dynamic = 1) are read separately on the next line, without counts.
            dsassetgroups = DB.GetDataFromCache(false, 30, "web50AssetGroups", "SELECT tblAssetGroups.AssetGroupID, tblAssetGroups.AssetGroup, COUNT(tblAssetGroupLink.AssetID) AS Total\r\n                                                            FROM tblAssetGroupLink \r\n                                                            INNER JOIN tblAssetGroups ON tblAssetGroupLink.AssetGroupID = tblAssetGroups.AssetGroupID \r\n                                                            LEFT OUTER JOIN tblAssetCustom ON tblAssetGroupLink.AssetID = tblAssetCustom.AssetID\r\n                                                            WHERE (tblAssetCustom.State = 1) AND (tblAssetGroups.Dynamic <> 1)\r\n                                                            GROUP BY tblAssetGroups.AssetGroupID, tblAssetGroups.AssetGroup\r\n                                                            ORDER BY tblAssetGroups.AssetGroup");
            dsassetgroupsDynamic = DB.GetDataFromCache(false, 60, "web50AssetGroupsDynamic", "SELECT AssetGroupID, AssetGroup\r\n                                                            FROM tblAssetGroups\r\n                                                            WHERE (Dynamic = 1)\r\n                                                            ORDER BY AssetGroup");
            // Counts only assets in state 1 whose IPAddress is neither null nor empty.
            dsiplocation = DB.GetDataFromCache(false, 30, "web50getiplocationtotal", "SELECT        tsysIPLocations.IPLocation, tsysIPLocations.LocationID, COUNT(tblAssets.AssetID) AS Total\r\n            FROM            tblAssets INNER JOIN\r\n                                     tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN\r\n                                     tsysIPLocations ON tblAssets.LocationID = tsysIPLocations.LocationID\r\n            WHERE        (tblAssetCustom.State = 1) AND (tblAssets.IPAddress <> '') AND (tblAssets.IPAddress IS NOT NULL)\r\n            GROUP BY tsysIPLocations.IPLocation, tsysIPLocations.LocationID\r\n            ORDER BY tsysIPLocations.IPLocation");
            dsstates = DB.GetDataFromCache(false, 30, "web60dsstates", "SELECT COUNT(tblAssetCustom.AssetID) AS Total, tblState.State, tblState.Statename\r\n                                            FROM tblState INNER JOIN tblAssetCustom ON tblState.State = tblAssetCustom.State\r\n                                            GROUP BY tblState.State, tblState.Statename");
            // The browser check runs once, because brows is set on the first pass, and later calls
            // leave browsercheck false. It is raised for IE below major version 8 unless the user
            // agent mentions Trident.
            if (User.Current().SessionObjects["brows"].ToString() == "")
            {
                User.Current().SessionObjects["brows"] = "1";
                if (((current.Request.Browser.Browser == "IE") && (current.Request.Browser.MajorVersion < 8)) && (!current.Request.UserAgent.Contains("Trident")))
                {
                    browsercheck = true;
                }
            }
            // Runs once in the same way. A row comes back when the last check is more than 7 days
            // old, or more than 1 day old while UpdateCheck is on. If so, current versions are
            // fetched. An EditConfiguration user with UpdateCheck true gets updatecheck; in every
            // other case sendData is set instead.
            if (User.Current().SessionObjects["updatecheck"].ToString() == "")
            {
                User.Current().SessionObjects["updatecheck"] = "1";
                DataTable table2 = DB.ExecuteDataset("SELECT UpdateCheck FROM tsysconfig WHERE (LastUpdateCheck < getdate() - 7) OR (UpdateCheck = 1 AND LastUpdateCheck < getdate() - 1)", true);
                if (table2.Rows.Count > 0)
                {
                    General.GetCurrentVersion(out webversion, out serviceversions);
                    if (User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration) && ((bool)table2.Rows[0]["updatecheck"]))
                    {
                        updatecheck = true;
                    }
                    else
                    {
                        sendData = true;
                    }
                }
            }
            // Application["showrolechange"] must hold a bool, or the cast throws.
            showrolechanges = (bool)current.Application["showrolechange"];
            // Counts assets whose Assettype is not 208; if the result does not parse, TryParse
            // leaves assetCount at 0.
            int.TryParse(DB.ExecuteScalar("SELECT COUNT(AssetID) FROM tblAssets WHERE Assettype <> 208").ToString(), out assetCount);
            User.Current().SessionObjects["assetcount"] = assetCount;
            // Above the limit, str is the figure shown in the warning: 100 for expired or banned
            // keys, the licensed asset count for Ultimate, 1000 for Professional, 500 for Standard
            // and 100 for anything else.
            if (User.Current().License.AboveAssetLimit(assetCount))
            {
                string str;
                if ((User.Current().License.Status == LicenseStatus.ExpiredKey) || (User.Current().License.Status == LicenseStatus.Banned))
                {
                    str = "100";
                }
                else if (User.Current().License.Edition == LicenseType.Ultimate)
                {
                    int num = User.Current().License.Assets;
                    str = num.ToString();
                }
                else if (User.Current().License.Edition == LicenseType.Professional)
                {
                    str = "1000";
                }
                else if (User.Current().License.Edition == LicenseType.Standard)
                {
                    str = "500";
                }
                else
                {
                    str = "100";
                }
                // maxassets records when the warning first became due. The dialog is registered
                // only while that moment is under 30 seconds old, so a warning first due at second
                // 0 appears on pages opened up to second 30 and not after.
                if (User.Current().SessionObjects["maxassets"].ToString() == "")
                {
                    User.Current().SessionObjects["maxassets"] = System.DateTime.Now;
                }
                if (((DateTime)User.Current().SessionObjects["maxassets"]).AddSeconds(30.0) >  DateTime.Now)
                {
                    Page dialogloadercontrol = (Page)HttpContext.Current.Handler;
                    ClientScriptManager csm = dialogloadercontrol.ClientScript;
                    Type cstype = dialogloadercontrol.GetType();
                    String csname = "script";
                    // The message states whether the key is expired or blocked, then the limit,
                    // for example "... limited to 500 assets."
                    var literal = ("This License of ralvorix is" + (User.Current().License.Status == LicenseStatus.ExpiredKey ? " expired and thus" : (User.Current().License.Status == LicenseStatus.Banned ? " blocked and thus" : "")) + " limited to " + str + " assets.");
                    string script = BuildLicenseDialogScript(literal, "License maximum Assets exceeded");
                    // The fixed key "script" with addScriptTags true makes the page emit the
                    // dialog script once, wrapped in script tags.
                    csm.RegisterStartupScript(cstype, csname, script, true);
                }
            }

            // The report list is cached under dsreports with a fixed 5-minute expiry and no
            // sliding renewal.
            if (HttpContext.Current.Cache["dsreports"] == null)
            {
                dsreports = DB.ExecuteDataset("SELECT Reporttitle,Reportquery,Total FROM tsysreports order by reporttitle asc", true);
                HttpContext.Current.Cache.Insert("dsreports", dsreports, null, DateTime.Now.AddMinutes(5), System.Web.Caching.Cache.NoSlidingExpiration);
            }
            else
            {
                dsreports = HttpContext.Current.Cache["dsreports"] as DataTable;
            }
            scanServers = DB.GetDataFromCache(false, 30, "web60scanServers", "SELECT * FROM tsysASServers ORDER BY Servername");
            // When device data is present, its row count is passed to UsageStatistics.Store as an
            // invariant-culture string.
            if (dsdevices != null)
            {
                UsageStatistics.Store("Inno Setup CodeFile: AS", dsdevices.Rows.Count.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            // Application["hdsetup"] must hold a table with at least one row. The knowledge base
            // is switched on when kbenabled is set, unless kbagentonly is also set and the user is
            // not an agent.
            DataRow row1 = ((DataTable)current.Application["hdsetup"]).Rows[0];
            if ((bool)row1["kbenabled"])
            {
                if (!(((bool)row1["kbagentonly"]) && !User.Current().IsAgent()))
                {
                    kbenabled = true;
                }
            }
            banner = (string)current.Application["showbanner"];

            // The viewed tickets are copied under Lock_viewedtickets, so this request works on its
            // own snapshot. Keys are copied to an array and values are read by index, which keeps
            // the original order.
            lasttickets = new OrderedDictionary();
            bool lockTaken = false;
            try
            {
                Monitor.Enter(User.Current().Lock_viewedtickets, ref lockTaken);
                OrderedDictionary viewedtickets = User.Current().Viewedtickets;
                object[] objs = new object[viewedtickets.Keys.Count];
                viewedtickets.Keys.CopyTo(objs, 0);
                for (int i = 0; i < viewedtickets.Keys.Count; i++)
                {
                    lasttickets.Add(objs[i], viewedtickets[i]);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(User.Current().Lock_viewedtickets);
                }
            }
            // Holds eight counts. Index 0 is assets seen in the last 7 days and index 1 in the
            // last 24 hours, both excluding Assettype 66. Indexes 2 to 7 are the row counts of the
            // six procedures, in the order called.
            reportamounts = new int[8];
            bool lockTaken2 = false;
            try
            {
                // HttpContext.Current.Cache and HttpRuntime.Cache are the same cache, so the lock,
                // the check and the 5-minute insert all use one store. The lock entry must exist,
                // or Enter throws.
                Monitor.Enter(HttpContext.Current.Cache["scanningmenureports_lock"], ref lockTaken2);
                if (HttpContext.Current.Cache["scanningmenureports"] == null)
                {
                    reportamounts[0] = int.Parse(DB.ExecuteScalar("SELECT COUNT(tblAssets.AssetID) FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID \r\n                                                                    WHERE (tblAssets.Lastseen > DATEADD(day, -7, GETDATE())) AND (tblAssets.Assettype <> 66)", true).ToString());
                    reportamounts[1] = int.Parse(DB.ExecuteScalar("SELECT COUNT(tblAssets.AssetID) FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID \r\n                                                            WHERE (tblAssets.Lastseen > DATEADD(hour, -24, GETDATE())) AND (tblAssets.Assettype <> 66)", true).ToString());
                    string msg;
                    reportamounts[2] = DB.ExecuteObject("web50neverscannedos", out msg, true).Rows.Count;
                    reportamounts[3] = DB.ExecuteObject("web50dnserrors", out msg, true).Rows.Count;
                    reportamounts[4] = DB.ExecuteObject("web50accessdeniederrors", out msg, true).Rows.Count;
                    reportamounts[5] = DB.ExecuteObject("web50offlineorfirewalled", out msg, true).Rows.Count;
                    reportamounts[6] = DB.ExecuteObject("web50otherscanningerrors", out msg, true).Rows.Count;
                    reportamounts[7] = DB.ExecuteObject("web50nolocation", out msg, true).Rows.Count;
                    System.Web.HttpRuntime.Cache.Insert("scanningmenureports", reportamounts, null, DateTime.Now.AddMinutes(5.0), System.Web.Caching.Cache.NoSlidingExpiration);
                }
                else
                {
                    // The cache returns its stored array itself, so reportamounts refers to the
                    // same instance other requests read.
                    reportamounts = System.Web.HttpRuntime.Cache["scanningmenureports"] as int[];
                }
            }
            finally
            {
                if (lockTaken2)
                {
                    Monitor.Exit(System.Web.HttpRuntime.Cache["scanningmenureports_lock"]);
                }
            }
            
            // hdSettings is the same hdsetup table that was read above for the knowledge base
            // flags.
            hdshortcuts = HDShortcutController.GetClonedCachedShortcuts();
            hdSettings = (DataTable)current.Application["hdsetup"];
            // Only agents and configuration editors receive the user's help desk cache. It is
            // updated in place under Cache_lock with the index-building flag, the scan server list
            // and the mail server errors from Application, each defaulting to false or an empty
            // list when missing.
            if (User.Current().IsAgent() || User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration))
            {
                hdcache = User.Current().Cache;
                bool flag7 = false;
                try
                {
                    Monitor.Enter(User.Current().Cache_lock, ref flag7);
                    hdcache.BuildingIndex = (bool?)current.Application["BuildingIndex"] ?? false;
                    hdcache.ScanServers = (List<string[]>)current.Application["scanserverlist"] ?? new List<string[]>();
                    hdcache.SetMailservers((List<string[]>)current.Application["mailservererrors"] ?? new List<string[]>());
                    // Each reminder's DueString is replaced in place with the output of
                    // TranslateEventInfo, so the shared cache object itself changes.
                    for (int i = 0; i < hdcache.EventReminders.Count; i++)
                    {
                        hdcache.EventReminders[i].DueString = GARTATRO.WS.HelpdeskActions.TranslateEventInfo(hdcache.EventReminders[i].DueString);
                    }
                }
                finally
                {
                    if (flag7)
                    {
                        Monitor.Exit(User.Current().Cache_lock);
                    }
                }
            }
        }

        /// <summary>
        /// Builds jQuery UI script for a modal dialog with message b and title d, both placed into
        /// the markup as given. The dialog opens with its buttons disabled and the close icon
        /// hidden. A ten-tick, one-second countdown then enables the buttons.
        /// </summary>
        private static string BuildLicenseDialogScript(string b, string d)
        {
            var cs = new StringBuilder(" window.teller = 0;");
            cs.Append("window.fn = setInterval(function () {      ");
            // Each tick increments window.teller and shows 10 minus it, so after 3 ticks the text
            // reads "after 7 seconds". At 10 the buttons are enabled, the text becomes "now" and
            // the interval is cleared.
            cs.Append(" $(\"#teller\").text('after ' +(10- (++window.teller)+' seconds'));");
            cs.Append("   if (window.teller == 10) {");
            cs.Append("     $(\".ui-button\").removeClass(\"ui-state-disabled\");");
            cs.Append("    $(\".ui-button\").prop(\"disabled\",false);     ");
            cs.Append("   $(\"#teller\").text('now');    ");
            cs.Append("    clearInterval(window.fn);     ");
            cs.Append("}");
            cs.Append("}, 1000);");
            
            cs.Append(" $('body').append(\"<div id='DialogLoader2'><img src='" + General.PathPrefix() + "images/p2.png' style='float:left; margin-right: 5px; margin-top: 15px;' /><div style='float:left; margin-top: 10px;' id='dialog2text'>" + b + "<br /> Please Upgrade your license... <br /><a style='color: #0084B4;' href='http://www.vendor.example/purchase.aspx' target='_blank'>click here to upgrade</a><br /> You can close this warning <span id='teller'>after 10 seconds</span>.</div></div>\");");
            cs.Append(" window.dialogD = $(\"#DialogLoader2\").dialog({");
            cs.Append("  maxHeight: $(window).height(),");
            cs.Append(" modal: \"true\",autoOpen: true,");
            cs.Append("  width: \"auto\", closeOnEscape: false,");

            cs.Append("  title: \"" + d + "\",");
            cs.Append("  resizable: false,");
            cs.Append("   buttons: { \"Ok\": function () { $(this).dialog(\"close\"); $(\"#DialogLoader2\").remove(); }},");
            
            cs.Append("  open: function (event, ui) {");
            cs.Append("    $(\".ui-button\").addClass(\"ui-state-disabled\");");
            cs.Append("    $(\".ui-button\").prop(\"disabled\", true);");
            cs.Append("   $(\".ui-dialog-titlebar-close\").hide();");
            // IE version 7 or lower, detected through $.browser, gets a fixed width of 740 and is
            // re-centred on the window.
            cs.Append("      if ($.browser.msie && $.browser.version <= 7) {");
            cs.Append("          $(\"#DialogLoader2\").dialog('option', 'width', 740);");
            cs.Append("         $(\"#DialogLoader2\").dialog(\"widget\").position({");
            cs.Append("         my: 'center',");
            cs.Append("          at: 'center',");
            cs.Append("        of: $(window)");
            cs.Append("    });");
            cs.Append("}}});");
            return cs.ToString();
        }


        /// <summary>
        /// Keeps the first row for each value in column d and deletes the later ones, changing b in
        /// place and returning the same table. Duplicates are collected first and removed in a
        /// second loop, because removing rows while enumerating b.Rows would break the enumeration.
        /// For example, values A, B, A keep rows 1 and 2, and DBNull cells count as one value.
        /// </summary>
        private static DataTable RemoveDuplicateRows(DataTable b, string d)
        {
            Hashtable hashtable = new Hashtable();
            ArrayList list = new ArrayList();
            foreach (DataRow row in b.Rows)
            {
                if (hashtable.Contains(row[d]))
                {
                    list.Add(row);
                }
                else
                {
                    hashtable.Add(row[d], string.Empty);
                }
            }
            foreach (DataRow row in list)
            {
                b.Rows.Remove(row);
            }
            return b;
        }
    }
}
