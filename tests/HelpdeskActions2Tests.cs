/*
 * Drives the helpdesk's second action page and the API over HTTP and checks both the JSON or HTML
 * answers and the database rows read back through the shared Sql helper. Each test builds its own
 * client with its own cookie container, so sessions are never shared between tests, and SignedIn
 * only adds the admin login on top of Client. Get and Post build the page URL from a query string,
 * and Post turns alternating name/value arguments into a form whose first field is an empty
 * __VIEWSTATE. The action test runs its steps in one order on one session, so a later step such as
 * declaring spam relies on a page visited earlier in the same session. The ticket and the mail
 * account that test inserts are deleted again before it ends.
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
    /// ~/helpdesk/HelpdeskActions2.aspx (GARTATRO.WS.HelpdeskActions2.Load): its actions and the GET forms the generated class
    /// renders, on the seed's tickets 8501-8508 and event 8501 (db/seed.sql, block ha5); and the API ~/api.aspx
    /// (GARTATRO.WS.Api.Load), reached without sign-in, which refuses every call with the refusing licence.
    /// </summary>
    [Collection("site")]
    public class HelpdeskActions2Tests : IClassFixture<SiteFixture> {
        /// <summary>
        /// The fixture comes from the site collection, and only its Address is read here, as the
        /// base address of every client.
        /// </summary>
        readonly SiteFixture site;
        public HelpdeskActions2Tests(SiteFixture site) { this.site = site; }

        HttpClient Client() {
            // Redirects are switched off so that the login's 302 can be asserted instead of being
            // followed. A fresh CookieContainer per client keeps each session cookie to that
            // client alone. The timeout limits each blocking .Result call.
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) Firefox/120.0");
            return client;
        }

        HttpClient SignedIn() {
            var client = Client();
            // The admin login answers 302 Found and leaves the session cookie in the client's
            // container. Any other status fails the test here, before any action is sent.
            Assert.Equal(HttpStatusCode.Found, client.GetAsync("/login.aspx?admin=1").Result.StatusCode);
            return client;
        }

        static string Get(HttpClient client, string query) {
            // Blocks on the response and returns its body whatever the status code, so error text
            // and JSON errors both reach the assertions as plain strings.
            return client.GetAsync("/helpdesk/HelpdeskActions2.aspx?" + query).Result.Content.ReadAsStringAsync().Result;
        }

        // A dialog's post carries the form's __VIEWSTATE field, so that it is a postback.
        static string Post(HttpClient client, string query, params string[] fields) {
            // The empty __VIEWSTATE pair goes first. The loop then pairs fields[0] with fields[1],
            // fields[2] with fields[3] and so on. An odd count of fields throws
            // IndexOutOfRangeException on the last name.
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("__VIEWSTATE", "") };
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync("/helpdesk/HelpdeskActions2.aspx?" + query, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// This is the prefix of a successful JSON answer. Checking only the start lets Emsg and
        /// the rows that follow vary.
        /// </summary>
        const string Ok = "{\"Error\":false,";

        [Fact]
        public void ActionsRunOnFiltersEventsNotificationsStatesNotesAndMerges() {
            var client = SignedIn();
            // The first 8 hex digits of a new Guid go into titles, notes and addresses, so this
            // run's rows can be told apart from any others with similar text.
            string mark = Guid.NewGuid().ToString("N").Substring(0, 8);

            // Filters: save the current tab as a filter (the dialog's "Save" button carries the tab's criteria), order, refresh, delete.
            string criteria = "{\"flagged\":\"0\",\"assigned\":\"1\",\"unassigned\":\"0\",\"related\":\"0\",\"isspam\":\"0\",\"slaovertime\":\"0\",\"subscribed\":\"0\",\"agentinit\":\"0\",\"unanswered\":\"0\",\"sort\":\"1\",\"order\":\"DESC\",\"top\":\"100\",\"customfieldsshown\":\"\","
                + "\"statusfilters\":\"{\\\"2\\\":\\\"1\\\"}\",\"typefilters\":\"{}\",\"priorityfilters\":\"{}\",\"teamfilters\":\"{}\",\"agentfilters\":\"{}\",\"clientfilters\":\"{}\",\"sourcefilters\":\"{}\",\"customfields\":\"{}\",\"search\":\"\",\"datefrom\":\"\",\"dateto\":\"\"}";
            // The Save field carries the criteria as a JSON string. Its statusfilters map status 2
            // to 1, and the assertion below expects that to be stored as the filter's only item,
            // of type 0 with id 2.
            string saved = Post(client, "action=addcustomfilter&fid=0", "Save", criteria, "overwritefilter", "0", "title", "Open " + mark);
            Assert.StartsWith(Ok, saved);
            // The new filter's id is read back by its unique title, and the answer must list it as
            // its only row, id first and title second.
            string fid = Sql("SELECT filterid FROM htblcustomticketfilters WHERE title = 'Open " + mark + "'");
            Assert.Contains("[[\"" + fid + "\",\"Open " + mark + "\"]]", saved);
            Assert.Equal("0|2", Sql("SELECT type || '|' || itemid FROM htblcustomticketfilteritems WHERE filterid = " + fid));
            // Posting the same title again with overwritefilter 0 is refused with an error message
            // instead of adding a second filter.
            Assert.Contains("\"Emsg\":\"This title is already used!\"", Post(client, "action=addcustomfilter&fid=0", "Save", criteria, "overwritefilter", "0", "title", "Open " + mark));
            Assert.StartsWith(Ok, Get(client, "action=changefiltersorder&order=0"));
            // With every filter map empty ({} is sent URL-encoded as %7B%7D), the session filter
            // is answered as the single pseudo-filter -2.
            Assert.Contains("\"AddedRows\":[[\"-2\",\"All tickets (filtered)\"]]", Get(client, "action=refreshsessionfilter&fid=0&statusfilters=%7B%7D&typefilters=%7B%7D&priorityfilters=%7B%7D&teamfilters=%7B%7D"
                + "&agentfilters=%7B%7D&clientfilters=%7B%7D&sourcefilters=%7B%7D&customfields=%7B%7D&search=&datefrom=&dateto=&top=100&page=1&order=DESC&sort=1&customfieldsshown="));
            Assert.StartsWith(Ok, Get(client, "action=delcustomticketfilter&id=" + fid + "&fid=0"));
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM htblcustomticketfilters WHERE filterid = " + fid));
            // An id that is not a number comes back with the .NET integer parse message in the
            // body instead of deleting anything.
            Assert.Contains("Input string was not in a correct format.", Get(client, "action=delcustomticketfilter&id=abc&fid=0"));

            // The tickets summary of a year without tickets is saved (Emsg is the number of tickets found).
            Assert.StartsWith("{\"Error\":false,", Get(client, "action=setticketssummary&selected=1,1,01/01/2025,31/12/2025,0|||&sort=1&order=DESC&amount=10&page=1&optionalFilters=&operatorfilters=&comparatorfilters=&tableidfilters="));
            // The selected dates are day/month/year. The range's first day is stored in time1 at
            // midnight, next to amount 10 taken from the query.
            Assert.Equal("2025-01-01 00:00:00|10", Sql("SELECT time1 || '|' || amount FROM htblticketssummary WHERE userid = 1"));
            // The first action page reads the same stored summary and counts zero tickets in the
            // saved range.
            Assert.StartsWith("{\"Error\":false,\"Emsg\":\"0\"", client.GetAsync("/helpdesk/HelpdeskActions.aspx?action=ticketssummary").Result.Content.ReadAsStringAsync().Result);
            // A ticket closed at 12:00 with its resolve deadline a whole day after the response deadline: 2 hours late for
            // the response, 22 hours left of the resolve time.
            Sql("INSERT INTO htblticket (ticketid, subject, date, fromuserid, agentid, tickettypeid, ticketstateid, priority, sourceid, slaname, slainitial, slaresolved, resolvecalc)"
                + " VALUES (8990, 'Closed within the SLA', '2020-03-02 08:00:00', 1, 1, 2, 1, 2, 1, 'Standard', '2020-03-02 10:00:00', '2020-03-03 10:00:00', 1); INSERT INTO htblticketteam (ticketid, teamid) VALUES (8990, 1);"
                + " INSERT INTO htblhistory (ticketid, userid, typeid, ticketstateid, status, date) VALUES (8990, 1, 13, 2, 0, '2020-03-02 08:00:00'), (8990, 1, 1, 1, 0, '2020-03-02 12:00:00')");
            // The range now covers ticket 8990. The response deadline is 10:00 and the closing
            // history row is at 12:00, so 10 − 12 gives −2h. The resolve deadline is 10:00 on the
            // next day, which is 34:00 counted from the same midnight, so 34 − 12 leaves 22h.
            Assert.Contains("\"-2h \",\"22h \"", Get(client, "action=setticketssummary&selected=1,1,01/03/2020,31/03/2020,0|||&sort=1&order=DESC&amount=10&page=1&optionalFilters=&operatorfilters=&comparatorfilters=&tableidfilters="));
            // History and team rows are deleted before the ticket row they refer to.
            Sql("DELETE FROM htblhistory WHERE ticketid = 8990; DELETE FROM htblticketteam WHERE ticketid = 8990; DELETE FROM htblticket WHERE ticketid = 8990");
            // The user's summary row is reset to a fixed set of values instead of being left at
            // the range used above.
            Sql("DELETE FROM htblticketssummary WHERE userid = 1; INSERT INTO htblticketssummary (summaryid, userid, customtime, standardtime, time1, time2, endtoday, agents, tickettypes, [sort], [order], amount)"
                + " VALUES (1, 1, 0, 11, '2026-12-01 00:00:00', '2026-12-14 00:00:00', 1, '', '', 1, 0, 100)");

            // Session flags, the template category and the e-mail to verify.
            Assert.StartsWith(Ok, Get(client, "action=templatecategorytosession&cid=2"));
            Assert.StartsWith(Ok, Get(client, "action=inactiveagenterror"));
            // The address to verify is stored for user 1, the signed-in admin. Its unique mark
            // lets the row be found by address alone.
            Assert.StartsWith(Ok, Get(client, "action=asksubmitemail&email=admin." + mark + "@example.local"));
            Assert.Equal("1", Sql("SELECT userid FROM htblemailverification WHERE email = 'admin." + mark + "@example.local'"));

            // Event 8501: snooze its reminder half an hour, check its info; notifications: one checked, then the rest cleared.
            Assert.StartsWith(Ok, Get(client, "action=snoozeevent&eid=8501&min=30"));
            // Only the move away from the stored reminder time is checked, not the new time.
            Assert.NotEqual("2026-12-23 08:45:00", Sql("SELECT NextReminder FROM htbleventreminders WHERE EventReminderID = 8501"));
            Assert.StartsWith(Ok, Get(client, "action=checkevent&eid=8501"));
            Assert.Equal("1", Sql("SELECT AgentID FROM htbleventinfochecks WHERE InfoID = 8501"));
            // Checking 8505 and clearing 8507 and 8508 both write rows to htblnotificationschecked
            // for user 1, which the query below lists together.
            Assert.Contains("\"AddedRows\":[[\"0\"]]", Get(client, "action=checknotification&id=8505"));
            Assert.StartsWith(Ok, Get(client, "action=clearallnotifications&ids=8507,8508"));
            Assert.Equal("8505\n8507\n8508", Sql("SELECT histid FROM htblnotificationschecked WHERE userid = 1 AND histid IN (8505, 8507, 8508) ORDER BY histid"));

            // States: close 8505 with a reason, move 8507 and 8508 to Awaiting Reply; a message (note) on 8501.
            Assert.StartsWith(Ok, Post(client, "action=closeticket", "id", "8505", "reason", " Replaced the mouse."));
            Assert.Equal("1", Sql("SELECT ticketstateid FROM htblticket WHERE ticketid = 8505"));
            // The Change field is a JSON map from each ticket id to 1. The answer's rows begin
            // with the new state's name.
            Assert.Contains("[[\"Awaiting Reply\",", Post(client, "action=changestates", "Change", "{\"8507\":\"1\",\"8508\":\"1\"}", "state", "4", "reason", ""));
            Assert.Equal("4\n4", Sql("SELECT ticketstateid FROM htblticket WHERE ticketid IN (8507, 8508) ORDER BY ticketid"));
            // Inline and template attachment counts of 0 send a note without files. The stored
            // note is found again by its unique text, and notetype 1 is expected on it.
            Assert.StartsWith(Ok, Post(client, "action=sendmessage", "tid", "8501", "txtmail", "Is the printer switched on? " + mark, "notetype", "1", "inlineattachments", "0", "templateattachments", "0"));
            Assert.Equal("1", Sql("SELECT notetype FROM htblnotes WHERE ticketid = 8501 AND note = 'Is the printer switched on? " + mark + "'"));

            // Spam is declared from a helpdesk page (the calendar tab opens the session's helpdesk tabs).
            Assert.Equal(HttpStatusCode.OK, client.GetAsync("/Calendar/Default.aspx").Result.StatusCode);
            // The ticket id travels in the query, so the posted body holds only __VIEWSTATE.
            Assert.StartsWith(Ok, Post(client, "action=declarespam&tid=8506"));
            // A ticket declared as spam is stored with spam 1 and state 1.
            Assert.Equal("1|1", Sql("SELECT spam || '|' || ticketstateid FROM htblticket WHERE ticketid = 8506"));

            // Merges: 8502 into 8501 from the tickets list, 8504 into 8503 from the ticket page (set to In Progress).
            Assert.Contains("\"ReturnValues\":{\"parentid\":8501}", Post(client, "action=mergetickets&ids=8501-8502", "parentid", "8501", "mergestatus", "-1", "Merge", "{\"8501\":\"1\",\"8502\":\"1\"}"));
            // The single-ticket merge form sends the children in ids and answers the parent's id
            // in Emsg.
            Assert.Contains("\"Emsg\":\"8503\"", Post(client, "action=merge&id=8503", "mergeparent", "-1", "parentid", "8503", "ids", "8504", "mergestatus", "3"));
            // Merged children are removed, and each merge is recorded as an old id to new id pair.
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM htblticket WHERE ticketid IN (8502, 8504)"));
            Assert.Equal("8502|8501\n8504|8503", Sql("SELECT oldtid || '|' || newtid FROM htblticketmerges WHERE oldtid IN (8502, 8504) ORDER BY oldtid"));
            // Each parent ends up with asset 9101, related user 7101 and subscribed agent 2.
            Assert.Equal("8501|9101|7101|2\n8503|9101|7101|2", Sql("SELECT a.ticketid || '|' || a.assetid || '|' || (SELECT userid FROM htblticketuserrelation r WHERE r.ticketid = a.ticketid) || '|' || (SELECT agentid FROM htblticketsubscribers s WHERE s.ticketid = a.ticketid) FROM htblticketasset a WHERE a.ticketid IN (8501, 8503) ORDER BY a.ticketid"));
            // The parent's note of type 1 names the merged ticket and its subject.
            Assert.Contains("Merged with ticket #8502: Room 5 printer does not print", Sql("SELECT note FROM htblnotes WHERE ticketid = 8501 AND notetype = 1"));
            Assert.Equal("3", Sql("SELECT ticketstateid FROM htblticket WHERE ticketid = 8503"));
            // A mergeparent that is not a number is answered with the parse message.
            Assert.Contains("Input string was not in a correct format.", Post(client, "action=merge&id=8503", "mergeparent", "x", "parentid", "8503", "ids", "8504", "mergestatus", "-1"));

            // The ticket picked for an event.
            Assert.Contains("\"AddedRows\":[[\"8501\",\"Printer in room 5 offline\"]]", Post(client, "action=selectticketforevent", "ids", "8501"));
            Assert.Contains("Input string was not in a correct format.", Post(client, "action=selectticketforevent", "ids", "abc"));

            // Helpdesk first run: a port that is no number gives the code's message; then the mail account is saved (and removed again).
            Assert.Contains("\"Emsg\":\"Input string was not in a correct format.\"", Post(client, "action=hdfirstrun", "dsend", "y", "SMTPserver", "127.0.0.1", "SMTPport", "", "mailserver", "127.0.0.1", "serverport", "143", "address", "hd." + mark + "@example.local", "displayname", "Helpdesk"));
            // This time the port is a number, and authentication is on with a username and
            // password.
            Assert.StartsWith(Ok, Post(client, "action=hdfirstrun", "dsend", "y", "SMTPserver", "127.0.0.1", "SMTPport", "25", "mailserver", "127.0.0.1", "serverport", "143", "address", "hd." + mark + "@example.local", "displayname", "Helpdesk", "username", "helpdesk", "password", "secret", "authentication", "on"));
            // The account is stored with the posted servers, ports and username, and with protocol
            // 2.
            Assert.Equal("127.0.0.1|25|143|helpdesk|2", Sql("SELECT SMTPserver || '|' || SMTPport || '|' || serverport || '|' || username || '|' || protocol FROM htblemailaccounts WHERE address = 'hd." + mark + "@example.local'"));
            // The account's team links are deleted before the account itself.
            Sql("DELETE FROM htblemailaccountsteams WHERE accountid IN (SELECT accountid FROM htblemailaccounts WHERE address = 'hd." + mark + "@example.local'); DELETE FROM htblemailaccounts WHERE address = 'hd." + mark + "@example.local'");
        }

        [Fact]
        public void GetFormsRenderFromTheGeneratedClass() {
            // Each GET without a posted form renders a dialog. The assertions check the form's id
            // and the input names that the matching post reads.
            var client = SignedIn();
            string filter = Get(client, "action=addcustomfilter&fid=0");
            Assert.Contains("id=\"customticketsfilterfrm\"", filter);
            // The filter dialog lists the Assigned to me entry with value 2.
            Assert.Contains("<option value=\"2\">Assigned to me</option>", filter);
            Assert.Contains("name=\"title\"", filter);

            string firstrun = Get(client, "action=hdfirstrun");
            Assert.Contains("id=\"hdfirstrunfrm\"", firstrun);
            Assert.Contains("name=\"dsend\"", firstrun);

            string task = Get(client, "action=addtask&tid=8505");
            Assert.Contains("id=\"frmaddtask\"", task);
            // The task title is filled in from ticket 8505 as "#id: subject".
            Assert.Contains("value=\"#8505: Mouse wheel stuck\"", task);
            Assert.Contains("name=\"agents\"", task);
            Assert.Contains("name=\"allday\"", task);
            Assert.Contains("name=\"schedulestate\"", task);

            // The ids query joins ticket ids with a dash, the same format the merge post above
            // uses. Each ticket becomes an option titled with its id and subject.
            string merge = Get(client, "action=mergetickets&ids=8507-8508");
            Assert.Contains("id=\"frmmergetickets\"", merge);
            Assert.Contains("<option value=\"8507\" title=\"#8507 Headset crackles\">", merge);
            Assert.Contains("<option value=\"8508\" title=\"#8508 Webcam not found\">", merge);
            Assert.Contains("name=\"mergestatus\"", merge);

            string one = Get(client, "action=merge&id=8507");
            Assert.Contains("id=\"mergefrm\"", one);
            Assert.Contains("name=\"mergeparent\"", one);
            Assert.Contains("#8507: Headset crackles</option>", one);
            // The ticket's own id is put into the form's parentid input.
            Assert.Contains("name=\"parentid\" value=\"8507\"", one);

            // The ticket picker for an event reuses the mergefrm form but leaves out the
            // mergeparent select.
            string evt = Get(client, "action=selectticketforevent&id=8501");
            Assert.Contains("id=\"mergefrm\"", evt);
            Assert.Contains("name=\"ids\"", evt);
            Assert.DoesNotContain("name=\"mergeparent\"", evt);
        }

        [Fact]
        public void PopupFormsOfHelpdeskActionsCarryTheInputsTheirActionsRead() {
            var client = SignedIn();
            // This lambda targets the first action page, not HelpdeskActions2, and returns the
            // body of a GET.
            Func<string, string> form = query => client.GetAsync("/helpdesk/HelpdeskActions.aspx?" + query).Result.Content.ReadAsStringAsync().Result;

            string assign = form("action=assigntickets");
            Assert.Contains("id=\"frmAssignTicket\"", assign);
            // Agent 2 is listed by name, and the form has a subscription input named subscr2.
            Assert.Contains("<option value=\"2\">Agent One</option>", assign);
            Assert.Contains("name=\"subscr2\"", assign);

            string types = form("action=changetypes&tid=8508");
            Assert.Contains("id=\"frmchangetypes\"", types);
            // Ticket 8508's current type, 1, is marked selected, and the other types are listed
            // without the mark.
            Assert.Contains("<option value=\"1\" selected=\"selected\">General</option>", types);
            Assert.Contains("<option value=\"2\">Hardware</option>", types);

            string priorities = form("action=changepriorities&tid=8508");
            Assert.Contains("id=\"frmchangepriorities\"", priorities);
            // Priorities are listed as dd entries carrying data-tid, and the entry with id 2 has
            // the selectedteam class for ticket 8508.
            Assert.Contains("<dd data-tid=\"2\" style=\"margin-bottom: 4px; cursor: pointer; color: #F3B200;\" class=\"selectedteam\">", priorities);
            Assert.Contains("name=\"priority\"", priorities);

            // The note editor fills its textarea with the stored note text.
            Assert.Contains("name=\"text\" rows=\"15\" cols=\"80\" class=\"required\">The webcam is not found.</textarea>", form("action=editnote&id=8508"));
            string description = form("action=editdescription&id=8508");
            Assert.Contains("id=\"frmEditDescription\"", description);
            Assert.Contains("name=\"subject\" class=\"required\" style=\"width: 95%;\" value=\"Webcam not found\"", description);
            Assert.Contains("The webcam is not found.</textarea>", description);
            // An unknown note id gives ADO.NET's message for reading row 0 of an empty table.
            Assert.Contains("There is no row at position 0.", form("action=editnote&id=999999"));
        }

        [Fact]
        public void ApiAnswersWithoutSignInThatItNeedsProfessional() {
            // This is the exact text of the refusal, compared after trimming surrounding
            // whitespace.
            const string refused = "{\"Success\": false, \"Message\": \"Only available in professional version or higher.\"}";
            // The client has no login, so the answer does not depend on a session.
            var client = Client();
            // Known actions with a bad key and an unknown action all get the same answer.
            foreach (string call in new[] { "addticket&key=none&subject=Printer&description=Jammed", "getticket&key=none&id=8501", "searchtickets&key=none&state=Open", "getnotes&key=none&ticketid=8501", "nosuchcall" })
                Assert.Equal(refused, client.GetAsync("/api.aspx?action=" + call).Result.Content.ReadAsStringAsync().Result.Trim());
            // A posted form is refused too, with action sent as a form field instead of in the
            // query.
            var form = new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("action", "addnote"), new KeyValuePair<string, string>("key", "none"), new KeyValuePair<string, string>("ticketid", "8501") });
            Assert.Equal(refused, client.PostAsync("/api.aspx", form).Result.Content.ReadAsStringAsync().Result.Trim());
            // The refused addticket call added no ticket with its subject.
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM htblticket WHERE subject = 'Printer'"));
        }
    }
}
