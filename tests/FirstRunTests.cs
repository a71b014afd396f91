/*
 * Runs the site's first-run wizard, its upgrade and status pages and its schema-version redirect
 * over HTTP, then checks the answers and the database rows they leave. Every request goes through
 * a client from NewClient, which keeps cookies per client and does not follow redirects, so a test
 * can assert where a redirect points through Location. The first-run test sets the Firstrun flag
 * on the shared database and puts it back in its finally block. The schema test copies that
 * database, lowers the copy's schema version and runs a second site on it through start.sh, which
 * it stops in its finally block.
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

    /// <summary>The first run and upgrade pages and the schema check of the start.</summary>
    [Collection("site")]
    public class FirstRunTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public FirstRunTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Redirects are off, so a 302 comes back as it is. Each client has its own cookie
        /// container, so a session made by one client is never seen by another.
        /// </summary>
        static HttpClient NewClient(string address) {
            return new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(address), Timeout = TimeSpan.FromSeconds(120) };
        }

        /// <summary>
        /// An absent Location header becomes an empty string. An assert on a response that is not a
        /// redirect then fails on the value instead of throwing.
        /// </summary>
        static string Location(HttpResponseMessage response) {
            return response.Headers.Location == null ? "" : response.Headers.Location.ToString();
        }

        /// <summary>A session signed in as the built-in admin (tsysconfig.adminlogin = 1).</summary>
        HttpClient SignedIn() {
            // Neither response is checked here. If the admin sign-in does not take, the first page
            // that needs it fails its assert.
            var client = NewClient(site.Address);
            client.GetAsync("/login.aspx").Wait();
            client.GetAsync("/login.aspx?admin=1").Wait();
            return client;
        }

        [Fact]
        public void FirstRunGoesThroughTheWizardSavesTheScanTargetsAndClearsTheFlag() {
            // Deleting any range with the wizard's start address leaves the later SELECT only the
            // row that this run's post saves.
            Sql(Database, "UPDATE tsysconfig SET Firstrun = 1; DELETE FROM tsysIPScanRanges WHERE Ipstart = '10.9.8.1'");
            try {
                var client = NewClient(site.Address);
                // With the flag set, login.aspx signs the session in as admin by itself.
                client.GetAsync("/login.aspx").Wait();
                Assert.Equal("/Wizard.aspx", Location(client.GetAsync("/firstrun.aspx").Result));
                string wizard = client.GetAsync("/Wizard.aspx").Result.Content.ReadAsStringAsync().Result;
                Assert.Contains("name=\"IPstart\"", wizard);
                var form = new FormUrlEncodedContent(new Dictionary<string, string> {
                    { "ScanIP", "on" }, { "IPstart", "10.9.8.1" }, { "IPend", "10.9.8.20" }, { "dateformat", "yyyy-MM-dd" } });
                // A successful post redirects to the scan page. The two database checks after it
                // read what the post stored: the range end and the cleared flag.
                Assert.Equal("/firstrunscan.aspx", Location(client.PostAsync("/firstrun.aspx", form).Result));
                Assert.Equal("10.9.8.20", Sql(Database, "SELECT Ipend FROM tsysIPScanRanges WHERE Ipstart = '10.9.8.1'"));
                Assert.Equal("0", Sql(Database, "SELECT Firstrun FROM tsysconfig"));
                Assert.Contains("id=\"scancompl\"", client.GetAsync("/firstrunscan.aspx").Result.Content.ReadAsStringAsync().Result);
                // The first run is done: firstrun.aspx sends on to the main page.
                Assert.Equal("/Default.aspx", Location(client.GetAsync("/firstrun.aspx").Result));
            } finally {
                // Puts the flag back for the other tests and clears the date format that the
                // wizard's post stored for the admin user.
                Sql(Database, "UPDATE tsysconfig SET Firstrun = 0; UPDATE tsysWebUsers SET DateFormat = NULL WHERE Username = 'admin\\admin'");
            }
        }

        [Fact]
        public void UpgradeAndStatusPagesAnswer() {
            var client = SignedIn();
            // The s parameter is a JSON list of scan servers and their versions, escaped for the
            // query. SCAN2 is already at the new version and SCANSERVER is not, and the page is
            // expected to list SCAN2 and show a nok.png mark.
            string upgrade = client.GetAsync("/Upgrade.aspx?action=upgrade&w=6.0.0.0&nw=6.0.1.0&ns=6.0.1.0&s=" +
                Uri.EscapeDataString("[{\"ServerName\":\"SCANSERVER\",\"Version\":\"6.0.0.0\"},{\"ServerName\":\"SCAN2\",\"Version\":\"6.0.1.0\"}]")).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("<td>SCAN2</td>", upgrade);
            Assert.Contains("images/nok.png", upgrade);
            Assert.Equal("OK", client.GetAsync("/Compilecheck.aspx").Result.Content.ReadAsStringAsync().Result.Trim());
            Assert.Equal(HttpStatusCode.OK, client.GetAsync("/BrowserUpgrade.aspx").Result.StatusCode);
            Assert.Contains("action=hdfirstrun", client.GetAsync("/helpdesk/HDFirstrun.aspx").Result.Content.ReadAsStringAsync().Result);
            Assert.Equal("True", client.GetAsync("/UpgradeInProgress.aspx?action=checkReady").Result.Content.ReadAsStringAsync().Result);
            // A client that never signed in gets the refusal text. The signed-in client sees
            // script 62 of 62.
            Assert.Equal("Permission denied", NewClient(site.Address).GetAsync("/UpgradeInProgress.aspx?action=schema").Result.Content.ReadAsStringAsync().Result);
            Assert.Contains("Processing script <span id=\"currentSchema\">62</span> of 62", client.GetAsync("/UpgradeInProgress.aspx?action=schema").Result.Content.ReadAsStringAsync().Result);
        }

        /// <summary>A second site on a database of an older schema version sends requests to UpgradeInProgress.aspx.</summary>
        [Fact]
        public void AnOldSchemaVersionSendsRequestsToUpgradeInProgress() {
            // A free port of its own (its FastCGI port is 1000 above it).
            var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            // Port 0 makes the system pick a free port. The listener stops again before the site
            // starts, so start.sh can bind that port.
            listener.Start();
            string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();
            string run = Path.Combine(SiteFixture.Root, "run-tests", "upgrade");
            Directory.CreateDirectory(Path.Combine(run, "SQLDATA"));
            // The copy overwrites one left by an earlier run. Only the copy's schema version drops
            // to 61, one below the 62 scripts the shared site reports.
            File.Copy(Database, Path.Combine(run, "SQLDATA", "ralvorix.sdf"), true);
            Sql(Path.Combine(run, "SQLDATA", "ralvorix.sdf"), "UPDATE tsysconfig SET schemaversion = 61");
            Start(port, run, "");
            try {
                var client = NewClient("http://127.0.0.1:" + port);
                HttpResponseMessage response = null;
                // The first request compiles and starts the application (nginx answers 502 until then).
                for (int i = 0; i < 60 && (response == null || response.StatusCode == HttpStatusCode.BadGateway); i++) {
                    // A connection that fails while the site starts throws, and the catch leaves
                    // response as it was, so the loop tries again.
                    try { response = client.GetAsync("/login.aspx").Result; } catch { }
                    if (response == null || response.StatusCode == HttpStatusCode.BadGateway) System.Threading.Thread.Sleep(1000);
                }
                Assert.Equal("/UpgradeInProgress.aspx?action=schema", Location(response));
                // On the old schema, checkReady answers with an empty body, where the shared site
                // answers True.
                Assert.Equal("", client.GetAsync("/UpgradeInProgress.aspx?action=checkReady").Result.Content.ReadAsStringAsync().Result);
                // The shared site's database is current: it lets the same request through.
                Assert.Equal(HttpStatusCode.OK, NewClient(site.Address).GetAsync("/login.aspx").Result.StatusCode);
            } finally {
                Start(port, run, "stop");
            }
        }

        static void Start(string port, string run, string arg) {
            // start.sh gets the argument on its command line and the port and run directory as
            // PORT and RUN_DIR. The output is read to the end before WaitForExit, so a full output
            // pipe cannot hold the script up.
            var info = new ProcessStartInfo("bash", Path.Combine(SiteFixture.Root, "start.sh") + " " + arg) { UseShellExecute = false, RedirectStandardOutput = true };
            info.EnvironmentVariables["PORT"] = port;
            info.EnvironmentVariables["RUN_DIR"] = run;
            var p = Process.Start(info);
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
        }
    }
}
