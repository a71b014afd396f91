/*
 * Checks the signed-in main page, its master's script and style pages, and the licence's
 * asset-limit notice over HTTP. Each client has its own cookies and does not follow redirects, so
 * login and anonymous redirects can be asserted through Target. One fact inserts 101 assets
 * directly with SQL and removes them afterwards, so the shared site keeps its asset count.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;
using static Tests.SiteFixture;

namespace Tests {

    /// <summary>
    /// The main page: ~/Default.aspx inside ~/main.master (ASP.main_master → HelpdeskMaster →
    /// GARTATRO.WS.MainMaster.Init), with the master's script and style sheet, and the licence's
    /// over-asset-limit notice. Each test signs in on a client of its own through the code's admin
    /// login (tsysconfig.adminlogin = 1).
    /// </summary>
    [Collection("site")]
    public class MainPageTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public MainPageTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// The cookie container keeps the session from the admin login for the caller's later
        /// requests. The redirect target proves the sign-in succeeded.
        /// </summary>
        HttpClient SignedIn() {
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            var signin = client.GetAsync("/login.aspx?admin=1").Result;
            Assert.Equal("/Default.aspx", Target(signin));
            return client;
        }

        static string Target(HttpResponseMessage redirect) {
            // Location may be absolute or relative. An absolute one is cut to its path, and a
            // relative one is taken as written, so either form compares with "/Default.aspx".
            return redirect.Headers.Location.IsAbsoluteUri ? redirect.Headers.Location.AbsolutePath : redirect.Headers.Location.OriginalString;
        }

        [Fact]
        public void SignedInUserReachesTheMainPageInsideMainMaster() {
            // This client never signs in, so the main page must send it to the login page.
            var anonymous = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri(site.Address) };
            Assert.Equal("/login.aspx", Target(anonymous.GetAsync("/Default.aspx").Result));

            var client = SignedIn();
            var page = client.GetAsync("/Default.aspx").Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Contains("js/main.master.js.aspx?canconfigure=1&agent=1&uid=1", html);
            Assert.Contains("css/main.master.css.aspx?webversion=", html);
            Assert.Contains("MainContent_mainWidgets", html);
            // The site's own assets stay within the limit, so the notice must be absent here.
            Assert.DoesNotContain("License maximum Assets exceeded", html);

            // The query repeats the page's script link with the remaining parameters set, and the
            // webversion is fixed.
            var script = client.GetAsync("/js/main.master.js.aspx?canconfigure=1&agent=1&uid=1&lang=1&servers=1&langupdate=0&webversion=6.0.0.0").Result;
            Assert.Equal(HttpStatusCode.OK, script.StatusCode);
            Assert.Equal("text/javascript", script.Content.Headers.ContentType.MediaType);
            var css = client.GetAsync("/css/main.master.css.aspx?webversion=6.0.0.0").Result;
            Assert.Equal(HttpStatusCode.OK, css.StatusCode);
            Assert.Equal("text/css", css.Content.Headers.ContentType.MediaType);
            // The master's script pages carry their translated texts.
            Assert.Contains("timeOnlyTitle: 'Choose Time'", client.GetAsync("/js/jquery-ui-timepicker-addon.js.aspx").Result.Content.ReadAsStringAsync().Result);
            Assert.Contains("\"January\", \"February\"", client.GetAsync("/js/jquery.ui.datepicker-variable.js.aspx").Result.Content.ReadAsStringAsync().Result);
            Assert.Contains("email: \"Please enter a valid email address.\"", client.GetAsync("/js/jquery.validate_1-11-1.js.aspx").Result.Content.ReadAsStringAsync().Result);
            Assert.Contains("noneResultsText: 'No results match'", client.GetAsync("/js/bootstrap-select.js.aspx").Result.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void MoreThan100AssetsShowTheLicenceNotice() {
            // The recursive query yields i = 1 through 101: it starts at 1 and adds one while i <
            // 101, giving 101 rows named MAINPAGETEST1 to MAINPAGETEST101. One more than the 100
            // allowed is enough to exceed the limit. The shared Domain marks the rows for cleanup.
            Sql("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 101) INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain) SELECT 'MAINPAGETEST' || i, 'MAINPAGETEST' || i, -1, 'MAINPAGETEST' FROM n;");
            try {
                string html = SignedIn().GetAsync("/Default.aspx").Result.Content.ReadAsStringAsync().Result;
                Assert.Contains("This License of ralvorix is limited to 100 assets.", html);
                Assert.Contains("License maximum Assets exceeded", html);
            } finally {
                // The rows are removed by their Domain even when an assertion fails, so other
                // tests on the shared site see the original assets.
                Sql("DELETE FROM tblAssets WHERE Domain = 'MAINPAGETEST';");
            }
        }
    }
}
