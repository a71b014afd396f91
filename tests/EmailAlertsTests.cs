/*
 * Checks the email alert pages over HTTP as the admin: the overview of reports, schedules, alerts,
 * filters and mail groups, the add actions of Emailactions.aspx, and the report picker. Add posts
 * a form with the action in the query string and returns the body without checking the status, so
 * refusals in the JSON can be asserted; Get requires status 200. The add test posts in dependency
 * order: first the Network mail group, then an alert and a mail report that name it. It then reads
 * the overview and the tables back.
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
    /// The email alerts (~/configuration/Emailalerts/): the overview, the add forms of
    /// Emailactions.aspx and the report picker Mailreports.aspx, as the built-in admin.
    /// </summary>
    [Collection("site")]
    public class EmailAlertsTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public EmailAlertsTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Sign-in is checked only by the 302 status of the admin login.
        /// </summary>
        HttpClient SignedIn() {
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            Assert.Equal(HttpStatusCode.Found, client.GetAsync("/login.aspx?admin=1").Result.StatusCode);
            return client;
        }

        static string Get(HttpClient client, string url) {
            var response = client.GetAsync(url).Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// The action name goes in the query string and the fields go in the form body.
        /// </summary>
        static string Add(HttpClient client, string action, Dictionary<string, string> form) {
            return client.PostAsync("/configuration/Emailalerts/Emailactions.aspx?action=" + action, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AlertsPageListsReportsAlertsFiltersAndMailGroups() {
            string html = Get(SignedIn(), "/configuration/Emailalerts/Default.aspx");
            Assert.Contains("<tr><td>Assets: by domain</td><td>Admins</td></tr>", html);
            // Each schedule row shows its day and time with a disabled checkbox, checked for
            // Monday and unchecked for Friday.
            Assert.Contains("<tr><td>Monday</td><td>08:00</td><td><input type=\"checkbox\" disabled=\"disabled\" checked='checked'/></td></tr>", html);
            Assert.Contains("<tr><td>Friday</td><td>16:30</td><td><input type=\"checkbox\" disabled=\"disabled\" /></td></tr>", html);
            Assert.Contains("<tr><td>Server errors</td><td>Error</td><td>Admins</td>", html);
            // Each filter links back to addfilter for its alert, with & written as &amp; in the
            // HTML.
            Assert.Contains("<td>The print spooler <a href=\"Emailactions.aspx?action=addfilter&amp;AlertID=9600\">", html);
            // Admins gets a report and an alert, Helpdesk neither.
            Assert.Contains("<tr><td>Admins</td><td>admin@ralvorix.local</td><td><img src='../../images/rep.png' /><img src='../../images/event.png' /></td></tr>", html);
            Assert.Contains("<tr><td>Helpdesk</td><td>hd@ralvorix.local;agent1@ralvorix.local</td><td></td></tr>", html);
            // The seeded scanning server is the preselected option.
            Assert.Contains("<option selected=\"selected\">SCANSERVER</option>", html);
        }

        [Fact]
        public void EmailactionsAddsMailGroupsAlertsFiltersAndMailReports() {
            var client = SignedIn();
            // The alert form's mail group list holds the seeded groups in order.
            Assert.Contains("<select id=\"Mailgroup\" name=\"Mailgroup\"><option>Admins</option><option>Helpdesk</option></select>", Get(client, "/configuration/Emailalerts/Emailactions.aspx?action=addeventlogalert"));
            Assert.Contains("<ul id=\"alertfilters\"><li>The print spooler</li></ul>", Get(client, "/configuration/Emailalerts/Emailactions.aspx?action=addfilter&AlertID=9600"));

            // A name made only of a space is refused as empty, and an existing name in other
            // letter case is refused as a duplicate.
            Assert.Contains("\"Error\":true,\"Emsg\":\"Please enter a name for the mail group.\"", Add(client, "addmailgroup", new Dictionary<string, string> { { "Mailgroup", " " } }));
            Assert.Contains("\"Error\":true,\"Emsg\":\"This mail group already exists.\"", Add(client, "addmailgroup", new Dictionary<string, string> { { "Mailgroup", "admins" } }));
            Assert.StartsWith("{\"Error\":false", Add(client, "addmailgroup", new Dictionary<string, string> { { "Mailgroup", "Network" }, { "Members", "net@ralvorix.local" } }));
            // The alert names the Network group added just before; the overview shows Eventtype 2
            // as Warning.
            Assert.StartsWith("{\"Error\":false", Add(client, "addeventlogalert", new Dictionary<string, string> { { "Alertname", "Disk warnings" }, { "Eventtype", "2" }, { "Mailgroup", "Network" } }));
            Assert.Contains("\"Error\":true,\"Emsg\":\"Please enter a filter.\"", Add(client, "addfilter", new Dictionary<string, string> { { "AlertID", "9600" }, { "Filter", "" } }));
            // The filter is added to seeded alert 9600, which already has one filter.
            Assert.StartsWith("{\"Error\":false", Add(client, "addfilter", new Dictionary<string, string> { { "AlertID", "9600" }, { "Filter", "Backup finished" } }));
            Assert.Contains("\"Error\":true,\"Emsg\":\"Please select a report.\"", Add(client, "addmailreport", new Dictionary<string, string> { { "selected", "" }, { "Mailgroup", "Network" } }));
            // selected carries the picked report ids separated by commas.
            Assert.StartsWith("{\"Error\":false", Add(client, "addmailreport", new Dictionary<string, string> { { "selected", "web50repTicketsByState,web50repchartAssetsByType" }, { "Mailgroup", "Network" } }));

            Assert.Equal("Network|net@ralvorix.local", Sql("SELECT Mailgroup, Members FROM tsysMailgroups WHERE Mailgroup = 'Network'"));
            // The new alert is stored with Enabled 1, though the form sent no such field.
            Assert.Equal("Disk warnings|Network|2|1", Sql("SELECT Alertname, Mailgroup, Eventtype, Enabled FROM tsysEventAlerts WHERE Alertname = 'Disk warnings'"));
            Assert.Equal("Backup finished\nThe print spooler", Sql("SELECT Filter FROM tsysEventfilter WHERE AlertID = 9600 ORDER BY Filter"));
            string html = Get(client, "/configuration/Emailalerts/Default.aspx");
            // Of the two picked reports, the tickets report is listed for Network under its
            // display name.
            Assert.Contains("<tr><td>Helpdesk: tickets by state</td><td>Network</td></tr>", html);
            Assert.Contains("<tr><td>Disk warnings</td><td>Warning</td><td>Network</td>", html);
        }

        [Fact]
        public void MailreportsListsTheReportsToPick() {
            string html = Get(SignedIn(), "/configuration/Emailalerts/Mailreports.aspx");
            // The hidden selected field starts empty; the add post sends the picked ids in it.
            Assert.Contains("<input type=\"hidden\" name=\"selected\" id=\"selected\"/>", html);
            // Each report is a list item whose id is the report's id and whose text is its display
            // name.
            Assert.Contains("<li id=\"web50repAssetsByDomain\">Assets: by domain</li>", html);
            Assert.Contains("<li id=\"web50repTicketsByState\">Helpdesk: tickets by state</li>", html);
        }
    }
}
