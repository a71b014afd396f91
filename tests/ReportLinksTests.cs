using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests {

    /// <summary>
    /// The report links that widgets, asset pages and the search write (report.aspx?det=NAMED QUERY&amp;@param=...),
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

        /// <summary>The report links to det in a page's HTML, as a browser takes them: an href quoted with " or ' (a space in
        /// it sent as %20) or unquoted, resolved against the page's address.</summary>
        static string[] Links(string page, string html, string det) {
            return Regex.Matches(html, "href=(?:\"([^\"]*)\"|'([^']*)'|([^\\s>]*))").Cast<Match>()
                .Select(m => HttpUtility.HtmlDecode(m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value).Replace(" ", "%20"))
                .Where(href => Regex.IsMatch(href, "report\\.aspx\\?&?det=" + det + "&", RegexOptions.IgnoreCase))
                .Select(href => new Uri(new Uri("http://x" + page), href).PathAndQuery).ToArray();
        }

        /// <summary>The one link of links whose parameters (decoded) hold part, whole.</summary>
        static string LinkWith(string[] links, string part) { return links.Single(l => (HttpUtility.UrlDecode(l) + "&").Contains(part + "&")); }

        /// <summary>Follows a report link: the report page, then its rows; returns the rows' JSON.</summary>
        static string Rows(HttpClient client, string link) {
            string report = Get(client, link);
            string url = HttpUtility.HtmlDecode(Regex.Match(report, "data-url=\"([^\"]*)\"").Groups[1].Value);
            string rows = Get(client, url);
            Assert.True(rows.StartsWith("{\"Error\":false"), link + ": " + rows);
            return rows;
        }

        /// <summary>Where a request redirects to.</summary>
        static string Redirect(HttpClient client, string path) {
            var location = client.GetAsync(path).Result.Headers.Location;
            return location.IsAbsoluteUri ? location.PathAndQuery : location.OriginalString;
        }

        /// <summary>
        /// The asset widgets (placed in the dashboard at /Default.aspx, against which their links resolve): Manufacturer
        /// overview (a blank vendor is "Unknown"), Windows OS, Group overview (static and dynamic groups), Scan server assets and IP locations; and the
        /// answer to saving a scanning target of an asset type, which links the type's assets.
        /// </summary>
        [Fact]
        public void WidgetReportLinksListTheirAssets() {
            var client = SignedIn();
            Func<string, string, string[]> widget = (name, det) => Links("/Default.aspx", Get(client, "/Widgets/" + name + "?TabControlID=9320"), det);

            string[] vendors = widget("manufactureroverview.aspx", "web50getbymanufacturer");
            string rows = Rows(client, LinkWith(vendors, "@manufacturer=Dell Inc."));
            Assert.Contains("[\"9103\",\"ASSETS-PC01\",\"Dell Inc.\"", rows); Assert.DoesNotContain("AP-MAC01", rows);
            rows = Rows(client, LinkWith(vendors, "@manufacturer="));
            Assert.Contains("[\"9105\",\"assets-srv01\",", rows); Assert.DoesNotContain("Dell Inc.", rows);
            Assert.Contains("\"AddedRows\":[]", Rows(client, LinkWith(vendors, "@manufacturer=HP").Replace("@manufacturer=HP", "@manufacturer=Nobody")));

            rows = Rows(client, LinkWith(widget("WindowsOS.aspx", "Web50GetOSSP"), "@OS=Win 10&@SP=0"));
            Assert.Contains("[\"9104\",\"ASSETS-PC02\",\"Win 10\",\"0\"", rows); Assert.DoesNotContain("SW-OLD01", rows);

            rows = Rows(client, widget("GroupOverview.aspx", "web50getassetgroups").Single(l => l.Contains("@assetgroupid=9200&")));
            Assert.Contains("[\"9110\",\"AP-WIN01\",\"Workstations\"", rows); Assert.DoesNotContain("AP-MAC01", rows);
            // A dynamic group's link: its members, as the group's export lists them.
            rows = Rows(client, widget("GroupOverview.aspx", "dynamicGroup").Single(l => l.Contains("@assetgroupid=9301&")));
            Assert.Contains("[\"9104\",\"ASSETS-PC02\",\"Windows\"", rows); Assert.DoesNotContain("AP-WIN01", rows);

            rows = Rows(client, LinkWith(widget("scanserverassetsoverview.aspx", "web50serverassets"), "@scanserver=SCANSERVER"));
            Assert.Contains("[\"9112\",\"AP-MAC01\",\"SCANSERVER\"", rows); Assert.DoesNotContain("ASSETS-OLD01", rows);

            rows = Rows(client, LinkWith(widget("IPLocations.aspx", "web50iplocation"), "@iplocation=Head office"));
            Assert.Contains("[\"9103\",\"ASSETS-PC01\",\"Head office\"", rows); Assert.DoesNotContain("assets-srv01", rows);

            // The seed's scanning target of the Apple Macs (9381), saved as it is.
            const string actions = "/Scanning/ScanningMethods/ScanningServerActions.aspx";
            string[] fields = { "__VIEWSTATE", "", "Servername", "SCANSERVER", "ScanningTarget", "5", "UniqueInformation", "9381", "assetType", "13",
                "Description", "Apple Macs each Monday", "chkDay1", "on", "txtMon", "08:00", "txtTue", "08:00", "txtWed", "08:00", "txtThu", "08:00",
                "txtFri", "08:00", "txtSat", "08:00", "txtSun", "08:00", "minhourip", "Hour", "enabled", "on" };
            var form = new FormUrlEncodedContent(Enumerable.Range(0, fields.Length / 2).Select(i => new KeyValuePair<string, string>(fields[2 * i], fields[2 * i + 1])));
            string answer = client.PostAsync(actions + "?action=actEditScanTarget", form).Result.Content.ReadAsStringAsync().Result;
            Assert.StartsWith("{\"Error\":false", answer);
            rows = Rows(client, LinkWith(Links(actions, answer, "Web50getdevicebytype"), "@devicetype=13"));
            Assert.Contains("[\"9112\",\"AP-MAC01\",\"Apple Mac\"", rows); Assert.DoesNotContain("AP-WIN01", rows);
        }

        /// <summary>
        /// The user widgets (user departments, user OU overview and its OU tree), the computer OU overview (a domain, and an
        /// OU of its tree) and the search's OU of computers (goto.aspx?t=10). A blank company is linked with an empty value.
        /// </summary>
        [Fact]
        public void UserAndOUReportLinksListTheirRows() {
            var client = SignedIn();
            Func<string, string, string[]> widget = (name, det) => Links("/Default.aspx", Get(client, "/Widgets/" + name + "?TabControlID=9320"), det);

            string[] companies = widget("UserDepartments.aspx", "web50findbycompany");
            string rows = Rows(client, LinkWith(companies, "@company=Ralvorix"));
            Assert.Contains("[\"gina\",\"EXAMPLE\",\"Gina Green\",\"Ralvorix\",\"Sales\"", rows); Assert.Contains("\"hugo\"", rows); Assert.DoesNotContain("\"dana\"", rows);
            rows = Rows(client, LinkWith(companies, "@company="));
            Assert.Contains("[\"dana\",\"RALVORIX\",", rows); Assert.DoesNotContain("\"gina\"", rows);
            rows = Rows(client, LinkWith(widget("UserDepartments.aspx", "web50findbycompanyanddepartment"), "@company=Ralvorix&@department=Sales"));
            Assert.Contains("\"gina\"", rows); Assert.DoesNotContain("\"hugo\"", rows);
            Assert.Contains("\"AddedRows\":[]", Rows(client, "/report.aspx?det=web50findbycompanyanddepartment&title=Users&@company=Ralvorix&@department=Nowhere"));

            rows = Rows(client, LinkWith(widget("UserOUOverview.aspx", "web50findusersbydomain"), "@domain=EXAMPLE"));
            Assert.Contains("[\"hugo\",\"EXAMPLE\",\"Hugo Hill\",\"OU=Support,OU=Staff,DC=example,DC=local\"", rows); Assert.DoesNotContain("\"dana\"", rows);
            rows = Rows(client, LinkWith(widget("UserOUOverview.aspx", "web50findusersbyOU"), "@OU=OU=Sales,OU=Staff,DC=example,DC=local"));
            Assert.Contains("\"gina\"", rows); Assert.DoesNotContain("\"hugo\"", rows);

            rows = Rows(client, LinkWith(widget("CompOUOverview.aspx", "Web50getdomain"), "@domain=RALVORIX"));
            Assert.Contains("\"ASSETS-PC01\",\"Windows\",\"RALVORIX\",\"192.168.10.11\"]", rows); Assert.DoesNotContain("ASSETS-OLD01", rows);
            rows = Rows(client, LinkWith(widget("CompOUOverview.aspx", "web50FindbyDomainandOU"), "@domain=RALVORIX&@ou=OU=Workstations,DC=ralvorix,DC=local"));
            Assert.Contains("\"ASSETS-PC02\",\"RALVORIX\",\"OU=Workstations,DC=ralvorix,DC=local\"", rows); Assert.DoesNotContain("assets-srv01", rows);

            rows = Rows(client, Redirect(client, "/goto.aspx?t=10&s=" + HttpUtility.UrlEncode("OU=Workstations,DC=ralvorix,DC=local")));
            Assert.Contains("\"ASSETS-PC01\",\"RALVORIX\",\"OU=Workstations,DC=ralvorix,DC=local\"", rows); Assert.DoesNotContain("assets-srv01", rows);
        }

        /// <summary>
        /// The software tab of a Windows asset (~/softcomp.aspx, by SoftID) and of a Mac asset (~/softmac.aspx, by name, and
        /// by name and version), and the search for a software name (quicksearch.aspx, whose one hit goes through goto.aspx
        /// to its report by the OS of the assets that have it): each lists the active assets with that software.
        /// </summary>
        [Fact]
        public void SoftwareReportLinksListTheirAssets() {
            var client = SignedIn();
            // Firefox is on SW-PC02 and on the non-active SW-OLD01.
            string page = "/softcomp.aspx?AssetID=9801";
            string rows = Rows(client, LinkWith(Links(page, Get(client, page), "web50findsoftware"), "@soft=9803"));
            Assert.Contains("\"AddedRows\":[[\"9801\",\"SW-PC02\",\"RALVORIX\",\"192.168.20.12\",\"Mozilla Firefox\",\"115.0\",", rows);
            Assert.DoesNotContain("SW-OLD01", rows);

            page = "/softmac.aspx?AssetID=9112";
            string html = Get(client, page);
            const string affinity = "\"AddedRows\":[[\"9112\",\"AP-MAC01\",\"\",\"192.168.20.13\",\"Affinity Designer\",\"2.4.1\",\"Serif\"]]";
            Assert.Contains(affinity, Rows(client, Links(page, html, "Web50FindsoftwareFullMac").Single()));
            string version = LinkWith(Links(page, html, "Web50FindsoftwareFullMacVersion"), "@soft=Affinity Designer&@v=2.4.1");
            Assert.Contains(affinity, Rows(client, version));
            Assert.Contains("\"AddedRows\":[]", Rows(client, version.Replace("@v=2.4.1", "@v=2.4.0")));

            // The name goes out URL-encoded ("+" as %2b) and arrives as it is.
            rows = Rows(client, Redirect(client, Redirect(client, "/quicksearch.aspx?q=Notepad")));
            Assert.Contains("\"AddedRows\":[[\"9110\",\"AP-WIN01\",\"RALVORIX\",\"192.168.20.11\",\"Notepad++ 8.6\",\"8.6.0\",\"Notepad++ Team\"]]", rows);
            Assert.Contains("\"AddedRows\":[[\"9111\",\"ap-lnx01\",", Rows(client, Redirect(client, Redirect(client, "/quicksearch.aspx?q=nginx"))));
        }
    }
}
