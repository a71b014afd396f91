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

        /// <summary>
        /// The links of an asset group's report columns (GetGroupCurrent.aspx, 022 FormatCell): vendor and model (with the
        /// Manufacturer column), iplocation and publisher. GetGroup's loader selects none of these columns (its table is
        /// AssetID, icon, AssetName, Type, Domain, IPAddress, Description), so the page writes these cells only for a result
        /// that has them: the cells are written here as FormatCell writes them for the result table (prefix ../../) and
        /// their links are taken and resolved against the group page's address, as the page's would be.
        /// </summary>
        [Fact]
        public void AssetGroupReportLinksListTheirRows() {
            var client = SignedIn();
            const string page = "/configuration/Assetgroups/GetGroupCurrent.aspx?GID=9200";
            Assert.Contains("Group name: Workstations", Get(client, page));

            Func<string, string> enc = HttpUtility.UrlEncode;
            Func<string, string, string> vendor = (manufacturer, text) => "<a href=\"../../report.aspx?det=Web50findbyvendor&amp;@vendor=" + enc(manufacturer) + "&amp;title=Computer vendor " + enc(manufacturer) + "\">" + text + "</a>";
            Func<string, string, string> model = (manufacturer, m) => "<a href=\"../../report.aspx?det=Web50findbyvendorandmodel&amp;@vendor=" + enc(manufacturer) + "&amp;@model=" + enc(m) + "&amp;title=Computer model " + enc(manufacturer) + " " + enc(m) + "\">" + m + "</a>";
            Func<string, string> iplocation = l => "<a href=\"../../report.aspx?det=web50get1iplocation&amp;@iplocation=" + enc(l) + "&amp;title=IP Location " + enc(l) + "\"> " + l + "</a>";
            Func<string, string> publisher = p => "<a href=\"../../report.aspx?det=Web50FindSoftwareByPublisher&amp;@publisher=" + enc(p) + "&amp;title=Software by publisher " + enc(p) + "\"> " + p + "</a>";
            string cells = vendor("Dell Inc.", "Dell") + model("Dell Inc.", "OptiPlex 7090") + iplocation("Head office") + iplocation("Server room")
                + publisher("Notepad++ Team") + publisher("Microsoft Corporation") + vendor("No such vendor", "none");

            string[] vendors = Links(page, cells, "Web50findbyvendor");
            Assert.Equal(2, vendors.Length);
            string dell = Rows(client, vendors[0]);
            foreach (var a in new[] { "ASSETS-PC01\",\"Dell Inc.\",\"OptiPlex 7090", "ASSETS-PC02\",\"Dell Inc.\",\"OptiPlex 7090", "AP-WIN01\",\"Dell Inc.\",\"OptiPlex 3080", "ap-lnx01\",\"Dell Inc.\",\"PowerEdge R640" })
                Assert.Contains("\",\"" + a + "\"", dell);
            Assert.DoesNotContain("AP-MAC01", dell);
            Assert.DoesNotContain("ASSETS-PRN01", dell);
            // A vendor that no asset has: an empty table.
            Assert.Contains("\"AddedRows\":[]", Rows(client, vendors[1]));

            string optiplex = Rows(client, Links(page, cells, "Web50findbyvendorandmodel").Single());
            Assert.Contains("[\"9103\",\"ASSETS-PC01\",\"Dell Inc.\",\"OptiPlex 7090\"", optiplex);
            Assert.Contains("[\"9104\",\"ASSETS-PC02\",\"Dell Inc.\",\"OptiPlex 7090\"", optiplex);
            Assert.DoesNotContain("AP-WIN01", optiplex);

            string[] locations = Links(page, cells, "web50get1iplocation");
            string head = Rows(client, locations[0]), room = Rows(client, locations[1]);
            Assert.Contains("[\"9103\",\"ASSETS-PC01\",\"Head office\"", head);
            Assert.Contains("[\"9104\",\"ASSETS-PC02\",\"Head office\"", head);
            Assert.DoesNotContain("assets-srv01", head);
            Assert.Contains("[\"9105\",\"assets-srv01\",\"Server room\"", room);
            Assert.DoesNotContain("ASSETS-PC01", room);

            string[] publishers = Links(page, cells, "Web50FindSoftwareByPublisher");
            // Notepad++ Team goes out URL-encoded (Notepad%2b%2b+Team) and arrives as it is named.
            Assert.Contains("[\"9110\",\"AP-WIN01\",\"Notepad++ 8.6\",\"8.6.0\",\"Notepad++ Team\"]", Rows(client, publishers[0]));
            string microsoft = Rows(client, publishers[1]);
            foreach (var a in new[] { "9800\",\"SW-PC01", "9801\",\"SW-PC02", "9802\",\"SW-SQL01" })
                Assert.Contains("[\"" + a + "\",\"Microsoft Office Professional Plus 2019\"", microsoft);
            Assert.DoesNotContain("Adobe", microsoft);
        }
    }
}
