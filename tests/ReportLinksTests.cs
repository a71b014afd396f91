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

        [Fact]
        public void WidgetReportLinksListTheirAssets() {
            var client = SignedIn();
            // The widgets' hrefs as a browser takes them: quoted with ' or ", a space in a title sent as %20.
            string Hrefs(string html) => Regex.Replace(html, "href=(['\"])(.*?)\\1", m => "href=\"" + m.Groups[2].Value.Replace(" ", "%20") + "\"");
            // Each link of a widget, as the dashboard (/Default.aspx) shows it; its rows by the link's last parameter's value.
            string[] Widget(string widget, string det, int least) {
                string[] links = Links("/Default.aspx", Hrefs(Get(client, "/Widgets/" + widget + "?TabControlID=9320")), det);
                Assert.True(links.Length >= least, widget + ": " + string.Join(" ", links));
                return links;
            }
            string Of(string[] links, string end) => Rows(client, links.Single(l => l.EndsWith(end)));

            // Manufacturer overview: a vendor's active assets; "Unknown" (an empty @manufacturer) those without one.
            string[] vendors = Widget("manufactureroverview.aspx", "web50getbymanufacturer", 4);
            string dell = Of(vendors, "@manufacturer=Dell+Inc.");
            Assert.Contains("[\"9103\",\"ASSETS-PC01\",\"Dell Inc.\"", dell);
            Assert.Contains("[\"9110\",\"AP-WIN01\",\"Dell Inc.\"", dell);
            Assert.DoesNotContain("AP-MAC01", dell);
            Assert.Contains("[\"9112\",\"AP-MAC01\",\"Apple Inc.\"", Of(vendors, "@manufacturer=Apple+Inc."));
            Assert.Contains("[\"9106\",\"ASSETS-PRN01\",\"HP\"", Of(vendors, "@manufacturer=HP"));
            string unknown = Of(vendors, "@manufacturer=");
            Assert.Contains("[\"9105\",\"assets-srv01\",", unknown);
            Assert.Contains("[\"9802\",\"SW-SQL01\",", unknown);
            Assert.DoesNotContain("Dell Inc.", unknown);

            // Windows OS: the active Windows computers of an OS name and service pack (@OS, @SP).
            string[] systems = Widget("WindowsOS.aspx", "Web50GetOSSP", 2);
            string win10 = Of(systems, "@OS=Win+10&@SP=0");
            Assert.Contains("[\"9103\",\"ASSETS-PC01\",\"Win 10\",\"0\"", win10);
            Assert.Contains("[\"9104\",\"ASSETS-PC02\",\"Win 10\",\"0\"", win10);
            Assert.DoesNotContain("SW-OLD01", win10);
            Assert.Contains("[\"9802\",\"SW-SQL01\",\"Win 2019\",\"0\"", Of(systems, "@OS=Win+2019&@SP=0"));

            // Group overview: a static group's members (@assetgroupid).
            string[] groups = Widget("GroupOverview.aspx", "web50getassetgroups", 2);
            Assert.Contains("[\"9103\",\"ASSETS-PC01\",\"Seed desktops\"", Rows(client, groups.Single(l => l.Contains("@assetgroupid=9502&"))));
            Assert.Contains("[\"9110\",\"AP-WIN01\",\"Workstations\"", Rows(client, groups.Single(l => l.Contains("@assetgroupid=9200&"))));

            // Scan server assets: the active assets of a scanning server (@scanserver).
            string server = Of(Widget("scanserverassetsoverview.aspx", "web50serverassets", 1), "@scanserver=SCANSERVER");
            Assert.Contains("[\"9103\",\"ASSETS-PC01\",\"SCANSERVER\"", server);
            Assert.Contains("[\"9112\",\"AP-MAC01\",\"SCANSERVER\"", server);
            Assert.DoesNotContain("PC-ADMIN01", server);

            // IP locations: the active assets with an address in a location (@iplocation).
            string[] locations = Widget("IPLocations.aspx", "web50iplocation", 2);
            string office = Of(locations, "@iplocation=Head+office");
            Assert.Contains("[\"9103\",\"ASSETS-PC01\",\"Head office\"", office);
            Assert.Contains("[\"9104\",\"ASSETS-PC02\",\"Head office\"", office);
            Assert.Contains("[\"9105\",\"assets-srv01\",\"Server room\"", Of(locations, "@iplocation=Server+room"));

            // A scanning target of an asset type and one of an asset group, saved (as they are) on SCANSERVER: the answer
            // links the type's assets (Web50getdevicebytype, @devicetype) and the group's (web50getassetgroups).
            const string actions = "/Scanning/ScanningMethods/ScanningServerActions.aspx";
            string Save(params string[] fields) {
                var form = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
                string[] common = { "__VIEWSTATE", "", "Servername", "SCANSERVER", "chkDay1", "on", "txtMon", "08:00", "txtTue", "08:00", "txtWed", "08:00",
                    "txtThu", "08:00", "txtFri", "08:00", "txtSat", "08:00", "txtSun", "08:00", "minhourip", "Hour", "enabled", "on" };
                foreach (var list in new[] { common, fields })
                    for (int i = 0; i < list.Length; i += 2) form.Add(new System.Collections.Generic.KeyValuePair<string, string>(list[i], list[i + 1]));
                string answer = client.PostAsync(actions + "?action=actEditScanTarget", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
                Assert.StartsWith("{\"Error\":false", answer);
                return Hrefs(answer);
            }
            string[] types = Links(actions, Save("ScanningTarget", "5", "UniqueInformation", "9381", "assetType", "13", "Description", "Apple Macs each Monday"), "Web50getdevicebytype");
            Assert.Contains("[\"9112\",\"AP-MAC01\",\"Apple Mac\"", Rows(client, types.Single(l => l.EndsWith("@devicetype=13"))));
            string[] group = Links(actions, Save("ScanningTarget", "4", "UniqueInformation", "9382", "assetGroupSelect", "9200", "Description", "Workstations each Monday"), "web50getassetgroups");
            Assert.Contains("[\"9110\",\"AP-WIN01\",\"Workstations\"", Rows(client, group.Single()));

            // A value that matches nothing: an empty table.
            Assert.Contains("\"AddedRows\":[]", Rows(client, vendors.Single(l => l.EndsWith("@manufacturer=HP")).Replace("@manufacturer=HP", "@manufacturer=Nobody+Inc.")));
        }

        // == users and OUs ==

        [Fact]
        public void UserAndOUReportLinksListTheirRows() {
            var client = SignedIn();
            // The widgets' HTML is placed in the dashboard at the site's root, so their relative links are read from there. Their
            // quoted hrefs hold spaces (the title), which Links stops at: those are read here up to the closing quote.
            Func<string, string, string[]> quoted = (html, det) => Regex.Matches(html, "href=\"([^\"]*report\\.aspx\\?det=" + det + "&[^\"]*)\"")
                .Cast<Match>().Select(m => new Uri(new Uri("http://x/"), HttpUtility.HtmlDecode(m.Groups[1].Value)).PathAndQuery).ToArray();
            Func<string[], string, string> with = (links, end) => links.Single(l => HttpUtility.UrlDecode(l).EndsWith(end));
            // The directory users: RALVORIX\dana and RALVORIX\erik (no company, department or OU), EXAMPLE\gina (Ralvorix, Sales)
            // and EXAMPLE\hugo (Ralvorix, Support), each in an OU of EXAMPLE's Staff.
            string dana = "[\"dana\",\"RALVORIX\",\"Dana Example\",\"\",\"\",\"dana@example.local\"]";
            string erik = "[\"erik\",\"RALVORIX\",\"Erik North\",\"\",\"\",\"erik@example.local\"]";
            string gina = "[\"gina\",\"EXAMPLE\",\"Gina Green\",\"Ralvorix\",\"Sales\",\"gina@example.local\"]";
            string hugo = "[\"hugo\",\"EXAMPLE\",\"Hugo Hill\",\"Ralvorix\",\"Support\",\"hugo@example.local\"]";
            string ginaOU = "[\"gina\",\"EXAMPLE\",\"Gina Green\",\"OU=Sales,OU=Staff,DC=example,DC=local\",\"gina@example.local\"]";
            string hugoOU = "[\"hugo\",\"EXAMPLE\",\"Hugo Hill\",\"OU=Support,OU=Staff,DC=example,DC=local\",\"hugo@example.local\"]";

            // User departments: a company (blank: the users with none) and a company's department.
            string deps = Get(client, "/Widgets/UserDepartments.aspx?TabControlID=9320");
            string[] company = quoted(deps, "web50findbycompany"), department = quoted(deps, "web50findbycompanyanddepartment");
            string rows = Rows(client, with(company, "@company="));
            Assert.Contains(dana, rows); Assert.Contains(erik, rows); Assert.DoesNotContain("\"gina\"", rows);
            rows = Rows(client, with(company, "@company=Ralvorix"));
            Assert.Contains(gina, rows); Assert.Contains(hugo, rows); Assert.DoesNotContain("\"dana\"", rows);
            rows = Rows(client, with(department, "@company=&@department="));
            Assert.Contains(dana, rows); Assert.Contains(erik, rows); Assert.DoesNotContain("\"hugo\"", rows);
            rows = Rows(client, with(department, "@company=Ralvorix&@department=Sales"));
            Assert.Contains(gina, rows); Assert.DoesNotContain("\"hugo\"", rows);
            rows = Rows(client, with(department, "@company=Ralvorix&@department=Support"));
            Assert.Contains(hugo, rows); Assert.DoesNotContain("\"gina\"", rows);

            // User OU overview: a domain's users, and an OU of its tree (which passes @domain and @OU).
            string userOUs = Get(client, "/Widgets/UserOUOverview.aspx?TabControlID=9320");
            string[] userDomain = quoted(userOUs, "web50findusersbydomain");
            rows = Rows(client, with(userDomain, "@domain=EXAMPLE"));
            Assert.Contains(ginaOU, rows); Assert.Contains(hugoOU, rows); Assert.DoesNotContain("\"dana\"", rows);
            rows = Rows(client, with(userDomain, "@domain=RALVORIX"));
            Assert.Contains("[\"dana\",\"RALVORIX\",\"Dana Example\",\"\",\"dana@example.local\"]", rows); Assert.Contains("\"erik\"", rows); Assert.DoesNotContain("\"gina\"", rows);
            string[] userOU = Links("/", userOUs, "web50findusersbyOU");
            rows = Rows(client, with(userOU, "@domain=EXAMPLE&@OU=OU=Sales,OU=Staff,DC=example,DC=local"));
            Assert.Contains(ginaOU, rows); Assert.DoesNotContain("\"hugo\"", rows);
            rows = Rows(client, with(userOU, "@OU=OU=Support,OU=Staff,DC=example,DC=local"));
            Assert.Contains(hugoOU, rows); Assert.DoesNotContain("\"gina\"", rows);

            // Computer OU overview: the domain's active assets, and the OU of its tree (@domain and @ou).
            string compOUs = Get(client, "/Widgets/CompOUOverview.aspx?TabControlID=9320");
            rows = Rows(client, with(quoted(compOUs, "Web50getdomain"), "@domain=RALVORIX"));
            Assert.Contains("\"ASSETS-PC01\",\"Windows\",\"RALVORIX\",\"192.168.10.11\"]", rows);
            Assert.Contains("\"assets-srv01\",\"Linux\",\"RALVORIX\",\"192.168.10.20\"]", rows);
            Assert.DoesNotContain("ASSETS-OLD01", rows); Assert.DoesNotContain("ASSETS-PRN01", rows);
            rows = Rows(client, with(Links("/", compOUs, "web50FindbyDomainandOU"), "@domain=RALVORIX&@ou=OU=Workstations,DC=ralvorix,DC=local"));
            Assert.Contains("\"ASSETS-PC01\",\"RALVORIX\",\"OU=Workstations,DC=ralvorix,DC=local\",\"192.168.10.11\"]", rows);
            Assert.Contains("\"ASSETS-PC02\",\"RALVORIX\",\"OU=Workstations,DC=ralvorix,DC=local\",\"192.168.10.12\"]", rows);
            Assert.DoesNotContain("assets-srv01", rows);

            // An asset group's domain column: the blank domain lists the active assets with none.
            string group = "/configuration/Assetgroups/GetGroupCurrent.aspx";
            rows = Rows(client, with(Links(group, Get(client, group + "?GID=9200&free=1"), "Web50getdomain").Distinct().ToArray(), "@domain="));
            Assert.Contains("\"ASSETS-PRN01\",\"Printer\",\"\",\"192.168.10.30\"]", rows); Assert.DoesNotContain("ASSETS-PC01", rows);

            // The search's domain and OU hits (goto.aspx, types 2, 10 and 11) redirect to their reports.
            Func<string, string> go = q => {
                var location = client.GetAsync("/goto.aspx?" + q).Result.Headers.Location;
                return location.IsAbsoluteUri ? location.PathAndQuery : location.OriginalString;
            };
            rows = Rows(client, go("t=2&s=RALVORIX"));
            Assert.Contains("\"ASSETS-PC02\",\"Windows\",\"RALVORIX\",\"192.168.10.12\"]", rows); Assert.DoesNotContain("ASSETS-PRN01", rows);
            rows = Rows(client, go("t=10&s=" + HttpUtility.UrlEncode("OU=Workstations,DC=ralvorix,DC=local")));
            Assert.Contains("\"ASSETS-PC01\",\"RALVORIX\",\"OU=Workstations,DC=ralvorix,DC=local\",\"192.168.10.11\"]", rows);
            rows = Rows(client, go("t=11&s=" + HttpUtility.UrlEncode("OU=Support,OU=Staff,DC=example,DC=local")));
            Assert.Contains(hugoOU, rows); Assert.DoesNotContain("\"gina\"", rows);

            // Values that match nothing: an empty table.
            Assert.Contains("\"AddedRows\":[]", Rows(client, go("t=10&s=" + HttpUtility.UrlEncode("OU=Nowhere,DC=ralvorix,DC=local"))));
            Assert.Contains("\"AddedRows\":[]", Rows(client, "/report.aspx?det=web50findbycompanyanddepartment&title=Users&@company=Ralvorix&@department=Nowhere"));
        }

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
