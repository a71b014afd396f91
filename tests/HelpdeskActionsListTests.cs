/*
 * Signs in as the admin agent and drives the ticket list's actions through GET queries and form
 * posts, checking the JSON answers and, through Sql, the rows they leave. Created, renamed and
 * imported data carry a random mark, so a rerun on the same database never meets its own earlier
 * rows. The full-text search is polled because its index fills in the background. The CSV import
 * goes up as a multipart file through Upload.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using Xunit;
using static Tests.SiteFixture;

namespace Tests {

    /// <summary>
    /// ~/helpdesk/HelpdeskActions.aspx (GARTATRO.WS.HelpdeskActions.Load) on the seeded tickets 1-3 of the
    /// Administrator and agent1: list and search, saved filters, create and import, and an unknown action.
    /// A dialog's post carries the form's __VIEWSTATE field, so that it is a postback, as the page's forms send it.
    /// </summary>
    [Collection("site")]
    public class HelpdeskActionsListTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public HelpdeskActionsListTests(SiteFixture site) { this.site = site; }

        // The ticket list's request (AllTickets reads every one of these).
        const string List = "top=50&page=1&datefrom=&dateto=&sort=1&order=desc&related=0&assigned=0&unassigned=0&subscribed=0&slaovertime=0&agentinit=0"
            + "&isspam=0&unanswered=0&flagged=0&statusfilters=%7B%7D&typefilters=%7B%7D&priorityfilters=%7B%7D&teamfilters=%7B%7D&agentfilters=%7B%7D"
            + "&clientfilters=%7B%7D&sourcefilters=%7B%7D&customfields=%7B%7D&customfieldsshown=";
        const string Ok = "{\"Error\":false,";

        /// <summary>
        /// A 302 from the admin login shows that the session is signed in before the first action.
        /// </summary>
        HttpClient SignedIn() {
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) Firefox/120.0");
            Assert.Equal(HttpStatusCode.Found, client.GetAsync("/login.aspx?admin=1").Result.StatusCode);
            return client;
        }

        static string Get(HttpClient client, string query) {
            return client.GetAsync("/helpdesk/HelpdeskActions.aspx?" + query).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// fields must hold name, value pairs. With an odd count, the last name has no value and
        /// the index goes past the end.
        /// </summary>
        static string Post(HttpClient client, string query, params string[] fields) {
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("__VIEWSTATE", "") };
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync("/helpdesk/HelpdeskActions.aspx?" + query, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void TicketsAreListedSearchedAndCounted() {
            var client = SignedIn();
            string all = Get(client, "action=alltickets&search=&" + List);
            Assert.StartsWith(Ok, all);
            // Rows come as JSON arrays that start with the ticket id and the subject.
            Assert.Contains("[\"1\",\"Printer on floor two jams\"", all);
            Assert.Contains("[\"3\",\"New keyboard needed\"", all);
            // Asks which of the loaded tickets 1, 2 and 3 changed after the given time, and
            // expects ticket 2's subject in the answer.
            Assert.Contains("\"Mail client crashes at start\"", Get(client, "action=lastupdatedtickets&search=&lastupdated=2026-12-02%2000:00:00&currenttickets=1,2,3&" + List));

            // The ticket index is filled by the index thread (every 30 seconds): a word of ticket 2's description.
            string found = "";
            // Up to 20 tries, the first at once and the rest 5 seconds apart, wait as long as 95
            // seconds, which is more than three rounds of the index thread.
            for (int i = 0; i < 20 && !found.Contains("Mail client crashes at start"); i++) {
                if (i > 0) Thread.Sleep(5000);
                found = Get(client, "action=fullsearch&search=splash&" + List);
            }
            Assert.Contains("[\"2\",\"Mail client crashes at start\"", found);
            Assert.DoesNotContain("Printer on floor two jams", found);
            // A word found in no ticket gives a count of 0 in Emsg.
            Assert.Contains("\"Emsg\":\"0\"", Get(client, "action=fullsearch&search=zzznothinglikethis&" + List));

            Assert.StartsWith(Ok, Get(client, "action=ticketamounts"));
            string changed = Get(client, "action=whichticketschanged&ids=1,2,3&loaded=2026-12-02%2000:00:00");
            // Tickets 2 and 3 are each reported as a one-element array.
            Assert.Contains("[\"2\"]", changed);
            Assert.Contains("[\"3\"]", changed);
            Assert.Contains("\"Mail client crashes at start\"", Get(client, "action=getmainmytickets"));
            Assert.Contains("\"Printer on floor two jams\"", Get(client, "action=getmainrecentchanges&top=50"));
            // A leading # is accepted, and the answer holds the ticket number. Text that is not a
            // number is refused.
            Assert.Contains("\"Emsg\":\"2\"", Post(client, "action=jumptoticket", "ticknr", "#2"));
            Assert.Contains("\"Emsg\":\"Invalid input.\"", Post(client, "action=jumptoticket", "ticknr", "abc"));
            string mergeable = Get(client, "action=selectmergeable&tid=1&page=1&filter=");
            Assert.Contains("[\"3\",\"New keyboard needed\"]", mergeable);
            // Ticket 1 itself is not offered for a merge into ticket 1.
            Assert.DoesNotContain("[\"1\",", mergeable);
        }

        [Fact]
        public void SavedFiltersAreReadAndRenamed() {
            var client = SignedIn();
            string filter = Get(client, "action=getcustomfilter&id=2");
            // Filter 2 comes back as its title, two empty values and its stored settings string.
            Assert.Contains("[\"Assigned to me\",\"\",\"\",\"010000000,1,desc,100\"]", filter);
            // An unknown filter id falls back to the All tickets filter.
            Assert.Contains("[\"All tickets\",", Get(client, "action=getcustomfilter&id=999"));

            Assert.Contains("id=\"newtitle\"", Get(client, "action=renamefiler&fid=1"));
            // The title is new on each run, so the rename never meets the title a previous run
            // left.
            string title = "Open hardware " + Guid.NewGuid().ToString("N").Substring(0, 6);
            Assert.Contains("\"Emsg\":\"" + title + "\"", Post(client, "action=renamefiler&fid=1", "newtitle", title));
            Assert.Equal(title, Sql("SELECT title FROM htblcustomticketfilters WHERE filterid = 1"));
            // Filter 2 already has this title, so filter 1 may not take it.
            Assert.Contains("\"Emsg\":\"This title is already used!\"", Post(client, "action=renamefiler&fid=1", "newtitle", "Assigned to me"));
        }

        [Fact]
        public void TicketsAreCreatedDuplicatedAndImported() {
            var client = SignedIn();
            string mark = Guid.NewGuid().ToString("N").Substring(0, 8);
            // Posts client 2, type 1, priority 3 and source 4. Custom field 1 gets its value from
            // c_1.
            string created = Post(client, "action=savenewticket", "tsubject", "Monitor flickers " + mark, "tdescription", "The left monitor flickers since Monday.",
                "ttype", "1", "tpriority", "3", "sourceselect", "4", "clientconcerning", "2", "customfields", "1", "c_1", "Room 12", "ccclients", "", "subscribers", "",
                "agentassign", "0", "userip", "", "templateattachments", "0", "inlineattachments", "0", "assetsconcerning", "");
            Assert.StartsWith(Ok, created);
            // The ticket is found by its unique subject, and the answer's Emsg must hold that same
            // id.
            string id = Sql("SELECT ticketid FROM htblticket WHERE subject = 'Monitor flickers " + mark + "'");
            Assert.Contains("\"Emsg\":\"" + id + "\"", created);
            Assert.Equal("2|1|3|4", Sql("SELECT fromuserid || '|' || tickettypeid || '|' || priority || '|' || sourceid FROM htblticket WHERE ticketid = " + id));
            Assert.Equal("Room 12", Sql("SELECT data FROM htblticketcustomfield WHERE ticketid = " + id + " AND fieldid = 1"));
            Assert.Equal("The left monitor flickers since Monday.", Sql("SELECT note FROM htblnotes WHERE ticketid = " + id));
            Assert.Contains("\"Monitor flickers " + mark + "\"", Get(client, "action=alltickets&search=&" + List));
            // A subject of one space counts as empty and is refused.
            Assert.Contains("\"Emsg\":\"Ticket title and/or note can not be empty.\"", Post(client, "action=savenewticket", "tsubject", " ", "tdescription", "x",
                "ttype", "1", "customfields", "", "ccclients", "", "templateattachments", "0", "inlineattachments", "0"));

            // Copies ticket 1 for client 2. The copy's row must point back to ticket 1 in
            // duplicateid.
            string duplicate = Post(client, "action=duplicateticket&id=1", "id", "1", "agentforcopy", "1", "clientforcopydata", "2", "type", "2", "state", "2",
                "priority", "3", "team", "1", "subject", "Printer on floor three " + mark, "dupattach", "", "duplicatedescription", "Same jam on floor three.", "dupccusers", "");
            Assert.StartsWith(Ok, duplicate);
            Assert.Equal("1|2", Sql("SELECT duplicateid || '|' || fromuserid FROM htblticket WHERE subject = 'Printer on floor three " + mark + "'"));

            Assert.Contains("[[\"9101\",\"PC-ADMIN01\",\"windows.png\",\"RALVORIX\"],[\"9102\",\"PC-AGENT02\"", Post(client, "action=addassetnewticket&tid=0&cid=1", "agentid", "[\"9101\",\"9102\"]"));
            // An unknown asset id gives the message of reading the first row of an empty table.
            Assert.Contains("\"Emsg\":\"There is no row at position 0.\"", Post(client, "action=addassetnewticket&tid=0&cid=1", "agentid", "[\"999\"]"));

            // The transfer page refers to the importtickets action that Upload posts to.
            Assert.Contains("action=importtickets", client.GetAsync("/configuration/TicketTransfer/TicketTransfer.aspx").Result.Content.ReadAsStringAsync().Result);
            // A header and two rows of 16 columns. The agent columns of the second row are empty.
            string csv = "OLD_TICKET_ID,Subject,Description,Date,UserDisplayname,UserDomain,UserName,UserEmail,AgentDomain,AgentUsername,AgentEmail,Priority,State,Type,Attachments,CCUsers\n"
                + "501,Old VPN ticket " + mark + ",VPN did not connect from home.,01/06/2025 08:30,Agent One,RALVORIX,agent1,agent1@example.local,admin,admin,admin@example.local,High,Open,Software,-,\n"
                + "502,Old scanner ticket " + mark + ",The scanner on floor one was offline.,02/06/2025 14:00,Administrator,admin,admin,admin@example.local,,,,Low,Closed,Hardware,-,\n";
            string imported = Upload(client, csv);
            Assert.Contains("\"success\":2", imported);
            // The VPN row of user agent1 is expected as user 2, type 3, state 2 and priority 3.
            Assert.Equal("2|3|2|3", Sql("SELECT fromuserid || '|' || tickettypeid || '|' || ticketstateid || '|' || priority FROM htblticket WHERE subject = 'Old VPN ticket " + mark + "'"));
            // A header that names Title in place of Subject is refused with the missing-column
            // message.
            Assert.Contains("missing Subject column", Upload(client, "OLD_TICKET_ID,Title,Description,Date,UserDisplayname,UserDomain,UserName,UserEmail,AgentDomain,AgentUsername,AgentEmail,Priority,State,Type,Attachments,CCUsers\n"));
            // After the imports, loadimporttickets answers with an empty body.
            Assert.Equal("", Get(client, "action=loadimporttickets"));
        }

        static string Upload(HttpClient client, string csv) {
            // The CSV goes as UTF-8 bytes in a file part named csvfile, with the file name
            // tickets.csv.
            var content = new MultipartFormDataContent();
            content.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(csv)), "csvfile", "tickets.csv");
            return client.PostAsync("/helpdesk/HelpdeskActions.aspx?action=importtickets", content).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void UnknownActionGivesTheCodesException() {
            var response = SignedIn().GetAsync("/helpdesk/HelpdeskActions.aspx?action=nosuchaction").Result;
            // An action the page does not know answers 500, with the exception's text in the body.
            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.Contains("Unknown action", response.Content.ReadAsStringAsync().Result);
        }
    }
}
