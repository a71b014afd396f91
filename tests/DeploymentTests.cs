/*
 * Checks the deployment pages, the database replication pages and the database server page over
 * HTTP as the admin, comparing rendered HTML, JSON replies and database rows. SignedIn opens one
 * session per test. Get insists on status 200, while Post returns the body without checking the
 * status, so error replies can be asserted. Several tests change package share or remote database
 * rows through the fixture's Sql helper, then read the pages again to see the effect.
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
    /// Deployment schedules and package shares, database replication and the database server page,
    /// as the built-in admin (an agent with every permission) under the refusing licence (free version).
    /// </summary>
    [Collection("site")]
    public class DeploymentTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public DeploymentTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Sign-in is checked only by the 302 Found status of the login, not by where it redirects.
        /// </summary>
        HttpClient SignedIn() {
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            Assert.Equal(HttpStatusCode.Found, client.GetAsync("/login.aspx?admin=1").Result.StatusCode);
            return client;
        }

        /// <summary>
        /// Fails the test on any status other than 200 before reading the body.
        /// </summary>
        static string Get(HttpClient client, string url) {
            var response = client.GetAsync(url).Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// The dictionary becomes an urlencoded form; the status is not checked, so JSON error
        /// replies can be asserted.
        /// </summary>
        static string Post(HttpClient client, string url, Dictionary<string, string> form) {
            return client.PostAsync(url, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void DeploymentSchedulesListsSchedulesAndServersBelowTheFreeVersionNotice() {
            string html = Get(SignedIn(), "/deployment/DeploymentSchedules.aspx");
            // The refusing licence is the free edition: the page executes incfreeware.aspx, then the two lists.
            Assert.Contains("This feature is not included in your license: <b>Free version", html);
            // Checks order: the notice's marker must come before the schedules table.
            Assert.True(html.IndexOf("freewarenotice") < html.IndexOf("<table id=\"schedules\""));
            Assert.Contains("<tr><td>Nightly 7-Zip</td><td>Install 7-Zip</td>", html);
            Assert.Contains("<tr><td>Weekly Chrome</td><td>Update Chrome</td>", html);
            Assert.Contains("<tr><td>SCANSERVER</td><td>6.0.0.0</td>", html);
        }

        [Fact]
        public void PackageSharesAreSavedPerLocation() {
            var client = SignedIn();
            string html = Get(client, "/deployment/PackageShares.aspx");
            // The default share input is empty in the seed, while location 9302 already has a
            // share.
            Assert.Contains("name=\"share\" style=\"width: 300px\" value=\"\"", html);
            Assert.Contains("<td>Server room</td><td><input type=\"text\" name=\"share_9302\" style=\"width: 300px\" value=\"\\\\fileserver\\packages$\"", html);

            // The default share is needed: an empty one gives the code's message and saves nothing.
            Assert.Contains("\"Error\":true,\"Emsg\":\"Please fill in the default package share.\"",
                Post(client, "/deployment/PackageShares.aspx", new Dictionary<string, string> { { "action", "savepackageshares" }, { "share", " " } }));
            // The default row, location 0, still reads as empty after the refused save.
            Assert.Equal("", Sql("SELECT Share FROM tsysPackageShares WHERE LocationID = 0"));

            // Saves the default share with credentials and per-location shares. 9301 gets a share
            // and 9302 is sent empty; afterwards only rows 0 and 9301 exist, so an empty
            // per-location share removes that location's row. Only the default row carries the
            // username.
            Assert.StartsWith("{\"Error\":false", Post(client, "/deployment/PackageShares.aspx", new Dictionary<string, string> {
                { "action", "savepackageshares" }, { "share", "\\\\srv\\deploy$" }, { "username", "RALVORIX\\deployer" }, { "password", "secret" },
                { "bylocation", "on" }, { "share_9301", "\\\\office\\pk" }, { "share_9302", "" } }));
            Assert.Equal("0|\\\\srv\\deploy$|RALVORIX\\deployer\n9301|\\\\office\\pk|", Sql("SELECT LocationID, Share, Username FROM tsysPackageShares ORDER BY LocationID"));
            // The password is not stored as the posted text.
            Assert.NotEqual("secret", Sql("SELECT Password FROM tsysPackageShares WHERE LocationID = 0"));

            html = Get(client, "/deployment/PackageShares.aspx");
            Assert.Contains("value=\"\\\\srv\\deploy$\"", html);
            // The stored password is not echoed: the field shows ***** and clears on focus.
            Assert.Contains("onfocus=\"this.value='';\" value=\"*****\"", html);
            Assert.Contains("name=\"bylocation\" checked=\"checked\"", html);
            // No hash error is shown while the stored key hash matches.
            Assert.DoesNotContain("class=\"hasherror\"", html);
            // A password encrypted with another key can no longer be read: the page says so.
            Sql("UPDATE tsysPackageShares SET KeyHash = 1 WHERE LocationID = 0");
            Assert.Contains("class=\"hasherror\"", Get(client, "/deployment/PackageShares.aspx"));
        }

        [Fact]
        public void AssetPagesDeployOnlyOnceTheDefaultShareIsFilledIn() {
            // asset.master prints CF.DeploymentActions.IsShareFilledIn into its deploy script and
            // otherwise links to the package share page by its lower-case path.
            var client = SignedIn();
            // Starts with no default share, so the asset page takes its not-filled-in branch.
            Sql("DELETE FROM tsysPackageShares WHERE LocationID = 0");
            string html = Get(client, "/asset.aspx?AssetID=9110");
            Assert.Contains("if (\"False\".toLowerCase() == \"true\")", html);
            Assert.Contains("<a href='/deployment/packageshares.aspx'>", html);
            // The lower-case link path must serve the same package share page.
            Assert.Contains("id=\"locationshares\"", Get(client, "/deployment/packageshares.aspx"));
            Sql("INSERT INTO tsysPackageShares (LocationID, Share) VALUES (0, 'srv-deploy')");
            Assert.Contains("if (\"True\".toLowerCase() == \"true\")", Get(client, "/asset.aspx?AssetID=9110"));
            // Removes the inserted default share again, which leaves no default share row.
            Sql("DELETE FROM tsysPackageShares WHERE LocationID = 0");
        }

        [Fact]
        public void RemoteDatabasesAreListedAddedAndEdited() {
            var client = SignedIn();
            string html = Get(client, "/configuration/DatabaseReplication/Default.aspx");
            // Seeded remote database 9600 is listed with its port, description and schedule;
            // schedule 9601 links to its own page.
            Assert.Contains("<tr><td>dbcopy.local</td><td>1433</td>", html);
            Assert.Contains("<td>Branch copy</td><td>Every night</td>", html);
            Assert.Contains("<a href=\"ShowSchedule.aspx?id=9601\">Sunday noon</a>", html);

            // The edit form is prefilled from row 9600 and preselects its schedule.
            html = Get(client, "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx?action=editRemoteDatabase&id=9600");
            Assert.Contains("name=\"IPDNS\" class=\"required stylish\" style=\"width: 200px\"  value=\"dbcopy.local\"", html);
            Assert.Contains("<option selected=\"selected\" value=\"9600\">Every night</option>", html);
            Assert.Contains("<option value=\"9601\">Sunday noon</option>", Get(client, "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx?action=addRemoteDatabase"));

            // Posted first with an empty address, which is refused; the same form with an address
            // then adds a second database.
            var form = new Dictionary<string, string> { { "IPDNS", "" }, { "port", "1434" }, { "password", "pw" }, { "description", "Second" }, { "schedule", "9601" }, { "enabled", "true" } };
            Assert.Contains("\"Error\":true,\"Emsg\":\"Please enter the IP or DNS address of the remote database.\"",
                Post(client, "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx?action=addRemoteDatabase", form));
            form["IPDNS"] = "10.0.0.5";
            Assert.StartsWith("{\"Error\":false", Post(client, "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx?action=addRemoteDatabase", form));
            // The edit posts ***** as password and has no enabled field. The expected rows show
            // the edited database with Enabled 0 and no password, and the added one with Enabled 1
            // and a password.
            form = new Dictionary<string, string> { { "IPDNS", "dbcopy2.local" }, { "port", "1500" }, { "password", "*****" }, { "description", "Edited" }, { "schedule", "9601" } };
            Assert.StartsWith("{\"Error\":false", Post(client, "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx?action=editRemoteDatabase&id=9600", form));
            Assert.Equal("10.0.0.5|1434|Second|9601|1|1\ndbcopy2.local|1500|Edited|9601|0|0",
                Sql("SELECT IPDNS, Port, Description, ScheduleID, Enabled, Password IS NOT NULL FROM tsysRemoteDatabases ORDER BY IPDNS"));

            // The added database now shows in the list.
            html = Get(client, "/configuration/DatabaseReplication/Default.aspx");
            Assert.Contains("<tr><td>10.0.0.5</td><td>1434</td>", html);
            // The schedule page's form posts back to the same schedule id.
            Assert.Contains("<form method=\"post\" action=\"ShowSchedule.aspx?id=9600\" id=\"frmEditIpRangeSchedule\">",
                Get(client, "/configuration/DatabaseReplication/ShowSchedule.aspx?id=9600"));
        }

        [Fact]
        public void DatabaseServerPageShowsTheCompactDatabase() {
            var client = SignedIn();
            string html = Get(client, "/Configuration/DatabaseServer/Default.aspx");
            // The page reports the compact edition and the database file's name.
            Assert.Contains("<strong>compact edition</strong>", html);
            Assert.Contains("ralvorix.sdf</td>", html);
            // Schema version and asset count are read from the database; \s* lets any whitespace
            // separate the label cell from the value cell.
            Assert.Matches("<b>Schema Version:</b></td>\\s*<td>" + Sql("SELECT schemaversion FROM tsysconfig") + "</td>", html);
            Assert.Matches("<b>Assets:</b></td>\\s*<td>" + Sql("SELECT COUNT(AssetID) FROM tblAssets") + "</td>", html);
            Assert.Contains("/ 4090 MB", html);
            Assert.Contains("<a id=\"databaserefresh\"", html);
            // SQL Compact has no log: the page offers no shrinking, and the call says so.
            Assert.DoesNotContain("id=\"ShrinkLog\"", html);
            // refreshdb answers with a plain-text OK.
            Assert.StartsWith("OK", Get(client, "/Configuration/DatabaseOptions/Options.aspx?action=refreshdb"));
            // A direct ShrinkLog post is refused with a plain-text reply.
            Assert.StartsWith("The database log can only be shrunk on SQL Server.",
                Post(client, "/Configuration/DatabaseOptions/Options.aspx?action=ShrinkLog", new Dictionary<string, string> { { "ShrinkLog", "true" } }));
        }
    }
}
