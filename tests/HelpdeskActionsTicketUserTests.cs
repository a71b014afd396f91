/*
 * Drives the helpdesk action endpoint over HTTP as a signed-in admin agent, then reads the
 * database back to check what each action changed. Each test builds its own cookie-holding client
 * through SignedIn and calls Get or Post with an action query string. Sql from SiteFixture returns
 * columns joined with '|' and rows joined with newlines, so one string comparison checks several
 * values at once. StoreFile writes files to disk before the calendar and attachment actions read
 * them. Within a test, later assertions depend on the rows that earlier actions left behind, so
 * the order of steps matters.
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
    /// ~/helpdesk/HelpdeskActions.aspx (GARTATRO.WS.HelpdeskActions.Load) on the seeded tickets 7301 and 7302 (seed block ha3):
    /// the ticket's user, CC users and clients; follow-ups, tasks and the calendar file; SLA; attachments; assets. Sent as the
    /// scripts send them (a dialog's post carries the form's __VIEWSTATE field, so that it is a postback), signed in as the admin agent.
    /// </summary>
    [Collection("site")]
    public class HelpdeskActionsTicketUserTests : IClassFixture<SiteFixture> {
        /// <summary>
        /// The shared fixture supplies the site's base address for every client this class creates.
        /// </summary>
        readonly SiteFixture site;
        public HelpdeskActionsTicketUserTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Each call returns a fresh client with its own cookie container, so tests never share a
        /// session.
        /// </summary>
        HttpClient SignedIn() {
            // Redirects are off so the login's 302 can be asserted rather than followed, and the
            // container keeps the session cookie that the login sets.
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) Firefox/120.0");
            // This GET both signs in and fails the test at once if the admin login does not answer
            // 302 Found.
            Assert.Equal(HttpStatusCode.Found, client.GetAsync("/login.aspx?admin=1").Result.StatusCode);
            return client;
        }

        static string Get(HttpClient client, string query) {
            // Returns the body whatever the status code; failures show up as text in the body,
            // which tests search for, such as BadNumber.
            return client.GetAsync("/helpdesk/HelpdeskActions.aspx?" + query).Result.Content.ReadAsStringAsync().Result;
        }

        static string Post(HttpClient client, string query, params string[] fields) {
            // The empty view-state field always comes first, ahead of the caller's fields.
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("__VIEWSTATE", "") };
            // fields holds name, value pairs, so its length must be even; an odd count throws
            // IndexOutOfRangeException on fields[i + 1].
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            // A list rather than a dictionary keeps the caller's order and allows repeated names.
            return client.PostAsync("/helpdesk/HelpdeskActions.aspx?" + query, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        // Stored files live in ~/helpdesk/files under their htblfiles.uid (the mail import writes them there).
        static void StoreFile(string uid, string text) {
            // The folder sits under the fixture's Root, in the site copy the tests run against.
            string folder = Path.Combine(SiteFixture.Root, "run-tests", "site", "helpdesk", "files");
            // CreateDirectory does nothing if the folder already exists, so repeated calls are
            // harmless.
            Directory.CreateDirectory(folder);
            // Overwrites any earlier file of the same uid, so reruns start from known content.
            File.WriteAllText(Path.Combine(folder, uid), text);
        }

        // The checksum the add-client dialog posts (chksm): the character codes of the first 16 characters of name + e-mail,
        // divided by 15, without separators, at most 10 digits (General.ValidChecksum).
        static string Checksum(string values) {
            string codes = "";
            // j <= 15 caps the loop at 16 characters; shorter input stops at its length.
            for (int j = 0; j < values.Length && j <= 15; j++) codes += ((int)values[j]).ToString();
            // Example: "ab" gives codes "9798"; 9798 / 15 = 653.2, and removing '.' gives "6532".
            // Removing ',' covers cultures whose decimal separator is a comma.
            string total = (double.Parse(codes) / 15).ToString("R").Replace(".", "").Replace(",", "");
            // "6532" is under 10 characters and is returned whole; a 16-character input yields a
            // far longer quotient text, which is cut to its first 10 characters.
            return total.Length > 10 ? total.Substring(0, 10) : total;
        }

        /// <summary>
        /// Successful actions answer JSON that starts with this prefix, so tests use StartsWith
        /// instead of matching the whole body.
        /// </summary>
        const string Ok = "{\"Error\":false,";
        /// <summary>
        /// This is .NET's FormatException message; the endpoint puts it in its body when a numeric
        /// parameter is not a number.
        /// </summary>
        const string BadNumber = "Input string was not in a correct format.";

        /// <summary>
        /// Changes a ticket's user, edits and lists clients, manages CC users, adds a client, then
        /// merges and transfers users. Each step relies on the rows the previous steps left.
        /// </summary>
        [Fact]
        public void TicketUserCcUsersAndClientsChange() {
            var client = SignedIn();
            Assert.StartsWith(Ok, Get(client, "action=changeuser&tid=7301&uid=7304"));
            Assert.Equal("7304", Sql("SELECT fromuserid FROM htblticket WHERE ticketid = 7301"));
            Assert.StartsWith(Ok, Get(client, "action=changeuser&tid=7301&uid=7301"));
            // The earliest type-25 history row still holds 7304 in userid3 after the second
            // change, so a later change does not rewrite it.
            Assert.Equal("7301|7304", Sql("SELECT fromuserid || '|' || (SELECT userid3 FROM htblhistory WHERE ticketid = 7301 AND typeid = 25 ORDER BY histid LIMIT 1) FROM htblticket WHERE ticketid = 7301"));

            // The edit dialog's GET carries the ticket's current client id in a hidden field; the
            // POST below sends that id back.
            Assert.Contains("<input type=\"hidden\" id=\"id\" name=\"id\" value=\"7303\" />", Get(client, "action=edittickclient&tid=7302"));
            Assert.Contains("[[\"Erik Transfer\",\"erik.transfer@example.local\"", Post(client, "action=edittickclient&tid=7302", "id", "7303", "tid", "7302", "displayname", "Erik Transfer",
                "email", "erik.transfer@example.local", "telephone", "555-0103", "company", "Ralvorix", "department", "Sales", "description", "", "address", "", "mobile", "", "fax", "", "info", ""));
            // The ticket's latest history row, found through htblticket.histid, has type 24 after
            // the client edit.
            Assert.Equal("555-0103|Ralvorix|Sales|24", Sql("SELECT telephone || '|' || company || '|' || department || '|' || (SELECT typeid FROM htblhistory WHERE histid = (SELECT histid FROM htblticket WHERE ticketid = 7302)) FROM htblusers WHERE userid = 7303"));
            // An e-mail that already belongs to another user is refused with a message instead of
            // an Ok answer.
            Assert.Contains("This email is already in use!", Post(client, "action=edittickclient&tid=7302", "id", "7303", "tid", "7302", "displayname", "Erik Transfer", "email", "dana@example.local"));

            string suggestions = Get(client, "action=getclients&srch=dana");
            Assert.Contains("[\"Dana Old\"]", suggestions);
            Assert.Contains("[\"Dana Example\"]", suggestions);
            // clientslist pages with length and page; a non-numeric length answers BadNumber.
            string danas = Get(client, "action=clientslist&s=dana&length=10&page=1");
            Assert.Contains("\"Dana Example\",\"RALVORIX\",\"dana\"", danas);
            Assert.Contains("\"Dana Old\"", danas);
            // Row layout: an empty first field, then id, name, domain, user name, e-mail, and "1".
            Assert.Contains("[\"\",\"7305\",\"Erik North\",\"RALVORIX\",\"erik\",\"erik@example.local\",\"1\"]", Get(client, "action=clientslist&s=erik&length=10&page=1"));
            Assert.Contains(BadNumber, Get(client, "action=clientslist&s=dana&length=x&page=1"));
            Assert.Contains("name=\"adclientid\"", Get(client, "action=selectclient&tid=7301&single=1"));
            Assert.Contains("[[\"7301\",\"Dana Old\",\"\",\"dana.old@example.local\",\"\"]]", Post(client, "action=selectclient&tid=7301", "clientid", "7301", "adclientid", ""));

            // Adding by adclientid creates a new htblusers row for that directory user, so its new
            // id is looked up by user name and domain next.
            Assert.StartsWith(Ok, Post(client, "action=addccclient&tid=7301", "ticketid", "7301", "clientid", "6001", "adclientid", "7305"));
            string erik = Sql("SELECT userid FROM htblusers WHERE username = 'erik' AND userdomain = 'RALVORIX'");
            Assert.Equal("Erik North|Main street 1 1000 Brussels", Sql("SELECT name || '|' || address FROM htblusers WHERE userid = " + erik));
            // Ordered by userid, 6001 comes first, which implies the newly created user's id sorts
            // after it.
            Assert.Equal("6001\n" + erik, Sql("SELECT userid FROM htblticketuserrelation WHERE ticketid = 7301 ORDER BY userid"));
            // The remove dialog lists one checkbox per CC client, and its value is the user id
            // posted back below.
            Assert.Contains("name=\"clients\" id=\"client6001\" value=\"6001\"", Get(client, "action=removeccclient&tid=7301"));
            Assert.StartsWith(Ok, Post(client, "action=removeccclient&tid=7301", "clients", "6001"));
            Assert.StartsWith(Ok, Get(client, "action=deleteccuser&tid=7301&uid=" + erik));
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM htblticketuserrelation WHERE ticketid = 7301"));
            // A non-numeric tid answers BadNumber.
            Assert.Contains(BadNumber, Post(client, "action=removeccclient&tid=abc", "clients", "6001"));
            // Both comma-separated ids are linked, and the answer's Emsg is "2".
            Assert.Contains("\"Emsg\":\"2\"", Post(client, "action=addfromoutside&id=7301", "cctoadd", "6001,7101"));
            Assert.Equal("6001\n7101", Sql("SELECT userid FROM htblticketuserrelation WHERE ticketid = 7301 ORDER BY userid"));

            // A random e-mail keeps reruns from hitting the duplicate-e-mail refusal that the
            // second addclient below expects.
            string name = "Greta New", email = "greta." + Guid.NewGuid().ToString("N").Substring(0, 6) + "@example.local";
            // The checksum is computed over name and e-mail concatenated, the same input the
            // dialog uses.
            string added = Post(client, "action=addclient", "name", name, "email", email, "chksm", Checksum(name + email), "description", "Reception", "telephone", "555-0199",
                "address", "", "mobile", "", "fax", "", "company", "Ralvorix", "department", "Front");
            string greta = Sql("SELECT userid FROM htblusers WHERE email = '" + email + "'");
            Assert.Contains("[[\"" + greta + "\",\"Greta New\",\"" + email + "\"]]", added);
            // The new user's img is "<userid>.jpg".
            Assert.Equal(greta + ".jpg|555-0199", Sql("SELECT img || '|' || telephone FROM htblusers WHERE userid = " + greta));
            // Posting the same e-mail again is refused.
            Assert.Contains("This email is already in use!", Post(client, "action=addclient", "name", name, "email", email, "chksm", Checksum(name + email), "originalvalue", name));

            // After the merge, user 7301 is gone, ticket 7301 belongs to 7302, and no notes remain
            // under 7301.
            Assert.StartsWith(Ok, Post(client, "action=mergewithaduser", "clientid", "7302", "id", "7301"));
            Assert.Equal("0|7302|0", Sql("SELECT (SELECT COUNT(*) FROM htblusers WHERE userid = 7301) || '|' || fromuserid || '|' || (SELECT COUNT(*) FROM htblnotes WHERE userid = 7301) FROM htblticket WHERE ticketid = 7301"));
            // Ticket 7302's user was 7303, so transferring from 7303 to 7304 moves that ticket to
            // 7304.
            Assert.StartsWith(Ok, Post(client, "action=transferfromuser", "clientid", "7303", "id", "7304"));
            Assert.Equal("7304", Sql("SELECT fromuserid FROM htblticket WHERE ticketid = 7302"));
            Assert.Contains(BadNumber, Post(client, "action=transferfromuser", "clientid", "abc", "id", "7304"));
        }

        /// <summary>
        /// Sets follow-up flags from a preset length, a custom length and on several tickets, then
        /// computes end dates, dismisses an event, removes a task and reads a calendar file.
        /// </summary>
        [Fact]
        public void FollowUpsTasksAndCalendarFile() {
            var client = SignedIn();
            // The database prints the follow-up date as midnight three days from today.
            string day = DateTime.Today.AddDays(3).ToString("yyyy-MM-dd") + " 00:00:00";
            Assert.StartsWith(Ok, Get(client, "action=addfollowup&id=7301&length=3"));
            Assert.Equal("1|" + day, Sql("SELECT flagged || '|' || flaggeddate FROM htblticket WHERE ticketid = 7301"));
            // The follow-up writes a type-10 history row whose action is 1 and whose type is the
            // length, 3.
            Assert.Equal("10|1|3", Sql("SELECT typeid || '|' || action || '|' || type FROM htblhistory WHERE histid = (SELECT histid FROM htblticket WHERE ticketid = 7301)"));
            Assert.Contains(BadNumber, Get(client, "action=addfollowup&id=7301&length=abc"));

            Assert.Contains("name=\"custfol\"", Get(client, "action=addcustomfollowup&id=7301"));
            Assert.StartsWith(Ok, Post(client, "action=addcustomfollowup&id=7301", "custfol", "10"));
            Assert.Equal("1|" + DateTime.Today.AddDays(10).ToString("yyyy-MM-dd") + " 00:00:00", Sql("SELECT flagged || '|' || flaggeddate FROM htblticket WHERE ticketid = 7301"));

            Assert.Contains("name=\"custfol\"", Get(client, "action=addmulticustomfollowup"));
            // A negative length answers Emsg "-3"; the next check shows both tickets left
            // unflagged, with flaggeddate 1900-01-01.
            Assert.Contains("\"Emsg\":\"-3\"", Get(client, "action=addmultifollowup&length=-3&ticks=7301|7302"));
            Assert.Equal("0|1900-01-01 00:00:00\n0|1900-01-01 00:00:00", Sql("SELECT flagged || '|' || flaggeddate FROM htblticket WHERE ticketid IN (7301, 7302) ORDER BY ticketid"));
            // "Ok" carries a JSON map whose keys are the ticket ids to flag.
            Assert.Contains("\"Emsg\":\"5\"", Post(client, "action=addmulticustomfollowup", "custfol", "5", "Ok", "{\"7301\":\"1\",\"7302\":\"1\"}"));
            string five = "1|" + DateTime.Today.AddDays(5).ToString("yyyy-MM-dd") + " 00:00:00";
            Assert.Equal(five + "\n" + five, Sql("SELECT flagged || '|' || flaggeddate FROM htblticket WHERE ticketid IN (7301, 7302) ORDER BY ticketid"));

            // Dates are dd/MM/yyyy with encoded slashes; 1440 minutes moves 22/12 and 23/12
            // forward by one day each, to 23/12 and 24/12.
            Assert.Contains("[[\"23/12/2026\",\"24/12/2026\"]]", Get(client, "action=autoenddate&date=22%2F12%2F2026&date2=23%2F12%2F2026&min=1440"));
            // "1m" adds a month: 31 January becomes 28 February, the last day of February in 2026.
            Assert.Contains("[[\"28/02/2026\",\"28/02/2026\"]]", Get(client, "action=autoenddate&date=31%2F01%2F2026&date2=31%2F01%2F2026&min=1m"));
            // An ISO date is not accepted; the body carries the DateTime parse message.
            Assert.Contains("String was not recognized as a valid DateTime.", Get(client, "action=autoenddate&date=2026-12-22&date2=x&min=30"));
            // The expected date comes from the test machine's clock and is matched against the
            // server's current date.
            Assert.Contains("\"" + DateTime.Now.ToString("dd/MM/yyyy") + "\"", Get(client, "action=getdateinfo"));

            Assert.StartsWith(Ok, Get(client, "action=dismissevent&eid=7301"));
            Assert.Equal("1", Sql("SELECT Checked FROM htbleventreminders WHERE EventReminderID = 7301"));
            Assert.StartsWith(Ok, Get(client, "action=removetask&schedid=7301"));
            Assert.Equal("1", Sql("SELECT deleted FROM htblschedule WHERE scheduleid = 7301"));
            // Removing the task writes a type-54 history row whose action is the task's text.
            Assert.Equal("54|Swap the monitor", Sql("SELECT typeid || '|' || action FROM htblhistory WHERE histid = (SELECT histid FROM htblticket WHERE ticketid = 7301)"));

            // The file holds two events; the second has no description, location, priority or
            // attendee, which shows how the answer fills missing fields.
            StoreFile("ha3-7301.ics", "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nBEGIN:VEVENT\r\nDTSTART:20261223T140000\r\nDTEND:20261223T150000\r\nSUMMARY:Collect the laptop\r\n" +
                "DESCRIPTION:Battery swap at the desk.\r\nLOCATION:Desk 12\r\nPRIORITY:5\r\nATTENDEE;CN=Erik Transfer;RSVP=TRUE:mailto:erik.transfer@example.local\r\nEND:VEVENT\r\n" +
                "BEGIN:VEVENT\r\nDTSTART:20261224T090000\r\nDTEND:20261224T093000\r\nSUMMARY:Return the laptop\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n");
            string ical = Get(client, "action=geticalendar&fid=7301");
            // Row layout: start, end, summary, description, location, priority, then attendees as
            // "VEVENT---address---RSVP".
            Assert.Contains("[\"23/12/2026 14:00:00\",\"23/12/2026 15:00:00\",\"Collect the laptop\",\"Battery swap at the desk.\",\"Desk 12\",\"5\",\"VEVENT---mailto:erik.transfer@example.local---True\"]", ical);
            Assert.Contains("[\"24/12/2026 09:00:00\",\"24/12/2026 09:30:00\",\"Return the laptop\",null,null,\"0\",\"\"]", ical);
            // An unknown file id answers Error true rather than an empty list.
            Assert.Contains("\"Error\":true", Get(client, "action=geticalendar&fid=999999"));
        }

        /// <summary>
        /// Sets a custom SLA on ticket 7302, alters it, then removes it.
        /// </summary>
        [Fact]
        public void SlaIsSetAlteredAndRemoved() {
            var client = SignedIn();
            string form = Get(client, "action=customsla&id=7302&one=1");
            Assert.Contains("name=\"slaname\"", form);
            Assert.Contains("None", form);
            // The resolve time of 2 days is stored as 1900-01-01 plus 2 days, which is 1900-01-03
            // 00:00:00.
            Assert.StartsWith(Ok, Post(client, "action=customsla", "slaname", "Gold", "hours", "0", "sladay1", "0", "slahour1", "4", "slaminute1", "0",
                "sladay2", "2", "slahour2", "0", "slaminute2", "0", "nowdate", "on", "Ok", "{\"7302\":\"1\"}"));
            Assert.Equal("Gold|1900-01-03 00:00:00|0", Sql("SELECT slaname || '|' || slaresolved || '|' || resolvecalc FROM htblticket WHERE ticketid = 7302"));
            string initial = Sql("SELECT slainitial FROM htblticket WHERE ticketid = 7302");
            Assert.NotEqual("", initial);

            Assert.Contains("name=\"slaminute\"", Get(client, "action=changesla&id=7302&one=1"));
            // Altering the SLA changes slainitial and writes a type-27 history row.
            Assert.StartsWith(Ok, Post(client, "action=changesla&id=7302&one=1", "sladay", "1", "slahour", "2", "slaminute", "30", "Alter", "{\"7302\":\"1\"}"));
            Assert.NotEqual(initial, Sql("SELECT slainitial FROM htblticket WHERE ticketid = 7302"));
            Assert.Equal("27", Sql("SELECT typeid FROM htblhistory WHERE histid = (SELECT histid FROM htblticket WHERE ticketid = 7302)"));
            Assert.Contains(BadNumber, Post(client, "action=changesla", "sladay", "x", "slahour", "2", "slaminute", "30", "Alter", "{\"7302\":\"1\"}"));

            Assert.StartsWith(Ok, Get(client, "action=removesla&ticks=7302"));
            // Removal empties slaname and slainitial; IFNULL accepts either null or empty.
            Assert.Equal("||0", Sql("SELECT slaname || '|' || IFNULL(slainitial, '') || '|' || resolvecalc FROM htblticket WHERE ticketid = 7302"));
        }

        /// <summary>
        /// Serves stored attachments, picks icons, checks editor uploads, then marks attachments
        /// deleted.
        /// </summary>
        [Fact]
        public void AttachmentsAreServedUploadedAndDeleted() {
            var client = SignedIn();
            StoreFile("ha3-7303.txt", "log line");
            StoreFile("ha3-7304.png", "footer logo");
            // The action name is spelled getattachement; the file is found by its uid on disk,
            // while the download name comes from the attachment's record.
            var file = client.GetAsync("/helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=ha3-7303.txt&nid=7303").Result;
            Assert.Equal(HttpStatusCode.OK, file.StatusCode);
            Assert.Equal("log.txt", file.Content.Headers.ContentDisposition.FileName.Trim('"'));
            Assert.Equal("log line", file.Content.ReadAsStringAsync().Result);
            // A uid with no file on disk answers 404.
            Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("/helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=missing.txt&nid=7303").Result.StatusCode);
            var footer = client.GetAsync("/helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=ha3-7304.png").Result;
            Assert.Equal("logo.png", footer.Content.Headers.ContentDisposition.FileName.Trim('"'));
            Assert.Equal("footer logo", footer.Content.ReadAsStringAsync().Result);
            Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("/helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=missing.png").Result.StatusCode);

            // The icon is chosen from the file extension, and teller is echoed back in AddedRows.
            Assert.Contains("{\"Error\":false,\"Emsg\":\"page_white_acrobat.png\",\"ErrorType\":\"\",\"AddedRows\":[[\"3\"]]", Get(client, "action=geticon&file=report.pdf&teller=3"));
            Assert.Contains("\"Emsg\":\"picture.png\"", Get(client, "action=geticon&file=photo.png"));

            var image = new MultipartFormDataContent();
            // These four bytes are the start of the PNG signature; the answer echoes them as a
            // data URI, where they encode to "iVBORw==".
            image.Add(new ByteArrayContent(new byte[] { 137, 80, 78, 71 }), "imageName", "pic.png");
            Assert.Equal("<div id=\"image\">pic.png|||data:image/png;base64,iVBORw==</div>", client.PostAsync("/helpdesk/HelpdeskActions.aspx?action=cleditorimgupload", image).Result.Content.ReadAsStringAsync().Result);
            var program = new MultipartFormDataContent();
            program.Add(new ByteArrayContent(new byte[] { 77, 90 }), "imageName", "setup.exe");
            // An .exe upload is answered with "0" in place of the image.
            Assert.Equal("<div id=\"image\">0</div>", client.PostAsync("/helpdesk/HelpdeskActions.aspx?action=cleditorimgupload", program).Result.Content.ReadAsStringAsync().Result);

            Assert.StartsWith(Ok, Get(client, "action=deletesingleattachment&attachmentid=7304"));
            // The single delete marks only 7304.
            Assert.Equal("0\n0\n1", Sql("SELECT deleted FROM htblattachements WHERE attachmentid IN (7302, 7303, 7304) ORDER BY attachmentid"));
            Assert.StartsWith(Ok, Get(client, "action=deleteattachment&attachmentid=7302&fileid=7302"));
            // Deleting attachment 7302 with file id 7302 also marks 7303 as deleted, as this
            // result shows.
            Assert.Equal("1\n1\n1", Sql("SELECT deleted FROM htblattachements WHERE attachmentid IN (7302, 7303, 7304) ORDER BY attachmentid"));
            // The latest history row is type 49 and holds the deleted file's name.
            Assert.Equal("49|photo.png", Sql("SELECT typeid || '|' || action FROM htblhistory WHERE histid = (SELECT histid FROM htblticket WHERE ticketid = 7301)"));
            Assert.Contains(BadNumber, Get(client, "action=deleteattachment&attachmentid=abc&fileid=1"));
        }

        /// <summary>
        /// Searches assets, links them to several tickets, then unlinks one and links it again.
        /// </summary>
        [Fact]
        public void AssetsAreLinkedToTicketsAndRemoved() {
            var client = SignedIn();
            // Clearing the links first makes the search counts below the same on every run.
            Sql("DELETE FROM htblticketasset WHERE ticketid IN (7301, 7302)");
            string found = Get(client, "action=getassets&tid=7301&s=PC-&length=10&page=1");
            // Emsg holds the number of assets found, here the two whose names start with "PC-".
            Assert.Contains("\"Emsg\":\"2\"", found);
            Assert.Contains("[[\"9101\",\"RALVORIX\",\"10.0.0.11\",\"-1\",\"PC-ADMIN01\",\"windows.png\"],[\"9102\",\"RALVORIX\",\"10.0.0.12\",\"-1\",\"PC-AGENT02\",\"windows.png\"]]", found);
            // The search "agent" matches PC-AGENT02, so the match ignores case.
            Assert.Contains("[[\"9102\",", Get(client, "action=getassets&tid=7301&s=agent&length=10&page=1"));

            Assert.Contains("name=\"agentid\"", Get(client, "action=addasset&tid=7301&cid=7301"));
            // tid=-1 together with the "Add" map links every listed asset to every ticket in the
            // map.
            string added = Post(client, "action=addasset&tid=-1", "agentid", "[\"9101\",\"9102\"]", "Add", "{\"7301\":\"1\",\"7302\":\"1\"}");
            Assert.Contains("[[\"9101\",\"PC-ADMIN01\",\"windows.png\"],[\"9102\",\"PC-AGENT02\",\"windows.png\"],[\"9101\",", added);
            Assert.Equal("7301|9101\n7301|9102\n7302|9101\n7302|9102", Sql("SELECT ticketid || '|' || assetid FROM htblticketasset WHERE ticketid IN (7301, 7302) ORDER BY ticketid, assetid"));
            // Once assets are linked, the same search finds none, so linked assets are left out of
            // the results.
            Assert.Contains("\"Emsg\":\"0\"", Get(client, "action=getassets&tid=7301&s=PC-&length=10&page=1"));

            Assert.StartsWith(Ok, Get(client, "action=delasset&tid=7301&assetid=9102"));
            Assert.Equal("9101", Sql("SELECT assetid FROM htblticketasset WHERE ticketid = 7301"));
            // Unlinking writes a type-14 history row holding the asset id.
            Assert.Equal("14|9102", Sql("SELECT typeid || '|' || assetid FROM htblhistory WHERE histid = (SELECT histid FROM htblticket WHERE ticketid = 7301)"));
            Assert.Contains(BadNumber, Get(client, "action=delasset&tid=7301&assetid=x"));

            Assert.StartsWith(Ok, Get(client, "action=addassettoticket&id=9102&tid=7301"));
            Assert.Equal("9101\n9102", Sql("SELECT assetid FROM htblticketasset WHERE ticketid = 7301 ORDER BY assetid"));
            Assert.Equal("7|9102", Sql("SELECT typeid || '|' || assetid FROM htblhistory WHERE histid = (SELECT histid FROM htblticket WHERE ticketid = 7301)"));
            // Linking an asset that is already linked answers Emsg "alreadyadded" and adds no row.
            Assert.Contains("\"Emsg\":\"alreadyadded\"", Get(client, "action=addassettoticket&id=9102&tid=7301"));
        }
    }
}
