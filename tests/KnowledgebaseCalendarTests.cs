/*
 * Integration tests for the knowledgebase and calendar, sent over HTTP to the running site from
 * SiteFixture. Each test builds its own client through NewClient, which keeps its own cookies and
 * does not follow redirects. The client is signed in either as the admin (Admin) or as agent2
 * through the real login form (Agent2). Form posts go through Post or PostMultipart, which always
 * add an empty __VIEWSTATE. Answers are read as text, or as JSON through Cell. Names get a random
 * suffix from Unique so that repeated runs against the same seed don't collide, and each test
 * deletes what it creates or resets the filters it changed.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests {

    /// <summary>
    /// The knowledgebase (~/Knowledgebase, ~/configuration/Knowledgebase) and the calendar
    /// (~/Calendar, ~/fullcalendar), one test a job. agent2 (seed: team 1, web role "Agent" without
    /// EditConfiguration) may see the categories Hardware (open to all) and Software (team 1, edit), not
    /// Management (team 2 only); the admin (EditConfiguration) sees them all.
    /// </summary>
    [Collection("site")]
    public class KnowledgebaseCalendarTests : IClassFixture<SiteFixture> {
        /// <summary>
        /// Shared by every test in the class through IClassFixture; only its Address is read here.
        /// </summary>
        readonly SiteFixture site;
        public KnowledgebaseCalendarTests(SiteFixture site) { this.site = site; }

        HttpClient NewClient() {
            // AllowAutoRedirect is off so tests can assert a 302 and its Location instead of
            // landing on the target page, and each client has its own CookieContainer, so clients
            // never share a sign-in.
            return new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
        }

        HttpClient Admin() {
            var client = NewClient();
            // A plain GET of the login page comes first; only then is ?admin=1 requested, and its
            // redirect to /Default.aspx is asserted.
            client.GetAsync("/login.aspx").Wait();
            Assert.Equal("/Default.aspx", Location(client.GetAsync("/login.aspx?admin=1").Result));
            return client;
        }

        /// <summary>agent2 signs in through login.aspx's form (the sign-in stand-in's accounts file).</summary>
        HttpClient Agent2() {
            var client = NewClient();
            // The login page is fetched first to read its __EVENTVALIDATION field; the form is
            // posted back with it when present and without it otherwise.
            string login = client.GetAsync("/login.aspx").Result.Content.ReadAsStringAsync().Result;
            var ev = Regex.Match(login, "id=\"__EVENTVALIDATION\" value=\"([^\"]*)\"");
            var form = new Dictionary<string, string> { { "__VIEWSTATE", "" }, { "NameTextBox", "RALVORIX\\agent2" }, { "PasswordTextBox", "agent2pass" }, { "LoginButton", "Login" } };
            // The attribute value in the HTML is entity-encoded, so it is decoded before being
            // posted back.
            if (ev.Success) form["__EVENTVALIDATION"] = WebUtility.HtmlDecode(ev.Groups[1].Value);
            var signin = client.PostAsync("/login.aspx", new FormUrlEncodedContent(form)).Result;
            // A successful sign-in answers 302 Found, which is visible only because the client
            // does not follow redirects.
            Assert.Equal(HttpStatusCode.Found, signin.StatusCode);
            return client;
        }

        static string Text(HttpResponseMessage response) { return response.Content.ReadAsStringAsync().Result; }

        /// <summary>The path a redirect sends to ("" when none).</summary>
        static string Location(HttpResponseMessage response) {
            var location = response.Headers.Location;
            // An absolute Location yields its path; a relative one is cut at '?', so
            // "/Calendar/default.aspx?x=1" gives "/Calendar/default.aspx".
            return location == null ? "" : (location.IsAbsoluteUri ? location.AbsolutePath : location.OriginalString.Split('?')[0]);
        }

        static string Post(HttpClient client, string url, params string[] pairs) {
            var form = new Dictionary<string, string> { { "__VIEWSTATE", "" } };
            // pairs alternate name and value; an odd count throws at pairs[i + 1], and a repeated
            // name keeps its last value because the dictionary indexer overwrites.
            for (int i = 0; i < pairs.Length; i += 2) form[pairs[i]] = pairs[i + 1];
            return Text(client.PostAsync(url, new FormUrlEncodedContent(form)).Result);
        }

        static string PostMultipart(HttpClient client, string url, string fileField, string fileName, string fileText, params string[] pairs) {
            var form = new MultipartFormDataContent();
            form.Add(new StringContent(""), "__VIEWSTATE");
            for (int i = 0; i < pairs.Length; i += 2) form.Add(new StringContent(pairs[i + 1]), pairs[i]);
            // With fileField null no file part is sent; unlike Post, multipart parts are appended,
            // so a repeated name is sent twice.
            if (fileField != null) form.Add(new ByteArrayContent(Encoding.UTF8.GetBytes(fileText)), fileField, fileName);
            return Text(client.PostAsync(url, form).Result);
        }

        /// <summary>A value of a JsReturnObject answer's AddedRows, e.g. the new article's id.</summary>
        static string Cell(string json, int row, int column) {
            // Indexes the AddedRows array by row and then by column, and returns that cell as a
            // string.
            return (string)Newtonsoft.Json.Linq.JObject.Parse(json)["AddedRows"][row][column];
        }

        /// <summary>The checksum that the configuration page's script sends with a new name (General.ValidChecksum).</summary>
        static string Checksum(string value) {
            string combined = "";
            // Concatenates the decimal character codes of at most the first 16 characters (j runs
            // 0..15); "KK" gives "7575".
            for (int j = 0; j < value.Length && j <= 15; j++) combined += ((int)value[j]).ToString();
            // Divides by 15 and strips the decimal separator in both '.' and ',' cultures; "7575"
            // / 15 = 505, giving "505". For long names the number is large, and its round-trip
            // text may be in exponent form.
            combined = (double.Parse(combined) / 15).ToString("R").Replace(".", "").Replace(",", "");
            // Only the first ten characters are kept, so the result is at most 10 characters long.
            return combined.Length > 10 ? combined.Substring(0, 10) : combined;
        }

        /// <summary>
        /// The "N" format is 32 hex digits with no hyphens; the first 8 give a short suffix that
        /// makes titles and search words distinct between runs.
        /// </summary>
        static string Unique() { return Guid.NewGuid().ToString("N").Substring(0, 8); }

        /// <summary>A one-pixel PNG as the HTML editor inlines it.</summary>
        const string Png = "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC";

        /// <summary>The file names an article page's inline images point at (src="cid:...").</summary>
        static List<string> InlineImages(HttpClient client, string kbid) {
            var names = new List<string>();
            // Returns the names in the order they appear on the page, which tests use to tell the
            // first image from the second.
            foreach (Match m in Regex.Matches(Text(client.GetAsync("/Knowledgebase/KBArticle.aspx?kbid=" + kbid).Result), "src=\"cid:([^\"]+)\"")) names.Add(m.Groups[1].Value);
            return names;
        }

        static string GetKbFile(HttpClient client, string file) {
            // Files are fetched with a POST carrying an empty __VIEWSTATE, like the other
            // knowledgebase actions; the answer body is the file's text.
            return Text(client.PostAsync(Kb + "?action=getkbfile&file=" + file, new FormUrlEncodedContent(new Dictionary<string, string> { { "__VIEWSTATE", "" } })).Result);
        }

        const string Kb = "/Knowledgebase/KnowledgebasePageActions.aspx";
        const string Cf = "/configuration/Knowledgebase/KnowledgebaseActions.aspx";
        const string Cal = "/Calendar/CalendarActions.aspx";

        /// <summary>
        /// Relies on the seed: categories 1 Hardware, 2 Software and 3 Management, and articles 1
        /// to 4.
        /// </summary>
        [Fact]
        public void KnowledgebaseShowsTheCategoriesOfTheUsersTeamWithTheirCountsAndArticles() {
            var agent = Agent2();
            string home = Text(agent.GetAsync("/Knowledgebase/Default.aspx").Result);
            // The digits in parentheses are the article count shown next to each category name;
            // only their presence is checked, since other tests add articles.
            Assert.Matches("catid=1\">Hardware</a>&nbsp;<span class=\"lgr\">\\(\\d+\\)", home);
            Assert.Matches("catid=2\">Software</a>&nbsp;<span class=\"lgr\">\\(\\d+\\)", home);
            Assert.DoesNotContain("Management", home);
            string category = Text(agent.GetAsync("/Knowledgebase/Default.aspx?catid=1").Result);
            Assert.Contains("kbid=1\">Replace a printer toner</a>", category);
            Assert.Contains("kbid=2\">Connect a second monitor</a>", category);
            // A category barred to the user's team sends back to the knowledgebase's home.
            Assert.Equal("/Knowledgebase/Default.aspx", Location(agent.GetAsync("/Knowledgebase/Default.aspx?catid=3").Result));
            // A fresh admin client shows the category hidden from agent2 above.
            Assert.Contains("catid=3\">Management</a>", Text(Admin().GetAsync("/Knowledgebase/Default.aspx").Result));
        }

        [Fact]
        public void ArticlePageShowsTheTextAndAnUnknownIdGivesTheErrorPage() {
            var agent = Agent2();
            Assert.Contains("Use the self-service portal to reset the mailbox password.", Text(agent.GetAsync("/Knowledgebase/KBArticle.aspx?kbid=3").Result));
            // An article of a category barred to the user's team (Management) is not shown.
            Assert.DoesNotContain("Budgets above the limit go to the board.", Text(agent.GetAsync("/Knowledgebase/KBArticle.aspx?kbid=4").Result));
            // An id with no article answers 500, and the test pins the text of that error page.
            var unknown = agent.GetAsync("/Knowledgebase/KBArticle.aspx?kbid=999999").Result;
            Assert.Equal(HttpStatusCode.InternalServerError, unknown.StatusCode);
            Assert.Contains("Sequence contains no elements", Text(unknown));
        }

        [Fact]
        public void ArticleActionsAddFindEditGetTheFileAndDelete() {
            var agent = Agent2();
            // The add form lists only categories agent2 may edit: Software appears and Management
            // does not.
            string form = Text(agent.GetAsync(Kb + "?action=addknowledge").Result);
            Assert.Contains("id=\"addkbfrm\"", form);
            Assert.Contains(">Software</option>", form);
            Assert.DoesNotContain("Management", form);

            // A unique word shared by title and text lets later searches find only this article.
            string word = "zq" + Unique();
            string added = PostMultipart(agent, Kb + "?action=addknowledge", "files", "parts.txt", "toner part TN-2420",
                "title", "Clean the rollers " + word, "text", "<p>Wipe the rollers " + word + " with a cloth.</p>", "category", "2", "inlineattachments", "0");
            Assert.Contains("\"Error\":false", added);
            // The new article's id is in column 1 of the first AddedRows row.
            string id = Cell(added, 0, 1);
            // The upload is stored under the article id plus "_" plus its name, and returns its
            // exact text.
            Assert.Equal("toner part TN-2420", Text(agent.PostAsync(Kb + "?action=getkbfile&file=" + id + "_parts.txt", new FormUrlEncodedContent(new Dictionary<string, string> { { "__VIEWSTATE", "" } })).Result));
            // The search preview answers [id, title] pairs.
            Assert.Contains("[\"" + id + "\",\"Clean the rollers " + word + "\"]", Post(agent, Kb + "?action=kbsearchpreview", "search", word));
            // setkbsearch stores the search, which Default.aspx?srch=1 then lists.
            Post(agent, Kb + "?action=setkbsearch", "search", word);
            Assert.Contains("kbid=" + id + "\">Clean the rollers " + word, Text(agent.GetAsync("/Knowledgebase/Default.aspx?srch=1").Result));

            // Edits without a file part and moves the article to category 1, Hardware.
            Assert.Contains("\"Error\":false", PostMultipart(agent, Kb + "?action=editkbarticle", null, null, null,
                "kbid", id, "name", "Clean the feed rollers " + word, "text", "<p>Wipe them.</p>", "category", "1", "inlineattachments", "0", "filestodelete", ""));
            // An upload named with a ../ segment and two inline images, only the first with an alt, land in kbfiles under two names.
            Assert.Contains("\"Error\":false", PostMultipart(agent, Kb + "?action=editkbarticle", "files", "../steps.txt", "open the cover",
                "kbid", id, "name", "Clean the feed rollers " + word, "text", "<p><img alt=\"rollers.png\" src=\"" + Png + "\"><img src=\"" + Png + "\"></p>", "category", "1", "inlineattachments", "0", "filestodelete", ""));
            // The "../" segment is gone from the stored name: only id_steps.txt is fetched.
            Assert.Equal("open the cover", GetKbFile(agent, id + "_steps.txt"));
            var images = InlineImages(agent, id);
            Assert.Equal(2, images.Count);
            // The image with alt "rollers.png" takes its alt as its name, prefixed with the id;
            // the one without alt gets another name.
            Assert.Equal(id + "_rollers.png", images[0]);
            Assert.NotEqual(images[0], images[1]);
            Assert.Contains("\"Error\":false", PostMultipart(agent, Kb + "?action=editkblang", null, null, null, "id", id, "lang1", "Rollers " + word, "lang1x", "<p>Wipe the rollers.<img alt=\"cloth.png\" src=\"" + Png + "\"></p>"));
            // After the language edit the page refers only to the image in the lang1x text.
            Assert.Equal(new List<string> { id + "_cloth.png" }, InlineImages(agent, id));
            Assert.Contains("Wipe the rollers.", Text(agent.GetAsync("/Knowledgebase/KBArticle.aspx?kbid=" + id).Result));
            // Hardware now appears in the category counts, since the article was moved there.
            Assert.Contains("[\"1\",\"Hardware\",", Post(agent, Kb + "?action=getkbcatamounts"));
            // A category the user's team may not edit: the code's own message.
            Assert.Contains("You do not have edit rights for this knowledgebase category.", PostMultipart(agent, Kb + "?action=addknowledge", null, null, null,
                "title", "Board minutes", "text", "x", "category", "3", "inlineattachments", "0"));

            // Creates an article from seed ticket 901; its id is read back at the delete below.
            string fromTicket = PostMultipart(agent, Kb + "?action=addknowledgebytick", null, null, null,
                "tick", "901", "title", "Blank pages " + word, "text", "<p>Shake the toner cartridge.</p>", "category", "2", "inlineattachments", "0", "filestodelete", "");
            Assert.Contains("\"Error\":false", fromTicket);
            // The form for ticket 901 shows "Printer prints blank pages".
            Assert.Contains("Printer prints blank pages", Text(agent.GetAsync(Kb + "?action=addknowledgebytick&tick=901").Result));

            string csvTitle = "Imported " + word;
            // The CSV header names the columns Category, Title, Text and Attachments; a row for an
            // existing category name is imported.
            Assert.Contains("\"success\":1", PostMultipart(agent, Kb + "?action=importarticles", "file", "import.csv", "Category,Title,Text,Attachments\nHardware," + csvTitle + ",Some text.,\n"));
            // A category name that does not exist is refused with its name in the message.
            Assert.Contains("Category 'Garden' does not exist.", PostMultipart(agent, Kb + "?action=importarticles", "file", "bad.csv", "Category,Title,Text,Attachments\nGarden,Water the plants,Twice a week.,\n"));

            Assert.Contains("[\"ok\"]", Post(agent, Kb + "?action=delkbarticle", "kbid", id));
            Assert.Contains("[\"ok\"]", Post(agent, Kb + "?action=delkbarticle", "kbid", Cell(fromTicket, 0, 1)));
            // After deletion the search preview no longer lists the article.
            Assert.DoesNotContain("[\"" + id + "\",", Post(agent, Kb + "?action=kbsearchpreview", "search", word));
        }

        [Fact]
        public void KnowledgebaseConfigurationAddsEditsAndDeletesCategoriesAndArticles() {
            // The configuration actions send agent2, who lacks EditConfiguration, to
            // /noaccess.aspx.
            Assert.Equal("/noaccess.aspx", Location(Agent2().GetAsync(Cf + "?action=catsort").Result));
            var admin = Admin();
            string name = "Network " + Unique();
            // chksm must be Checksum of the same title sent in the form.
            string category = Post(admin, Cf + "?action=addkbcategory", "title", name, "color", "#F3B200", "chksm", Checksum(name));
            Assert.Contains("\"Error\":false", category);
            string catid = Cell(category, 0, 1);
            // The same title a second time is refused.
            Assert.Contains("This title is already in use.", Post(admin, Cf + "?action=addkbcategory", "title", name, "color", "#F3B200", "chksm", Checksum(name)));

            string title = "Reset the router " + Unique();
            string article = PostMultipart(admin, Cf + "?action=addkbarticle", null, null, null,
                "title", title, "kbtext", "<p>Hold the reset button.</p>", "catid", catid, "inlineattachments", "0", "chksm", Checksum(title));
            Assert.Contains("\"Error\":false", article);
            string kbid = Cell(article, 0, 1);
            // Uploads named with a ../ segment land in kbfiles; of two inline images only the first has an alt, and they get two files.
            string withFiles = "Router lights " + Unique();
            string filesArticle = PostMultipart(admin, Cf + "?action=addkbarticle", "files", "../lights.txt", "green is good",
                "title", withFiles, "kbtext", "<p><img alt=\"../front.png\" src=\"" + Png + "\"> <img src=\"" + Png + "\"></p>", "catid", catid, "inlineattachments", "0", "chksm", Checksum(withFiles));
            string filesId = Cell(filesArticle, 0, 1);
            Assert.Equal("green is good", GetKbFile(admin, filesId + "_lights.txt"));
            var images = InlineImages(admin, filesId);
            Assert.Equal(2, images.Count);
            // The alt "../front.png" loses its "../" too and becomes filesId_front.png.
            Assert.Equal(filesId + "_front.png", images[0]);
            Assert.NotEqual(images[0], images[1]);
            // On edit too; an alt name whose extension is not allowed gives way to a generated name.
            Assert.Contains("\"Error\":false", PostMultipart(admin, Cf + "?action=editkbarticle", "files", "../manual.txt", "hold ten seconds",
                "id", filesId, "name", withFiles, "kbtext", "<p><img alt=\"../back.exe\" src=\"" + Png + "\"></p>", "category", catid, "inlineattachments", "0", "filestodelete", "", "chksm", Checksum(withFiles)));
            Assert.Equal("hold ten seconds", GetKbFile(admin, filesId + "_manual.txt"));
            // A 36-character name of hex digits and hyphens (a GUID) with .png replaces the .exe
            // alt; Assert.Single also shows that the page now refers to one image only.
            Assert.Matches("^" + filesId + "_[0-9a-f-]{36}\\.png$", Assert.Single(InlineImages(admin, filesId)));
            Assert.Contains("[\"ok\"]", Post(admin, Cf + "?action=delkbarticle", "kbid", filesId));
            // editcategories answers the new value inside an array.
            Assert.Contains("[\"" + name + "x\"]", Post(admin, Cf + "?action=editcategories", "categoryid", catid, "value", name + "x", "originalvalue", name));
            Assert.Contains("\"Error\":false", Post(admin, Cf + "?action=editarticles", "kbid", kbid, "value", title + "x"));
            Assert.Contains("\"Error\":false", Post(admin, Cf + "?action=changekbcolor", "id", catid, "color", "#000000"));
            Assert.Contains("\"Error\":false", Post(admin, Cf + "?action=artsort", "ids", kbid));
            // catsort takes the full order of ids, with the new category last.
            Assert.Contains("\"Error\":false", Post(admin, Cf + "?action=catsort", "ids", "1,2,3," + catid));
            Assert.Contains("\"Error\":false", Post(admin, Cf + "?action=kbteampermissions", "id", catid, "teams", "{\"1\":\"11\"}"));
            string home = Text(admin.GetAsync("/Knowledgebase/Default.aspx?catid=" + catid).Result);
            // The count is (1) because the article with files was deleted above.
            Assert.Contains(name + "x</a>&nbsp;<span class=\"lgr\">(1)", home);
            Assert.Contains(title + "x</a>", home);

            // A category that still holds an article cannot be deleted; once the article is
            // deleted it can.
            Assert.Contains("There are still articles in this category.", Post(admin, Cf + "?action=delCat", "categoryid", catid));
            Assert.Contains("[\"ok\"]", Post(admin, Cf + "?action=delkbarticle", "kbid", kbid));
            Assert.Contains("[\"ok\"]", Post(admin, Cf + "?action=delCat", "categoryid", catid));
            Assert.DoesNotContain(name, Text(admin.GetAsync("/Knowledgebase/Default.aspx").Result));
        }

        /// <summary>Schedules an event on the given day, 10:00-11:00, for the admin and agent2 and team 1.</summary>
        static string Schedule(HttpClient admin, string title, string day) {
            // Type 1 is the type the calendar page lists as Meeting. Agents 1 and 3 are the admin
            // and "Agent Two", only the admin may edit, and team 1 is added without edit rights.
            return Post(admin, Cal + "?action=scheduleinfo", "title", title, "description", "Planning", "type", "1",
                "startdate", day, "txtStart", "10:00", "enddate", day, "txtEnd", "11:00", "reminder", "0", "ticketid", "",
                "agents", "{\"0\":{\"id\":1,\"editAllowed\":true},\"1\":{\"id\":3,\"editAllowed\":false}}", "teams", "{\"0\":{\"id\":1,\"editAllowed\":false}}");
        }

        /// <summary>
        /// Milliseconds since the Unix epoch for local midnight of the date, the form the schedule
        /// action takes for start and end; in a zone at UTC+1, Ms(2027, 1, 11) is 3,600,000 less
        /// than the UTC midnight value.
        /// </summary>
        static long Ms(int year, int month, int day) { return (long)(new DateTime(year, month, day, 0, 0, 0, DateTimeKind.Local).ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds; }

        [Fact]
        public void CalendarShowsTypesTeamsAndAgentsAndOpensAnEventOrTheAddDialog() {
            var admin = Admin();
            string title = "Review " + Unique();
            // The scheduling answer holds the event id in the first column of its third AddedRows
            // row. The date is day first: 11 January 2027.
            string id = Cell(Schedule(admin, title, "11/01/2027"), 2, 0);
            string page = Text(admin.GetAsync("/Calendar/Default.aspx").Result);
            Assert.Contains("data-typeid=\"1\" title=\"Meeting\"", page);
            Assert.Contains("data-typeid=\"2\" title=\"Holiday\"", page);
            Assert.Contains("value=\"2\" >Second line</option>", page);
            Assert.Contains("value=\"3\" >Agent Two</option>", page);
            // ?eid opens that event through editEvent with its id and title.
            Assert.Contains("editEvent(" + id + ",\"" + title + "\"", Text(admin.GetAsync("/Calendar/Default.aspx?eid=" + id).Result));
            // ?new=1 makes the page click the add button itself.
            Assert.Contains("$('#addschedule').trigger('click');", Text(admin.GetAsync("/Calendar/Default.aspx?new=1").Result));
        }

        [Fact]
        public void CalendarActionsScheduleListMoveCopyCloneFilterAndDelete() {
            var admin = Admin();
            string title = "Planning " + Unique();
            // Empty agents and teams are refused before anything is stored.
            Assert.Contains("No members selected.", Post(admin, Cal + "?action=scheduleinfo", "title", title, "type", "1", "startdate", "12/01/2027", "txtStart", "10:00",
                "enddate", "12/01/2027", "txtEnd", "11:00", "reminder", "0", "agents", "{}", "teams", "{}"));
            string added = Schedule(admin, title, "12/01/2027");
            // The answer lists the member names, admin and agent2, in one cell.
            Assert.Contains("[\"Administrator,Agent Two\"]", added);
            string id = Cell(added, 2, 0);
            // The window runs from 11 to 18 January 2027, which contains the event scheduled for
            // "12/01/2027", so dates are read day first.
            string list = Post(admin, Cal + "?action=schedule&start=" + Ms(2027, 1, 11) + "&end=" + Ms(2027, 1, 18));
            Assert.Contains("\"title\": \"" + title + "\"", list);
            Assert.Contains("\"title\": \"" + title + "\"", Post(admin, Cal + "?action=schedule&start=" + Ms(2027, 1, 11) + "&end=" + Ms(2027, 1, 18) + "&search=Planning"));
            // Team 1 is listed under its name, Helpdesk.
            Assert.Contains("\"teams\": \"Helpdesk\"", list);
            Assert.Contains("\"" + title + "\",\"Planning\"", Post(admin, Cal + "?action=eventinfo&id=" + id));
            Assert.Contains("<form method=\"post\" action=\"CalendarActions.aspx?action=scheduleinfo&amp;id=" + id + "\"", Text(admin.GetAsync(Cal + "?action=scheduleinfo&id=" + id).Result));
            // An unknown id redirects to the calendar page.
            Assert.Equal("/Calendar/default.aspx", Location(admin.GetAsync(Cal + "?action=scheduleinfo&id=999999").Result));

            // The resize adds 30 minutes to the end; the drop moves the event one day and 60
            // minutes later, from 12 January 10:00 to 13 January 11:00.
            Post(admin, Cal + "?action=eventresize&id=" + id, "days", "0", "minutes", "30");
            Post(admin, Cal + "?action=eventdrop&id=" + id, "days", "1", "minutes", "60", "allday", "0");
            // eventinfo writes dates month first, so 13 January shows as 1/13/2027.
            Assert.Contains("1/13/2027 11:00:00", Post(admin, Cal + "?action=eventinfo&id=" + id));
            // Copies the event one day later, to 14 January, under the same title.
            Post(admin, Cal + "?action=dragcopy&id=" + id, "days", "1", "minutes", "0", "allday", "0");
            // A clone refused for want of members leaves the event it was cloned from in place.
            Assert.Contains("No members selected.", Post(admin, Cal + "?action=cloneevent&id=" + id, "title", title + " copy", "type", "2", "startdate", "15/01/2027",
                "txtStart", "09:00", "enddate", "15/01/2027", "txtEnd", "10:00", "reminder", "0", "agents", "{}", "teams", "{}"));
            // With one agent the clone succeeds, on 15 January with title + " copy".
            Assert.Contains("\"Error\":false", Post(admin, Cal + "?action=cloneevent&id=" + id, "title", title + " copy", "type", "2", "startdate", "15/01/2027",
                "txtStart", "09:00", "enddate", "15/01/2027", "txtEnd", "10:00", "reminder", "0", "agents", "{\"0\":{\"id\":3,\"editAllowed\":true}}", "teams", "{}"));
            list = Post(admin, Cal + "?action=schedule&start=" + Ms(2027, 1, 11) + "&end=" + Ms(2027, 1, 18));
            // The pattern ends at the closing quote, so " copy" is not counted: the two matches
            // are the moved event and its drag copy.
            Assert.Equal(2, Regex.Matches(list, "\"title\": \"" + title + "\"").Count);
            Assert.Contains("\"title\": \"" + title + " copy\"", list);

            Post(admin, Cal + "?action=deleteevent&id=" + id);
            // After the original is deleted only the drag copy keeps the exact title.
            Assert.Single(Regex.Matches(Post(admin, Cal + "?action=schedule&start=" + Ms(2027, 1, 11) + "&end=" + Ms(2027, 1, 18)), "\"title\": \"" + title + "\""));

            // A monthly event on day 31 that starts in a 30-day month falls on that month's last day.
            string monthly = "Month end " + Unique();
            Assert.Contains("\"Error\":false", Post(admin, Cal + "?action=scheduleinfo", "title", monthly, "description", "Planning", "type", "1", "startdate", "12/04/2027", "txtStart", "10:00",
                "enddate", "12/04/2027", "txtEnd", "11:00", "reminder", "0", "ticketid", "", "agents", "{\"0\":{\"id\":1,\"editAllowed\":true}}", "teams", "{}",
                "repeat", "on", "repeattype", "3", "repeatby", "1", "monthday", "31", "amount", "1", "ends", "1"));
            // The start date is 12 April 2027, and the window from 25 April to 2 May holds the
            // April occurrence, asserted at 30 April 10:00.
            Assert.Matches("\"title\": \"" + monthly + "\",\\s*\"start\": \"4/30/2027 10:00", Post(admin, Cal + "?action=schedule&start=" + Ms(2027, 4, 25) + "&end=" + Ms(2027, 5, 2)));

            foreach (string action in new[] { "changeeventtypefilter&ids=2", "changeagentfilter&ids=1,3", "changeteamfilter&ids=1", "changemyeventsfilter&MyEventsOnly=true", "saveview&view=month", "makemecreator&eventid=" + id })
                Assert.Equal(HttpStatusCode.OK, admin.PostAsync(Cal + "?action=" + action, new FormUrlEncodedContent(new Dictionary<string, string> { { "__VIEWSTATE", "" } })).Result.StatusCode);
            string page = Text(admin.GetAsync("/Calendar/Default.aspx").Result);
            // The page writes the saved team filter into a script variable.
            Assert.Contains("var filteredTeams = \"1\"", page);
            foreach (string action in new[] { "changeeventtypefilter&ids=", "changeagentfilter&ids=", "changeteamfilter&ids=", "changemyeventsfilter&MyEventsOnly=false", "saveview&view=agendaWeek" })
                Post(admin, Cal + "?action=" + action);
        }

        [Fact]
        public void FullCalendarScriptIsServedWithItsTranslatedTexts() {
            var script = Admin().GetAsync("/fullcalendar/fullcalendar.js.aspx").Result;
            Assert.Equal(HttpStatusCode.OK, script.StatusCode);
            // The .aspx serves JavaScript, so its content type is text/javascript.
            Assert.Equal("text/javascript", script.Content.Headers.ContentType.MediaType);
            // The whole body must equal this string exactly.
            Assert.Equal("All upcoming / running eventsTeamsTicketTicket", Text(script));
        }
    }
}
