/*
 * Integration tests that drive the running site over HTTP and then read the database to check what
 * each request wrote. Each test builds its own HttpClient with automatic redirects off and a fresh
 * cookie container. The sign-in's session cookie therefore stays with that one client, and a
 * redirect is seen as the response itself, whose Location header Target reads. The Get, Post and
 * Text helpers block on each call, so every step finishes before the next assertion. Some tests
 * set up state directly by inserting rows or writing a widget page, and several delete the tabs
 * they add before they end.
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
    /// The dashboard (~/Default.aspx and ~/edit/ViewPage.aspx: CF.HelpdeskDefault; ~/WidgetHandler.ashx; ~/AddTabs.aspx,
    /// ~/EditTab.aspx, ~/RemoveTab.aspx; ~/configuration/Widgets/WidgetActions.aspx), the reports (~/reporttest.aspx, ~/reportjson.aspx,
    /// ~/reportdet.aspx), the report editor (~/editreport.aspx with ~/QueryBuilderReport.ascx) and
    /// ~/configuration/Dashboard/Dashboardactions.aspx, on the seed's block "dashboard" (tabs 9400-9402, reports, page 9400).
    /// Each test signs in as the built-in admin (PageID 1) on a client of its own.
    /// The helpdesk home ~/helpdesk/Default.aspx (the same page class, ViewPage) where client7 and agent2 land, the
    /// user's tabs on ~/Default.aspx and the widget catalogue (tsysWebControls).
    /// </summary>
    [Collection("site")]
    public class DashboardTests : IClassFixture<SiteFixture> {
        /// <summary>
        /// Shared class fixture; SignedIn uses its Address as the base URI of every client.
        /// </summary>
        readonly SiteFixture site;
        public DashboardTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Signs in with the admin shortcut and fails the test unless the answer is a redirect to
        /// /Default.aspx. The client then holds that session for all later calls.
        /// </summary>
        HttpClient SignedIn() {
            // Redirects are off so that Target can inspect the Location header. A new
            // CookieContainer keeps each test's session apart from the others.
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            Assert.Equal("/Default.aspx", Target(client.GetAsync("/login.aspx?admin=1").Result));
            return client;
        }

        /// <summary>Signs in through login.aspx's form, as a user without asset management: login.aspx sends them to the helpdesk home.</summary>
        HttpClient SignedIn(string name, string password) {
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            // WebForms raises the button's click only when the button's name is among the posted
            // fields, so LoginButton is sent with any value.
            Assert.Equal("/helpdesk/Default.aspx", Target(Post(client, "/login.aspx", "NameTextBox", name, "PasswordTextBox", password, "LoginButton", "x")));
            return client;
        }

        /// <summary>
        /// Gives "" when there is no Location, so a non-redirect answer fails an Assert.Equal
        /// against a path. An absolute Location gives only its path, while a relative one keeps its
        /// query. The StartsWith check on "/editreport.aspx?det=web50rep" in the report editor test
        /// relies on that.
        /// </summary>
        static string Target(HttpResponseMessage response) {
            if (response.Headers.Location == null) return "";
            return response.Headers.Location.IsAbsoluteUri ? response.Headers.Location.AbsolutePath : response.Headers.Location.OriginalString;
        }

        /// <summary>
        /// Returns the body whatever the status code; a redirect gives its own body, not the
        /// target's.
        /// </summary>
        static string Get(HttpClient client, string url) { return client.GetAsync(url).Result.Content.ReadAsStringAsync().Result; }

        /// <summary>A post of the page's form, as its script sends it: the form's __VIEWSTATE and __EVENTVALIDATION fields with the values.</summary>
        static HttpResponseMessage Post(HttpClient client, string url, params string[] fields) {
            // The view state is sent empty, so the post carries only the event validation and the
            // given fields.
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("__VIEWSTATE", "") };
            // The extra GET uses the same client, so the scraped validation value belongs to this
            // session's rendering of the page.
            var validation = Regex.Match(Get(client, url), "id=\"__EVENTVALIDATION\" value=\"([^\"]*)\"");
            if (validation.Success) form.Add(new KeyValuePair<string, string>("__EVENTVALIDATION", validation.Groups[1].Value));
            // Fields come as name/value pairs: ("txtTabs", "Page tab") adds one entry. An odd
            // count makes fields[i + 1] throw on the last name.
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync(url, new FormUrlEncodedContent(form)).Result;
        }

        static string Text(HttpResponseMessage response) { return response.Content.ReadAsStringAsync().Result; }

        [Fact]
        public void DashboardShowsTheTabsAndTheWidgetsOfTheSelectedTab() {
            var client = SignedIn();
            // The first helpdesk tab of the user's page, in a two-column layout (template 2), with its two widgets loaded by script.
            string html = Get(client, "/Default.aspx");
            // tab9400 is the first helpdesk tab of the admin's page and is selected when no tabID
            // is given.
            Assert.Contains("<li id=\"tab9400\" class=\"selected\"><a href=\"/Default.aspx?tabID=9400\">Helpdesk</a></li>", html);
            Assert.Contains("value=\"2\" checked=\"checked\"", html);
            Assert.Contains("<span id='WTitle9400'> Report dashboard </span>", html);
            Assert.Contains("<span id='WTitle9401'> Unresolved tickets </span>", html);
            // Widget 9400's content comes from DashBoard.aspx by script, keyed by its
            // TabControlID.
            Assert.Contains("$.get('../Widgets/DashBoard.aspx', { TabControlID : 9400}", html);
            Assert.Contains("id=\"widget9401\"", html);
            // The same page at ~/edit/ViewPage.aspx, on the reports tab (one column: template 1).
            string reports = Get(client, "/edit/ViewPage.aspx?tabID=9402");
            Assert.Contains("var tabID = 9402,", reports);
            Assert.Contains("value=\"1\" checked=\"checked\"", reports);
            // An unknown tab, and a tab of another user's page (agent1's 9401: back to Default.aspx).
            Assert.Contains("The tab you requested does not exist.", Get(client, "/Default.aspx?tabID=77"));
            // With redirects off, another user's tab is seen as a redirect back to Default.aspx
            // rather than an error page.
            Assert.Equal("/Default.aspx", Target(client.GetAsync("/Default.aspx?tabID=9401").Result));
        }

        [Fact]
        public void WidgetHandlerAddsSortsAndDeletesTabsAndWidgets() {
            var client = SignedIn();
            // AddTabs answers the new TabID as plain text, which the test pastes straight into
            // later SQL.
            string tab = Get(client, "/WidgetHandler.ashx?MethodName=AddTabs&tabName=Handler%20tab");
            // A handler-made tab belongs to page 1 (the admin's) and starts on template 6.
            Assert.Equal("Handler tab|1|6", Sql("SELECT TabName, PageID, TemplateID FROM tsysWebTabs WHERE TabID = " + tab));
            // Asking for unknown control 77 adds nothing and answers the "0 | No Widget found"
            // text.
            Assert.Equal("0 | No Widget found", Get(client, "/WidgetHandler.ashx?MethodName=GetWidgets&ID=77&tabID=" + tab + "&column=1"));
            // Two boxes are seeded with fixed IDs in column 1, rows 1 and 2, so the moves below
            // have known starting points.
            Sql("INSERT INTO tsysWebTabControls (TabControlID, TabID, ControlID, RowID, ColumnID) VALUES (9410, " + tab + ", 9400, 1, 1), (9411, " + tab + ", 9401, 2, 1);");
            // Moves box 9411 from row 2 of column 1 to row 1 of column 2.
            Get(client, "/WidgetHandler.ashx?MethodName=Sort&ID=9411&row=1&column=2");
            Get(client, "/WidgetHandler.ashx?MethodName=SaveTemplate&pageID=" + tab + "&templateID=5");
            Get(client, "/WidgetHandler.ashx?MethodName=DeleteWidgets&ID=9410");
            // After box 9410 is deleted, only 9411 remains, at row 1, column 2.
            Assert.Equal("9411|1|2", Sql("SELECT TabControlID, RowID, ColumnID FROM tsysWebTabControls WHERE TabID = " + tab));
            Assert.Equal("5", Sql("SELECT TemplateID FROM tsysWebTabs WHERE TabID = " + tab));
            // Template 1 has two columns: a widget of the third column moves to the second.
            Get(client, "/WidgetHandler.ashx?MethodName=Sort&ID=9411&row=1&column=3");
            Get(client, "/WidgetHandler.ashx?MethodName=SaveTemplate&pageID=" + tab + "&templateID=1");
            // Saving template 1 brings 9411 from column 3 back to column 2; the expected row
            // becomes 2.
            Assert.Equal("9411|2|2", Sql("SELECT TabControlID, RowID, ColumnID FROM tsysWebTabControls WHERE TabID = " + tab));
            Assert.Equal("1", Sql("SELECT TemplateID FROM tsysWebTabs WHERE TabID = " + tab));
            // The order list places the new tab first (sort order 0) and global tab 1 second.
            Assert.Contains("\"AddedRows\":[[\"ok\"]]", Get(client, "/WidgetHandler.ashx?MethodName=ChangeTabOrder&order=" + tab + ",1"));
            Assert.Equal("0", Sql("SELECT Sortorder FROM tsysWebTabs WHERE TabID = " + tab));
            // The global tab's position is kept in its own table: tab 1 on page 1 with sort order
            // 1.
            Assert.Equal("1|1|1", Sql("SELECT TabID, PageID, Sortorder FROM tsysWebUsersGlobalTabs"));
            // Cleans up the tab and checks that its row is gone.
            Get(client, "/WidgetHandler.ashx?MethodName=DeleteTabs&tabID=" + tab);
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM tsysWebTabs WHERE TabID = " + tab));
        }

        [Fact]
        public void TabIsAddedRenamedAndRemoved() {
            var client = SignedIn();
            Assert.Contains("name=\"txtTabs\"", Get(client, "/AddTabs.aspx"));
            // The form post answers the new tab's ID as its body; Trim drops the whitespace around
            // it.
            string tab = Text(Post(client, "/AddTabs.aspx", "txtTabs", "Page tab")).Trim();
            // A tab made here is a page tab (GlobalTabs 0) on the admin's page 1.
            Assert.Equal("Page tab|1|0", Sql("SELECT TabName, PageID, GlobalTabs FROM tsysWebTabs WHERE TabID = " + tab));
            Assert.Contains("value=\"Page tab\"", Get(client, "/EditTab.aspx?tabID=" + tab));
            // The tab ID is posted as a field as well as in the query string.
            Assert.Contains("Renamed tab", Text(Post(client, "/EditTab.aspx?tabID=" + tab, "tabID", tab, "txtTabs", "Renamed tab")));
            Assert.Equal("Renamed tab", Sql("SELECT TabName FROM tsysWebTabs WHERE TabID = " + tab));
            // Removing answers the tab to show next; a tab of another user's page is refused.
            Assert.Equal("9400", Get(client, "/RemoveTab.aspx?tabID=" + tab).Trim());
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM tsysWebTabs WHERE TabID = " + tab));
            Assert.Equal("This user is not allowed to see this tab (9401).", Get(client, "/RemoveTab.aspx?tabID=9401").Trim());
        }

        [Fact]
        public void CustomWidgetJoinsTheListAndATab() {
            var client = SignedIn();
            // The add-widget form offers timer.png in its icon list.
            Assert.Contains("<option value=\"timer.png\">timer.png</option>", Get(client, "/configuration/Widgets/WidgetActions.aspx?action=addWidget"));
            // The widget's page, as the admin puts it in the /WidgetsCustom folder.
            Directory.CreateDirectory(Path.Combine(SiteFixture.Root, "run-tests", "site", "WidgetsCustom"));
            File.WriteAllText(Path.Combine(SiteFixture.Root, "run-tests", "site", "WidgetsCustom", "hello.aspx"), "<%@ Page Language=\"C#\" %>Hello from a custom widget");
            // A path with no file in that folder is refused with the placement message.
            Assert.Contains("\"Emsg\":\"Widgets must be placed in the /WidgetsCustom folder.\"", Text(Post(client, "/configuration/Widgets/WidgetActions.aspx?action=addWidget", "name", "Missing", "path", "missing.aspx", "icon", "timer.png")));
            string answer = Text(Post(client, "/configuration/Widgets/WidgetActions.aspx?action=addWidget", "name", "Hello", "path", "hello.aspx", "icon", "timer.png"));
            // The new ControlID is read from the JSON answer's ReturnValue.
            string control = Regex.Match(answer, "\"ReturnValue\":(\\d+)").Groups[1].Value;
            // The catalogue stores the path with the WidgetsCustom/ prefix and the icon with
            // images/.
            Assert.Equal("Hello|WidgetsCustom/hello.aspx|images/timer.png", Sql("SELECT ControlName, Path, Icon FROM tsysWebControls WHERE ControlID = " + control));
            // Put on the reports tab (GetWidgets), it shows there.
            string added = Get(client, "/WidgetHandler.ashx?MethodName=GetWidgets&ID=" + control + "&tabID=9402&column=1");
            Assert.EndsWith("|Hello|/images/timer.png|false|/WidgetsCustom/hello.aspx", added);
            string html = Get(client, "/Default.aspx?tabID=9402");
            // The first field of that answer is the box ID used in the WTitle span.
            Assert.Contains("<span id='WTitle" + added.Split('|')[0] + "'> Hello </span>", html);
            Assert.Contains("$.get('../WidgetsCustom/hello.aspx'", html);
        }

        [Fact]
        public void ReportShowsItsRowsAndARefusedReportGivesTheMessage() {
            var client = SignedIn();
            string page = Get(client, "/reporttest.aspx?det=web50repTicketsByState");
            Assert.Contains("<h1 id=\"reporttitle\">Helpdesk: tickets by state</h1>", page);
            // The report page loads its rows by script from reportjson.aspx and links to the
            // editor.
            Assert.Contains("data-url=\"/reportjson.aspx?det=web50repTicketsByState\"", page);
            Assert.Contains("href=\"/editreport.aspx?det=web50repTicketsByState\"", page);
            string rows = Get(client, "/reportjson.aspx?det=web50repTicketsByState");
            Assert.Contains("\"columns\":[\"State\",\"Tickets\"]", rows);
            // The expected count is taken from the database, so the check follows whatever tickets
            // the seed holds.
            Assert.Contains("[\"Open\",\"" + Sql("SELECT COUNT(*) FROM htblticket INNER JOIN htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid WHERE statename = 'Open'") + "\"]", rows);
            Assert.Contains("[\"ASSETS-PC01\",\"RALVORIX\",\"192.168.10.11\"]", Get(client, "/reportjson.aspx?det=web50repAssetsByDomain"));
            // det=all lists the reports themselves, with a title and a total column.
            Assert.Contains("\"Reporttitle\",\"Total\"", Get(client, "/reportjson.aspx?det=all"));
            // DB.CheckIfReportIsAllowed refuses the report on tsysconfig; an unknown report is not found.
            Assert.StartsWith("{\"Error\":true,\"Emsg\":\"Report not allowed.\"", Get(client, "/reportjson.aspx?det=web50repConfiguration"));
            Assert.StartsWith("{\"Error\":true,\"Emsg\":\"Report cannot be found.\"", Get(client, "/reportjson.aspx?det=web50repNothing"));
            // reportdet.aspx with no parameters still answers 200.
            Assert.Equal(HttpStatusCode.OK, client.GetAsync("/reportdet.aspx").Result.StatusCode);
        }

        [Fact]
        public void HelpdeskReportIsRefusedWithoutThePermissionOutsideTheHelpdeskReportWidget() {
            // agent2's role lacks "View Reports Containing Helpdesk Tables", whatever the request adds.
            var client = SignedIn("RALVORIX\\agent2", "agent2pass");
            // Only the start of the JSON is compared, so any fields after the message are ignored.
            const string refused = "{\"Error\":true,\"Emsg\":\"Report not allowed. You need permission to view reports containing helpdesk tables\"";
            Assert.StartsWith(refused, Get(client, "/reportjson.aspx?det=web50repTicketsByState"));
            // The HDReportWidget flag in the query string does not lift the refusal.
            Assert.StartsWith(refused, Get(client, "/reportjson.aspx?det=web50repTicketsByState&HDReportWidget=true"));
            // The helpdesk report widget runs its own report for the agent (a box on agent2's helpdesk tab).
            Sql("INSERT OR IGNORE INTO tsysWebTabControls (TabControlID, TabID, ControlID, RowID, ColumnID, State) VALUES (9490, 9403, 9426, 2, 1, '<bc.State><report>web50repTicketsByState</report><txtheight>200</txtheight><txtTop>5</txtTop></bc.State>')");
            // The widget page serves the report title even though reportjson.aspx refuses the same
            // report to this user.
            Assert.Contains("<div class=\"widgettitle\">Helpdesk: tickets by state (", Get(client, "/Widgets/HelpdeskReport.aspx?TabControlID=9490"));
        }

        [Fact]
        public void ReportEditorCreatesSavesAndChangesAReport() {
            var client = SignedIn();
            string editor = Get(client, "/editreport.aspx?det=web50repAssetsByDomain");
            Assert.Contains("value=\"Assets: by domain\"", editor);
            Assert.Contains(">SELECT tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress FROM tblAssets ORDER BY tblAssets.AssetName</textarea>", editor);
            // The seeded report shows its stored save date and saving user.
            Assert.Contains("Last saved on <span id=\"lastsaved\">01/12/2026-09:00</span> by <span id=\"lastsavedby\">admin\\admin</span>", editor);
            // A new report from SQL text: saved, then changed.
            string saved = Text(Post(client, "/editreport.aspx", "QueryBuilder1$SQLEditor1", "SELECT tblAssets.AssetName FROM tblAssets", "reporttitle", "Asset names", "QueryBuilder1$Save", "Save"));
            // The new report's object name is read from the editor link in the answer.
            string report = Regex.Match(saved, "editreport.aspx\\?det=(web50rep\\w+)").Groups[1].Value;
            // The title lives in tsysreports and the SQL in tsysDBObjects, joined on the report's
            // query name.
            Assert.Equal("Asset names|SELECT tblAssets.AssetName FROM tblAssets", Sql("SELECT Reporttitle, query FROM tsysreports INNER JOIN tsysDBObjects ON DBobjName = Reportquery WHERE Reportquery = '" + report + "'"));
            // Saving with det set updates the same report; the answer's script sets the saved-by
            // name, with the backslash escaped for JavaScript.
            Assert.Contains("$('#lastsavedby').text(\"admin\\\\admin\");", Text(Post(client, "/editreport.aspx?det=" + report, "QueryBuilder1$SQLEditor1", "SELECT tblAssets.AssetName FROM tblAssets WHERE tblAssets.Assettype = -1", "reporttitle", "Windows asset names", "QueryBuilder1$Save", "Save")));
            Assert.Equal("Windows asset names|SELECT tblAssets.AssetName FROM tblAssets WHERE tblAssets.Assettype = -1", Sql("SELECT Reporttitle, query FROM tsysreports INNER JOIN tsysDBObjects ON DBobjName = Reportquery WHERE Reportquery = '" + report + "'"));
            // Save & Run opens the report; Save As makes a copy.
            Assert.Contains("window.location.href = \"/reporttest.aspx?det=" + report + "\";", Text(Post(client, "/editreport.aspx?det=" + report, "QueryBuilder1$SQLEditor1", "SELECT tblAssets.AssetName FROM tblAssets", "reporttitle", "Windows asset names", "QueryBuilder1$Execute", "Execute")));
            // Save As answers a redirect to the editor of a new web50rep report. Target keeps the
            // query only because the Location is relative.
            Assert.StartsWith("/editreport.aspx?det=web50rep", Target(Post(client, "/editreport.aspx?det=" + report, "QueryBuilder1$SQLEditor1", "SELECT tblAssets.Domain FROM tblAssets", "reporttitle", "Asset domains", "QueryBuilder1$SaveAs", "Save As")));
            // The copy exists once under its new title.
            Assert.Equal("1", Sql("SELECT COUNT(*) FROM tsysreports WHERE Reporttitle = 'Asset domains'"));
            // The checks: no title, SQL the database refuses, SQL that does not run.
            Assert.Contains("alert(\"This field is required.\");", Text(Post(client, "/editreport.aspx", "QueryBuilder1$SQLEditor1", "SELECT 1", "reporttitle", "", "QueryBuilder1$Save", "Save")));
            // SQL that reads tsysconfig is refused by the same check that guards reportjson.aspx.
            Assert.Contains("alert(\"Report not allowed.\");", Text(Post(client, "/editreport.aspx", "QueryBuilder1$SQLEditor1", "SELECT * FROM tsysconfig", "reporttitle", "Settings", "QueryBuilder1$Save", "Save")));
            // SQL naming an unknown table is passed to the database, and its syntax error text is
            // shown.
            Assert.Contains("syntax error", Text(Post(client, "/editreport.aspx", "QueryBuilder1$SQLEditor1", "SELECT nothing FROM tblNothing", "reporttitle", "Broken", "QueryBuilder1$Save", "Save")));
        }

        [Fact]
        public void DashboardActionsListReportsAddPagesAndShowAPagesColumns() {
            var client = SignedIn();
            // Reports page 9400 does not show yet; adding one puts it in the first column.
            string list = Get(client, "/configuration/Dashboard/Dashboardactions.aspx?action=addreport&id=9400");
            Assert.Contains("<li id=\"web50repConfiguration\">Settings of the program</li>", list);
            Assert.DoesNotContain("id=\"web50repAssetsByDomain\"", list);
            // Adding the Configuration report to page 9400 succeeds.
            Assert.Contains("\"Error\":false", Text(Post(client, "/configuration/Dashboard/Dashboardactions.aspx?action=addreport&id=9400", "selected", "web50repConfiguration")));
            // An unknown report name is refused.
            Assert.Contains("\"Emsg\":\"Report cannot be found.\"", Text(Post(client, "/configuration/Dashboard/Dashboardactions.aspx?action=addreport&id=9400", "selected", "nothing")));
            string details = Get(client, "/configuration/Dashboard/Dashboardactions.aspx?action=showdashboarddetails&id=9400");
            // [^/]* allows no closing tag between the column's ul and the li, so the by-domain
            // report must be the first item of column 1.
            Assert.Matches("<ul id=\"column1_9400\" class=\"connectedSortable\">[^/]*<li id=\"9400_9400\">\\s*<span class=\"sorttext\">Assets: by domain</span>", details);
            Assert.Contains("<span class=\"sorttext\">Settings of the program</span>", details);
            // Column 2 starts with the ticket report, whose IDs are 9401_9401.
            Assert.Matches("<ul id=\"column2_9400\" class=\"connectedSortable\">[^/]*<li id=\"9401_9401\">\\s*<span class=\"sorttext\">Helpdesk: tickets by state</span>", details);
            // A page with a name and an image; a page without a name is refused.
            Assert.Contains("value=\"dashboardsm.gif\" name=\"pageimage\"", Get(client, "/configuration/Dashboard/Dashboardactions.aspx?action=addpage"));
            Assert.Contains("\"Error\":false", Text(Post(client, "/configuration/Dashboard/Dashboardactions.aspx?action=addpage", "pagename", "Servers", "pageimage", "server.png")));
            // The chosen image is stored on the new page's row.
            Assert.Equal("server.png", Sql("SELECT Pageimage FROM tsyspages WHERE Pagename = 'Servers'"));
            Assert.Contains("\"Emsg\":\"This field is required.\"", Text(Post(client, "/configuration/Dashboard/Dashboardactions.aspx?action=addpage", "pagename", "", "pageimage", "x.png")));
        }

        // client7 has no page before the first sign-in: the page is made with its helpdesk tab.
        [Fact]
        public void ClientLandsOnTheHelpdeskHomeWithTheirTickets() {
            // SignedIn has already asserted the redirect to the helpdesk home; this GET fetches
            // that page.
            var page = SignedIn("RALVORIX\\client7", "client7pass").GetAsync("/helpdesk/Default.aspx").Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            string html = Text(page);
            Assert.Contains("<a href=\"/helpdesk/ticket.aspx?tid=7101\">#7101: Scanner shows paper jam</a>", html);
            Assert.Contains("<a href=\"/helpdesk/ticket.aspx?tid=7103\">#7103: Badge reader at the door</a>", html);
            // Ticket 7102 must not appear among the client's tickets.
            Assert.DoesNotContain("#7102", html);
        }

        [Fact]
        public void AgentWithoutAssetManagementLandsOnTheHelpdeskTab() {
            var page = SignedIn("RALVORIX\\agent2", "agent2pass").GetAsync("/helpdesk/Default.aspx").Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            string html = Text(page);
            // The agent's helpdesk tab 9403 is selected on the helpdesk home, with links kept
            // under /helpdesk.
            Assert.Contains("<li id=\"tab9403\" class=\"selected\"><a href=\"/helpdesk/Default.aspx?tabID=9403\">Helpdesk</a></li>", html);
            Assert.Contains("<span id='WTitle9403'> Unresolved tickets </span>", html);
        }

        [Fact]
        public void TabAddedByAddTabsIsListedAndOpens() {
            var client = SignedIn();
            string tab = Get(client, "/WidgetHandler.ashx?MethodName=AddTabs&tabName=Ops%20tab");
            // A new tab is listed on Default.aspx but not selected when no tabID is given.
            Assert.Contains("<li id=\"tab" + tab + "\"><a href=\"/Default.aspx?tabID=" + tab + "\">Ops tab</a></li>", Get(client, "/Default.aspx"));
            var opened = client.GetAsync("/Default.aspx?tabID=" + tab).Result;
            Assert.Equal(HttpStatusCode.OK, opened.StatusCode);
            // Opening it by tabID marks it selected.
            Assert.Contains("<li id=\"tab" + tab + "\" class=\"selected\">", Text(opened));
            // Removes the tab so later tests see the admin's page as seeded.
            Get(client, "/WidgetHandler.ashx?MethodName=DeleteTabs&tabID=" + tab);
        }

        [Fact]
        public void OSOverviewFromTheWidgetListLoadsOnATab() {
            var client = SignedIn();
            // The catalogue holds one widget for each widget page the site serves.
            Assert.Equal(Directory.GetFiles(Path.Combine(SiteFixture.Root, "run-tests", "site", "Widgets"), "*.aspx").Length.ToString(), Sql("SELECT COUNT(*) FROM tsysWebControls WHERE Path LIKE 'Widgets/%'"));
            // The control ID is looked up by name rather than fixed, so the test follows the
            // seeded catalogue.
            string control = Sql("SELECT ControlID FROM tsysWebControls WHERE ControlName = 'OS overview'");
            string tab = Get(client, "/WidgetHandler.ashx?MethodName=AddTabs&tabName=OS%20tab");
            string added = Get(client, "/WidgetHandler.ashx?MethodName=GetWidgets&ID=" + control + "&tabID=" + tab + "&column=1");
            Assert.EndsWith("|OS overview|/images/Windows16.png|false|/Widgets/OSOverview.aspx", added);
            // The box ID is the first pipe-separated field of the GetWidgets answer.
            string box = added.Split('|')[0];
            string html = Get(client, "/Default.aspx?tabID=" + tab);
            Assert.Contains("<span id='WTitle" + box + "'> OS overview </span>", html);
            Assert.Contains("$.get('../Widgets/OSOverview.aspx', { TabControlID : " + box + "}", html);
            // The widget page, loaded for the new box, lists an operating system present in the
            // seed data.
            Assert.Contains("Microsoft Windows 11 Pro", Get(client, "/Widgets/OSOverview.aspx?TabControlID=" + box));
            // Deletes the tab and its box.
            Get(client, "/WidgetHandler.ashx?MethodName=DeleteTabs&tabID=" + tab);
        }
    }
}
