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
    /// The helpdesk pages: ~/helpdesk/helpdesk.master (ASP.helpdesk_helpdesk_master → helpdesk_helpdesk →
    /// GARTATRO.WS.HelpdeskMaster.Load) inside ~/main.master around the ticket list ~/helpdesk/Tickets.aspx,
    /// the ticket view, notes, new ticket form, print preview, the cache and heartbeat handlers, and the end-user
    /// portal (~/helpdesk/Client.master). The tickets are the seed's 7101-7103 (db/seed.sql, block tix).
    /// Each test signs in on a client of its own through the code's admin login (tsysconfig.adminlogin = 1).
    /// </summary>
    [Collection("site")]
    public class HelpdeskPagesTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public HelpdeskPagesTests(SiteFixture site) { this.site = site; }

        HttpClient Client() {
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) Firefox/120.0");
            return client;
        }

        HttpClient SignedIn() {
            var client = Client();
            Assert.Equal(HttpStatusCode.Found, client.GetAsync("/login.aspx?admin=1").Result.StatusCode);
            return client;
        }

        static string Target(HttpResponseMessage redirect) {
            return redirect.Headers.Location.IsAbsoluteUri ? redirect.Headers.Location.PathAndQuery + redirect.Headers.Location.Fragment : redirect.Headers.Location.OriginalString;
        }

        static string Html(HttpClient client, string url) {
            var response = client.GetAsync(url).Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>A user of the sign-in stand-in's accounts file signs in through login.aspx's form.</summary>
        HttpClient SignedInAs(string name, string password) {
            var client = Client();
            string login = client.GetAsync("/login.aspx").Result.Content.ReadAsStringAsync().Result;
            var ev = Regex.Match(login, "id=\"__EVENTVALIDATION\" value=\"([^\"]*)\"");
            var form = new Dictionary<string, string> { { "__VIEWSTATE", "" }, { "NameTextBox", name }, { "PasswordTextBox", password }, { "LoginButton", "Login" } };
            if (ev.Success) form["__EVENTVALIDATION"] = WebUtility.HtmlDecode(ev.Groups[1].Value);
            Assert.Equal(HttpStatusCode.Found, client.PostAsync("/login.aspx", new FormUrlEncodedContent(form)).Result.StatusCode);
            return client;
        }

        // The helpdesk master around a page, with its script and style pages.
        [Fact]
        public void HelpdeskMasterWrapsTheTicketListAndServesItsScriptsAndStyles() {
            var client = SignedIn();
            string html = Html(client, "/helpdesk/Tickets.aspx");
            Assert.Contains("js/main.master.js.aspx", html);
            Assert.Contains("css/helpdesk.master.css.aspx", html);
            Assert.Contains("js/helpdesk.master.js.aspx", html);
            Assert.Contains("class=\"menubar\"", html);
            Assert.Contains("id=\"filtertab0\"", html);
            Assert.Contains("id=\"helpdeskcontent\"", html);

            foreach (string url in new[] { "/js/helpdesk.master.js.aspx?agent=1", "/js/Client.master.js.aspx", "/js/ticket.js.aspx?tid=1",
                "/js/tickets.js.aspx?aa=1&agent=1&assignself=1&editonfig=1&otheragentstates=1" }) {
                var script = client.GetAsync(url).Result;
                Assert.True(script.StatusCode == HttpStatusCode.OK, url);
            }
            foreach (string url in new[] { "/css/helpdesk.master.css.aspx", "/css/ticket.css.aspx", "/css/NewTicket.css.aspx", "/css/Client.master.css.aspx" }) {
                var css = client.GetAsync(url).Result;
                Assert.True(css.StatusCode == HttpStatusCode.OK, url);
                Assert.Equal("text/css", css.Content.Headers.ContentType.MediaType);
            }
        }

        // The ticket list, its tabs and filters, as the agent RALVORIX\agent1 (userid 2), whose open tabs the code
        // keeps in htblsavedcustomfilters: they are cleared at the end, after the test has opened more than 29.
        [Fact]
        public void TicketListOpensTabsAndFilteredTabs() {
            try {
                TicketList(SignedInAs("RALVORIX\\agent1", "agent1pass"));
            } finally {
                Sql("DELETE FROM htblsavedcustomfilters WHERE userid = 2");
            }
        }

        void TicketList(HttpClient client) {
            Assert.Contains("id=\"ticketstable\"", Html(client, "/helpdesk/Tickets.aspx"));

            // all=1 opens a tab of every ticket.
            string all = Target(client.GetAsync("/helpdesk/Tickets.aspx?all=1").Result);
            string html = Html(client, all);
            Assert.Contains("ticknr\">#7101<", html);
            Assert.Contains("ticknr\">#7102<", html);
            Assert.Contains("ticknr\">#7103<", html);

            var newtab = client.GetAsync("/helpdesk/Tickets.aspx?newtab=1").Result;
            Assert.Equal(HttpStatusCode.Found, newtab.StatusCode);
            Assert.Matches("^/helpdesk/Tickets.aspx\\?fid=\\d+$", Target(newtab));

            // State 3 (In Progress): tickets 7102 and 7103 are in it, 7101 (Open) is not.
            string filtered = Target(client.GetAsync("/helpdesk/Tickets.aspx?tst=3").Result);
            Assert.Matches("^/helpdesk/Tickets.aspx\\?fid=\\d+$", filtered);
            html = Html(client, filtered);
            Assert.Contains("ticknr\">#7102<", html);
            Assert.Contains("ticknr\">#7103<", html);
            Assert.DoesNotContain("ticknr\">#7101<", html);
            Assert.Contains("class=\"filtertab selected\" id=\"filtertab" + filtered.Substring(filtered.IndexOf('=') + 1) + "\"", html);

            // The saved filter 1 opens in a tab of its own; asking again goes to the same tab.
            string saved = Target(client.GetAsync("/helpdesk/Tickets.aspx?ff=1").Result);
            Assert.Equal(saved, Target(client.GetAsync("/helpdesk/Tickets.aspx?ff=1").Result));

            // An unknown tab goes back to the bare page; past 29 tabs the code answers with its max error.
            Assert.Equal("/helpdesk/Tickets.aspx", Target(client.GetAsync("/helpdesk/Tickets.aspx?fid=999").Result));
            string last = "";
            for (int i = 0; i < 30; i++)
                last = Target(client.GetAsync("/helpdesk/Tickets.aspx?newtab=1").Result);
            Assert.Equal("/helpdesk/Tickets.aspx?fid=0#maxerror", last);
        }
        // The ticket view and its notes pages.
        [Fact]
        public void TicketPageShowsTheTicketWithItsNotes() {
            var client = SignedIn();
            string html = Html(client, "/helpdesk/ticket.aspx?tid=7101");
            Assert.Contains("<title>#7101: Scanner shows paper jam</title>", html);
            Assert.Contains("<td id=\"ticketstate\"><span style=\"color: #2572EB;\">Open</span></td>", html);
            Assert.Contains("<td id=\"tickettype\">General</td>", html);
            Assert.Contains("<td id=\"ticketteam\">Helpdesk</td>", html);
            Assert.Contains("<td id=\"ticketuser\">Client Seven</td>", html);
            Assert.Contains("<tr><td>Location</td><td id=\"customfield1\">Floor one</td></tr>", html);
            Assert.Contains("The scanner on floor one reports a paper jam but is empty.", html);
            Assert.Contains("Opened the back panel and removed a torn label.", html);
            Assert.Contains("Check whether the label roll is the right one.", html);
            Assert.Contains("id=\"editticket\"", html);
            Assert.Contains("id=\"editticketform\"", Html(client, "/helpdesk/ticket.aspx?tid=7101&edit=1"));

            html = Html(client, "/helpdesk/ticket.aspx?tid=999999");
            Assert.Contains("<title>UNKNOWN</title>", html);
            Assert.Contains("js/ticket.js.aspx?access=0&tid=999999", html);

            string notes = Html(client, "/helpdesk/TicketNotes.aspx?tid=7101");
            Assert.Contains("data-id=\"7102\"", notes);
            Assert.Contains("data-id=\"7103\"", notes);
            Assert.DoesNotContain("data-id=\"7102\"", Html(client, "/helpdesk/TicketNotes.aspx?tid=7101&page=2"));
            Assert.Contains("This ticket does not exist.", Html(client, "/helpdesk/TicketNotes.aspx?tid=999999"));
        }

        // The print preview.
        [Fact]
        public void PrintPreviewPrintsTheTicketWithItsNotes() {
            var client = SignedIn();
            string html = Html(client, "/helpdesk/PrintPreview.aspx?tid=7101");
            Assert.Contains("<h1 id=\"ticketsubject\">#7101: Scanner shows paper jam</h1>", html);
            Assert.Contains("<td id=\"ticketstate\">Open</td>", html);
            Assert.Contains("<td id=\"nroftickets\">2 (", html);
            Assert.Contains("<td id=\"customfield1\">Floor one</td>", html);
            Assert.Contains("Opened the back panel and removed a torn label.", html);
            Assert.Contains("This ticket does not exist.", Html(client, "/helpdesk/PrintPreview.aspx?tid=999999"));
        }
        // The new ticket form.
        [Fact]
        public void NewTicketFormListsTypesPrioritiesSourcesAndTheUser() {
            var client = SignedIn();
            string html = Html(client, "/helpdesk/NewTicket.aspx");
            Assert.Contains("action=\"/helpdesk/HelpdeskActions.aspx?action=savenewticket\"", html);
            Assert.Contains("name=\"tsubject\"", html);
            Assert.Contains("name=\"tdescription\"", html);
            Assert.Matches("(?s)<select id=\"ttype\"((?!</select>).)*<option value=\"1\"", html);
            Assert.Contains(">Hardware</option>", html);
            Assert.Contains("<select id=\"tpriority\"", html);
            Assert.Contains("Critical", html);
            Assert.Contains("<select id=\"sourceselect\"", html);
            Assert.Contains("&nbsp;Phone\">Phone</option>", html);
            Assert.Contains("name=\"clientconcerning\" value=\"1\"", html);
            // "error" in the URL hides the form.
            Assert.DoesNotContain("newticketfrm", Html(client, "/helpdesk/NewTicket.aspx?error=1"));
        }
        // The helpdesk cache as JSON, and the session heartbeat.
        [Fact]
        public void RefreshCacheAnswersTheCacheAndTheHeartbeatKeepsTheSession() {
            var client = SignedIn();
            string json = Html(client, "/helpdesk/RefreshCache.aspx");
            Assert.StartsWith("{\"LastNotificationUpdate\":", json);
            Assert.Contains("\"Unassigned\":{", json);
            Assert.Contains("\"7101\":{\"TicketID\":7101,\"Subject\":\"Scanner shows paper jam\"", json);

            var beat = client.GetAsync("/helpdesk/SessionHeartbeat.ashx").Result;
            Assert.Equal(HttpStatusCode.OK, beat.StatusCode);
            Assert.Equal("", beat.Content.ReadAsStringAsync().Result);
            Assert.StartsWith("{\"LastNotificationUpdate\":", Html(client, "/helpdesk/RefreshCache.aspx"));

            // Without a session the cache is not given: the visitor is sent to log in.
            Assert.Equal("/login.aspx", Target(Client().GetAsync("/helpdesk/RefreshCache.aspx").Result));
        }
        // The end-user portal.
        [Fact]
        public void EndUserSeesClientMasterWithTheirOwnTicketsOnly() {
            var client = SignedInAs("RALVORIX\\client7", "client7pass");
            string html = Html(client, "/helpdesk/Tickets.aspx");
            Assert.Contains("css/Client.master.css.aspx?customheader=0", html);
            Assert.Contains("js/Client.master.js.aspx?customheader=0&agent=0&uid=7101", html);
            Assert.DoesNotContain("js/main.master.js.aspx", html);
            Assert.Contains("<b>Client Seven</b>", html);
            Assert.Contains("data-id=\"7101\"", html);
            Assert.Contains("data-id=\"7103\"", html);
            Assert.DoesNotContain("data-id=\"7102\"", html);

            html = Html(client, "/helpdesk/ticket.aspx?tid=7101");
            Assert.Contains("css/Client.master.css.aspx", html);
            Assert.Contains("Opened the back panel and removed a torn label.", html);
            Assert.DoesNotContain("Check whether the label roll is the right one.", html);
            Assert.DoesNotContain("id=\"editticket\"", html);

            // Another user's ticket: the code sends the user back to the list with its message.
            Assert.Equal("/helpdesk/Tickets.aspx?notAllowed=true", Target(client.GetAsync("/helpdesk/ticket.aspx?tid=7102").Result));

            // The hover card of a helpdesk user (agent1) is for agents: the end user is sent to the no-access page.
            Assert.Equal("/noaccess.aspx?failed=1&permission=Agent%20Permissions", Target(client.GetAsync("/hoverasset.aspx?comp=hdu||2").Result));
            Assert.Equal(HttpStatusCode.OK, SignedIn().GetAsync("/hoverasset.aspx?comp=hdu||2").Result.StatusCode);
        }

        /// <summary>Clicks the submit button of the given id on the page as a browser does: the fields of its form (the
        /// first form, up to the first end tag, as the HTML parser keeps it) posted to the button's formaction or the
        /// form's action, with the given values in place of the fields' own.</summary>
        string Submit(HttpClient client, string url, string button, params string[] values) {
            string html = Html(client, url);
            var form = Regex.Match(html, "(?s)<form\\b([^>]*)>(.*?)</form>");
            var fields = new List<KeyValuePair<string, string>>();
            string action = null;
            foreach (Match m in Regex.Matches(form.Groups[2].Value, "(?s)<input\\b([^>]*)>|<textarea\\b([^>]*)>(.*?)</textarea>")) {
                string attrs = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
                string name = Attr(attrs, "name"), value = m.Groups[1].Success ? Attr(attrs, "value") : WebUtility.HtmlDecode(m.Groups[3].Value);
                if (Attr(attrs, "type") == "submit") {
                    if (Attr(attrs, "id") != button) continue;
                    action = Attr(attrs, "formaction") ?? Attr(form.Groups[1].Value, "action");
                }
                if (name == null) continue;
                for (int i = 0; i < values.Length; i += 2)
                    if (values[i] == name) value = values[i + 1];
                fields.Add(new KeyValuePair<string, string>(name, value ?? ""));
            }
            Assert.NotNull(action);
            var response = client.PostAsync(new Uri(new Uri(site.Address + url), action), new FormUrlEncodedContent(fields)).Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        static string Attr(string attrs, string name) {
            var m = Regex.Match(attrs, "\\b" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        // The ticket page's note form, clicked as a browser does, stores the note.
        [Fact]
        public void TicketPageAddNoteFormStoresTheNote() {
            var client = SignedIn();
            string mark = Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.StartsWith("{\"Error\":false,", Submit(client, "/helpdesk/ticket.aspx?tid=7102", "addnote", "txtmail", "The old bulb is in the store room. " + mark));
            Assert.Equal("1|1", Sql("SELECT userid, notetype FROM htblnotes WHERE ticketid = 7102 AND note = 'The old bulb is in the store room. " + mark + "'"));
            Assert.Contains("The old bulb is in the store room. " + mark, Html(client, "/helpdesk/ticket.aspx?tid=7102"));
        }

        // The ticket page's edit form, clicked as a browser does, changes the subject.
        [Fact]
        public void TicketPageEditFormChangesTheSubject() {
            var client = SignedIn();
            string mark = Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.StartsWith("{\"Error\":false,", Submit(client, "/helpdesk/ticket.aspx?tid=7102&edit=1", "saveticket", "subject", "Projector bulb " + mark));
            Assert.Contains("<h1 id=\"ticketsubject\">#7102: Projector bulb " + mark + "</h1>", Html(client, "/helpdesk/ticket.aspx?tid=7102"));
        }

        // The helpdesk tab bar links the Calendar and Knowledgebase pages where they are served, and a new
        // ticket tab (keys below -4) opens the new ticket form.
        [Fact]
        public void HelpdeskTabsOpenCalendarKnowledgebaseAndNewTicket() {
            var client = SignedInAs("RALVORIX\\agent2", "agent2pass");
            string html = Html(client, "/helpdesk/Tickets.aspx");
            foreach (string tab in new[] { "Calendar", "Knowledgebase" }) {
                string href = WebUtility.HtmlDecode(Regex.Match(html, "<a class=\"tab\" href=\"([^\"]*)\">" + tab + "</a>").Groups[1].Value);
                Assert.Contains("class=\"tab selected\" href=\"" + href + "\">" + tab + "<", Html(client, href));
            }
            Html(client, "/helpdesk/NewTicket.aspx?tid=-5");
            string newticket = WebUtility.HtmlDecode(Regex.Match(Html(client, "/helpdesk/Tickets.aspx?fid=0"), "<a class=\"tab\" href=\"([^\"]*)\">New ticket</a>").Groups[1].Value);
            Assert.Contains("id=\"newticketfrm\"", Html(client, newticket));
        }
    }
}
