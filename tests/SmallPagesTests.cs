/*
 * Tests the small global pages over HTTP, each test with a client and cookie jar of its own, so
 * sessions never mix. SignedIn opens a session through login.aspx?admin=1 and asserts the redirect
 * to /Default.aspx, so a failing admin sign-in stops the test at that point and not at a later
 * page. Anonymous requests to protected pages are expected to redirect to /login.aspx. Tests that
 * change rows through SiteFixture.Sql undo the changes in a finally block, whether or not their
 * assertions pass.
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
    /// The small global pages: ~/incstandard.aspx, ~/freeware.aspx with
    /// ~/incfreeware.aspx, ~/InvalidCertificate.aspx, ~/WebrolesChanges.aspx and the user's own
    /// settings ~/UserSettings.aspx (GARTATRO.WS.Usersettings). ~/404.aspx is in GlobalPagesTests.
    /// Each test has a client (and session) of its own.
    /// </summary>
    [Collection("site")]
    public class SmallPagesTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public SmallPagesTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Redirects are not followed, so Target can read where a 302 points.
        /// </summary>
        HttpClient NewClient() {
            return new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
        }

        /// <summary>A session signed in as the built-in admin (tsysconfig.adminlogin = 1).</summary>
        HttpClient SignedIn() {
            var client = NewClient();
            Assert.Equal("/Default.aspx", Target(client.GetAsync("/login.aspx?admin=1").Result));
            return client;
        }

        /// <summary>
        /// Unlike SignInTests.Target, an absolute Location yields only its path, so a query string
        /// such as a return address is dropped and comparisons against /login.aspx still match.
        /// </summary>
        static string Target(HttpResponseMessage response) {
            if (response.Headers.Location == null) return "";
            return response.Headers.Location.IsAbsoluteUri ? response.Headers.Location.AbsolutePath : response.Headers.Location.OriginalString;
        }

        static string Text(HttpResponseMessage response) { return response.Content.ReadAsStringAsync().Result; }

        /// <summary>
        /// Posts a form the way the WebForms pages receive one, with an empty __VIEWSTATE first.
        /// The fields come as alternating names and values, so their count must be even, or
        /// fields[i + 1] runs past the end.
        /// </summary>
        static HttpResponseMessage Post(HttpClient client, string url, params string[] fields) {
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("__VIEWSTATE", "") };
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync(url, new FormUrlEncodedContent(form)).Result;
        }

        [Fact]
        public void IncstandardShowsTheEditionNotice() {
            var response = SignedIn().GetAsync("/incstandard.aspx").Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            string html = Text(response);
            Assert.Contains("<img src=\"/images/premium.png\"", html);
            Assert.Contains("Standard license", html);
        }

        [Fact]
        public void FreewareShowsTheLicenceNoticeOfTheRefusedLicence() {
            // An anonymous request is sent to login before the page runs.
            Assert.Equal("/login.aspx", Target(NewClient().GetAsync("/freeware.aspx").Result));

            var response = SignedIn().GetAsync("/freeware.aspx").Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            string html = Text(response);
            Assert.Contains("License required", html);
            // incfreeware.aspx, executed in place, names the edition the refused licence leaves.
            Assert.Contains("This feature is not included in your license: <b>Free version - up to 100 assets</b>", html);
        }

        [Fact]
        public void InvalidCertificateEndsTheSession() {
            var client = SignedIn();
            Assert.Equal(HttpStatusCode.OK, client.GetAsync("/UserSettings.aspx").Result.StatusCode);
            // After this answer, the same cookies no longer open UserSettings, which shows the
            // session itself was ended.
            var response = client.GetAsync("/invalidcertificate.aspx?main").Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("Invalid Certificate!", Text(response));
            Assert.Equal("/login.aspx", Target(client.GetAsync("/UserSettings.aspx").Result));
        }

        [Fact]
        public void WebrolesChangesClearsShowrolechanges() {
            Assert.Equal("/login.aspx", Target(NewClient().GetAsync("/WebrolesChanges.aspx").Result));

            // The flag is set first so the page has something to clear. Reading 0 afterwards shows
            // the page cleared it, and the finally block writes 0 as well, so a failure leaves no
            // flag set.
            Sql("UPDATE tsysconfig SET showrolechanges = 1");
            try {
                var response = SignedIn().GetAsync("/WebrolesChanges.aspx").Result;
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("You'll notice we've made some changes to website permissions.", Text(response));
                Assert.Equal("0", Sql("SELECT showrolechanges FROM tsysconfig"));
            } finally {
                Sql("UPDATE tsysconfig SET showrolechanges = 0");
            }
        }

        [Fact]
        public void UserSettingsSavesDateFormatLanguageAndTheOtherSettings() {
            Assert.Equal("/login.aspx", Target(NewClient().GetAsync("/UserSettings.aspx").Result));

            var client = SignedIn();
            string page = Text(client.GetAsync("/UserSettings.aspx").Result);
            // The date-format dropdown and the language list show the form rendered before
            // anything is posted.
            Assert.Contains("<select name=\"dateformat\">", page);
            Assert.Contains(">Nederlands</option>", page);
            try {
                // Values are option codes: dateformat 3 renders as yyyy-MM-dd and language 24 as
                // Nederlands. The settings are stored in two tables: tsysWebUsers holds the date
                // format and sort order, and htblusers holds the language, first day of the week
                // and ticket sort.
                var saved = Post(client, "/UserSettings.aspx", "dateformat", "3", "language", "24", "firstdayoftheweek", "1", "sortascending", "1", "ticketssort", "21");
                Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
                string html = Text(saved);
                Assert.Contains("<option value=\"3\" selected=\"selected\">yyyy-MM-dd</option>", html);
                Assert.Contains("<option value=\"24\" selected=\"selected\">Nederlands</option>", html);
                // The C# literal doubles the backslash, so SQLite receives the single-backslash
                // name admin\admin.
                Assert.Equal("yyyy-MM-dd|1", Sql("SELECT DateFormat || '|' || sortascending FROM tsysWebUsers WHERE Username = 'admin\\admin'"));
                Assert.Equal("24|1|21", Sql("SELECT language || '|' || firstdayofweek || '|' || ticketssort FROM htblusers WHERE userid = 1"));

                // A second post with other codes shows that code 2 maps to MM/dd/yyyy and that
                // sortascending can return to 0.
                Post(client, "/UserSettings.aspx", "dateformat", "2", "language", "1", "firstdayoftheweek", "0", "sortascending", "0", "ticketssort", "11");
                Assert.Equal("MM/dd/yyyy|0", Sql("SELECT DateFormat || '|' || sortascending FROM tsysWebUsers WHERE Username = 'admin\\admin'"));

                // With action=agentmails the agent's mail options are saved. A ticked checkbox is
                // sent as on and an unticked one is absent, so emailonstatechange, missing from
                // this form, reads back as 0.
                var mails = Post(client, "/UserSettings.aspx", "action", "agentmails", "emailonassigned", "on", "shortcuts", "on", "NoMailAsUser", "on");
                Assert.Contains("<input type=\"checkbox\" name=\"emailonassigned\" checked=\"checked\" />", Text(mails));
                Assert.Equal("1|0|1", Sql("SELECT emailonassigned || '|' || emailonstatechange || '|' || shortcuts FROM htblagentconfig WHERE agentid = 1"));

                // Code 9 matches no date format, and the page answers 500 with "dateformat not
                // found".
                var wrong = Post(client, "/UserSettings.aspx", "dateformat", "9", "language", "1", "firstdayoftheweek", "0", "sortascending", "0");
                Assert.Equal(HttpStatusCode.InternalServerError, wrong.StatusCode);
                Assert.Contains("dateformat not found", Text(wrong));
            } finally {
                // Three statements in one sqlite3 call write back every column the posts above
                // touched, including NoMailAsUser from the agentmails post.
                Sql("UPDATE tsysWebUsers SET DateFormat = NULL, sortascending = 0 WHERE Username = 'admin\\admin'; UPDATE htblusers SET language = 1, firstdayofweek = NULL, ticketssort = 11, NoMailAsUser = 0 WHERE userid = 1; UPDATE htblagentconfig SET emailonassigned = 0, shortcuts = 1 WHERE agentid = 1;");
            }
        }
    }
}
