/*
 * Exercises the dashboard widget pages over HTTP as the built-in admin and checks the HTML each
 * one renders, both from seed data and from rows the tests write straight into the database.
 * SignedIn gives each test a new cookie-keeping session, Get fetches a page and requires a 200,
 * and Save posts a widget's settings form with the save button the way a browser does. After a
 * save the tests reload the widget to see the new settings take effect, or read the box's stored
 * State through Sql to see that refused input left the old settings in place. Several checks
 * compare with counts queried from the database at run time rather than with fixed numbers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;
using static Tests.SiteFixture;

namespace Tests {

    /// <summary>
    /// The dashboard widgets (~/Widgets/*.aspx), each for a signed-in user, and their settings forms, which
    /// BaseControl keeps in tsysWebTabControls.State of the box (?TabControlID=; the seed's boxes 9301-9320).
    /// </summary>
    [Collection("site")]
    public class WidgetsTests : IClassFixture<SiteFixture> {
        /// <summary>
        /// The fixture gives the site's address; the "site" collection keeps these tests from
        /// running in parallel with the other site tests.
        /// </summary>
        readonly SiteFixture site;
        public WidgetsTests(SiteFixture site) { this.site = site; }

        /// <summary>A session signed in as the built-in admin (an agent with every permission).</summary>
        HttpClient SignedIn() {
            // Redirects are not followed, so the sign-in's Location header can be checked.
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            var response = client.GetAsync("/login.aspx?admin=1").Result;
            // The sign-in must redirect to /Default.aspx. An absolute Location has the site
            // address stripped first, and a missing one compares as empty and fails.
            Assert.Equal("/Default.aspx", response.Headers.Location == null ? "" : response.Headers.Location.OriginalString.Replace(site.Address, ""));
            return client;
        }

        static string Get(HttpClient client, string path) {
            var response = client.GetAsync(path).Result;
            string text = response.Content.ReadAsStringAsync().Result;
            // A status other than 200 fails with the path and the body in the message, so server
            // errors show their text.
            Assert.True(response.StatusCode == HttpStatusCode.OK, path + ": " + text);
            return text;
        }

        /// <summary>The widget's settings form sent with its save button.</summary>
        static string Save(HttpClient client, string path, params string[] fields) {
            // As a browser sends it: with the form's (empty) view state field, so the server controls read their values.
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("__VIEWSTATE", ""), new KeyValuePair<string, string>("save", "Save Settings") };
            // Fields alternate name and value after the save button's pair; an odd count throws.
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            // The response is returned, but most callers ignore it and check the effect by
            // reloading the widget or reading the stored State.
            return client.PostAsync(path, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Each overview widget must show a row from the seed data when rendered for box 9320.
        /// </summary>
        [Theory]
        [InlineData("IPLocations.aspx", "&amp;@iplocation=Head+office\">Head office</a>")]
        [InlineData("OSOverview.aspx", "&amp;@OS=Microsoft+Windows+10+Pro\">")]
        [InlineData("WindowsOS.aspx", "&amp;@OS=Win+10&amp;@SP=0\">Win 10 :</a>")]
        [InlineData("UserDepartments.aspx", "&amp;@company=Ralvorix&amp;@department=Sales\">")]
        [InlineData("UserOUOverview.aspx", "class=\"clicklink\">Sales<")]
        [InlineData("CompOUOverview.aspx", "class=\"clicklink\">Workstations<")]
        [InlineData("LastAssets.aspx", ">ASSETS-PC01</a>")]
        [InlineData("lastusers.aspx", ">EXAMPLE\\gina</a>")]
        [InlineData("manufactureroverview.aspx", "@manufacturer=Dell+Inc.\">Dell Inc.</a>")]
        [InlineData("scanserverassetsoverview.aspx", "@scanserver=SCANSERVER\">SCANSERVER</a>")]
        [InlineData("activeagents.aspx", ">Administrator</span>")]
        [InlineData("NewTicket.aspx", "helpdesk/NewTicket.aspx?tid=-5")]
        public void AssetAndHelpdeskOverviewsShowTheirRows(string widget, string row) {
            // Each case signs in afresh.
            Assert.Contains(row, Get(SignedIn(), "/Widgets/" + widget + "?TabControlID=9320"));
        }

        [Fact]
        public void DomainOverviewCountsTheAssetsWithoutAScannedOS() {
            // An active Windows asset of a domain of its own that no scan has read the OS of yet.
            Sql("INSERT OR IGNORE INTO tblAssets (AssetID, AssetUnique, AssetName, Assettype, Domain) VALUES (9390, 'WIDGETLAB-PC', 'WIDGETLAB-PC', -1, 'WIDGETLAB'); INSERT OR IGNORE INTO tblAssetCustom (AssetID, State) VALUES (9390, 1);");
            // Runs of spaces and line breaks collapse to single spaces, so the expected cell
            // markup doesn't depend on the page's indentation.
            string html = string.Join(" ", Get(SignedIn(), "/Widgets/DomainOverview.aspx").Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            // The domain WIDGETLAB is shown as Widgetlab, followed by 0 in the first count and a
            // red 1 in the next.
            Assert.Contains("@domain=Widgetlab\"> Widgetlab</a> </td> <td align=\"right\"> 0 </td> <td align=\"right\"> <span class=\"rred\"> 1</span>", html);
        }

        [Fact]
        public void GroupOverviewListsTheGroupsAndCountsADynamicGroup() {
            var client = SignedIn();
            // The group's count cell follows its link with the page's own CRLF and indentation.
            string html = Get(client, "/Widgets/GroupOverview.aspx?TabControlID=9320");
            Assert.Contains("title=Assets+in+group+Seed+desktops\">Seed desktops</a></td>\r\n      <td align=\"right\" width=\"50\" >1</td>", html);
            Assert.Contains("<tr class=\"dynGroup\" id=\"dynGroup_9301\">", html);
            // The count action answers with the bare number: 2 members for dynamic group 9301.
            Assert.Equal("2", Get(client, "/Widgets/GroupOverview.aspx?Action=getdynamicgroupcount&dynamicGroupID=9301"));
            // A static group and an unknown one have no dynamic members.
            Assert.Equal("0", Get(client, "/Widgets/GroupOverview.aspx?Action=getdynamicgroupcount&dynamicGroupID=9502"));
            Assert.Equal("0", Get(client, "/Widgets/GroupOverview.aspx?Action=getdynamicgroupcount&dynamicGroupID=123456"));
        }

        [Fact]
        public void ScanStatusShowsTheQueueAndTheFreeVersionNotice() {
            var client = SignedIn();
            // Before the scan server has polled, its status shows Unavailable in red.
            Assert.Contains("<span class=\"rred\">Unavailable</span>", Get(client, "/Widgets/ScanStatus.aspx?TabControlID=9320"));
            // Marking every scan server as polled just now makes the status show the server.
            Sql("UPDATE tsysASServers SET Servicelastpolled = datetime('now', 'localtime')");
            string html = Get(client, "/Widgets/ScanStatus.aspx?TabControlID=9320");
            Assert.Contains("SCANSERVER&nbsp;", html);
            // The in-process count comes first, then the waiting count in grey parentheses. Both
            // are queried from the same table with the same filters, so the check holds whatever
            // the queue holds.
            Assert.Contains("&nbsp;" + Sql("SELECT COUNT(*) FROM tsysscanqueue WHERE Servername = 'SCANSERVER' AND Type <> 1 AND Inprocess = 1") + "\r\n                <span class=\"lgr\">(" + Sql("SELECT COUNT(*) FROM tsysscanqueue WHERE Servername = 'SCANSERVER' AND Type <> 1 AND Inprocess = 0") + ")</span>", html);
            Assert.Contains("MB free of\r\n                        4096", html);
            // The refusing licence: the free version's upgrade notice.
            Assert.Contains("<span class=\"rred\">Free version: </span>", html);
        }

        [Fact]
        public void AllReportsListsReportsWithRowsOrAllOnceSaved() {
            var client = SignedIn();
            // Without saved settings, reports that have no rows are left out of the list.
            string html = Get(client, "/Widgets/AllReports.aspx?TabControlID=9301");
            Assert.Contains(">Chart: assets by type</a>", html);
            Assert.DoesNotContain(">Settings of the program</a>", html);
            // empty 1 lists every report, including those with no rows.
            Save(client, "/Widgets/AllReports.aspx?TabControlID=9301", "height", "150", "empty", "1");
            html = Get(client, "/Widgets/AllReports.aspx?TabControlID=9301");
            Assert.Contains("href=\"report.aspx?det=web50repConfiguration&amp;title=Settings+of+the+program\">Settings of the program</a>", html);
            Assert.Contains("height: 150px;", html);
            // A height that is no number is refused and the settings stay.
            Save(client, "/Widgets/AllReports.aspx?TabControlID=9301", "height", "tall");
            // The refused save is checked in the stored State, which still holds the height 150.
            Assert.Contains("<height>150</height>", Sql("SELECT State FROM tsysWebTabControls WHERE TabControlID = 9301"));
        }

        [Fact]
        public void ChartAndOneReportShowTheReportPickedInTheirSettings() {
            var client = SignedIn();
            // A chart box with no report chosen asks for one.
            Assert.Contains("<span class=\"rred\">Please select a report to show.</span>", Get(client, "/Widgets/Chart.aspx?TabControlID=9302"));
            // The chart type, height, top count and legend position are saved along with the
            // report.
            Save(client, "/Widgets/Chart.aspx?TabControlID=9302", "report", "web50repchartAssetsByType", "charttype", "Column", "txtheight", "200", "txtshowtop", "10", "drplegendposition", "s");
            string html = Get(client, "/Widgets/Chart.aspx?TabControlID=9302");
            Assert.Contains("<option selected=\"selected\" value=\"web50repchartAssetsByType\">Chart: assets by type</option>", html);
            // The chart's element id carries the box id 9302, and its height is the saved 200.
            Assert.Contains("<div id=\"chart9302\" style=\"width:100%; height:200px;", html);
            // The rendered data includes the seed's Printer type.
            Assert.Contains("\"Printer\"", html);

            // Before a report is chosen, no rows are fetched.
            Assert.DoesNotContain("ReportJson.aspx", Get(client, "/Widgets/onereport.aspx?TabControlID=9303"));
            Save(client, "/Widgets/onereport.aspx?TabControlID=9303", "report", "web50repAssetsByDomain", "txtheight", "250", "txtTop", "25");
            html = Get(client, "/Widgets/onereport.aspx?TabControlID=9303");
            // Rows are fetched with the saved top as the top parameter, starting from page 1.
            Assert.Contains("ReportJson.aspx?det=web50repAssetsByDomain&top=25&page=1", html);
            Assert.Contains("<option selected=\"selected\" value=\"web50repAssetsByDomain\">Assets: by domain</option>", html);
            // A saved report that is gone: the widget asks for another and fetches no rows.
            Sql("UPDATE tsysWebTabControls SET State = replace(State, 'web50repAssetsByDomain', 'web50repGone') WHERE TabControlID = 9303");
            Assert.DoesNotContain("ReportJson.aspx", Get(client, "/Widgets/onereport.aspx?TabControlID=9303"));
        }

        [Fact]
        public void TicketWidgetsCountTicketsByStateForTheSavedChoice() {
            var client = SignedIn();
            // The box's default choice is the agent's own tickets.
            string html = Get(client, "/Widgets/tickets.aspx?TabControlID=9304");
            Assert.Contains("<div class=\"widgettitle\">My tickets</div>", html);
            Assert.Contains(">Open</span></td>", html);
            // The Open count matches agent 1's tickets in state 2 that aren't spam, queried now.
            Assert.Contains("<td align=\"right\" width=\"50\">" + Sql("SELECT COUNT(*) FROM htblticket WHERE agentid = 1 AND ticketstateid = 2 AND spam <> 1") + "</td>", html);
            // type 3 switches the box to all tickets.
            Save(client, "/Widgets/tickets.aspx?TabControlID=9304", "type", "3");
            Assert.Contains("<div class=\"widgettitle\">All tickets</div>", Get(client, "/Widgets/tickets.aspx?TabControlID=9304"));

            Assert.Contains("<div class=\"widgettitle\">State by Agent</div>", Get(client, "/Widgets/StateSummary.aspx?TabControlID=9305"));
            // report 3 groups by ticket type, and excludestates 2 hides the Open state.
            Save(client, "/Widgets/StateSummary.aspx?TabControlID=9305", "report", "3", "excludestates", "2");
            html = Get(client, "/Widgets/StateSummary.aspx?TabControlID=9305");
            // By ticket type, without the state Open (2).
            Assert.Contains("<option selected=\"selected\" value=\"3\">State by Ticket Type</option>", html);
            Assert.Contains("<td align=\"left\">Hardware</td><td>In Progress</td>", html);
            Assert.DoesNotContain(">Open</th>", html);
            // By agent, without the state Open (2).
            Save(client, "/Widgets/StateSummary.aspx?TabControlID=9305", "report", "1", "excludestates", "2");
            Assert.Contains("<td align=\"left\">Agent One</td><td>In Progress</td>", Get(client, "/Widgets/StateSummary.aspx?TabControlID=9305"));
        }

        [Fact]
        public void UnresolvedListsTheTicketsPastTheirSla() {
            var client = SignedIn();
            // Ticket 6001 has no SLA yet, so it isn't listed.
            Assert.DoesNotContain("#6001:", Get(client, "/Widgets/Unresolved.aspx?TabControlID=9306"));
            // An SLA name, an SLA start in the past and resolvecalc 0 are what bring the ticket
            // into the list.
            Sql("UPDATE htblticket SET slaname = 'Gold', slainitial = '2026-01-01 10:00:00', resolvecalc = 0 WHERE ticketid = 6001");
            string html = Get(client, "/Widgets/Unresolved.aspx?TabControlID=9306");
            Assert.Contains("<b>#6001: Screen flickers after docking</b>", html);
            // The SLA name is shown in parentheses.
            Assert.Contains("(Gold)</b></span>", html);
            // Only the tickets needing a resolution: none.
            Save(client, "/Widgets/Unresolved.aspx?TabControlID=9306", "resolved", "on", "slawidgetheight", "200");
            // With resolved on, ticket 6001 drops out of the list.
            Assert.DoesNotContain("#6001:", Get(client, "/Widgets/Unresolved.aspx?TabControlID=9306"));
        }

        [Fact]
        public void FollowUpShowsTheFlaggedTicketsOfTheSavedKinds() {
            var client = SignedIn();
            // Flags tickets 1 and 6001 and dates the flag of 6001 two days back.
            Sql("UPDATE htblticket SET flagged = 1 WHERE ticketid IN (1, 6001); UPDATE htblticket SET flaggeddate = date('now', '-2 day') WHERE ticketid = 6001");
            string html = Get(client, "/Widgets/FollowUp.aspx?TabControlID=9307");
            // With the box's default settings only ticket 1 is listed.
            Assert.Contains("<b>#1: Printer on floor two jams</b>", html);
            Assert.DoesNotContain("#6001:", html);
            // whichfollowups 1 with show2 on switches to a choice that lists 6001 and not 1.
            Save(client, "/Widgets/FollowUp.aspx?TabControlID=9307", "whichfollowups", "1", "show2", "on", "followupheight", "200");
            html = Get(client, "/Widgets/FollowUp.aspx?TabControlID=9307");
            Assert.Contains("images/flag_red.png", html);
            // The flag's age of two days is shown as -2 days in red.
            Assert.Contains("<span style=\"color: #ff0000;\">-2 days</span>", html);
            Assert.DoesNotContain("#1: Printer", html);
        }

        [Fact]
        public void IframeShowsThePageSetInItsSettings() {
            var client = SignedIn();
            // A page of the site is saved as the frame's source.
            Save(client, "/Widgets/Iframe.aspx?TabControlID=9308", "url", "/Widgets/NewTicket.aspx", "height", "420", "title", "Tickets");
            string html = Get(client, "/Widgets/Iframe.aspx?TabControlID=9308");
            // The frame's id carries the box id 9308.
            Assert.Contains("<iframe class=\"loadingBG\" id=\"frame9308\" src=\"/Widgets/NewTicket.aspx\"", html);
            Assert.Contains("<div id=\"frameholder9308\" style=\"height:420px;\">", html);
            // A height that is no number is refused; the page stays.
            Save(client, "/Widgets/Iframe.aspx?TabControlID=9308", "url", "/other.aspx", "height", "high", "title", "x");
            Assert.Contains("src=\"/Widgets/NewTicket.aspx\"", Get(client, "/Widgets/Iframe.aspx?TabControlID=9308"));
        }

        [Fact]
        public void NoteAndBookmarksKeepWhatWasSaved() {
            var client = SignedIn();
            // The note is kept as typed and shown back in its textarea after a CRLF.
            Save(client, "/Widgets/note.aspx?TabControlID=9309", "txtnote", "Call the printer vendor");
            Assert.Contains(">\r\nCall the printer vendor</textarea>", Get(client, "/Widgets/note.aspx?TabControlID=9309"));
            // The page's own script ends before the form, and the form it submits carries the save field.
            string note = Get(client, "/Widgets/note.aspx?TabControlID=9309");
            Assert.Contains(").closest(\"form\");\r\n        form.submit();\r\n    }\r\n</script>", note);
            Assert.Contains("<input type=\"hidden\" name=\"save\" value=\"save\" />", note);

            // nrBookmarks says how many rows the form had; each row's title and link carry its
            // number.
            Save(client, "/Widgets/bookmarks.aspx?TabControlID=9310", "nrBookmarks", "2", "title1", "Tickets", "link1", "/helpdesk/Tickets.aspx", "title2", "Assets", "link2", "/Assets.aspx");
            string html = Get(client, "/Widgets/bookmarks.aspx?TabControlID=9310");
            Assert.Contains("<a target=\"_blank\" href=\"/helpdesk/Tickets.aspx\">Tickets</a>", html);
            Assert.Contains("<a target=\"_blank\" href=\"/Assets.aspx\">Assets</a>", html);
            // The first row removed in the form: only the second is sent.
            Save(client, "/Widgets/bookmarks.aspx?TabControlID=9310", "nrBookmarks", "2", "title2", "Assets", "link2", "/Assets.aspx");
            html = Get(client, "/Widgets/bookmarks.aspx?TabControlID=9310");
            Assert.DoesNotContain(">Tickets</a>", html);
            Assert.Contains(">Assets</a>", html);
        }

        [Fact]
        public void DashBoardShowsTheReportsOfThePagePicked() {
            var client = SignedIn();
            // The page picker offers page 9400.
            Assert.Contains("<option value=\"9400\">Overview</option>", Get(client, "/Widgets/DashBoard.aspx?TabControlID=9311"));
            // Choosing the page makes the box show that page's report rows.
            Save(client, "/Widgets/DashBoard.aspx?TabControlID=9311", "SelectPage", "9400");
            Assert.Contains("<tr id=\"rep_web50repAssetsByDomain\">", Get(client, "/Widgets/DashBoard.aspx?TabControlID=9311"));
        }

        [Fact]
        public void HelpdeskReportTicketUpdatesAndTasksShowTheAgentsTickets() {
            var client = SignedIn();
            Assert.Contains("<span class=\"rred\">Please select a report to show.</span>", Get(client, "/Widgets/HelpdeskReport.aspx?TabControlID=9312"));
            // txtTop 1 limits the report to one row.
            Save(client, "/Widgets/HelpdeskReport.aspx?TabControlID=9312", "report", "web50repTicketsByState", "txtheight", "200", "txtTop", "1");
            string html = Get(client, "/Widgets/HelpdeskReport.aspx?TabControlID=9312");
            // With the top at 1, the title ends in (1/2).
            Assert.Contains("<div class=\"widgettitle\">Helpdesk: tickets by state (1/2)</div>", html);
            Assert.Contains("<tr><th>State</th><th>Tickets</th></tr>", html);

            // Both tickets get an update time later than any seed row, with ticket 1 an hour after
            // 6001.
            Sql("UPDATE htblticket SET updated = '2030-01-01 10:00:00' WHERE ticketid = 6001; UPDATE htblticket SET updated = '2030-01-01 11:00:00' WHERE ticketid = 1");
            html = Get(client, "/Widgets/TicketUpdates.aspx?TabControlID=9313");
            Assert.Contains("<div class=\"widgettitle\">My teams ticket changes</div>", html);
            // Newest change first: ticket 1 comes before 6001.
            Assert.True(html.IndexOf(">#1: Printer on floor two jams</a>") < html.IndexOf(">#6001: Screen flickers after docking</a>"));
            // Only mine (ticket 6001 has no agent and came from another user), one row.
            Save(client, "/Widgets/TicketUpdates.aspx?TabControlID=9313", "ticketschangerep", "2", "topchanges", "1");
            html = Get(client, "/Widgets/TicketUpdates.aspx?TabControlID=9313");
            // The title follows the saved choice.
            Assert.Contains("<div class=\"widgettitle\">My assigned tickets &amp; my tickets changes</div>", html);
            Assert.Contains(">#1: Printer on floor two jams</a>", html);
            Assert.DoesNotContain("#6001", html);

            // Assigned tickets are counted now: agent 1's tickets not in state 1 and not spam.
            string assigned = Sql("SELECT COUNT(*) FROM htblticket WHERE agentid = 1 AND ticketstateid <> 1 AND spam <> 1");
            html = Get(client, "/Widgets/Tasks.aspx?TabControlID=9314");
            // Every assigned ticket counts as in time, with none overtime.
            Assert.Contains("In time: <b>" + assigned + "</b> Overtime: <b>0</b>", html);
            Assert.Contains("Assigned: <b>" + assigned + "</b>", html);
            // hfShowGauges set to assignment leaves out the in-time gauge.
            Save(client, "/Widgets/Tasks.aspx?TabControlID=9314", "hfShowGauges", "assignment");
            Assert.DoesNotContain("In time:", Get(client, "/Widgets/Tasks.aspx?TabControlID=9314"));
        }

        [Fact]
        public void EventFilterListsTheRecentEventsMatchingItsFilters() {
            var client = SignedIn();
            // The seed asset's id is read so the new events attach to it.
            string asset = Sql("SELECT AssetID FROM tblAssets WHERE AssetUnique = 'ASSETS-PC01'");
            // Three events: one a day old from source 9111, one two days old from source 9110, and
            // one thirty days old that falls outside the default range.
            Sql("INSERT INTO tblNtlog (AssetID, SourcenameID, Eventcode, Eventtype, TimeGenerated, Message, LogfileID) VALUES (" + asset + ", 9111, 11, 1, datetime('now', 'localtime', '-1 day'), 'The driver detected a controller error.', 9301), (" + asset + ", 9110, 7040, 3, datetime('now', 'localtime', '-2 day'), 'The start type of a service was changed.', 9302), (" + asset + ", 9110, 7041, 3, datetime('now', 'localtime', '-30 day'), 'An entry of last month.', 9302)");
            string html = Get(client, "/Widgets/EventFilter.aspx?TabControlID=9315");
            // Source 9111 is shown by its name, Disk, after the asset.
            Assert.Contains(">ASSETS-PC01</a> - Disk", html);
            Assert.Contains(">The start type of a service was changed.</div>", html);
            Assert.DoesNotContain("An entry of last month.", html);
            // Source Disk and a message containing "controller"; a removed third row is not sent.
            Save(client, "/Widgets/EventFilter.aspx?TabControlID=9315", "txttitle", "Disk errors", "txtdays", "7", "txtheight", "250", "txttop", "50", "nrFilters", "3",
                "selec1", "5", "oper1", "1", "filter1", "9111", "selec2", "8", "oper2", "3", "filter2", "controller");
            // nrFilters is 3 but only two rows were sent; the missing third row is skipped.
            html = Get(client, "/Widgets/EventFilter.aspx?TabControlID=9315");
            // The page's script writes the saved title with a leading space.
            Assert.Contains("text(\" Disk errors\")", html);
            Assert.Contains(">The driver detected a controller error.</div>", html);
            Assert.DoesNotContain("The start type of a service was changed.", html);
            // The saved source filter shows as selected in the first filter row.
            Assert.Contains("<option value='9111' selected=\"selected\" >Disk</option>", html);
        }

        [Fact]
        public void FeedWidgetsReadTheFeedsTheirSettingsPointAt() {
            var client = SignedIn();
            // The product news and the security advisories: files of the site (appSettings RalvorixNewsFeed / SecurityAdvisoryFeed).
            string html = Get(client, "/Widgets/ralvorixnews.aspx?TabControlID=9316");
            Assert.Contains("<div class=\"widgettitle\">Ralvorix news</div>", html);
            Assert.Contains("<a target=\"_blank\" href=\"/news/ralvorix-6-0.html\">Ralvorix 6.0 released</a>", html);
            // The advisory widget reads its own feed file for the same box id.
            Assert.Contains("<a href=\"/advisories/smbv1.html\">SMBv1 still enabled on old servers</a>", Get(client, "/Widgets/securityadvisory.aspx?TabControlID=9316"));

            // The RSS widget keeps the feed, count, refresh time and layout it was given.
            Save(client, "/Widgets/RSS.aspx?TabControlID=9317", "FeedUrl", "App_Data/feeds/securityadvisory.xml", "FeedCount", "3", "refresh", "600", "layout", "1");
            html = Get(client, "/Widgets/RSS.aspx?TabControlID=9317");
            Assert.Contains("<input type=\"text\" value=\"App_Data/feeds/securityadvisory.xml\" maxlength=\"1024\" name=\"FeedUrl\"", html);
            // The feed path and the count are passed URL-encoded in a query that ends with limit
            // 3.
            Assert.Contains("url%3D'App_Data%2ffeeds%2fsecurityadvisory.xml'%20limit%203", html);
            Assert.Contains("<option selected=\"selected\" value=\"1\">Pictures and text</option>", html);
            // A refresh time that is no number is refused; the settings stay.
            Save(client, "/Widgets/RSS.aspx?TabControlID=9317", "FeedUrl", "other.xml", "FeedCount", "3", "refresh", "soon", "layout", "2");
            // Only the refresh field is bad, yet the stored url stays the old one.
            Assert.Contains("<url>App_Data/feeds/securityadvisory.xml</url>", Sql("SELECT State FROM tsysWebTabControls WHERE TabControlID = 9317"));
        }

        [Fact]
        public void TimeChartAddsUpTheHoursWorkedInTheSavedRange() {
            var client = SignedIn();
            // No report has been chosen for the box yet.
            Assert.Contains("<span class=\"rred\">Please select a report to show.</span>", Get(client, "/Widgets/TimeChart.aspx?TabControlID=9318"));
            // Notes with time worked: 90 minutes by user 1 a day ago, 30 minutes by user 2 two
            // days ago, and 600 minutes by user 1 sixty days ago.
            Sql("INSERT INTO htblnotes (ticketid, userid, note, notetype, date, timeworked, timeworkeddate, timeworkeduserid) VALUES (1, 1, 'Worked', 2, datetime('now', 'localtime', '-1 day'), 90, date('now', 'localtime', '-1 day'), 1), (6001, 2, 'Worked', 2, datetime('now', 'localtime', '-2 day'), 30, date('now', 'localtime', '-2 day'), 2), (2, 1, 'Worked', 2, datetime('now', 'localtime', '-60 day'), 600, date('now', 'localtime', '-60 day'), 1)");
            // standardTimeRange 5 gives the seven day columns checked below; chkTotals adds a
            // Total row.
            Save(client, "/Widgets/TimeChart.aspx?TabControlID=9318", "report", "web50repchartHDtimechartTimeWorked", "charttype", "Line", "txtheight", "220", "drplegendposition", "s", "chkTotals", "on", "rangeType", "standard", "standardTimeRange", "5");
            string html = Get(client, "/Widgets/TimeChart.aspx?TabControlID=9318");
            Assert.Contains("<div class=\"widgettitle\">Time worked per agent</div>", html);
            // Seven days; the note of two months ago is out of the range.
            Assert.Contains("<tr><td>Administrator</td><td>0</td><td>0</td><td>0</td><td>0</td><td>0</td><td>1.5</td><td>0</td></tr>", html);
            // The Total row adds user 2's 30 minutes as 0.5 in the fifth column, two days back.
            Assert.Contains("<tr><td>Total</td><td>0</td><td>0</td><td>0</td><td>0</td><td>0.5</td><td>1.5</td><td>0</td></tr>", html);
            // A custom start that is no date is refused; the range stays.
            Save(client, "/Widgets/TimeChart.aspx?TabControlID=9318", "report", "web50repchartHDtimechartTimeWorked", "charttype", "Line", "txtheight", "220", "rangeType", "custom", "startdate", "someday", "enddate", "later");
            // The stored range is still 5.
            Assert.Contains("<timerange>5</timerange>", Sql("SELECT State FROM tsysWebTabControls WHERE TabControlID = 9318"));
        }

        [Fact]
        public void AgentTrackerSumsUpTheWorkOfTheAgentPicked() {
            var client = SignedIn();
            // By default the tracker shows the signed-in admin.
            Assert.Contains("<th colspan=\"2\">Administrator</th>", Get(client, "/Widgets/AgentTracker.aspx?TabControlID=9319"));
            // A closed ticket of Agent One (agent 2) with a note 30 minutes after it came, 45 minutes of work, closed after two hours.
            Sql("INSERT INTO htblticket (ticketid, subject, date, updated, fromuserid, agentid, tickettypeid, ticketstateid, priority, sourceid) VALUES (9391, 'Tracked ticket', '2030-03-01 09:00:00', '2030-03-01 11:00:00', 1, 2, 1, 1, 2, 1); INSERT INTO htblnotes (ticketid, userid, note, notetype, date, timeworked, timeworkeddate, timeworkeduserid) VALUES (9391, 2, 'Replaced the cable.', 2, '2030-03-01 09:30:00', 45, '2030-03-01', 2)");
            // Agent 2 is picked, with a custom range from 01/01/2030 to 12/12/2030 that takes in
            // that ticket.
            Save(client, "/Widgets/AgentTracker.aspx?TabControlID=9319", "selectteams", "0", "selectagent", "2", "selectagent2", "0", "selectreport", "1", "charttype", "Column",
                "drplegendposition", "ne", "rangeType", "rangeTypeAT2", "rangeselect", "7", "txtrange1", "01/01/2030", "txtrange2", "12/12/2030");
            string html = Get(client, "/Widgets/AgentTracker.aspx?TabControlID=9319");
            // The custom range is shown as the title.
            Assert.Contains("<div class=\"widgettitle\">01/01/2030 - 12/12/2030</div>", html);
            Assert.Contains("<tr><td>Tickets</td><td>1</td></tr>", html);
            // The ticket with the most time worked is shown with its minutes, 45.
            Assert.Contains("<tr><td>Most worked on</td><td>#9391: Tracked ticket (45)</td></tr>", html);
            // Response 30 = the 09:30 note minus the 09:00 creation; resolution 120 = the 11:00
            // update minus 09:00.
            Assert.Contains("<tr><td>Average response (minutes)</td><td>30</td></tr>", html);
            Assert.Contains("<tr><td>Average resolution (minutes)</td><td>120</td></tr>", html);
            // The ticket's state 1 is listed as Closed.
            Assert.Contains("<tr class=\"reportrow\"><td>Closed</td><td>1</td></tr>", html);
            // A custom range that is no date is refused; the range stays.
            Save(client, "/Widgets/AgentTracker.aspx?TabControlID=9319", "selectagent", "2", "rangeType", "rangeTypeAT2", "txtrange1", "spring", "txtrange2", "summer");
            // The refused dates leave date1 as saved.
            Assert.Contains("<date1>01/01/2030</date1>", Sql("SELECT State FROM tsysWebTabControls WHERE TabControlID = 9319"));
        }

        [Fact]
        public void ActiveClientsListsTheSignedInUsersThatAreNoAgents() {
            var admin = SignedIn();
            // The end user isn't listed before signing in.
            Assert.DoesNotContain(">Client Seven</a>", Get(admin, "/Widgets/ActiveClients.aspx?TabControlID=9320"));
            // The end user Client Seven signs in through the login form.
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            // The login form's event validation value is sent back HTML-decoded when the page has
            // one.
            var ev = Regex.Match(client.GetAsync("/login.aspx").Result.Content.ReadAsStringAsync().Result, "id=\"__EVENTVALIDATION\" value=\"([^\"]*)\"");
            var form = new Dictionary<string, string> { { "__VIEWSTATE", "" }, { "NameTextBox", "RALVORIX\\client7" }, { "PasswordTextBox", "client7pass" }, { "LoginButton", "Login" } };
            if (ev.Success) form["__EVENTVALIDATION"] = WebUtility.HtmlDecode(ev.Groups[1].Value);
            // A successful sign-in answers with a redirect.
            Assert.Equal(HttpStatusCode.Found, client.PostAsync("/login.aspx", new FormUrlEncodedContent(form)).Result.StatusCode);
            // The user's link carries the user name and the domain as query values.
            Assert.Contains("href=\"/user.aspx?username=client7&amp;userdomain=RALVORIX\">Client Seven</a>", Get(admin, "/Widgets/ActiveClients.aspx?TabControlID=9320"));
        }

        [Fact]
        public void OSOverviewsReportLinkOpensReportWithItsTitle() {
            var client = SignedIn();
            // The widget is shown on the dashboard (~/Default.aspx), where its relative link leads to ~/report.aspx.
            var link = Regex.Match(Get(client, "/Widgets/OSOverview.aspx?TabControlID=9320"), "href=\"(report\\.aspx\\?det=[^\"]*Windows\\+10[^\"]*)\"");
            Assert.True(link.Success);
            // The link is HTML-decoded, so &amp; turns back into &, and is rooted at the site,
            // where it resolves from the dashboard.
            string html = Get(client, "/" + WebUtility.HtmlDecode(link.Groups[1].Value));
            Assert.Contains("<h1 id=\"reporttitle\">Computers with operating system Microsoft Windows 10 Pro</h1>", html);
            // The report page carries the JSON data URL of the same query.
            Assert.Contains("data-url=\"/reportjson.aspx?det=web50getbyos&amp;%40OS=Microsoft+Windows+10+Pro\"", html);
            // The report lists the assets with that system, not the overview's totals.
            string rows = Get(client, "/reportjson.aspx?det=web50getbyos&%40OS=Microsoft+Windows+10+Pro");
            Assert.Contains("ASSETS-PC01", rows);
            Assert.DoesNotContain("Windows 11", rows);
        }

        [Fact]
        public void MacSoftwareCsvLinkExportsTheAssetsSoftware() {
            var client = SignedIn();
            // The software page of asset 9112 offers a CSV export link.
            var link = Regex.Match(Get(client, "/softmac.aspx?AssetID=9112"), "href=\"(export\\.aspx\\?export=csv[^\"]*)\"");
            Assert.True(link.Success);
            var response = client.GetAsync("/" + WebUtility.HtmlDecode(link.Groups[1].Value)).Result;
            // The export comes as an attachment named after the query.
            Assert.Equal("attachment; filename=web50softwaremac.csv", response.Content.Headers.ContentDisposition.ToString());
            // Fields are quoted and separated by semicolons, and rows end in CRLF.
            Assert.Equal("\"Software\";\"Version\";\"Publisher\";\"approved\";\"installdate\";\r\n\"Affinity Designer\";\"2.4.1\";\"Serif\";\"0\";\"01/04/2026 10:00:00\"\r\n",
                System.Text.Encoding.UTF8.GetString(response.Content.ReadAsByteArrayAsync().Result)); // the code's charset name "utf8" is no .NET encoding name
        }

        [Fact]
        public void ExportOfAReportByItsDetWritesItsRowsUnderItsTitle() {
            var client = SignedIn();
            // The title comes from tsysreports through the named query web50GetReportTitle.
            string xml = Get(client, "/export.aspx?export=xml&type=2&det=web50repAssetsByDomain");
            // Each row's element is named from the title "Assets: by domain", with the colon and
            // the space each turned into an underscore, giving Assets__by_domain; an empty domain
            // is a self-closed element.
            Assert.Contains("<Assets__by_domain>\n    <AssetName>AP-MAC01</AssetName>\n    <Domain />\n    <IPAddress>192.168.20.13</IPAddress>", xml);
            // A column filter that no row meets exports no rows.
            Assert.DoesNotContain("<AssetName>", Get(client, "/export.aspx?export=xml&type=2&det=web50repAssetsByDomain&%5Bassetname%5D=zzznomatch"));
            // A det that names no query gets the code's own message.
            var response = client.GetAsync("/export.aspx?export=csv&det=web50nosuchquery").Result;
            // The status is 500, and the body names the missing query.
            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.Contains("Cannot find query : web50nosuchquery", response.Content.ReadAsStringAsync().Result);
        }
    }
}
