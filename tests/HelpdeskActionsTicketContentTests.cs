/*
 * Exercises the first helpdesk action page over HTTP as the signed-in admin. After each call it
 * checks the answer, then the rows through the fixture's Sql helper and the files under the run's
 * site folder. SignedIn creates a client with its own cookie container per test and asserts the
 * admin login's 302. Get and Post send a query to the page, and Post puts an empty __VIEWSTATE
 * before alternating name/value fields. The delete test waits for the ticket index files to appear
 * before it deletes tickets.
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
    /// ~/helpdesk/HelpdeskActions.aspx (GARTATRO.WS.HelpdeskActions.Load) on the seeded tickets 8001-8007 of Client Six:
    /// custom fields, ticket templates and knowledgebase links, spam and delete, history and time worked, and the
    /// agent's footer and notifications, sent as the scripts send them (a dialog's first request gets its form, its
    /// post carries the form's __VIEWSTATE field). Each test signs in as the admin agent through the code's admin login
    /// and checks the answer and the rows.
    /// </summary>
    [Collection("site")]
    public class HelpdeskActionsTicketContentTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public HelpdeskActionsTicketContentTests(SiteFixture site) { this.site = site; }

        HttpClient SignedIn() {
            // Redirects are off so that the login's 302 stays visible, and a fresh CookieContainer
            // per client holds only that client's session.
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            // The ticket state style reads the browser's User-Agent, which every browser sends.
            client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) Firefox/120.0");
            Assert.Equal(HttpStatusCode.Found, client.GetAsync("/login.aspx?admin=1").Result.StatusCode);
            return client;
        }

        static string Get(HttpClient client, string query) {
            // Returns the body whatever the status, so error messages are matched as text.
            return client.GetAsync("/helpdesk/HelpdeskActions.aspx?" + query).Result.Content.ReadAsStringAsync().Result;
        }

        static string Post(HttpClient client, string query, params string[] fields) {
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("__VIEWSTATE", "") };
            // Fields are read in pairs: fields[0] is a name and fields[1] its value, and so on. An
            // odd count throws IndexOutOfRangeException on the last name.
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync("/helpdesk/HelpdeskActions.aspx?" + query, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        const string Ok = "{\"Error\":false,";
        /// <summary>
        /// This is ADO.NET's message for reading row 0 of an empty table. The tests expect it in
        /// the answer for ids that do not exist.
        /// </summary>
        const string NoRow = "There is no row at position 0.";

        [Fact]
        public void CustomFieldsAreAddedListedAndRemoved() {
            var client = SignedIn();
            // Adding field 8001 to ticket 8002 answers the field's row and writes a history row of
            // type 16 for it. Removing the field writes type 17.
            Assert.Contains("[[\"8001\",\"Badge number\",\"0\",\"Badge number\",\"\",\"True\"]]", Post(client, "action=addcustom", "tid", "8002", "fieldid", "8001"));
            Assert.Equal("1", Sql("SELECT COUNT(*) FROM htblticketcustomfield WHERE ticketid = 8002 AND fieldid = 8001"));
            Assert.Equal("16|8001", Sql("SELECT typeid || '|' || fieldid FROM htblhistory WHERE ticketid = 8002 AND typeid = 16 ORDER BY histid DESC LIMIT 1"));
            Assert.StartsWith(Ok, Get(client, "action=removecustom&tid=8002&fieldid=8001"));
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM htblticketcustomfield WHERE ticketid = 8002 AND fieldid = 8001"));
            Assert.Equal("17|8001", Sql("SELECT typeid || '|' || fieldid FROM htblhistory WHERE ticketid = 8002 AND typeid = 17 ORDER BY histid DESC LIMIT 1"));
            // A ticket id that is not a number answers the parse message.
            Assert.Contains("Input string was not in a correct format.", Post(client, "action=addcustom", "tid", "x", "fieldid", "8001"));

            // The tid and tick values both name ticket 8001. Its stored values B-1001 and North
            // come back, while Floor, which depends on Building, is left out.
            string fields = Get(client, "action=getcustomfields&tid=8001&tick=8001");
            Assert.Contains("[\"8001\",\"Badge number\",\"0\",\"Badge number\",\"True\",\"B-1001\",\"True\",\"False\"]", fields);
            Assert.Contains("[\"8002\",\"Building\",\"4\",\"Building\",\"True\",\"North\",\"False\",\"False\"]", fields);
            Assert.DoesNotContain("Floor", fields);
            // For type 8001, Floor is listed among the type's fields.
            Assert.Contains("[\"8003\",\"Floor\",\"0\",\"Floor\",\"False\",\"True\",\"True\"]", Get(client, "action=getcustomfieldsfortype&typeid=8001"));
            // Floor shows when Building (type field 8002) is North (value 8001), not when it is South (8002).
            Assert.Contains("[[\"8003\",\"Floor\",\"0\",\"Floor\",\"True\",\"\",\"False\",\"True\",\"8003\"]]", Get(client, "action=getcustomfieldvalues&fieldid=8002&fvid=8001&typeid=8001&tick=8001"));
            Assert.Contains("\"AddedRows\":[]", Get(client, "action=getcustomfieldvalues&fieldid=8002&fvid=8002&typeid=8001&tick=8001"));

            // The current value lists the selected field ids, each followed by a pipe, and the
            // form keeps it in its selectedcustomfields input.
            string form = Get(client, "action=selectcustomfields&current=8001|");
            Assert.Contains("<option value=\"8002\" title=\"Building\">Building</option>", form);
            Assert.Contains("name=\"selectedcustomfields\" value=\"8001|\"", form);
            // Posting the new list answers it back unchanged as the single row.
            Assert.Contains("[[\"8001|8002|\"]]", Post(client, "action=selectcustomfields&current=8001|", "selectedcustomfields", "8001|8002|"));
        }

        [Fact]
        public void TemplatesAreManagedAndInsertedWithKnowledgebaseLinks() {
            var client = SignedIn();
            Assert.Contains("<option value=\"8001\">Greeting</option>", Get(client, "action=selecttemplate&new=1&clientid=6001"));
            // Picking template 8001 for client 6001 fills the client's name into the greeting.
            Assert.Contains("<p>Dear Client Six, thank you for your message.</p>", Post(client, "action=selecttemplate&new=1&clientid=6001", "templateid", "8001"));

            // The answer row ends with the new template's name and category, and the text is
            // stored as posted.
            Assert.Contains("\"Printer reply\",\"8001\"]]", Post(client, "action=addnewtemplate", "name", "Printer reply", "text", "<p>The printer is fixed.</p>", "category", "8001", "inlineattachments", "0"));
            Assert.Equal("<p>The printer is fixed.</p>|8001", Sql("SELECT text || '|' || categoryid FROM htbltemplates WHERE name = 'Printer reply'"));
            // edittemplate reads differently named fields from addnewtemplate: templatetext,
            // templatecategory and inlineattachmentste.
            Assert.Contains("[[\"Closing words\",\"8001\",\"False\"]]", Post(client, "action=edittemplate&id=8002", "name", "Closing words", "templatetext", "<p>Best regards, the helpdesk</p>", "templatecategory", "8001", "inlineattachmentste", "0", "filestodelete", ""));
            Assert.Equal("Closing words|<p>Best regards, the helpdesk</p>", Sql("SELECT name || '|' || text FROM htbltemplates WHERE templateid = 8002"));
            // A dragged image is stored as helpdesk/templatefiles/_8002_logo.png, the file the template's load links, and keeps its link when the loaded text is saved again.
            Assert.Contains("\"Error\":false", Post(client, "action=edittemplate&id=8002", "name", "Closing words", "templatetext", "<p><img alt=\"logo.png\" src=\"data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==\"></p>", "templatecategory", "8001", "inlineattachmentste", "0", "filestodelete", ""));
            Assert.Equal("<p><img alt=\"logo.png\" src=\"cid:[draggedimg]@logo.png\"></p>", Sql("SELECT text FROM htbltemplates WHERE templateid = 8002"));
            Assert.True(File.Exists(Path.Combine(SiteFixture.Root, "run-tests", "site", "helpdesk", "templatefiles", "_8002_logo.png")));
            // Posting the file's site URL back turns it into the same cid: link, so the stored
            // text keeps its form.
            Assert.Contains("\"Error\":false", Post(client, "action=edittemplate&id=8002", "name", "Closing words", "templatetext", "<p><img src=\"/helpdesk/templatefiles/_8002_logo.png\"></p>", "templatecategory", "8001", "inlineattachmentste", "0", "filestodelete", ""));
            Assert.Equal("<p><img src=\"cid:[draggedimg]@logo.png\"></p>", Sql("SELECT text FROM htbltemplates WHERE templateid = 8002"));
            // Deleting template 8003 deletes its attachment (8003_) and image (_8003_), not the attachment of template 18003.
            string templateFiles = Path.Combine(SiteFixture.Root, "run-tests", "site", "helpdesk", "templatefiles");
            // Three files are created by hand so that deletion can be checked against a name
            // beginning with the same digits.
            foreach (string file in new[] { "8003_notice.txt", "_8003_logo.png", "18003_notice.txt" }) File.WriteAllText(Path.Combine(templateFiles, file), "text");
            Assert.StartsWith(Ok, Get(client, "action=deltemplate&tempid=8003"));
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM htbltemplates WHERE templateid = 8003"));
            Assert.False(File.Exists(Path.Combine(templateFiles, "8003_notice.txt")) || File.Exists(Path.Combine(templateFiles, "_8003_logo.png")));
            Assert.True(File.Exists(Path.Combine(templateFiles, "18003_notice.txt")));
            // Deletion writes a config log entry with the template's name.
            Assert.Contains("Deleted ticket template: 'Old holiday notice'.", Sql("SELECT Description FROM tblConfigLog"));

            Assert.Contains("<option value=\"2\">Connect a second monitor</option>", Get(client, "action=selectknowledge&new=1"));
            // The answer links the article under the site's own address.
            Assert.Contains("[[\"2\",\"Connect a second monitor\",\"" + site.Address + "/\"]]", Post(client, "action=selectknowledge&new=1", "kbid", "2"));
            Assert.Contains(NoRow, Post(client, "action=selectknowledge&new=1", "kbid", "999999"));
        }

        [Fact]
        public void TicketsAreMarkedAsSpamAndDeleted() {
            var client = SignedIn();
            // The ids value separates tickets with a pipe. Each becomes spam in state 1, and the
            // ticket's histid points at a history row of type 20.
            Assert.StartsWith(Ok, Post(client, "action=spamtickets", "ids", "8003|8004"));
            Assert.Equal("1|1|20\n1|1|20", Sql("SELECT spam || '|' || ticketstateid || '|' || (SELECT typeid FROM htblhistory WHERE htblhistory.histid = htblticket.histid) FROM htblticket WHERE ticketid IN (8003, 8004) ORDER BY ticketid"));
            // Undoing spam on 8004 sets state 2 and a history row of type 21.
            Assert.StartsWith(Ok, Get(client, "action=despamify&tid=8004"));
            Assert.Equal("0|2|21", Sql("SELECT spam || '|' || ticketstateid || '|' || (SELECT typeid FROM htblhistory WHERE htblhistory.histid = htblticket.histid) FROM htblticket WHERE ticketid = 8004"));
            Assert.Contains(NoRow, Post(client, "action=spamtickets", "ids", "999999"));

            // Deleting also drops the tickets from the ticket index, which the helpdesk's update thread makes 30 s after the start.
            string index = Path.Combine(SiteFixture.Root, "run-tests", "site", "App_Data", "tickets_index");
            // Waits up to 90 seconds, one per loop, for the index folder to exist with a segments
            // file. If none ever appears, the loop simply ends and the test goes on.
            for (int i = 0; i < 90 && !(Directory.Exists(index) && Directory.GetFiles(index, "segments*").Length > 0); i++) System.Threading.Thread.Sleep(1000);
            Assert.StartsWith(Ok, Post(client, "action=deletetickets", "ids", "8005|8006"));
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM htblticket WHERE ticketid IN (8005, 8006)"));
            Assert.Contains("Deleted ticket #8005: Test ticket, please ignore.", Sql("SELECT Description FROM tblConfigLog"));
        }

        [Fact]
        public void TimeWorkedIsBookedAndShownInTheHistory() {
            var client = SignedIn();
            // 1 hour 30 minutes is booked on note 8002. It is stored below as 1×60 + 30 = 90
            // minutes, together with the agent who booked it.
            string worked = Post(client, "action=settimeworked&id=8007&nid=8002", "days", "0", "hours", "1", "minutes", "30");
            // The unit names are translated (Tr.Do), so their case follows the translation table.
            Assert.Contains("<span>1&nbsp;hours&nbsp;30&nbsp;minutes&nbsp;</span>", worked, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("(Administrator&nbsp;-&nbsp;", worked);
            Assert.Equal("90|1", Sql("SELECT timeworked || '|' || timeworkeduserid FROM htblnotes WHERE noteid = 8002"));
            // The GET form splits the stored 90 minutes back into 1 hour and 30 minutes.
            string form = Get(client, "action=settimeworked&id=8007&nid=8002");
            Assert.Contains("name=\"hours\" value=\"1\"", form);
            Assert.Contains("name=\"minutes\" value=\"30\"", form);
            // Days that are not a number answer the parse message.
            Assert.Contains("Input string was not in a correct format.", Post(client, "action=settimeworked&id=8007&nid=8002", "days", "x", "hours", "1", "minutes", "30"));

            // A custom field value kept in the history after its field (8999) was deleted is shown as text.
            Sql("INSERT INTO htblhistory (ticketid, userid, typeid, fieldid, newvalue, status, date) VALUES (8007, 1, 16, 8999, '<b>Room 12</b>', 1, '2026-12-10 10:00:00')");
            string history = Get(client, "action=gettickethistory&tid=8007");
            Assert.StartsWith(Ok, history);
            // The raw HTML value must come back escaped, not as markup.
            Assert.Contains("\"&lt;b&gt;Room 12&lt;/b&gt;\"]", history);
            // History rows begin with their type: 48 appears after the booking, and 49 after the
            // removal below.
            Assert.Contains("[\"48\",\"Administrator\",", history);
            // The time text is HTML-escaped once more inside the history JSON, so &nbsp; reads as
            // &amp;nbsp;.
            Assert.Contains("1&amp;nbsp;hours&amp;nbsp;30&amp;nbsp;minutes", history, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("[\"1\",\"Client Six\",", history);

            // The remove field clears timeworked and its user on the note, and the answer holds
            // one empty string.
            Assert.Contains("[[\"\"]]", Post(client, "action=settimeworked&id=8007&nid=8002", "remove", "remove1"));
            Assert.Equal("|", Sql("SELECT IFNULL(timeworked, '') || '|' || IFNULL(timeworkeduserid, '') FROM htblnotes WHERE noteid = 8002"));
            Assert.Contains("[\"49\",\"Administrator\",", Get(client, "action=gettickethistory&tid=8007"));
        }

        [Fact]
        public void FooterAndNotificationsCheckedAreSaved() {
            var client = SignedIn();
            Assert.Contains("id=\"footertext\" name=\"footertext\"", Get(client, "action=changefooter"));
            string png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==";
            // The footer contains an inline PNG and a script element. The stored footer below has
            // the image as a cid: link and no script element.
            Assert.StartsWith(Ok, Post(client, "action=changefooter", "footertext", "<p>Kind regards, the helpdesk <img alt=\"logo.png\" src=\"data:image/png;base64," + png + "\"><script>alert(1)</script></p>"));
            // The image is kept as a footer attachment with its own content id, which the stored
            // link must name.
            string contentid = Sql("SELECT contentid FROM htblfooterattachements WHERE userid = 1 AND filename = 'logo.png' AND mediatype = 'image/png'");
            Assert.NotEqual("", contentid);
            Assert.Equal("<p>Kind regards, the helpdesk <img alt=\"logo.png\" src=\"cid:" + contentid + "\"></p>", Sql("SELECT footer FROM htblagents WHERE agentid = 1"));
            // The form shows the image through getfooterattachement; posted back, the link is the same cid: again.
            string uid = Sql("SELECT htblfiles.uid FROM htblfooterattachements INNER JOIN htblfiles ON htblfiles.fileid = htblfooterattachements.fileid WHERE htblfooterattachements.userid = 1");
            // The form links the image through getfooterattachement by the file's uid, with the
            // ampersand encoded twice in the markup.
            Assert.Contains("getfooterattachement&amp;amp;fileuid=" + uid, Get(client, "action=changefooter"));
            var image = client.GetAsync("/helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=" + uid).Result;
            Assert.Equal(HttpStatusCode.OK, image.StatusCode);
            // The served file keeps its name and starts with the PNG signature bytes.
            Assert.Equal("logo.png", image.Content.Headers.ContentDisposition.FileName.Trim('"'));
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new List<byte>(image.Content.ReadAsByteArrayAsync().Result).GetRange(0, 4).ToArray());
            // Posting the served-image link instead of the cid: link reuses the same content id.
            Assert.StartsWith(Ok, Post(client, "action=changefooter", "footertext", "<p>Regards <img alt=\"logo.png\" src=\"/helpdesk/HelpdeskActions.aspx?action=getfooterattachement&amp;fileuid=" + uid + "\"></p>"));
            Assert.Equal("<p>Regards <img alt=\"logo.png\" src=\"cid:" + contentid + "\"></p>", Sql("SELECT footer FROM htblagents WHERE agentid = 1"));
            // A post without footertext answers a null reference message as a JSON error.
            Assert.Contains("\"Error\":true,\"Emsg\":\"Object reference not set to an instance of an object", Post(client, "action=changefooter"));

            // The stamp is cleared first so that the action has to write a fresh one. The action's
            // own answer is empty.
            Sql("UPDATE htblagents SET notificationschecked = NULL WHERE agentid = 1");
            Assert.Equal("", Get(client, "action=notificationschecked"));
            // Only that the stamp is later than a fixed date is checked.
            Assert.Equal("1", Sql("SELECT notificationschecked > '2026-01-01' FROM htblagents WHERE agentid = 1"));
        }
    }
}
