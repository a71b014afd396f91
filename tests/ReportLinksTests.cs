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

        // == asset groups ==
    }
}
