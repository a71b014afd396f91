/*
 * Drives the ticket content configuration handler over HTTP as a signed-in admin, one test per
 * content kind, and checks the JSON each action returns. Each test instance builds its own
 * cookie-keeping client in the constructor. Post sends a form-encoded action with an empty view
 * state and returns the raw body, which Ok and Fails then inspect for the Error flag and the
 * message. Id pulls a new record's id out of the AddedRows of an add response, so later edits,
 * sorts and deletes in the same test can target that record. Chksm recomputes the check value the
 * page's script attaches to new names, and the tests put shared settings such as defaults back
 * where later steps rely on them.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests {

    /// <summary>
    /// Ticket content (~/configuration/TicketContent/TicketContentActions.aspx → CF.TicketContentActions),
    /// one test a content kind: add, edit, sort and delete, and the code's own message for a duplicate or for deleting
    /// something in use, and the translations of each (~/configuration/HdConfigActions.aspx → CF.HdConfigActions). The
    /// seed holds teams 1-2, ticket types 1-3, states 1-4 (2 = Open, set when a user replies), priorities 1-4, sources 1-5,
    /// custom field 8002 (Building: North, South) and template category 8001 with templates.
    /// </summary>
    [Collection("site")]
    public class TicketContentTests : IClassFixture<SiteFixture> {
        /// <summary>
        /// The fixture gives the site's address; xUnit runs tests of the same "site" collection one
        /// at a time, so they don't race on the shared database.
        /// </summary>
        readonly SiteFixture site;
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test starts with its
        /// own cookie jar and session.
        /// </summary>
        readonly HttpClient admin;
        public TicketContentTests(SiteFixture site) {
            this.site = site;
            // Redirects are not followed, so the sign-in's 302 can be asserted as is; cookies are
            // kept, so the session carries over to every later request.
            admin = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            // The plain login page is fetched first and its answer ignored; any cookie it sets is
            // then in the container when the admin sign-in is requested.
            admin.GetAsync("/login.aspx").Wait();
            // The admin sign-in must answer with a redirect (Found); if it doesn't, the test fails
            // here before any action is sent.
            Assert.Equal(HttpStatusCode.Found, admin.GetAsync("/login.aspx?admin=1").Result.StatusCode);
        }

        /// <summary>
        /// Every action name is appended as the value of the action query parameter, e.g. A +
        /// "addteam".
        /// </summary>
        const string A = "/configuration/TicketContent/TicketContentActions.aspx?action=";

        /// <summary>The check value the page's script sends with a new name (General.ValidChecksum).</summary>
        static string Chksm(string values) {
            // The codes are built up as decimal text, one after another, not summed.
            string chars = "";
            // At most the first 16 characters are used (j runs 0 to 15); for "Desk" the codes 68,
            // 101, 115 and 107 give "68101115107".
            for (int j = 0; j < values.Length && j <= 15; j++) chars += ((int)values[j]).ToString();
            // The digits are read as a double and divided by 15; "R" keeps round-trip precision,
            // and both dot and comma are stripped so either decimal separator works. "Desk":
            // 68101115107 / 15 = 4540074340.4666…, so the digits start "45400743404666". An empty
            // input leaves chars empty and double.Parse throws; with many characters the number
            // can format in exponent notation, which is kept because only the separators are
            // removed.
            string total = (double.Parse(chars) / 15).ToString("R").Replace(".", "").Replace(",", "");
            // Only the first ten digits are sent, so "Desk" gives "4540074340"; a shorter result
            // is returned whole.
            return total.Length > 10 ? total.Substring(0, 10) : total;
        }

        /// <summary>
        /// Pairs alternate name and value; an odd count throws when i + 1 runs past the end. The
        /// body is returned whatever the HTTP status, so callers judge success only from its
        /// content.
        /// </summary>
        string Post(string action, params string[] pairs) {
            // The empty view state field goes with every post; a later pair with the same name
            // replaces an earlier one in the dictionary.
            var form = new Dictionary<string, string> { { "__VIEWSTATE", "" } };
            for (int i = 0; i < pairs.Length; i += 2) form[pairs[i]] = pairs[i + 1];
            // Blocks on .Result, so a hung request ends only at the client's 120-second timeout.
            return admin.PostAsync(A + action, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// A substring check only: the Error flag set to false may sit anywhere in the JSON.
        /// </summary>
        static void Ok(string json) { Assert.Contains("\"Error\":false", json); }

        /// <summary>
        /// The message is matched anywhere in the body, not tied to a particular field.
        /// </summary>
        static void Fails(string json, string message) { Assert.Contains("\"Error\":true", json); Assert.Contains(message, json); }

        /// <summary>The id in the first added row, at the given position.</summary>
        static string Id(string json, int position) {
            // Captures the first array of AddedRows up to its first closing bracket. The lazy
            // match also stops at a ']' inside a value, and the row comes back empty when
            // AddedRows is absent.
            var row = Regex.Match(json, "\"AddedRows\":\\[\\[(.*?)\\]").Groups[1].Value;
            // Position counts only quoted JSON strings, escapes included, and skips unquoted
            // numbers; the text comes back still escaped. For the row "a","12",3,"b", position 1
            // gives 12 and position 2 gives b; a position past the end throws.
            return Regex.Matches(row, "\"((?:[^\"\\\\]|\\\\.)*)\"")[position].Groups[1].Value;
        }

        [Fact]
        public void Teams() {
            // The checksum covers the same name that is sent; typeids lists the ticket types to
            // link to the new team.
            string added = Post("addteam", "teamname", "Network", "chksm", Chksm("Network"), "color", "#112233", "typeids", "1,2");
            Ok(added);
            // The added row shows the names of the linked seed types 1 and 2, joined with a comma.
            Assert.Contains("General, Hardware", added);
            // In a team's added row the id is the second string.
            string id = Id(added, 1);
            // An empty type list must be accepted as well.
            Ok(Post("addteam", "teamname", "Desk", "chksm", Chksm("Desk"), "color", "#445566", "typeids", ""));
            // A rename sends the old name as originalvalue beside the new value.
            Ok(Post("tblteams", "teamid", id, "value", "Network 2", "originalvalue", "Network"));
            Ok(Post("teamcolor", "id", id, "color", "#abcdef"));
            // The two refusals have separate reasons: the new team still has types linked, and
            // seed team 1 has agents.
            Fails(Post("delteam", "teamid", id, "teamname", "Network 2", "originalvalue", "Network 2"), "This team still has some linked ticket types.");
            Fails(Post("delteam", "teamid", "1", "teamname", "Helpdesk", "originalvalue", "Helpdesk"), "This team still has some agents.");
            // Clearing the team's types is what lets the delete below succeed.
            Ok(Post("alterteamstypes", "id", id, "typeids", "", "originalvalue", "Network 2"));
            Ok(Post("delteam", "teamid", id, "teamname", "Network 2", "originalvalue", "Network 2"));
            // Each team with the names of its ticket types.
            Assert.Contains("[\"1\",\"Access request, General, Hardware", Post("typeteamchange"));
        }

        [Fact]
        public void TicketTypes() {
            // The new type gets a default agent, note type and team, with time worked on; its id
            // is the third string of the added row.
            string added = Post("addtickettype", "typename", "Printer", "chksm", Chksm("Printer"), "icon", "hardware.png", "defagent", "1", "defnotetype", "1",
                "defteam", "1", "initialdescription", "0", "extraticketoptions", "2", "timeworked", "on");
            Ok(added);
            string id = Id(added, 2);
            // A second type whose defaults are 0 must be accepted too.
            Ok(Post("addtickettype", "typename", "Scanner", "chksm", Chksm("Scanner"), "icon", "general.png", "defagent", "0", "defnotetype", "0",
                "defteam", "1", "initialdescription", "0", "extraticketoptions", "2"));
            Ok(Post("tbltickettypes", "tickettypeid", id, "value", "Printers", "originalvalue", "Printer"));
            // An icon change answers with the bare text ok rather than JSON, while the team change
            // below answers with JSON.
            Assert.Equal("ok", Post("SELECTtbltickettypes", "tickettypeid", id, "icon", "software.png"));
            Ok(Post("SELECTtbltickettypes", "tickettypeid", id, "agentteam", "1"));
            // Disables the new type.
            Ok(Post("CHKtbltickettypes", "tickettypeid", id, "enabled", "0"));
            // The answer to linking seed field 8002 to the type is checked for its text only, not
            // for an Error flag.
            Assert.Contains("Alter Custom Fields", Post("savetypecustomfields", "id", id, "fieldsJSON",
                "{\"f8002\":{\"id\":8002,\"selected\":true,\"order\":1,\"agentsOnly\":false,\"required\":false,\"requiredOnClosing\":false,\"linked\":false,\"collapsed\":false,\"parentvalueid\":null}}"));
            // The default type can't be deleted.
            Ok(Post("selectchange", "type", "defaulttickettype", "val", id));
            // The type that is the default can't be deleted, even when a replacement id is given.
            Fails(Post("deltickettype", "id", id, "newid", "1"), "Cannot delete the default ticket type.");
            // An unknown setting name gets its own refusal.
            Fails(Post("selectchange", "type", "bad-name", "val", "1"), "Invalid setting.");
            // The default goes back to type 1; this frees the new type for deletion and leaves the
            // seed's default in place.
            Ok(Post("selectchange", "type", "defaulttickettype", "val", "1"));
            // newid names the type that takes over the deleted type's uses.
            Ok(Post("deltickettype", "id", id, "newid", "1"));
        }

        [Fact]
        public void States() {
            // A state's id is the first string of its added row.
            string added = Post("addticketstate", "statename", "Parked", "chksm", Chksm("Parked"), "color", "#334455", "description", "Parked for later");
            Ok(added);
            string id = Id(added, 0);
            // Only this second state is sent trackaswork 0.
            string other = Id(Post("addticketstate", "statename", "Waiting", "chksm", Chksm("Waiting"), "color", "#001122", "description", "Waits", "trackaswork", "0"), 0);
            // The rename sends the new name twice, as statename and as value.
            Ok(Post("tblticketstates", "ticketstateid", id, "statename", "Parked 2", "value", "Parked 2", "originalvalue", "Parked"));
            // A colour change answers with the bare text ok.
            Assert.Equal("ok", Post("statecolor", "id", id, "color", "#999999"));
            // Sorting takes both states' ids and a sort value for each in one call.
            Ok(Post("statesortchange", "id", id, "oid", other, "sort", "6", "sort2", "5"));
            // Seed state 2 has tickets, so it can't go.
            Fails(Post("delticketstate", "ticketstateid", "2", "statename", "Open"), "There are still some tickets with this state.");
            // Marking the other state as the one set on user replies is what makes the next delete
            // fail.
            Ok(Post("CHKtblticketstates", "ticketstateid", other, "clientreplies", "1", "originalvalue", "Waiting"));
            Fails(Post("delticketstate", "ticketstateid", other, "statename", "Waiting"), "Cannot delete the state which is set when a user replies.");
            // The state that is neither in use nor the reply state is deleted under its new name.
            Ok(Post("delticketstate", "ticketstateid", id, "statename", "Parked 2"));
        }

        [Fact]
        public void Priorities() {
            string added = Post("addpriority", "priority", "Urgent", "chksm", Chksm("Urgent"), "color", "#ff0000");
            Ok(added);
            // A priority's id is the first string of its added row.
            string id = Id(added, 0);
            // A second add with the same name is refused, and the message quotes the name.
            Fails(Post("addpriority", "priority", "Urgent", "chksm", Chksm("Urgent"), "color", "#ff0000"), "There is already a value with name 'Urgent'");
            string other = Id(Post("addpriority", "priority", "Minor", "chksm", Chksm("Minor"), "color", "#00ff00"), 0);
            Ok(Post("tblpriorities", "priority", other, "name", "Minor 2", "value", "Minor 2", "originalvalue", "Minor"));
            Assert.Equal("ok", Post("prioritycolor", "id", other, "color", "#00aa00"));
            // The cached priority follows the edits: a ticket of that priority shows its new name and colour.
            SiteFixture.Sql("UPDATE htblticket SET priority = " + other + " WHERE ticketid = 6001");
            // The header stays in the shared client's defaults, so every later request in this
            // test sends it too.
            admin.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) Firefox/120.0");
            string poll = admin.GetAsync("/helpdesk/HelpdeskActions.aspx?action=pollticket&tid=6001&lastnoteid=0&lastscheduleid=0&editmode=0").Result.Content.ReadAsStringAsync().Result;
            // The priority is set back to 2 before the check, so a failing assertion doesn't leave
            // the seed ticket changed for other tests.
            SiteFixture.Sql("UPDATE htblticket SET priority = 2 WHERE ticketid = 6001");
            // The poll answer carries the priority's new colour followed by its new name.
            Assert.Contains("\"#00aa00\",\"Minor 2\"", poll);
            // The priority sort uses the same two-id, two-value form as the state sort.
            Ok(Post("prioritysortchange", "id", other, "oid", id, "sort", "6", "sort2", "5"));
            // Seed priority 1 has tickets, so its delete is refused.
            Fails(Post("delpriority", "priority", "1", "name", "Low"), "There are still some tickets with this priority.");
            Ok(Post("delpriority", "priority", other, "name", "Minor 2"));
        }

        [Fact]
        public void Sources() {
            // Sources are added without a checksum; their id is the second string of the added
            // row.
            string added = Post("addticketsource", "name", "Chat", "icon", "email.png", "description", "Chat window");
            Ok(added);
            string id = Id(added, 1);
            string other = Id(Post("addticketsource", "name", "Fax", "icon", "phone.png", "description", "Fax"), 1);
            Ok(Post("tblticketsources", "sourceid", other, "name", "Telefax", "value", "Telefax", "originalvalue", "Fax"));
            Ok(Post("SELECTtblticketsources", "sourceid", other, "sourceicon", "api.png"));
            // Makes the new source the default, which the next delete then runs into.
            Ok(Post("setdefsource", "sid", id));
            Fails(Post("delsource", "sid", id, "repl", "4"), "Can't delete the default source.");
            // Source 1 is refused as the replacement here, while source 4 is accepted below.
            Fails(Post("delsource", "sid", other, "repl", "1"), "Invalid replacement source.");
            Ok(Post("delsource", "sid", other, "repl", "4"));
            // The default goes back to seed source 1.
            Ok(Post("setdefsource", "sid", "1"));
        }

        [Fact]
        public void CustomFieldsValuesAndLinks() {
            // For a field with values, the checksum covers the name followed by each value: "Desk"
            // + "Left" + "Right".
            string added = Post("addcustomfield", "name", "Desk", "type", "5", "labeltext", "Desk", "nroffields", "2", "val1", "Left", "val2", "Right", "chksm", Chksm("DeskLeftRight"));
            Ok(added);
            string id = Id(added, 0);
            // A type 0 field with no values also passes; its checksum covers the name alone.
            Ok(Post("addcustomfield", "name", "Room", "type", "0", "labeltext", "Room", "nroffields", "0", "show", "on", "chksm", Chksm("Room")));
            // "One" and "one" differ only in case and are still taken as duplicates.
            Fails(Post("addcustomfield", "name", "Floor", "type", "4", "labeltext", "Floor", "nroffields", "2", "val1", "One", "val2", "one", "chksm", Chksm("FloorOneone")),
                "A duplicate value was filled in.");
            // A single empty value counts as no values at all.
            Fails(Post("addcustomfield", "name", "Floor", "type", "4", "labeltext", "Floor", "nroffields", "1", "val1", "", "chksm", Chksm("Floor")),
                "There were no values to add to the custom field");
            Ok(Post("tblcustomfields", "fieldid", id, "name", "Desk 2", "value", "Desk 2", "originalvalue", "Desk"));
            // A field type change answers with the bare text ok.
            Assert.Equal("ok", Post("SELECTtblcustomfields", "fieldid", id, "type", "4"));
            Ok(Post("CHKtblcustomfields", "fieldid", id, "show", "1"));
            // Values of the seed's field Building (8002: North, South).
            string values = Post("addvalues", "id", "8002", "nroffields", "2", "val1", "East", "val2", "West");
            Ok(values);
            string east = Id(values, 0);
            // South already exists in the seed field.
            Fails(Post("addvalues", "id", "8002", "nroffields", "1", "val1", "South"), "A duplicate value was filled in.");
            // With commadelimited on, the values come from the comma-separated text instead of the
            // val fields, so nroffields is 0.
            Ok(Post("addvalues", "id", "8002", "nroffields", "0", "commadelimited", "on", "delimitedfieldinput", "Up,Down"));
            Ok(Post("editcustomfieldvaluetxt", "fid", "8002", "fvid", east, "text", "Eastside"));
            // An empty text is refused for an existing value.
            Fails(Post("editcustomfieldvaluetxt", "fid", "8002", "fvid", east, "text", ""), "There was no value filled in");
            Ok(Post("setcustomfieldcolor", "id", east, "color", "#111111", "color2", "#222222"));
            // The usage check answers with a related ticket count.
            Assert.Contains("relatedTicketCount", Post("testcustomfieldusage", "cfid", "8002"));
            // Fields shown under a value, sorted, removed.
            Assert.Contains("addfieldtovaluefrm", admin.GetAsync(A + "addfieldtovalue&id=" + east).Result.Content.ReadAsStringAsync().Result);
            // Links fields 1 and 6001 under the new value; the fourth string of the first added
            // row is that row's link id.
            string links = Post("addfieldtovalue", "id", east, "selectedfields", "1,6001");
            Ok(links);
            string link1 = Id(links, 3);
            // The link id of field 6001 is the fourth quoted item of the row that starts with
            // "6001", taken as digits.
            string link2 = Regex.Matches(links, "\\[\"6001\",\"[^\"]*\",\"\\d+\",\"(\\d+)\"")[0].Groups[1].Value;
            Ok(Post("fieldlinkdown", "id", link1, "oid", link2, "sort", "2", "sort2", "1"));
            // Moving a link up sets the order of the two links given by their ids.
            Ok(Post("fieldlinkup", "id", link2, "oid", link1, "sort", "2", "sort2", "1"));
            // With id link2, oid link1, sort 2 and sort2 1, the id link gets sort2 (1) and the oid
            // link gets sort (2), as the two reads show.
            Assert.Equal("2", SiteFixture.Sql("SELECT sortorder FROM htblcustomfieldvaluelinks WHERE linkid = " + link1));
            Assert.Equal("1", SiteFixture.Sql("SELECT sortorder FROM htblcustomfieldvaluelinks WHERE linkid = " + link2));
            // ids lists the links in order, and each link id is also sent as a field name carrying
            // its new position.
            Ok(Post("reordervaluelinks", "ids", link1 + "," + link2, link1, "1", link2, "2"));
            // A value can't be removed while links remain, so both links go first.
            Fails(Post("removevalue", "id", east), "This value is being used to nest custom fields for one or more ticket types.");
            Ok(Post("removefieldlink", "id", link1));
            Ok(Post("removefieldlink", "id", link2));
            Ok(Post("removevalue", "id", east));
            // The field added first in this test is deleted last, after its edits.
            Ok(Post("delcustomfield", "fieldid", id));
        }

        [Fact]
        public void TemplatesAndCategories() {
            // Categories are added without a checksum; the id is the second string of the added
            // row.
            string category = Post("addtemplatecategory", "name", "Closings");
            Ok(category);
            string cid = Id(category, 1);
            Ok(Post("editcategories", "categoryid", cid, "value", "Closing words", "originalvalue", "Closings"));
            // The add form must render, with its form id, before a template is posted.
            Assert.Contains("id=\"addtemplatefrm\"", admin.GetAsync(A + "addtemplate").Result.Content.ReadAsStringAsync().Result);
            // inlineattachments 0 means no inline attachment fields follow.
            string added = Post("addtemplate", "name", "Thanks", "chksm", Chksm("Thanks"), "cid", cid, "templatetext", "<p>Thank you.</p>", "inlineattachments", "0");
            Ok(added);
            string id = Id(added, 0);
            // An inline attachment named with .exe is refused for its extension, which the message
            // quotes.
            Fails(Post("addtemplate", "name", "Bad", "chksm", Chksm("Bad"), "cid", cid, "templatetext", "x", "inlineattachments", "1", "inlineattachmentname1", "a.exe"),
                "Extension '.exe' is not allowed as attachment.");
            string form = admin.GetAsync(A + "changetemplatetext&id=" + id).Result.Content.ReadAsStringAsync().Result;
            // The edit form shows the stored text HTML-encoded.
            Assert.Contains("&lt;p&gt;Thank you.&lt;/p&gt;", form);
            // Renames the template and replaces its text; filestodelete is sent empty.
            Ok(Post("changetemplatetext", "id", id, "name", "Thanks 2", "templatecategory", cid, "templatetext", "<p>Thanks!</p>", "inlineattachments", "0", "filestodelete", ""));
            // A dragged image without alt text gets a new file name; saving the loaded text again keeps the reference to that file.
            Ok(Post("changetemplatetext", "id", id, "name", "Thanks 2", "templatecategory", cid, "templatetext", "<p><img src=\"data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==\"></p>", "inlineattachments", "0", "filestodelete", ""));
            // Reads back the file name the server gave the dragged image: the part after
            // cid:[draggedimg]@ in the stored text.
            string image = Regex.Match(SiteFixture.Sql("SELECT text FROM htbltemplates WHERE templateid = " + id), "cid:\\[draggedimg\\]@([^\"]+)").Groups[1].Value;
            // The edit form turns the cid reference into a URL under templatefiles, built from the
            // template id and that name; the &quot; after it shows the URL sits encoded inside an
            // attribute.
            Assert.Contains("/helpdesk/templatefiles/_" + id + "_" + image + "&quot;", admin.GetAsync(A + "changetemplatetext&id=" + id).Result.Content.ReadAsStringAsync().Result);
            Ok(Post("changetemplatetext", "id", id, "name", "Thanks 2", "templatecategory", cid, "templatetext", "<p><img src=\"/helpdesk/templatefiles/_" + id + "_" + image + "\"></p>", "inlineattachments", "0", "filestodelete", ""));
            // Saving the URL form stores exactly the same cid reference as before.
            Assert.Equal("<p><img src=\"cid:[draggedimg]@" + image + "\"></p>", SiteFixture.Sql("SELECT text FROM htbltemplates WHERE templateid = " + id));
            // A plain rename goes through a separate action.
            Ok(Post("tbltemplates", "templateid", id, "value", "Thanks 3", "originalvalue", "Thanks 2"));
            // The category can't go while it holds a template; deleting the template first frees
            // it.
            Fails(Post("delCat", "categoryid", cid), "This category still has some templates.");
            Ok(Post("deltemplate", "templateid", id));
            Ok(Post("delCat", "categoryid", cid));
        }
        [Fact]
        public void Translations() {
            // ~/configuration/HdConfigActions.aspx?type&id (CF.HdConfigActions): one row a language; the postback saves them.
            const string H = "/configuration/HdConfigActions.aspx?type=";
            // The form for ticket type 2 holds one input per language, and lang1 holds the type's
            // current name.
            string form = admin.GetAsync(H + "tickettype&id=2").Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("name=\"lang1\" value=\"Hardware\"", form);
            // Each item is the kind, the id, then name/value pairs; keys ending in x carry the
            // second text of kinds that have one, such as a description or a template body.
            var items = new[] {
                new[] { "tickettype", "2", "lang1", "Hardware", "lang30", "Matériel" },
                new[] { "ticketstate", "3", "lang1", "In Progress", "lang30", "En cours" },
                new[] { "priority", "2", "lang1", "Medium", "lang30", "Moyenne" },
                new[] { "customfield", "8002", "lang1", "Building", "lang1x", "Building", "lang30", "Bâtiment", "lang30x", "Quel bâtiment" },
                new[] { "agentteam", "1", "lang1", "Helpdesk", "lang30", "Assistance" },
                new[] { "template", "8001", "lang1", "Greeting", "lang1x", "<p>Dear %USERNAME%</p>", "lang30", "Salutation", "lang30x", "<p>Bonjour</p>" },
                new[] { "source", "4", "lang1", "Phone", "lang1x", "Taken on the phone.", "lang30", "Téléphone", "lang30x", "Par téléphone" } };
            foreach (var item in items) {
                var fields = new Dictionary<string, string> { { "__VIEWSTATE", "" } };
                // Pairs start at index 2, after the kind and the id.
                for (int i = 2; i < item.Length; i += 2) fields[item[i]] = item[i + 1];
                // The save is a postback to the same URL and must answer with Error false.
                Ok(admin.PostAsync(H + item[0] + "&id=" + item[1], new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                // The reloaded form is HTML-decoded, so accented values compare as typed.
                string shown = WebUtility.HtmlDecode(admin.GetAsync(H + item[0] + "&id=" + item[1]).Result.Content.ReadAsStringAsync().Result);
                // The lang30 value is looked up by its key, because its position differs between
                // items.
                Assert.Contains("name=\"lang30\" value=\"" + item[Array.IndexOf(item, "lang30") + 1] + "\"", shown);
            }
        }
    }
}
