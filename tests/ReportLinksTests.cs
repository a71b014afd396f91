using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests {

    /// <summary>
    /// Issue 28: the report links that widgets, asset pages and the search write (report.aspx?det=NAMED QUERY&amp;@param=...),
    /// followed as a browser does: the report page, then the address of its rows (its table's data-url, reportjson.aspx),
    /// whose named query the seed's tsysDBObjects holds.
    /// </summary>
    [Collection("site")]
    public class ReportLinksTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public ReportLinksTests(SiteFixture site) { this.site = site; }

        HttpClient SignedIn() {
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            client.GetAsync("/login.aspx?admin=1").Wait();
            return client;
        }

        static string Get(HttpClient client, string path) {
            var response = client.GetAsync(path).Result;
            string text = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, path + ": " + text);
            return text;
        }

        /// <summary>The report links to det in a page's HTML (page: its address, against which they are resolved).</summary>
        static string[] Links(string page, string html, string det) {
            return Regex.Matches(html, "href=\"?([^\" >]*report\\.aspx\\?det=" + det + "&[^\" >]*)", RegexOptions.IgnoreCase)
                .Cast<Match>().Select(m => new Uri(new Uri("http://x" + page), HttpUtility.HtmlDecode(m.Groups[1].Value)).PathAndQuery).ToArray();
        }

        /// <summary>Follows a report link: the report page, then its rows; returns the rows' JSON.</summary>
        static string Rows(HttpClient client, string link) {
            string report = Get(client, link);
            string url = HttpUtility.HtmlDecode(Regex.Match(report, "data-url=\"([^\"]*)\"").Groups[1].Value);
            string rows = Get(client, url);
            Assert.True(rows.StartsWith("{\"Error\":false"), link + ": " + rows);
            return rows;
        }

        // == widgets ==

        // == users and OUs ==

        // == software ==

        /// <summary>
        /// The software tab of a Windows asset (~/softcomp.aspx: web50findsoftware by SoftID), of a Mac asset
        /// (~/softmac.aspx: Web50FindsoftwareFullMac and ...MacVersion by name and version), the search's software hits
        /// (goto.aspx?t=3/32/33 redirects to Web50FindsoftwareFull/...Mac/...Linux by name) and the software authorization
        /// list (Web50FindsoftwareFull): each link lists the active assets with that software.
        /// </summary>
        [Fact]
        public void SoftwareReportLinksListTheirAssets() {
            var client = SignedIn();
            // A Windows asset's software tab: Office (on three assets), Acrobat (two), 7-Zip (one).
            string page = "/softcomp.aspx?AssetID=9800";
            string[] links = Links(page, Get(client, page), "web50findsoftware");
            Assert.Equal(new[] { "/report.aspx?det=web50findsoftware&@soft=9800", "/report.aspx?det=web50findsoftware&@soft=9801", "/report.aspx?det=web50findsoftware&@soft=9802" }, links.OrderBy(l => l).ToArray());
            string rows = Rows(client, links.Single(l => l.EndsWith("=9800")));
            Assert.Contains("\"AddedRows\":[[\"9800\",\"SW-PC01\",\"RALVORIX\",\"192.168.20.11\",\"Microsoft Office Professional Plus 2019\",\"16.0.10730\",\"Microsoft Corporation\"],"
                + "[\"9801\",\"SW-PC02\",\"RALVORIX\",\"192.168.20.12\",\"Microsoft Office Professional Plus 2019\",\"16.0.10730\",\"Microsoft Corporation\"],"
                + "[\"9802\",\"SW-SQL01\",\"RALVORIX\",\"192.168.20.21\",\"Microsoft Office Professional Plus 2019\",\"16.0.10730\",\"Microsoft Corporation\"]]", rows);
            Assert.Contains("\"AddedRows\":[[\"9800\",\"SW-PC01\",", Rows(client, links.Single(l => l.EndsWith("=9802"))));
            // Firefox is on SW-PC02 and on the non-active SW-OLD01: only the active asset is listed.
            page = "/softcomp.aspx?AssetID=9801";
            rows = Rows(client, Links(page, Get(client, page), "web50findsoftware").Single(l => l.EndsWith("=9803")));
            Assert.Contains("\"AddedRows\":[[\"9801\",\"SW-PC02\",\"RALVORIX\",\"192.168.20.12\",\"Mozilla Firefox\",\"115.0\",", rows);
            Assert.DoesNotContain("SW-OLD01", rows);
            page = "/softcomp.aspx?AssetID=9110";
            Assert.Contains("\"AddedRows\":[[\"9110\",\"AP-WIN01\",\"RALVORIX\",\"192.168.20.11\",\"Notepad++ 8.6\",\"8.6.0\",\"Notepad++ Team\"]]",
                Rows(client, Links(page, Get(client, page), "web50findsoftware").Single()));

            // A Mac asset's software tab: the title and the title with its version.
            page = "/softmac.aspx?AssetID=9112";
            string html = Get(client, page);
            const string affinity = "\"AddedRows\":[[\"9112\",\"AP-MAC01\",\"\",\"192.168.20.13\",\"Affinity Designer\",\"2.4.1\",\"Serif\"]]";
            string mac = Links(page, html, "Web50FindsoftwareFullMac").Single();
            Assert.StartsWith("/report.aspx?det=Web50FindsoftwareFullMac&@soft=Affinity+Designer&", mac);
            Assert.Contains(affinity, Rows(client, mac));
            string version = Links(page, html, "Web50FindsoftwareFullMacVersion").Single();
            Assert.StartsWith("/report.aspx?det=Web50FindsoftwareFullMacVersion&@soft=Affinity+Designer&@v=2.4.1&", version);
            Assert.Contains(affinity, Rows(client, version));
            // Another version of the title: an empty table.
            Assert.Contains("\"AddedRows\":[]", Rows(client, version.Replace("@v=2.4.1", "@v=2.4.0")));

            // The search's software hits: goto.aspx redirects to the report (the name URL-encoded once, "+" as %2b).
            Func<string, string> search = query => new Uri(new Uri(site.Address), client.GetAsync("/goto.aspx?" + query).Result.Headers.Location).PathAndQuery;
            string windows = search("s=Notepad%2b%2b+8.6&t=3");
            Assert.StartsWith("/report.aspx?det=Web50FindsoftwareFull&", windows);
            Assert.Contains("\"AddedRows\":[[\"9110\",\"AP-WIN01\",\"RALVORIX\",\"192.168.20.11\",\"Notepad++ 8.6\",\"8.6.0\",\"Notepad++ Team\"]]", Rows(client, windows));
            Assert.Contains(affinity, Rows(client, search("s=Affinity+Designer&t=32")));
            // A Windows title searched as a Mac application, and a name no software has: empty tables.
            Assert.Contains("\"AddedRows\":[]", Rows(client, search("s=Notepad%2b%2b+8.6&t=32")));
            Assert.Contains("\"AddedRows\":[]", Rows(client, search("s=No+such+software&t=3")));
            // The Linux asset ap-lnx01 (which the asset page tests may have made non-active) has nginx.
            string linux = Rows(client, search("s=nginx&t=33"));
            if (Get(client, "/asset.aspx?AssetID=9111").Contains("<td id=\"assetstatename\">Active</td>"))
                Assert.Contains("\"AddedRows\":[[\"9111\",\"ap-lnx01", linux);
            else
                Assert.Contains("\"AddedRows\":[]", linux);

            // The software authorization list links each title to Web50FindsoftwareFull (in its JSON, an absolute href in single quotes).
            string list = Get(client, "/configuration/Authorization/AuthorActions.aspx?action=getsoftware&sEcho=1&iDisplayLength=-1&iDisplayStart=0&iSortCol_0=1&sSearch=Office");
            string office = new Uri(Regex.Match(list, "href='([^']*report\\.aspx\\?det=Web50FindsoftwareFull&[^']*)'").Groups[1].Value).PathAndQuery;
            Assert.EndsWith("&@soft=Microsoft+Office+Professional+Plus+2019", office);
            Assert.Contains("[\"9802\",\"SW-SQL01\",", Rows(client, office));
            Assert.Contains("\"total\":3", Rows(client, office));
        }

        // == asset groups ==
    }
}
