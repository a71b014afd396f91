/*
 * Drives the helpdesk setup and helpdesk look action pages over HTTP as the built-in admin. Each
 * change is checked twice: once in the JSON or HTML the page sends back, and once in the database
 * through SiteFixture's Sql. Every test builds its own cookie-holding client with SignedIn and
 * posts forms through Post, which reads its arguments as name, value pairs. Pages whose forms
 * check __EVENTVALIDATION are fetched first, and the token is scraped and posted back. Within a
 * test the steps depend on their order, because later assertions read rows and settings that
 * earlier posts wrote.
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
    /// Helpdesk setup (~/configuration/HelpdeskSetup/, CF.HelpdeskSetupActions),
    /// helpdesk look (~/configuration/HelpdeskLook/, CF.HelpdeskLookActions) and ~/customdata/banner.aspx,
    /// each signed in as the built-in admin (~/login.aspx?admin=1) with a client of its own.
    /// </summary>
    [Collection("site")]
    public class HelpdeskSetupTests : IClassFixture<SiteFixture> {
        /// <summary>
        /// The fixture shared by every test of the class; only its Address is read here, to build
        /// each client's BaseAddress.
        /// </summary>
        readonly SiteFixture site;
        public HelpdeskSetupTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Redirects are not followed, so the 302 of the admin sign-in stays readable and its
        /// Location can be checked. The cookie container keeps the session cookie that this sign-in
        /// sets, and later calls on the same client send it back.
        /// </summary>
        HttpClient SignedIn() {
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            var location = client.GetAsync("/login.aspx?admin=1").Result.Headers.Location;
            // The Location header may come back absolute or relative, so the path is taken from
            // whichever form it has before comparing it with /Default.aspx.
            Assert.Equal("/Default.aspx", location.IsAbsoluteUri ? location.PathAndQuery : location.OriginalString);
            return client;
        }

        /// <summary>
        /// Blocks on .Result, as all helpers here do, so the tests stay synchronous.
        /// </summary>
        static string Text(HttpResponseMessage response) { return response.Content.ReadAsStringAsync().Result; }

        static string Post(HttpClient client, string url, params string[] pairs) {
            var form = new List<KeyValuePair<string, string>>();
            // The arguments are read two at a time as name then value; an odd count makes pairs[i
            // + 1] throw. A List is used, so a repeated name is sent twice rather than
            // overwritten.
            for (int i = 0; i < pairs.Length; i += 2) form.Add(new KeyValuePair<string, string>(pairs[i], pairs[i + 1]));
            return Text(client.PostAsync(url, new FormUrlEncodedContent(form)).Result);
        }

        [Fact]
        public void BannerIsServed() {
            // The banner page is fetched with a signed-in client, and only the word test in its
            // body is asserted.
            var response = SignedIn().GetAsync("/customdata/banner.aspx").Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("test", Text(response));
        }

        [Fact]
        public void HelpdeskLookEditsLogoAndHeader() {
            var client = SignedIn();
            const string actions = "/configuration/HelpdeskLook/HelpdeskLookActions.aspx";
            // The look page must render its hdlook element before any edit is posted.
            Assert.Contains("id=\"hdlook\"", Text(client.GetAsync("/configuration/HelpdeskLook/Default.aspx").Result));
            // editlook names the column in id and carries the new value in the color field,
            // whatever the column holds: text, a colour or a 0/1 flag.
            Assert.Contains("\"Error\":false", Post(client, actions, "action", "editlook", "id", "name", "color", "Test desk"));
            Assert.Contains("\"Error\":false", Post(client, actions, "action", "editlook", "id", "colorbg", "color", "#123456"));
            Assert.Contains("\"Error\":false", Post(client, actions, "action", "editlook", "id", "singlebg", "color", "1"));
            Assert.Contains("\"Error\":false", Post(client, actions, "action", "editlook", "id", "showname", "color", "1", "description", "Show name"));
            // Sql returns the columns of a row joined by '|', so this single string checks the
            // name, colorbg and singlebg values posted just above.
            Assert.Equal("Test desk|#123456|1", Sql("SELECT name, colorbg, singlebg FROM htbllook"));
            // A column name that htbllook does not have must come back as an error rather than be
            // written.
            Assert.Contains("\"Error\":true", Post(client, actions, "action", "editlook", "id", "nosuchcolumn", "color", "x"));

            // Logo upload through the upload form (with its __EVENTVALIDATION), then a file type the code refuses.
            string form = Text(client.GetAsync(actions + "?action=hdlogo").Result);
            // The token is HTML-encoded inside the value attribute, so it is decoded before being
            // posted. If the field is absent, the match fails and the group value is an empty
            // string.
            string ev = WebUtility.HtmlDecode(Regex.Match(form, "id=\"__EVENTVALIDATION\" value=\"([^\"]*)\"").Groups[1].Value);
            // Each upload posts an empty __VIEWSTATE, the scraped token, the file under the field
            // FileLogo with the given file name, and the btnOK button. This is how the form's own
            // submit button would post it.
            Func<string, byte[], HttpResponseMessage> upload = (name, bytes) => {
                var content = new MultipartFormDataContent();
                content.Add(new StringContent(""), "__VIEWSTATE");
                content.Add(new StringContent(ev), "__EVENTVALIDATION");
                content.Add(new ByteArrayContent(bytes), "FileLogo", name);
                content.Add(new StringContent("OK"), "btnOK");
                return client.PostAsync(actions + "?action=hdlogo", content).Result;
            };
            // These decoded bytes are the logo file, posted under the name logo.png.
            byte[] png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");
            // An accepted upload answers with a script that closes the hosting iframe.
            Assert.Contains("window.parent.closeIframe(", Text(upload("logo.png", png)));
            string header = Text(client.GetAsync("/configuration/HelpdeskLook/HeaderExample.aspx").Result);
            // The header preview must now reference the stored logo file and reflect the colour
            // and name saved by the editlook posts above. This is why those posts must run first.
            Assert.Contains("_logo.png\"", header);
            Assert.Contains("background: #123456", header);
            Assert.Contains("Test desk", header);
            var refused = upload("logo.txt", new byte[] { 1, 2, 3 });
            // A refused file type is answered with a 302 whose Location carries the message in its
            // query string, so the message is URL-decoded before matching.
            Assert.Equal(HttpStatusCode.Found, refused.StatusCode);
            Assert.Contains("file extension (.txt) is not alllowed.", WebUtility.UrlDecode(refused.Headers.Location.OriginalString));

            Assert.Contains("\"Error\":false", Post(client, actions, "action", "deletelogo"));
            // Once deletelogo has run, the preview no longer renders the hdlogo element.
            Assert.DoesNotContain("id=\"hdlogo\"", Text(client.GetAsync("/configuration/HelpdeskLook/HeaderExample.aspx").Result));
        }

        /// <summary>General.ValidChecksum's checksum of a name, as the page's script sends it with addscheduletype.</summary>
        static string Checksum(string name) {
            // For the first 16 characters of the name, the character codes are concatenated as
            // decimal digits. An empty name leaves an empty string, and double.Parse then throws.
            string chars = "";
            for (int j = 0; j < name.Length && j < 16; j++) chars += ((int)name[j]).ToString();
            // The digit string is read as a number and divided by 15. The round-trip form is then
            // stripped of its decimal separator, either '.' or ',' depending on culture. Example:
            // "AB" gives "6566", and 6566 / 15 = 437.7333…, which becomes "4377333333…".
            string total = (double.Parse(chars) / 15).ToString("R").Replace(".", "").Replace(",", "");
            // The result is cut to at most 10 characters, so "AB" yields "4377333333".
            return total.Length > 10 ? total.Substring(0, 10) : total;
        }

        [Fact]
        public void HelpdeskSetupActionsRun() {
            var client = SignedIn();
            const string actions = "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx";

            // Settings (editsetting takes the value as a JSON object keyed by the field).
            Assert.Contains("\"Error\":false", Post(client, actions, "action", "editsetting", "field", "maxkbarticles", "value", "{\"maxkbarticles\":\"15\"}"));
            Assert.Contains("\"Error\":false", Post(client, actions, "action", "editsetting", "field", "attachmentsfolder", "value", "{\"attachmentsfolder\":\"/tmp/att\"}"));
            Assert.Contains("\"Error\":false", Post(client, actions, "action", "editsetting", "field", "disablehelpdesk", "type", "2", "value", "{\"disablehelpdesk\":\"on\"}"));
            Assert.Contains("\"Error\":false", Post(client, actions, "action", "editsetting", "field", "disablehelpdesk", "type", "2", "value", "{\"disablehelpdesk\":\"off\"}"));
            // A field name containing ';' is refused with the page's message rather than used as a
            // column name.
            Assert.Contains("Invalid setting.", Post(client, actions, "action", "editsetting", "field", "bad;field", "value", "{}"));
            Assert.Equal("15|/tmp/att|0", Sql("SELECT maxkbarticles, attachmentsfolder, disablehelpdesk FROM htblsetup"));

            // Deadlines: the add form, two added, one deleted, the list on Default.aspx.
            Assert.Contains("id=\"Form3\"", Text(client.GetAsync(actions + "?action=adddeadline").Result));
            // An empty __VIEWSTATE is posted so that the page takes the request as a postback of
            // its form. The reply includes the added row, which is why the description is found in
            // it.
            Assert.Contains("\"Two hours\"", Post(client, actions, "__VIEWSTATE", "", "action", "adddeadline", "time", "2", "deadlinetype", "60", "description", "Two hours", "image", "general.png"));
            Assert.Contains("\"Three days\"", Post(client, actions, "__VIEWSTATE", "", "action", "adddeadline", "time", "3", "deadlinetype", "1440", "description", "Three days", "image", "phone.png"));
            // The id of the first deadline is read from the database, because the delete call
            // needs it.
            string id = Sql("SELECT deadlineid FROM htbldeadlines WHERE description = 'Two hours'");
            Assert.Contains("\"Error\":false", Post(client, actions, "action", "deletedeadline", "deadlineid", id));
            // The stored time is the count multiplied by the deadlinetype: 3 × 1440 gives 4320 for
            // Three days. The Two hours row is gone, and a row that was there before the test
            // stays.
            Assert.Equal("24|One day old\n4320|Three days", Sql("SELECT [time], description FROM htbldeadlines ORDER BY [time]"));

            // Shown client relations and exclusions.
            Assert.Contains("\"Located in\"", Post(client, actions, "__VIEWSTATE", "", "action", "addshownrelations", "showthese", "1;3"));
            // An exclusion of type 3 with item id 2 comes back with its type label and item name.
            Assert.Contains("\"Ticket type\",\"Hardware\"", Post(client, actions, "__VIEWSTATE", "", "action", "addexclusion", "selectedtype", "3", "itemid", "2", "itemname", "Hardware"));
            // A non-numeric itemid is refused with an error.
            Assert.Contains("\"Error\":true", Post(client, actions, "__VIEWSTATE", "", "action", "addexclusion", "selectedtype", "3", "itemid", "x", "itemname", "Hardware"));

            // Zones: the add form (posted with its __EVENTVALIDATION), the days of the new zone, the default zone kept.
            string form = Text(client.GetAsync(actions + "?action=addzone").Result);
            // The add-zone form checks event validation, so its token is scraped exactly as it is
            // for the logo upload.
            string ev = WebUtility.HtmlDecode(Regex.Match(form, "id=\"__EVENTVALIDATION\" value=\"([^\"]*)\"").Groups[1].Value);
            // Only chMon is checked for the new zone, while all seven days receive start and end
            // times through the loop below.
            var zone = new List<string> { "__VIEWSTATE", "", "__EVENTVALIDATION", ev, "action", "addzone", "name", "Europe", "timezone", "Romance Standard Time", "country", "BE", "dateformat", "1", "chMon", "on" };
            // Each day gets a start field txtDay and an end field txtDay2, for example txtMon
            // 09:00 and txtMon2 17:30.
            foreach (string day in new[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" }) zone.AddRange(new[] { "txt" + day, "09:00", "txt" + day + "2", "17:30" });
            Assert.Contains("\"Europe\"", Post(client, actions, zone.ToArray()));
            string zoneid = Sql("SELECT zoneid FROM htblzones WHERE name = 'Europe'");
            // The days page of the new zone must show the end time posted at creation.
            Assert.Contains("value=\"17:30\"", Text(client.GetAsync("/configuration/HelpdeskSetup/ShowDays.aspx?zoneid=" + zoneid).Result));
            // This post checks only chSat, so every other day is saved as off even though its
            // times are sent. Saturday's start time is set to 10:00.
            Assert.Contains("[\"ok\"]", Post(client, "/configuration/HelpdeskSetup/ShowDays.aspx?zoneid=" + zoneid, "__VIEWSTATE", "", "zoneid", zoneid, "chSat", "on", "txtMon", "08:00", "txtMon2", "16:00", "txtTue", "08:00", "txtTue2", "16:00", "txtWed", "08:00", "txtWed2", "16:00", "txtThu", "08:00", "txtThu2", "16:00", "txtFri", "08:00", "txtFri2", "16:00", "txtSat", "10:00", "txtSat2", "12:00", "txtSun", "08:00", "txtSun2", "16:00"));
            // day1 is Monday, now 0; day6 is Saturday, now 1; day6time1 is Saturday's start,
            // 10:00. Together they prove the post at 125 replaced the days set at creation.
            Assert.Equal("0|1|10:00", Sql("SELECT day1, day6, day6time1 FROM htblzones WHERE zoneid = " + zoneid));
            // The zone flagged [default] = 1 is looked up and must refuse deletion.
            Assert.Contains("The default zone cannot be removed.", Post(client, actions, "action", "deletezone", "zoneid", Sql("SELECT zoneid FROM htblzones WHERE [default] = 1")));
            Assert.Contains("\"Error\":false", Post(client, actions, "action", "deletezone", "zoneid", zoneid));

            // Business hours and schedule types.
            var hours = new List<string> { "action", "setbusinesshours", "hours[noworksun]", "1" };
            // Field names use the form hours[businessmon] for the start and hours[businessmon2]
            // for the end, for each day.
            foreach (string day in new[] { "mon", "tue", "wed", "thu", "fri", "sat", "sun" }) hours.AddRange(new[] { "hours[business" + day + "]", "08:30", "hours[business" + day + "2]", "17:00" });
            Assert.Contains("\"Error\":false", Post(client, actions, hours.ToArray()));
            // Index 5 is the value of hours[businessmon], since the list runs action,
            // setbusinesshours, hours[noworksun], 1, hours[businessmon], 08:30. Replacing it with
            // 8h30 makes only Monday's start invalid.
            hours[5] = "8h30";
            Assert.Contains("Please enter a correct time format.", Post(client, actions, hours.ToArray()));
            // The checksum of the name goes with each addscheduletype post; see Checksum for how
            // it is built.
            Assert.Contains("\"Training\"", Post(client, actions, "__VIEWSTATE", "", "action", "addscheduletype", "name", "Training", "color", "#00ff00", "agentavailable", "on", "chksm", Checksum("Training")));
            Assert.Contains("\"Holiday2\"", Post(client, actions, "__VIEWSTATE", "", "action", "addscheduletype", "name", "Holiday2", "color", "#ff0000", "chksm", Checksum("Holiday2")));
            // Reposting the name Training, with a valid checksum, is refused as a duplicate.
            Assert.Contains("This name is already used.", Post(client, actions, "__VIEWSTATE", "", "action", "addscheduletype", "name", "Training", "color", "#00ff00", "chksm", Checksum("Training")));

            // SLAs: two added, a resolve time before the response time refused, sorted, one deleted.
            string[] sla = { "__VIEWSTATE", "", "action", "addsla", "name", "Gold", "hours", "0", "days1", "0", "hours1", "1", "minutes1", "0", "days2", "1", "hours2", "0", "minutes2", "0", "enabled", "on",
                "selectedslatypes", "1", "selectedslapriorities", "1", "selectedslasources", "", "selectedslaclients", "", "selectedslacompanies", "0", "slacompanies0", "Ralvorix", "selectedsladeps", "" };
            // The response time is days1 0 hours1 1, and the resolve time is days2 1, so Gold is
            // accepted.
            Assert.Contains("\"Gold\"", Post(client, actions, sla));
            // sla[5] is the name and sla[15] is days2. Silver therefore keeps a one-hour response
            // and gets a two-day resolve time.
            sla[5] = "Silver"; sla[15] = "2";
            Assert.Contains("\"Silver\"", Post(client, actions, sla));
            // The array is changed in place, so Bad keeps Silver's days2 of 2. sla[9] is days1,
            // and a response of 3 days 1 hour is longer than the 2-day resolve time, so the post
            // is refused.
            sla[5] = "Bad"; sla[9] = "3";
            Assert.Contains("The initial response time needs to be smaller than the resolve time.", Post(client, actions, sla));
            string gold = Sql("SELECT slaid FROM htblsla WHERE name = 'Gold'"), silver = Sql("SELECT slaid FROM htblsla WHERE name = 'Silver'");
            // slasort takes the ids in their new order, separated by commas; here Silver comes
            // before Gold.
            Assert.Contains("\"Error\":false", Post(client, actions, "action", "slasort", "ids", silver + "," + gold));
            Assert.Contains("\"Error\":false", Post(client, actions, "action", "deletesla", "slaid", gold));
            // A single row name is expected, so after Gold is deleted the table must hold only
            // Silver.
            Assert.Equal("Silver", Sql("SELECT name FROM htblsla"));
            // The company posted as slacompanies0 is stored in its own table, keyed by the SLA id.
            Assert.Equal("Ralvorix", Sql("SELECT company FROM htblslacompanies WHERE slaid = " + silver));

            // The page lists what was set.
            string page = Text(client.GetAsync("/configuration/HelpdeskSetup/Default.aspx").Result);
            // The setup page must list what the earlier steps left behind: the deadline, the
            // relation, the schedule type, the SLA and the link to a zone's days.
            Assert.Contains("Three days", page);
            Assert.Contains("Located in", page);
            Assert.Contains("Training", page);
            Assert.Contains("Silver", page);
            Assert.Contains("ShowDays.aspx?zoneid=", page);
        }
    }
}
