/*
 * Integration tests that drive the scanning configuration pages over HTTP and then check the
 * database rows those pages write, using SiteFixture's Sql helper to read them back. Each test
 * signs in through SignedIn, which keeps the session cookie in a client of its own, and then sends
 * requests through Get and Post. Because every test in the "site" collection shares one database,
 * each test adds rows with values of its own (10.9.40.x, 10.9.50.x, TESTWG, Lab SSH) and filters
 * on them, so row counts built from the seed rows stay fixed. Some steps rely on the ones before
 * them, such as editing a workgroup that was just added or deleting a credential mapping before
 * the credential itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using Xunit;
using static Tests.SiteFixture;

namespace Tests {

    /// <summary>
    /// Scanning configuration. The scanning service is not part of the program: the pages write its
    /// targets, schedules, exclusions, credentials and queue rows in the database, which the tests read back.
    /// Each test signs in as the built-in admin with a client of its own.
    /// </summary>
    [Collection("site")]
    public class ScanningTests : IClassFixture<SiteFixture> {
        /// <summary>
        /// Holds the running site shared by the collection; its Address is the base of every
        /// client.
        /// </summary>
        readonly SiteFixture site;
        public ScanningTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Most scanning-target, exclusion, queue and domain controller requests go to this page,
        /// with an action query value choosing the operation and a GET returning that action's
        /// form.
        /// </summary>
        const string Actions = "/Scanning/ScanningMethods/ScanningServerActions.aspx";
        /// <summary>
        /// The credential actions share one page the same way, with action=addcred, editcred,
        /// delcred and so on.
        /// </summary>
        const string Credentials = "/Scanning/Credentials/credentialsactions.aspx";

        HttpClient SignedIn() {
            // Redirects are turned off so the login response's Location header can be read instead
            // of followed. The cookie container then keeps the session cookie for every later call
            // on this client, and the long timeout allows for slow page starts.
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            // Requesting the login page with admin=1 is what signs the client in; a redirect to
            // /Default.aspx is taken as success.
            var location = client.GetAsync("/login.aspx?admin=1").Result.Headers.Location;
            // Location may come back absolute or relative, so both forms are reduced to a path
            // before comparing. If the client was not signed in, the test stops here instead of
            // failing later on page content.
            Assert.Equal("/Default.aspx", location.IsAbsoluteUri ? location.PathAndQuery : location.OriginalString);
            return client;
        }

        /// <summary>
        /// Blocks on the body and ignores the status code, so an error page's text is returned and
        /// the asserts fail on its content.
        /// </summary>
        static string Text(HttpResponseMessage response) { return response.Content.ReadAsStringAsync().Result; }

        /// <summary>
        /// A plain GET; used both to fetch a form's markup and to fire the query-string-only
        /// actions whose effect is checked in the database afterwards.
        /// </summary>
        static string Get(HttpClient client, string url) { return Text(client.GetAsync(url).Result); }

        /// <summary>A form post; with "__VIEWSTATE" among the pairs the page sees a postback.</summary>
        static string Post(HttpClient client, string url, params string[] pairs) {
            // The pairs alternate name, value, name, value; an odd count throws on pairs[i + 1].
            // Names may repeat, since a list and not a dictionary holds them.
            var form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < pairs.Length; i += 2) form.Add(new KeyValuePair<string, string>(pairs[i], pairs[i + 1]));
            return Text(client.PostAsync(url, new FormUrlEncodedContent(form)).Result);
        }

        /// <summary>The checksum the pages' script sends with a target (General.ValidChecksum checks it).</summary>
        static string Checksum(string values) {
            // Takes the character codes of at most the first 16 characters and joins them as
            // decimal digits. For "A" that gives "65"; 65 / 15 is 4.333333333333333, and dropping
            // the point and keeping ten characters gives "4333333333". Empty input leaves s empty,
            // and double.Parse throws on it.
            string s = "";
            for (int j = 0; j < values.Length && j <= 15; j++) s += ((int)values[j]).ToString();
            // The round-trip "R" format keeps every digit, and the point is removed along with a
            // comma, so the result is the same on a culture that writes a comma as the decimal
            // separator.
            s = (double.Parse(s) / 15).ToString("R").Replace(".", "").Replace(",", "");
            return s.Length > 10 ? s.Substring(0, 10) : s;
        }

        /// <summary>
        /// Reads the list, filter, server and overview pages against the seed data only, with no
        /// writes. The data-count attribute gives the number of listed rows for each filter.
        /// </summary>
        [Fact]
        public void ScanningTargetsOverviewAndServerPages() {
            var client = SignedIn();
            // The seed's targets (their descriptions hold "Seed"; other tests add targets of their own).
            string targets = Get(client, "/Scanning/ScanningMethods/ScanningTargets.aspx?f4=Seed");
            // Six seed targets carry "Seed" in their description; this count would change if any
            // other test gave one of its targets a description containing "Seed".
            Assert.Contains("data-count=\"6\"", targets);
            foreach (string target in new[] { "seed.example.local", "SEEDWORKGROUP", "10.9.5.1-10.9.5.254", "10.9.6.1-10.9.6.20", "Seed servers", "SEEDPC01 (SEED)" })
                Assert.Contains("<td>" + target + "</td>", targets);
            // Type 2 (IP ranges) filtered on the target text: one range, with its estimated scan time.
            string filtered = Get(client, "/Scanning/ScanningMethods/ScanningTargets.aspx?f2=2&f3=10.9.5.");
            Assert.Contains("data-count=\"1\"", filtered);
            Assert.Contains("<td>10.9.5.1-10.9.5.254</td>", filtered);
            Assert.Contains("days", filtered);
            Assert.Contains("data-count=\"0\"", Get(client, "/Scanning/ScanningMethods/ScanningTargets.aspx?f1=0&f2=1"));

            // The server page lists the server's exclusions (an IP with its comment, a domain) and
            // its preferred domain controller with its NetBIOS name.
            string server = Get(client, "/Scanning/ScanningMethods/ScanServer.aspx?Server=SCANSERVER");
            Assert.Contains("<td>10.9.5.99</td><td>Seed printer</td>", server);
            Assert.Contains("<td>excluded.example.local</td>", server);
            Assert.Contains("<td>dc1.seed.example.local</td><td>SEED</td>", server);
            string overview = Get(client, "/Scanning/ScanningMethods/Default.aspx");
            // The overview shows the shortest and longest estimated scan times across the seed
            // targets, as fixed strings.
            Assert.Contains("<span id=\"minTime\">0 days 20 hours</span>", overview);
            Assert.Contains("<span id=\"maxTime\">2 days 0 hours</span>", overview);
        }

        /// <summary>
        /// Goes through a target's whole life: adding ranges, workgroups and asset types, editing,
        /// turning off and on, queueing, and deleting.
        /// </summary>
        [Fact]
        public void ScanningTargetsAreAddedEditedEnabledQueuedAndDeleted() {
            var client = SignedIn();
            string popup = Get(client, Actions + "?action=actaddscanningtarget&Servername=SCANSERVER");
            foreach (string field in new[] { "ScanningTarget", "txtIpStart", "txtIpend", "DomDNS", "WorkgroupTxt", "assetGroupSelect", "chMon", "enabledcheck" })
                Assert.Contains("name=\"" + field + "\"", popup);
            // The asset group select is filled from the seed groups, so 9502 appears as an option.
            Assert.Contains("<option value=\"9502\">Seed desktops</option>", popup);

            // An IP range, then the same range again, which the code refuses.
            string[] range = { "__VIEWSTATE", "", "servername", "SCANSERVER", "ScanningTarget", "3", "txtIpstart", "10.9.40.1", "txtIpend", "10.9.40.9",
                "txtPingTimeout", "2000", "SSHPort", "22", "SIPPort", "5060", "chMon", "on", "txtMon", "12:00", "txtTue", "12:00", "txtWed", "12:00",
                "txtThu", "12:00", "txtFri", "12:00", "txtSat", "12:00", "txtSun", "12:00", "enabledcheck", "on", "description", "Test range",
                "chksm", Checksum("10.9.40.1" + "10.9.40.9" + "2000" + "22" + "12:00" + "12:00" + "12:00" + "12:00" + "12:00" + "12:00" + "12:00" + "" + "5060") };
            Assert.Contains("\"Error\":false", Post(client, Actions + "?action=actaddscanningtarget", range));
            // Description, the enabled checkbox and the Monday checkbox come back as the three
            // columns, with each checkbox stored as 1.
            Assert.Equal("Test range|1|1", Sql("SELECT Description, Enabled, Day1 FROM tsysIPScanRanges WHERE Ipstart='10.9.40.1' AND Ipend='10.9.40.9'"));
            // Posting the identical pairs again hits the duplicate check on start and end IP.
            Assert.Contains("This IP range already exists!", Post(client, Actions + "?action=actaddscanningtarget", range));

            // A workgroup and an asset type; an asset group already scanned is refused.
            Assert.Contains("\"Error\":false", Post(client, Actions + "?action=actaddscanningtarget", "__VIEWSTATE", "", "servername", "SCANSERVER", "ScanningTarget", "2", "WorkgroupTxt", "TESTWG", "description", "wg", "enabledcheck", "on"));
            // Target type 5 with asset type 6 ends up as a row with Type 2 in tsysAssetGroupScan,
            // as the next assert shows.
            Assert.Contains("\"Error\":false", Post(client, Actions + "?action=actaddscanningtarget", "__VIEWSTATE", "", "servername", "SCANSERVER", "ScanningTarget", "5", "assetType", "6", "Description", "printers", "enabledcheck", "on", "chMon", "on", "txtMon", "12:00"));
            Assert.Equal("2|6", Sql("SELECT Type, AssetType FROM tsysAssetGroupScan WHERE Description='printers'"));
            // Asset group 9501 is already a scan target in the seed, so adding it as type 4 is
            // refused.
            Assert.Contains("This Asset group is already used!", Post(client, Actions + "?action=actaddscanningtarget", "__VIEWSTATE", "", "servername", "SCANSERVER", "ScanningTarget", "4", "assetGroupSelect", "9501", "chMon", "on", "txtMon", "12:00"));

            // For type 7 the edit form is filled from the record 9501 points to, showing SEEDPC01
            // as the target and keeping 9501 in a hidden field for the later post.
            string edit = Get(client, Actions + "?action=actEditScanTarget&type=7&UniqueInfo=9501&Servername=SCANSERVER");
            Assert.Contains("name=\"target\" style=\"width: 230px;\" value=\"SEEDPC01\"", edit);
            Assert.Contains("name=\"UniqueInformation\" value=\"9501\"", edit);
            // For IP ranges UniqueInfo is "start-end", and the form shows the end IP as its own
            // value.
            Assert.Contains("value=\"10.9.5.254\"", Get(client, Actions + "?action=actEditScanTarget&type=3&UniqueInfo=10.9.5.1-10.9.5.254&Servername=SCANSERVER"));

            // Edit the workgroup, switch the range off, queue a scan of it and of every workgroup, then delete the workgroup.
            Assert.Contains("\"Error\":false", Post(client, Actions + "?action=actEditScanTarget", "__VIEWSTATE", "", "ScanningTarget", "2", "Servername", "SCANSERVER", "UniqueInformation", "TESTWG", "workgroup", "TESTWG2", "Description", "renamed", "enabled", "on"));
            Assert.Equal("renamed", Sql("SELECT Description FROM tsysASWorkgroups WHERE Workgroup='TESTWG2'"));
            // Turns the new range off; UniqueInfo uses the same "start-end" form as the edit
            // request.
            Get(client, Actions + "?action=CHKactaddscanningtarget&ScanServer=SCANSERVER&Enabled=0&UniqueInfo=10.9.40.1-10.9.40.9&TargetName=IP%20Range");
            Get(client, Actions + "?action=scantargetnow&type=3&UniqueInfo=10.9.40.1-10.9.40.9&Servername=SCANSERVER");
            // Both changes land on the same row: Enabled is 0 from the switch and ScanNow is 1
            // from the queue request.
            Assert.Equal("0|1", Sql("SELECT Enabled, ScanNow FROM tsysIPScanRanges WHERE Ipstart='10.9.40.1'"));
            // The assert after this call shows the range that was just switched off enabled again.
            Get(client, Actions + "?action=toggleScan&servername=SCANSERVER");
            Assert.Equal("1", Sql("SELECT Enabled FROM tsysIPScanRanges WHERE Ipstart='10.9.40.1'"));
            Get(client, Actions + "?action=enableallscanningtargets&Servername=SCANSERVER");
            // After enabling all targets, no range on SCANSERVER is left with Enabled 0.
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM tsysIPScanRanges WHERE Servername='SCANSERVER' AND Enabled=0"));
            // Queues every workgroup on the server, which the seed workgroup's ScanNow flag shows.
            Get(client, Actions + "?action=scanworkgroup&servername=SCANSERVER");
            Assert.Equal("1", Sql("SELECT ScanNow FROM tsysASWorkgroups WHERE Workgroup='SEEDWORKGROUP'"));
            // The row was renamed to TESTWG2 above, so the delete uses the new name.
            Get(client, Actions + "?action=actDelScanTarget&TargetName=Workgroup&UniqueInfo=TESTWG2&Servername=SCANSERVER");
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM tsysASWorkgroups WHERE Workgroup='TESTWG2'"));
        }

        /// <summary>
        /// Covers exclusions of each kind (IP range, domain, asset type, event, computer), how they
        /// are validated, editing one IP exclusion, and deleting.
        /// </summary>
        [Fact]
        public void ExclusionsAreAddedAndAReversedRangeIsRefused() {
            var client = SignedIn();
            string popup = Get(client, Actions + "?action=acteditexclusion&Servername=SCANSERVER");
            Assert.Contains("name=\"excludewindows\"", popup);
            Assert.Contains("name=\"IPaddress\"", popup);
            Assert.Contains("value='6'", popup);

            // Type 4 takes "start-end"; with the start above the end (50.50 against 49.1) the
            // range is refused before anything is written.
            Assert.Contains("The end IP should be bigger than the start IP of the range", Post(client, Actions + "?action=acteditexclusion", "__VIEWSTATE", "", "servername", "SCANSERVER", "exclusions", "4", "IPaddress", "10.9.50.50-10.9.49.1", "chksm", Checksum("10.9.50.50-10.9.49.1")));
            Assert.Contains("\"Error\":false", Post(client, Actions + "?action=acteditexclusion", "__VIEWSTATE", "", "servername", "SCANSERVER", "exclusions", "4", "IPaddress", "10.9.50.1-10.9.50.20", "comment", "lab", "chksm", Checksum("10.9.50.1-10.9.50.20")));
            Assert.Contains("\"Error\":false", Post(client, Actions + "?action=acteditexclusion", "__VIEWSTATE", "", "servername", "SCANSERVER", "exclusions", "2", "domainName", "other.local", "chksm", Checksum("other.local")));
            // excludedTypes is a comma list; 1 and 6 become two rows, read back in order as
            // "1\n6".
            Assert.Contains("\"Error\":false", Post(client, Actions + "?action=acteditexclusion", "__VIEWSTATE", "", "servername", "SCANSERVER", "exclusions", "3", "excludedTypes", "1,6"));
            // The event ID is checked for being numeric before it is stored, so "abc" gets the
            // message instead of a row.
            Assert.Contains("The event ID must be a numeric value.", Post(client, Actions + "?action=acteditexclusion", "__VIEWSTATE", "", "servername", "SCANSERVER", "exclusions", "5", "EventID", "abc", "Sourcename", "Security"));
            Assert.Equal("lab", Sql("SELECT Comment FROM tsysIPExclude WHERE IPaddress='10.9.50.1-10.9.50.20'"));
            Assert.Equal("1\n6", Sql("SELECT AssetType FROM tsysAssetTypeExclude WHERE ServerName='SCANSERVER' ORDER BY AssetType"));
            // A computer through the add-exclusion form, refused with a character the code does not allow.
            Assert.Contains("are not allowed in the assetname", Post(client, Actions + "?action=frmaddexclusion", "__VIEWSTATE", "", "servername", "SCANSERVER", "exclude", "PC<1", "chksm", Checksum("PC<1")));
            Assert.Contains("\"Error\":false", Post(client, Actions + "?action=frmaddexclusion", "__VIEWSTATE", "", "servername", "SCANSERVER", "exclude", "PC42", "comment", "kiosk", "chksm", Checksum("PC42")));
            // Renaming the exclusion from ...20 to ...30 returns the new value, and the assert
            // after it shows the comment "lab" carried over.
            Assert.Contains("10.9.50.1-10.9.50.30", Get(client, Actions + "?action=ipexclude&servername=SCANSERVER&originalvalue=10.9.50.1-10.9.50.20&value=10.9.50.1-10.9.50.30"));
            Assert.Equal("lab", Sql("SELECT Comment FROM tsysIPExclude WHERE IPaddress='10.9.50.1-10.9.50.30'"));
            Get(client, Actions + "?action=delipexclude&servername=SCANSERVER&Ipaddress=10.9.50.1-10.9.50.30");
            // The LIKE pattern covers both the old and the renamed value, so zero means the
            // renamed row was deleted and no copy was left behind.
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM tsysIPExclude WHERE IPaddress LIKE '10.9.50.%'"));
            Get(client, Actions + "?action=delExcludedType&ServerName=SCANSERVER&Type=Printer");
            Get(client, Actions + "?action=delExclude&Servername=SCANSERVER&Domain=other.local");
            // Three queries joined in one call; their lines are joined with "|". One asset type of
            // the two remains after the Printer delete, the computer exclusion keeps its comment,
            // and the domain exclusion is gone.
            Assert.Equal("1|kiosk|0", Sql("SELECT COUNT(*) FROM tsysAssetTypeExclude WHERE ServerName='SCANSERVER'; SELECT Comment FROM TsysDonotscan WHERE AssetName='PC42'; SELECT COUNT(*) FROM tsysDomainExclude WHERE DomainName='other.local'").Replace("\n", "|"));
        }

        /// <summary>
        /// Covers the manual scan queue, CSV range import, active scanning settings, the scan time
        /// estimate, the warranty queue, server removal and preferred domain controllers.
        /// </summary>
        [Fact]
        public void ScanQueueImportSettingsAndDomainControllers() {
            var client = SignedIn();
            Assert.Contains("name=\"scanningtext\"", Get(client, Actions + "?action=addscanningtext&Servername=SCANSERVER"));
            // Each CRLF-separated line of scanningtext becomes its own queue row, names and IPs
            // alike.
            Assert.Contains("Added to the scanning queue", Post(client, Actions + "?action=addscanningtext", "__VIEWSTATE", "", "scanningserver", "SCANSERVER", "ping", "0", "scanningtext", "QPC1\r\n10.9.60.7\r\nQPC3"));
            // Ordering by QueueID shows the rows were inserted in the order they were typed.
            Assert.Equal("QPC1|10.9.60.7|QPC3", Sql("SELECT Scantarget FROM tsysscanqueue WHERE Scantarget IN ('QPC1', '10.9.60.7', 'QPC3') ORDER BY QueueID").Replace("\n", "|"));

            // IP ranges from a CSV file: two rows come in, the row without a range is refused.
            Assert.Contains("name=\"FileUpload\"", Get(client, Actions + "?action=loadimportranges&Servername=SCANSERVER"));
            var upload = new MultipartFormDataContent();
            upload.Add(new StringContent(""), "__VIEWSTATE");
            upload.Add(new StringContent("SCANSERVER"), "servername");
            // A header row, two valid rows and a third row with empty start and end IP. The
            // Timeout and DontPing columns differ between the two valid rows so the assert can
            // tell them apart.
            upload.Add(new ByteArrayContent(Encoding.UTF8.GetBytes("Start IP,End IP,Description,Timeout,DontPing,IgnoreWindows,NoSSH,SavePinged,IgnoreKnown,SSH,SIP\n10.9.70.1,10.9.70.50,Imported one,2000,0,0,0,0,0,22,5060\n10.9.71.1,10.9.71.9,Imported two,1500,1,0,0,0,0,22,5060\n,,Empty,2000,0,0,0,0,0,22,5060\n")), "FileUpload", "ranges.csv");
            // The reply reports the refused row, while the two valid rows are still imported.
            Assert.Contains("no range specified", Text(client.PostAsync(Actions + "?action=loadimportranges", upload).Result));
            Assert.Equal("Imported one|2000|0|Imported two|1500|1", Sql("SELECT Description, PingTimeout, DontPing FROM tsysIPScanRanges WHERE Ipstart LIKE '10.9.7_.1' ORDER BY Ipstart").Replace("\n", "|"));

            // Active scanning settings, the time a range takes, a warranty rescan and the mail server that cannot be removed.
            Get(client, Actions + "?action=editASsettings&changed=interval&value=1800&servername=SCANSERVER");
            // With scan=true and sortscan=activescanning, the activescanning flag is set; together
            // with the interval change, both are read back together.
            Get(client, Actions + "?action=scanmethodsstatus&servername=SCANSERVER&scan=true&sortscan=activescanning");
            Assert.Equal("1800|1", Sql("SELECT ActiveScanningInterval, activescanning FROM tsysASServers WHERE Servername='SCANSERVER'"));
            Assert.Contains("days", Get(client, Actions + "?action=getscantime&ipstart=10.9.0.1&ipend=10.9.1.255&timeout=2000&servername=SCANSERVER"));
            Get(client, Actions + "?action=rescanallwarranties");
            Assert.NotEqual("0", Sql("SELECT COUNT(*) FROM tsysWarrantyQueue"));
            // The mailserver flag is set only for this check and cleared straight after it, so the
            // server row is left as the other tests expect.
            Sql("UPDATE tsysASServers SET mailserver = 1 WHERE Servername='SCANSERVER'");
            Assert.Contains("Cannot remove the helpdesk mailserver.", Get(client, Actions + "?action=delserver&server=SCANSERVER"));
            Sql("UPDATE tsysASServers SET mailserver = 0 WHERE Servername='SCANSERVER'");

            // Preferred domain controllers: one more, a second one for the same domain refused, then one deleted.
            Assert.Contains("name=\"netbios\"", Get(client, Actions + "?action=AddPreferredDomainController&Servername=SCANSERVER"));
            // id 0 in the form means a new record instead of an edit.
            Assert.Contains("\"Error\":false", Post(client, Actions + "?action=AddPreferredDomainController", "__VIEWSTATE", "", "servername", "SCANSERVER", "id", "0", "dns", "dc2.other.local", "netbios", "OTHER"));
            // A second controller is refused on its NetBIOS name alone, even though the DNS name
            // differs.
            Assert.Contains("A Domain Controller with this netbios already exists.", Post(client, Actions + "?action=AddPreferredDomainController", "__VIEWSTATE", "", "servername", "SCANSERVER", "id", "0", "dns", "dc3.other.local", "netbios", "OTHER"));
            // The edit form carries the record's id in its hidden id field.
            string other = Sql("SELECT DomainControllerID FROM tsysDomainControllers WHERE DomainNetbios='OTHER'");
            Assert.Contains("<input type=\"hidden\" name=\"id\" value=\"" + other + "\"/>", Get(client, Actions + "?action=EditPreferredDomainController&id=" + other + "&Servername=SCANSERVER"));
            Get(client, Actions + "?action=delPrefDomainController&id=" + other);
            // Only the seed controller should remain, so the query yields a single value.
            Assert.Equal("dc1.seed.example.local", Sql("SELECT DomainControllerDns FROM tsysDomainControllers"));
        }

        /// <summary>
        /// Checks that a password is never stored or shown in plain text, that "*****" keeps it
        /// unchanged on edit, and how global credentials, domain priorities and deletes work.
        /// </summary>
        [Fact]
        public void CredentialsAreStoredEncryptedAndNeverShown() {
            var client = SignedIn();
            Assert.Contains("name=\"password\"", Get(client, Credentials + "?action=addcred"));
            Assert.Contains("\"Error\":false", Post(client, Credentials + "?action=addcred", "__VIEWSTATE", "", "name", "Lab SSH", "type", "3", "login", "admin", "password", "s3cret"));
            Assert.Contains("This Credential name already exists!", Post(client, Credentials + "?action=addcred", "__VIEWSTATE", "", "name", "Lab SSH", "type", "3", "login", "admin", "password", "other"));
            // A Windows credential is checked against the accounts (the sign-in stand-in) before it is stored.
            Assert.Contains("Password or username are incorrect...", Post(client, Credentials + "?action=addcred", "__VIEWSTATE", "", "name", "Lab Windows", "type", "1", "login", "RALVORIX\\agent1", "password", "bad"));
            // The reply lists the new credential as JSON, where the single backslash of the login
            // is written as two.
            Assert.Contains("\"Windows\",\"Lab Windows\",\"RALVORIX\\\\agent1\"", Post(client, Credentials + "?action=addcred", "__VIEWSTATE", "", "name", "Lab Windows", "type", "1", "login", "RALVORIX\\agent1", "password", "agent1pass"));
            string id = Sql("SELECT CredID FROM tsysCredentials WHERE Credname='Lab SSH'");
            string stored = Sql("SELECT Password FROM tsysCredentials WHERE CredID=" + id);
            Assert.NotEqual("", stored);
            // The stored value must be non-empty and must not contain the plain text, and a key
            // hash is stored next to it.
            Assert.DoesNotContain("s3cret", stored);
            Assert.NotEqual("", Sql("SELECT KeyHash FROM tsysCredentials WHERE CredID=" + id));

            // The edit form shows ***** for the password; sending ***** back keeps the stored one.
            string edit = Get(client, Credentials + "?action=editcred&id=" + id);
            Assert.Contains("value=\"*****\"", edit);
            // Neither the plain text nor the stored value may appear anywhere in the edit form.
            Assert.DoesNotContain(stored, edit);
            Assert.Contains("\"Error\":false", Post(client, Credentials + "?action=editcred&id=" + id, "__VIEWSTATE", "", "name", "Lab SSH 2", "credtype", "3", "login", "admin2", "password", "*****"));
            // Name and login change, while Password still equals the value read before the edit.
            Assert.Equal("Lab SSH 2|admin2|" + stored, Sql("SELECT Credname, Username, Password FROM tsysCredentials WHERE CredID=" + id));

            // The global SSH credential, then cleared; the priorities of a domain's credentials; a mapping deleted; the credential deleted.
            Assert.Contains("\"Error\":false", Post(client, Credentials + "?action=editglobal&id=SSH", "__VIEWSTATE", "", "login", "globalroot", "password1", "pw"));
            // CredID 9503 is the seed row that holds the global SSH credential.
            Assert.Equal("globalroot", Sql("SELECT Username FROM tsysCredentials WHERE CredID=9503"));
            Get(client, Credentials + "?action=clearsshcred");
            // Both columns come back empty, joined as "|".
            Assert.Equal("|", Sql("SELECT Username, Password FROM tsysCredentials WHERE CredID=9503"));
            Sql("INSERT INTO tsysDomainCredentials (DomainName, CredID, Priority, IsWorkgroup) VALUES ('SEED', " + id + ", 2, 0)");
            // The posted order sets the priorities: the credential sent first gets 1 and the seed
            // credential 9501 gets 2, swapping the priority inserted above.
            Post(client, Credentials + "?action=CredDomainPrior&type=domain&domain=SEED", "a", id, "b", "9501");
            Assert.Equal("9501|2|" + id + "|1", Sql("SELECT CredID, Priority FROM tsysDomainCredentials WHERE DomainName='SEED' ORDER BY CredID").Replace("\n", "|"));
            Get(client, Credentials + "?action=DeleteAssignedCred&CredID=" + id + "&id=SEED&type=dom");
            Get(client, Credentials + "?action=delcred&id=" + id);
            // Deleting the mapping and then the credential leaves the seed's own SEED mapping, so
            // one row remains.
            Assert.Equal("0|1", Sql("SELECT COUNT(*) FROM tsysCredentials WHERE CredID=" + id + "; SELECT COUNT(*) FROM tsysDomainCredentials WHERE DomainName='SEED'").Replace("\n", "|"));

            // The selection list for a new domain offers the seed Windows credential 9501.
            Assert.Contains("<li id=\"9501\" class=\"Windows\"", Get(client, "/Scanning/Credentials/SelectCredential.aspx?mtype=windows&new=1&type=Windows&id=NEWDOM"));
        }

        [Fact]
        public void CredentialsOverviewListsCredentialsAndMappings() {
            // Read-only: the credentials overview lists each credential with its login, type and
            // use, plus the mappings to ranges and to domains with their priority.
            string overview = Get(SignedIn(), "/Scanning/Credentials/Default.aspx");
            Assert.Contains("<td>Seed domain admin</td><td>SEED\\scanadmin</td><td>Windows</td><td>in use</td>", overview);
            Assert.Contains("<td>Global SSH</td>", overview);
            Assert.Contains("<td>IP Range</td><td>10.9.5.1 - 10.9.5.254</td><td>Seed SSH</td><td>1</td>", overview);
            Assert.Contains("<td>Workgroup or Domain</td><td>SEED</td><td>Seed domain admin</td>", overview);
        }

        [Fact]
        public void ScheduleAndOptionsOfATarget() {
            var client = SignedIn();
            string schedule = Get(client, "/Scanning/ScanningMethods/IpRangeSchedule.aspx?type=IPrange&IprangeID=9502");
            // Seed range 9502 is scheduled for Monday at 13:00 and not on Tuesday; asset group
            // 9501 is scheduled for Monday at 12:00.
            Assert.Contains("<tr><td>Monday</td><td>yes</td><td>13:00</td></tr>", schedule);
            Assert.Contains("<tr><td>Tuesday</td><td>no</td>", schedule);
            Assert.Contains("<tr><td>Monday</td><td>yes</td><td>12:00</td></tr>", Get(client, "/Scanning/ScanningMethods/IpRangeSchedule.aspx?type=AssetGroup&AssetGroupScanID=9501"));

            string options = Get(client, "/Scanning/ScanningMethods/ShowOptions.aspx?type=IPrange&IprangeID=9501");
            Assert.Contains("id=\"frmEditIpRangeSchedule\"", options);
            Assert.Contains("Ping Timeout: 2000 seconds", options);
            Assert.Contains("SSH Port: 22", options);
            Assert.Contains("Use DNS Name", Get(client, "/Scanning/ScanningMethods/ShowOptions.aspx?type=AssetGroup&AssetGroupScanID=9501"));
            // An OU and a site are inserted straight into the tables so the active scanning
            // options have something to list.
            Sql("INSERT INTO tsysASOU (OU, Servername) VALUES ('ou=sales,dc=seed,dc=example,dc=local', 'SCANSERVER'); INSERT INTO tsysASSites (Servername, Sitename, NetbiosName) VALUES ('SCANSERVER', 'Head office', 'SEED')");
            // The Domain value is the DNS name and NetBIOS name separated by "|||", URL-encoded as
            // %7C.
            string active = Get(client, "/Scanning/ScanningMethods/ShowOptions.aspx?type=ActiveScanning&Domain=seed.example.local%7C%7C%7CSEED&Servername=SCANSERVER");
            Assert.Contains("ou=sales,dc=seed,dc=example,dc=local", active);
            Assert.Contains("Head office", active);
        }

        [Fact]
        public void CustomScanningFilesAndRegistryKeys() {
            var client = SignedIn();
            const string custom = "/Scanning/CustomScanning/CustomScanningActions.aspx";
            string page = Get(client, "/Scanning/CustomScanning/Default.aspx");
            Assert.Contains("%\\system32\\seedagent.exe", page);
            Assert.Contains("HKEY_LOCAL_MACHINE\\SOFTWARE\\Seed", page);
            Assert.Contains("<td>Seed source</td><td>1000</td>", page);

            Assert.Contains("name=\"txtfilename\"", Get(client, custom + "?action=frmaddTsysfiles"));
            Assert.Contains("\"Error\":false", Post(client, custom + "?action=frmaddTsysfiles", "__VIEWSTATE", "", "txtfilename", "%programfiles%\\Test\\test.exe", "fEnabled", "on"));
            // A name of only a space counts as empty and gets the required-field message.
            Assert.Contains("* This field is required", Post(client, custom + "?action=frmaddTsysfiles", "__VIEWSTATE", "", "txtfilename", " "));
            Assert.Contains("name=\"txtRegpath\"", Get(client, custom + "?action=frmaddTsysregistry"));
            Assert.Contains("\"Error\":false", Post(client, custom + "?action=frmaddTsysregistry", "__VIEWSTATE", "", "Rrootkey", "HKEY_CURRENT_USER", "txtRegpath", "Software\\Test", "txtRegvalue", "Version", "REnabled", "on"));
            Assert.Equal("1|HKEY_CURRENT_USER|Version", Sql("SELECT Enabled FROM tsysFiles WHERE Searchfile='%programfiles%\\Test\\test.exe'; SELECT Rootkey, Regvalue FROM tsysRegistry WHERE Regpath='Software\\Test'").Replace("\n", "|"));
            // 9502 is a seed file entry; the registry entry added above has no known id, so it is
            // looked up by path before the delete.
            Get(client, custom + "?action=delTsysfiles&id=9502");
            Get(client, custom + "?action=delTsysregistry&id=" + Sql("SELECT RegID FROM tsysRegistry WHERE Regpath='Software\\Test'"));
            Assert.Equal("0|0", Sql("SELECT COUNT(*) FROM tsysFiles WHERE FileID=9502; SELECT COUNT(*) FROM tsysRegistry WHERE Regpath='Software\\Test'").Replace("\n", "|"));
        }

        [Fact]
        public void ServerLogAndProxyPasswordCheck() {
            var client = SignedIn();
            string log = Get(client, "/Scanning/ScanningMethods/ServerLog.aspx?Server=SCANSERVER");
            Assert.Contains("<td>Error</td><td>Seed: could not reach 10.9.5.77</td>", log);
            // The error row comes before the service start row in the page.
            Assert.True(log.IndexOf("could not reach") < log.IndexOf("scanning service started"));

            const string options = "/Scanning/ScanningMethods/ServerOptionsActions.aspx?action=testproxypasshash&server=";
            // With no proxy password stored, the check answers Emsg "1".
            Assert.Contains("\"Emsg\":\"1\"", Get(client, options + "SCANSERVER"));
            // A proxy password stored with another encryption key must be entered again.
            Sql("UPDATE tsysASServers SET enableProxy = 1, proxyPassword = 'x', ProxyPasswordKeyHash = '1' WHERE Servername = 'SCANSERVER'");
            // A key hash that does not match the current key makes the check answer Emsg "0"; the
            // next line puts the row back.
            Assert.Contains("\"Emsg\":\"0\"", Get(client, options + "SCANSERVER"));
            Sql("UPDATE tsysASServers SET enableProxy = 0, proxyPassword = NULL, ProxyPasswordKeyHash = NULL WHERE Servername = 'SCANSERVER'");
            // An unknown server has no row to read, and the reply carries the text of that
            // exception.
            Assert.Contains("There is no row at position 0.", Get(client, options + "NOSUCH"));
        }
    }
}

