/*
 * Integration tests that drive the running site over HTTP as the built-in admin and check the HTML
 * or JSON of asset, user, hover-card and print pages against seeded data, reading and changing the
 * database through the fixture's Sql. Each test builds its own signed-in client, so each has a
 * separate session cookie. Redirects are not followed, so a test can read the Location header
 * itself. Get returns a page body only after asserting status 200, while Post returns whatever
 * body comes back. Several tests write to the shared database: they rename assets, add comments,
 * tickets and uptime rows, and add named queries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;
using static Tests.SiteFixture;

namespace Tests {

    /// <summary>
    /// An asset's main page ~/asset.aspx in ~/asset.master, its tabs, the asset edit, the hover card, a user's
    /// page and the print preview, for the seeded assets AP-WIN01 (9110, Windows), ap-lnx01 (9111, Linux), AP-MAC01 (9112, Mac).
    /// </summary>
    [Collection("site")]
    public class AssetPagesTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public AssetPagesTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// The first client, with its own cookie container, holds the session cookie that
        /// login.aspx?admin=1 sets. Because auto-redirect is off, the login answers 302 Found
        /// instead of landing on the next page, and this line asserts that 302.
        /// </summary>
        HttpClient SignedIn() {
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            Assert.Equal(HttpStatusCode.Found, client.GetAsync("/login.aspx?admin=1").Result.StatusCode);
            return client;
        }

        /// <summary>
        /// The body is read before the status check so that a failing assertion reports the URL,
        /// the status and the whole page. For example, a 500 fails with "url: InternalServerError
        /// &lt;html...&gt;".
        /// </summary>
        static string Get(HttpClient client, string url) {
            var response = client.GetAsync(url).Result;
            string html = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, url + ": " + response.StatusCode + " " + html);
            return html;
        }

        /// <summary>
        /// The fields are name/value pairs taken two at a time after an empty __VIEWSTATE. For
        /// example, ("a","1","b","2") posts __VIEWSTATE=, a=1 and b=2. An odd count makes fields[i
        /// + 1] throw. The status code is not checked, so error bodies come back as text too.
        /// </summary>
        static string Post(HttpClient client, string url, params string[] fields) {
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("__VIEWSTATE", "") };
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync(url, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AssetPageShowsTheAssetItsTabsAndTheLicencesButtons() {
            var client = SignedIn();
            // Asset 9110 is the seeded Windows asset AP-WIN01, so the software tab link
            // softcomp.aspx is expected.
            string html = Get(client, "/asset.aspx?AssetID=9110");
            Assert.Contains("<h1 id=\"assetname\">AP-WIN01</h1>", html);
            Assert.Contains("<td id=\"assetmodel\">OptiPlex 3080</td>", html);
            Assert.Contains("<td id=\"assetos\">Microsoft Windows 11 Pro</td>", html);
            Assert.Contains("Assets.aspx?group=9200\">Workstations</a>", html);
            Assert.Contains("href=\"/softcomp.aspx?AssetID=9110\"", html);
            // The deploy button's script: no package share is filled in, so it warns; the seeded assets are within the licence's 100.
            Assert.Contains("if (\"False\".toLowerCase() == \"true\")", html);
            Assert.Contains("deployment/ScheduleActions.aspx?action=addConfig&source=asset&AssetID=9110", html);
            Assert.Contains("return askrescan($(this));", html);
            // The script served by ConfigTable.js.aspx must include the dialog's Ok handler.
            Assert.Contains("\"Ok\": function", Get(client, "/js/ConfigTable.js.aspx"));
            // Linux and Mac assets get the tabs of their kind.
            html = Get(client, "/asset.aspx?AssetID=9111");
            Assert.Contains("<span id=\"assettype\">Linux server</span>", html);
            Assert.Contains("href=\"/hardwarelinux.aspx?AssetID=9111\"", html);
            // The Linux asset's page shows the Linux hardware tab, and no Windows software tab.
            Assert.DoesNotContain("softcomp.aspx", html);
            Assert.Contains("href=\"/softmac.aspx?AssetID=9112\"", Get(client, "/asset.aspx?AssetID=9112"));
            // Past the licence's asset count, the rescan shows the maximum asset count instead.
            Sql("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 100) INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) SELECT 'AP-BULK' || i, 'AP-BULK' || i, 6 FROM n");
            Assert.Contains("'Maximum asset count'", Get(client, "/asset.aspx?AssetID=9110"));
            // The bulk rows are removed so that the later asset-limit checks see only the seeded
            // count again.
            Sql("DELETE FROM tblAssets WHERE AssetUnique LIKE 'AP-BULK%'");
            // An id that is no asset goes to the asset-not-found page.
            Assert.EndsWith("/AssetNotFound.aspx", client.GetAsync("/asset.aspx?AssetID=999999").Result.Headers.Location.ToString());
            Assert.Contains("Asset not found", Get(client, "/AssetNotFound.aspx"));
        }

        [Fact]
        public void EditAssetSavesFieldsMakesNewAssetsAndRefusesAnEmptyName() {
            var client = SignedIn();
            string form = Get(client, "/editasset.aspx?AssetID=9111");
            Assert.Contains("<input type=\"text\" id=\"assetname\" name=\"assetname\" value=\"ap-lnx01\" />", form);
            Assert.Contains("<option value=\"11\" selected=\"selected\">Linux server</option>", form);
            // This saves every editable field of 9110's Linux neighbour 9111. The line after the
            // next then checks the columns of tblAssets and tblAssetCustom and the group link.
            string saved = Post(client, "/editasset.aspx?AssetID=9111", "assetname", "ap-lnx01b", "assettype", "11", "domain", "RALVORIX", "ipaddress", "192.168.20.12",
                "mac", "00:1A:2B:3C:4D:02", "description", "Web server 2", "state", "2", "manufacturer", "HPE", "model", "DL380", "serialnumber", "CZ1", "group", "9200");
            Assert.Contains("\"Error\":false", saved);
            Assert.Contains("\"AssetID\":9111", saved);
            // The expected string holds the six selected columns joined by "|", in the order of
            // the SELECT list.
            Assert.Equal("ap-lnx01b|Web server 2|2|HPE|DL380|CZ1", Sql("SELECT AssetName, Description, State, Manufacturer, Model, Serialnumber FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssets.AssetID = 9111"));
            Assert.Equal("9200", Sql("SELECT AssetGroupID FROM tblAssetGroupLink WHERE AssetID = 9111"));
            // new: an asset is made, with its unique key (Windows: domain\name\1).
            Assert.Contains("<h1 id=\"assetname\">New asset</h1>", Get(client, "/editasset.aspx?new=1"));
            string made = Post(client, "/editasset.aspx?new=1", "assetname", "AP-NEW01", "assettype", "-1", "domain", "RALVORIX", "ipaddress", "192.168.20.50", "state", "1");
            // The C# "\\" becomes one backslash, so the looked-up key is RALVORIX\AP-NEW01\1. The
            // answer must carry that asset's id followed by the closing brace.
            Assert.Contains("\"AssetID\":" + Sql("SELECT AssetID FROM tblAssets WHERE AssetUnique = 'RALVORIX\\AP-NEW01\\1'") + "}", made);
            // A name of only a space counts as empty.
            Assert.Contains("\"Error\":true,\"Emsg\":\"Asset name is empty.\"", Post(client, "/editasset.aspx?new=1", "assetname", " ", "assettype", "-1", "domain", "RALVORIX"));
            // Renaming 9110 to AP-NEW01 in RALVORIX would collide with the asset made two lines
            // above, so this check depends on that post running first.
            Assert.Contains("\"Emsg\":\"Conflict with another asset detected.\"", Post(client, "/editasset.aspx?AssetID=9110", "assetname", "AP-NEW01", "assettype", "-1", "domain", "RALVORIX"));
        }
        [Fact]
        public void AssetTabsShowThatAssetsScannedData() {
            var client = SignedIn();
            // Each tab URL maps to a fragment its page must contain. Get also requires status 200
            // for every tab.
            var tabs = new Dictionary<string, string> {
                { "/comprep.aspx?AssetID=9110", "reportdet.aspx?AssetID=9110&amp;print=1" },
                { "/configrep.aspx?AssetID=9110", "<span id=\"incdescription\">Front desk PC</span>" },
                { "/history.aspx", "<a href=\"asset.aspx?assetid=9110\"" },
                { "/hardware.aspx?AssetID=9110", "<td id=\"processor\">Intel Core i5-10500</td>" },
                { "/det.aspx?AssetID=9110", "OptiPlex 3080" },
                { "/det.aspx?AssetID=9110&subdet=users", "dana" },
                { "/softcomp.aspx?AssetID=9110", ">Notepad++ 8.6</a></td><td>8.6.0</td>" },
                { "/events.aspx?AssetID=9110&source=Disk", "during a paging operation." },
                { "/errors.aspx?AssetID=9110", "Access denied reading the event log" },
                { "/AssetScanTime.aspx?AssetID=9110", "software" },
                { "/scannedpc.aspx?AssetID=9110", "Hardware" },
                { "/hist.aspx?AssetID=9110", "Notepad++ 8.6" },
                { "/uptime.aspx?AssetID=9110", "maindet=month" },
                { "/location.aspx?AssetID=9110&rid=9110", "data-offset=\"40;60\"" },
                { "/AssetComments.aspx?AssetID=9110", "<table id=\"tblcomments\"" },
                { "/AssetDeployments.aspx?AssetID=9110", "The installer returned 1603" },
                { "/hardwarelinux.aspx?AssetID=9111&subdet=Processor", "AMD EPYC 7302 16-Core Processor" },
                { "/hardwaremac.aspx?AssetID=9112", "Apple M2 Pro" },
                { "/softmac.aspx?AssetID=9112", "Affinity Designer" } };
            foreach (var tab in tabs) Assert.Contains(tab.Value, Get(client, tab.Key));
            // The events of one source only; the location page of the location itself lists the asset placed on it.
            Assert.DoesNotContain("Print Spooler", Get(client, "/events.aspx?AssetID=9110&source=Disk"));
            // Without a source every source is shown, and the all-sources entry sends "%".
            Assert.Contains("<option selected=\"selected\" value=\"%\">All sources</option>", Get(client, "/events.aspx?AssetID=9110"));
            // 9113 is the location AP-LOC01, whose page lists what is placed on it. 9111 has no
            // location, so its page shows the no-location marker.
            Assert.Contains("<span class=\"locrelation\">Dana Example</span>", Get(client, "/location.aspx?AssetID=9113"));
            Assert.Contains("id=\"nolocation\"", Get(client, "/location.aspx?AssetID=9111"));
            // A comment added through AssetActions is listed; the asset's tickets (htblticketasset) are listed.
            Post(client, "/AssetActions.aspx?action=addcomment", "txtcomment", "Keyboard replaced.", "assetId", "9110");
            Assert.Contains("Keyboard replaced.", Get(client, "/AssetComments.aspx?AssetID=9110"));
            // The lowest existing ticket id is linked to asset 9112 so that the tickets tab has a
            // row to list.
            string ticket = Sql("SELECT MIN(ticketid) FROM htblticket");
            Sql("INSERT INTO htblticketasset (ticketid, assetid) VALUES (" + ticket + ", 9112)");
            Assert.Contains("helpdesk/ticket.aspx?tid=" + ticket + "\">", Get(client, "/AssetTickets.aspx?AssetID=9112"));
            // The uptime calendar (AssetUptime.aspx, also run by uptime.aspx's month view): a day of last week on from 08:00 to 17:30.
            Sql("INSERT INTO tblUptime (AssetID, EventTime, EventType) VALUES (9110, date('now', 'localtime', 'weekday 0', '-13 days') || ' 08:00:00', 1), (9110, date('now', 'localtime', 'weekday 0', '-13 days') || ' 17:30:00', 0)");
            // weeksback=1 asks for last week, the week that holds the inserted day. The bar for
            // that period must carry state 1 and both times.
            Assert.Contains("data-stat=\"1\" data-date1=\"08:00\" data-date2=\"17:30\"", Get(client, "/AssetUptime.aspx?AssetID=9110&action=week&weeksback=1&minpix=2&height=23&lastseen=x"));
            Assert.Contains("data-stat=", Get(client, "/uptime.aspx?AssetID=9110&maindet=month"));
        }

        [Fact]
        public void HoverCardShowsTheAssetOrTheUser() {
            var client = SignedIn();
            string html = Get(client, "/hoverasset.aspx?comp=9110");
            Assert.Contains("<a id=\"hoverassetname\" href=\"/asset.aspx?AssetID=9110\">AP-WIN01</a>", html);
            // The card shows the deployment count of AP-WIN01 from the seeded deployments, which
            // this test expects to be 2.
            Assert.Contains("<span id=\"hoverdeployments\">2</span>", html);
            Assert.Contains("<span id=\"hoverinlocation\">", html);
            Assert.Contains("<tr id=\"assetrelationsdiv\">", html);
            // A comp value of the form u||domain||name asks for a user's card instead of an
            // asset's.
            Assert.Contains(">Dana Example</a>", Get(client, "/hoverasset.aspx?comp=u||RALVORIX||dana"));
            // An id that is no asset gives an empty card.
            Assert.DoesNotContain("hovercard", Get(client, "/hoverasset.aspx?comp=999999"));
        }

        [Fact]
        public void UserPageShowsTheUserAndEditSavesTheFields() {
            var client = SignedIn();
            string html = Get(client, "/user.aspx?username=dana&userdomain=RALVORIX");
            Assert.Contains("<td id=\"useremail\">dana@example.local</td>", html);
            Assert.Contains("user.aspx?username=erik&amp;userdomain=RALVORIX\">Erik North</a>", html);
            Assert.Contains("<li>Accounting</li>", html);
            Assert.Contains("<a href=\"/asset.aspx?AssetID=9110\">AP-WIN01</a> (Uses)", html);
            Assert.Contains("<li>Reset password</li>", html);
            // A user name with no record gives the not-in-database marker, not an error page.
            Assert.Contains("id=\"notindatabase\"", Get(client, "/user.aspx?username=nobody&userdomain=RALVORIX"));
            // edit=1: the form of the helpdesk user's fields, saved by UserActions.aspx?action=saveuser.
            Assert.Contains("data-action=\"/UserActions.aspx?action=saveuser\"", Get(client, "/user.aspx?username=dana&userdomain=RALVORIX&edit=1"));
            // Every field of the form is posted, with makehd=1. Reopening the edit form on the
            // line below shows that the telephone was stored.
            Assert.Contains("\"Error\":false", Post(client, "/UserActions.aspx?action=saveuser", "username", "dana", "userdomain", "RALVORIX", "makehd", "1", "name", "Dana Example",
                "email", "dana@example.local", "telephone", "555-0101", "company", "Ralvorix", "department", "Accounting", "description", "", "address", "", "mobile", "", "fax", ""));
            Assert.Contains("<input type=\"text\" id=\"telephone\" name=\"telephone\" value=\"555-0101\" />", Get(client, "/user.aspx?username=dana&userdomain=RALVORIX&edit=1"));
        }

        [Fact]
        public void PrintPreviewPrintsTheLocationWithItsAssetsAndUsers() {
            string html = Get(SignedIn(), "/PrintPreview.aspx?AssetID=9113&type=location");
            Assert.Contains("<h1 id=\"printname\">AP-LOC01</h1>", html);
            Assert.Contains("<p id=\"printdescription\">Second floor</p>", html);
            // These pixel offsets match the data-offset "40;60" that the location tab shows for
            // the placed asset.
            Assert.Contains("left: 40px; top: 60px;", html);
            Assert.Contains("<span class=\"printassetname\">AP-WIN01</span>", html);
            Assert.Contains("<span class=\"locrelation\">Dana Example</span>", html);
            // Any other type prints nothing.
            Assert.DoesNotContain("printname", Get(SignedIn(), "/PrintPreview.aspx?AssetID=9113&type=asset"));
        }

        [Fact]
        public void LinuxAndMacHardwareTabsOpenEverySection() {
            // Each section link runs the named query "Web50hwlinux"/"Web50hwmac" + the section.
            var client = SignedIn();
            // For each hardware tab, the section links are pulled from the page, &amp; is decoded
            // and a leading "/" is added so they resolve against the base address. The HashSet
            // drops repeated links. Linux must give 15 distinct sections and Mac 10, and each one
            // is then requested through Get, so each must answer 200.
            foreach (var tab in new[] { "/hardwarelinux.aspx?AssetID=9111", "/hardwaremac.aspx?AssetID=9112" }) {
                var links = new HashSet<string>();
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(Get(client, tab), "href=\"(hardware(?:linux|mac)\\.aspx\\?[^\"]*subdet=[^\"]*)\"")) links.Add("/" + m.Groups[1].Value.Replace("&amp;", "&"));
                Assert.Equal(tab.Contains("linux") ? 15 : 10, links.Count);
                foreach (var link in links) Get(client, link);
            }
            // Sections with rows show their data. Sections with no rows for the asset show "No
            // information found".
            var sections = new Dictionary<string, string> {
                { "/hardwarelinux.aspx?AssetID=9111&subdet=Diskpartition&long=0", "/dev/sda2" },
                { "/hardwarelinux.aspx?AssetID=9111&subdet=Bios&long=1", "2.19.1" },
                { "/hardwaremac.aspx?AssetID=9112&subdet=Display&long=1", "Color LCD" },
                { "/hardwaremac.aspx?AssetID=9112&subdet=Memorydevices&long=0", "BANK 1/ChannelB-DIMM0" },
                { "/hardwarelinux.aspx?AssetID=9111&subdet=Sound&long=1", "No information found" },
                { "/hardwaremac.aspx?AssetID=9112&subdet=Modem&long=1", "No information found" } };
            foreach (var section in sections) Assert.Contains(section.Value, Get(client, section.Key));
            // A section whose query has a notscanned column, last or not: the table shows the rows, without that column.
            Sql("INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('Web50hwlinuxCpulast', 'SELECT Name, Cores, 0 AS notscanned FROM tblLinuxProcessors WHERE AssetID = @AssetID'), ('Web50hwlinuxCpumid', 'SELECT Name, 0 AS notscanned, Cores FROM tblLinuxProcessors WHERE AssetID = @AssetID')");
            foreach (var subdet in new[] { "Cpulast", "Cpumid" }) {
                string html = Get(client, "/hardwarelinux.aspx?AssetID=9111&subdet=" + subdet + "&long=0");
                Assert.Contains("AMD EPYC 7302 16-Core Processor", html);
                // The rows must render while the notscanned column has no header cell.
                Assert.DoesNotContain(">notscanned<", html);
            }
        }
    }
}
