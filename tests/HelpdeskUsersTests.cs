/*
 * Tests helpdesk users, teams, agents, web roles and licence keys by posting to the HelpdeskUsers
 * and licence action pages. Admin and SignIn build separate cookie sessions, so a role's member
 * can be checked while the admin changes that role. Replies are read as JSON through Cell, Emsg
 * and Error. New rows get names with a random suffix from Unique, which keeps repeated runs from
 * meeting their own earlier rows. New names carry the checksum the page's script would send, and
 * Png builds an image file by hand for the picture upload.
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
    /// Helpdesk users, teams, agents, web roles and agent licences (~/configuration/HelpdeskUsers,
    /// ~/configuration/HelpdeskLicensesActions.aspx, ~/configuration/LicenseSaveKey.aspx), one test a job (the
    /// directory users are in HelpdeskUsersDirectoryTests). The seed's users block holds Andy Active (7901, an active agent), Vera Verify
    /// (7902) and Carl Cancel (7904) with their e-mail requests, Vera Old (7903) and the agent keys 7901 and 7902.
    /// </summary>
    [Collection("site")]
    public class HelpdeskUsersTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public HelpdeskUsersTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// The action page for users, teams, agents and roles.
        /// </summary>
        const string Ua = "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";
        /// <summary>
        /// The action page for agent licence keys.
        /// </summary>
        const string La = "/configuration/HelpdeskLicensesActions.aspx";

        /// <summary>
        /// Redirects are not followed, so 302 answers and their Location stay readable; the cookie
        /// container holds the session.
        /// </summary>
        HttpClient NewClient() {
            return new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
        }

        HttpClient Admin() {
            var client = NewClient();
            client.GetAsync("/login.aspx").Wait();
            // The admin sign-in must redirect to /Default.aspx; Location drops any query string
            // before the comparison.
            Assert.Equal("/Default.aspx", Location(client.GetAsync("/login.aspx?admin=1").Result));
            return client;
        }

        /// <summary>Signs in through login.aspx's form (an account of the sign-in stand-in's file).</summary>
        HttpClient SignIn(string user, string password) {
            var client = NewClient();
            // The sign-in page is fetched to read its event validation token.
            string login = Text(client.GetAsync("/login.aspx").Result);
            var form = new Dictionary<string, string> { { "__VIEWSTATE", "" }, { "NameTextBox", user }, { "PasswordTextBox", password }, { "LoginButton", "Login" } };
            // The token is added only when the page renders one, so the form posts either way.
            var ev = Regex.Match(login, "id=\"__EVENTVALIDATION\" value=\"([^\"]*)\"");
            if (ev.Success) form["__EVENTVALIDATION"] = WebUtility.HtmlDecode(ev.Groups[1].Value);
            // A good sign-in answers with a 302; a wrong password would fail here instead of in a
            // later step.
            Assert.Equal(HttpStatusCode.Found, client.PostAsync("/login.aspx", new FormUrlEncodedContent(form)).Result.StatusCode);
            return client;
        }

        static string Text(HttpResponseMessage response) { return response.Content.ReadAsStringAsync().Result; }

        static string Location(HttpResponseMessage response) {
            var location = response.Headers.Location;
            // Without a Location header the result is "". Otherwise only the path is kept:
            // "/noaccess.aspx?x=1" becomes "/noaccess.aspx", whether the header is absolute or
            // relative.
            return location == null ? "" : (location.IsAbsoluteUri ? location.AbsolutePath : location.OriginalString.Split('?')[0]);
        }

        static string Post(HttpClient client, string url, params string[] pairs) {
            var form = new Dictionary<string, string> { { "__VIEWSTATE", "" } };
            // Later pairs overwrite earlier keys, including the default empty __VIEWSTATE.
            for (int i = 0; i < pairs.Length; i += 2) form[pairs[i]] = pairs[i + 1];
            return Text(client.PostAsync(url, new FormUrlEncodedContent(form)).Result);
        }

        /// <summary>
        /// Posts one file under the given field name, with an empty __VIEWSTATE, as a multipart
        /// form.
        /// </summary>
        static HttpResponseMessage PostFile(HttpClient client, string url, string field, string fileName, byte[] data) {
            var form = new MultipartFormDataContent();
            form.Add(new StringContent(""), "__VIEWSTATE");
            form.Add(new ByteArrayContent(data), field, fileName);
            return client.PostAsync(url, form).Result;
        }

        static string Get(HttpClient client, string url) { return Text(client.GetAsync(url).Result); }

        static string Cell(string json, int row, int column) {
            // Reads AddedRows[row][column] from the JSON reply as text. A reply without that row
            // throws instead of returning null.
            return (string)Newtonsoft.Json.Linq.JObject.Parse(json)["AddedRows"][row][column];
        }

        static string Emsg(string json) { return (string)Newtonsoft.Json.Linq.JObject.Parse(json)["Emsg"]; }

        /// <summary>
        /// Casts the reply's Error flag to bool, so every caller needs a JSON reply.
        /// </summary>
        static bool Error(string json) { return (bool)Newtonsoft.Json.Linq.JObject.Parse(json)["Error"]; }

        /// <summary>The checksum that the configuration page's script sends with a new name (General.ValidChecksum).</summary>
        static string Checksum(string value) {
            string combined = "";
            // j <= 15 takes the first 16 characters, as j < 16 does in the setup tests. AddClient
            // passes name plus e-mail here, so only the first 16 characters of that joined text
            // count.
            for (int j = 0; j < value.Length && j <= 15; j++) combined += ((int)value[j]).ToString();
            // The number is divided by 15 and its separators are removed. For "AB", 6566 / 15 =
            // 437.7333… gives "4377333333…".
            combined = (double.Parse(combined) / 15).ToString("R").Replace(".", "").Replace(",", "");
            // Cut to at most 10 characters.
            return combined.Length > 10 ? combined.Substring(0, 10) : combined;
        }

        /// <summary>
        /// The first 6 hex digits of a new GUID.
        /// </summary>
        static string Unique() { return Guid.NewGuid().ToString("N").Substring(0, 6); }

        /// <summary>A 120x80 PNG picture (one colour).</summary>
        static byte[] Png() {
            var raw = new List<byte>();
            // Each of the 80 rows starts with filter byte 0 and then holds 120 pixels of three
            // bytes, 200, 30, 30, giving 80 × 361 = 28880 raw bytes.
            for (int y = 0; y < 80; y++) { raw.Add(0); for (int x = 0; x < 120; x++) raw.AddRange(new byte[] { 200, 30, 30 }); }
            var deflated = new System.IO.MemoryStream();
            // The stream is left open (true) so that deflated can still be read after the
            // DeflateStream is disposed and flushed.
            using (var z = new System.IO.Compression.DeflateStream(deflated, System.IO.Compression.CompressionMode.Compress, true)) z.Write(raw.ToArray(), 0, raw.Count);
            // DeflateStream writes raw deflate, so the zlib header bytes are added by hand in
            // front of it, as PNG's IDAT requires.
            var idat = new List<byte> { 0x78, 0x9C };
            idat.AddRange(deflated.ToArray());
            uint a = 1, b = 0;
            // This is the Adler-32 sum of the uncompressed bytes, modulo 65521, which zlib expects
            // as a big-endian trailer after the deflate data.
            foreach (byte v in raw) { a = (a + v) % 65521; b = (b + a) % 65521; }
            idat.AddRange(BigEndian((b << 16) | a));
            // The fixed eight-byte PNG signature.
            var png = new List<byte> { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            // IHDR holds width 120 and height 80 as big-endian words, then bit depth 8, colour
            // type 2 (RGB), and zero for compression, filter and interlace. This matches the three
            // bytes per pixel written above.
            png.AddRange(Chunk("IHDR", new byte[] { 0, 0, 0, 120, 0, 0, 0, 80, 8, 2, 0, 0, 0 }));
            png.AddRange(Chunk("IDAT", idat.ToArray()));
            png.AddRange(Chunk("IEND", new byte[0]));
            return png.ToArray();
        }

        /// <summary>
        /// Splits a 32-bit value into four bytes, most significant first, as PNG and zlib store
        /// numbers.
        /// </summary>
        static byte[] BigEndian(uint v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

        /// <summary>
        /// A PNG chunk is its data length, then type and data, then a CRC computed over the type
        /// and data only, never the length.
        /// </summary>
        static IEnumerable<byte> Chunk(string type, byte[] data) {
            var typed = new List<byte>(Encoding.ASCII.GetBytes(type));
            typed.AddRange(data);
            uint crc = 0xFFFFFFFF;
            // A bitwise CRC-32 with the reflected polynomial 0xEDB88320, started at all ones.
            foreach (byte v in typed) { crc ^= v; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
            var chunk = new List<byte>(BigEndian((uint)data.Length));
            chunk.AddRange(typed);
            // The final CRC is the running value inverted, as CRC-32 defines it.
            chunk.AddRange(BigEndian(~crc));
            return chunk;
        }

        /// <summary>Adds a helpdesk user (addclient) and gives its id.</summary>
        static string AddClient(HttpClient admin, string name, string email) {
            // The checksum is taken over name and e-mail joined, since addclient checks both.
            string added = Post(admin, Ua + "?action=addclient", "name", name, "email", email, "chksm", Checksum(name + email));
            Assert.False(Error(added), added);
            // The new user's id comes back in the first column of the first added row.
            return Cell(added, 0, 0);
        }

        [Fact]
        public void UsersPageListsTeamsAndWebRolesWithTheirMembers() {
            string page = Get(Admin(), "/configuration/HelpdeskUsers/Default.aspx");
            Assert.Contains("<tr data-id=\"1\"><td>Helpdesk</td><td>#2572EB</td>", page);
            Assert.Contains("<tr data-id=\"2\"><td>Second line</td>", page);
            Assert.Contains("<tr data-id=\"1\"><td>Administrator</td><td>admin\\admin, RALVORIX\\agent1</td></tr>", page);
            Assert.Contains("<td>Agent</td><td>RALVORIX\\agent2</td>", page);
        }

        /// <summary>
        /// The steps build on each other: the team is created, changed, linked to a type, then
        /// refused and finally deleted once unlinked.
        /// </summary>
        [Fact]
        public void TeamsAreAddedRenamedColouredTypedAndDeleted() {
            var admin = Admin();
            string name = "T" + Unique();
            string added = Post(admin, Ua + "?action=addteam", "teamname", name, "color", "#00FF00", "typeids", "", "chksm", Checksum(name));
            // addteam returns the name in column 0 and the new id in column 1.
            string id = Cell(added, 0, 1);
            Assert.Equal(name, Cell(added, 0, 0));
            Assert.Equal(id, Cell(Get(admin, Ua + "?action=lastteam"), 0, 0));
            // The colour travels in the query as %23123456, the URL-encoded #123456, and the saved
            // colour comes back in column 1.
            Assert.Equal("#123456", Cell(Get(admin, Ua + "?action=teamcolor&id=" + id + "&color=%23123456"), 0, 1));
            // tblteams takes the old name as originalvalue and the new one as value, and returns
            // the stored name.
            Assert.Equal(name + "b", Cell(Post(admin, Ua + "?action=tblteams&teamid=" + id, "originalvalue", name, "value", name + "b"), 0, 0));
            string types = Post(admin, Ua + "?action=alterteamstypes", "id", id, "typeids", "1");
            Assert.False(Error(types), types);
            // After linking type 1, the second added row carries that type id.
            Assert.Equal("1", Cell(types, 1, 0));
            // The team chooser of a new agent: the chosen teams and leaders come back joined by ';'.
            Assert.Equal("1;" + id, Cell(Post(admin, Ua + "?action=selectteams", "teams", "1," + id, "leaders", id), 0, 0));
            // An empty team list is refused, because an agent needs at least one team.
            Assert.Equal("Agents need to belong to at least one team.", Emsg(Post(admin, Ua + "?action=selectteams", "teams", "", "leaders", "")));
            // A web role's members (changemembers).
            string role = "R" + Unique();
            // addpermission with only permission_0 returns the new role id in column 1.
            string roleid = Cell(Post(admin, Ua + "?action=addpermission", "name", role, "permission_0", "on", "chksm", Checksum(role)), 0, 1);
            // selectedgroups separates accounts with |||, and the reply lists them joined by ", ".
            Assert.Equal("RALVORIX\\x1, RALVORIX\\x2", Cell(Post(admin, Ua + "?action=changemembers&id=" + roleid, "selectedgroups", "RALVORIX\\x1|||RALVORIX\\x2"), 0, 0));
            Assert.Contains("RALVORIX\\x1, RALVORIX\\x2</td>", Get(admin, "/configuration/HelpdeskUsers/Default.aspx"));
            Assert.Equal("ok", Cell(Get(admin, Ua + "?action=delpermission&permissionid=" + roleid), 0, 0));
            // Still linked to a ticket type: the code's message; unlinked, the team goes.
            Assert.Equal("This team still has some linked ticket types.", Emsg(Get(admin, Ua + "?action=delteam&teamid=" + id)));
            // Posting empty typeids unlinks every ticket type, which lets delteam succeed on the
            // next line.
            Post(admin, Ua + "?action=alterteamstypes", "id", id, "typeids", "");
            Assert.Equal("ok", Cell(Get(admin, Ua + "?action=delteam&teamid=" + id), 0, 0));
            // Team 1 still has agents, so delteam refuses it with its own message.
            Assert.Equal("This team still has some agents.", Emsg(Get(admin, Ua + "?action=delteam&teamid=1")));
        }

        /// <summary>
        /// One client, bob, is edited, given a new address and kept; the other, ann, is renamed and
        /// then deleted. Local, CSV and picture uploads run in between.
        /// </summary>
        [Fact]
        public void ClientsAreAddedEditedImportedPicturedVerifiedAndDeleted() {
            var admin = Admin();
            string u = Unique();
            string ann = AddClient(admin, "Ann" + u, "ann" + u + "@example.local");
            string bob = AddClient(admin, "Bob" + u, "bob" + u + "@example.local");
            // A second client with ann's address is refused; the checksum matches the new name, so
            // only the address can cause the refusal.
            Assert.Equal("This email is already in use!", Emsg(Post(admin, Ua + "?action=addclient", "name", "Ann2" + u, "email", "ann" + u + "@example.local", "chksm", Checksum("Ann2" + u + "ann" + u + "@example.local"))));
            // tblclients renames a client and returns the new name in column 0.
            Assert.Equal("Annie" + u, Cell(Post(admin, Ua + "?action=tblclients", "userid", ann, "value", "Annie" + u, "email", "", "img", ""), 0, 0));
            string edited = Post(admin, Ua + "?action=editclientdata", "id", bob, "displayname", "Robert" + u, "email", "bob" + u + "@example.local", "description", "Desk",
                "address", "", "telephone", "123", "mobile", "", "fax", "", "company", "ACME", "department", "IT", "picture", "", "info", "");
            Assert.Equal("Robert" + u, Cell(edited, 0, 0));
            // With emaillock on, moving bob to ann's address is refused.
            Assert.Equal("This email is already in use!", Emsg(Post(admin, Ua + "?action=editclientdata", "id", bob, "displayname", "Robert" + u, "email", "ann" + u + "@example.local",
                "emaillock", "on", "description", "", "address", "", "telephone", "", "mobile", "", "fax", "", "company", "", "department", "", "picture", "", "info", "")));
            // Local users by name and domain.
            string locals = Post(admin, Ua + "?action=addlocalclients", "userSelect", "carl" + u + "|||PC01,dana" + u + "|||PC01");
            // Two entries in userSelect give two added rows.
            Assert.Equal(2, ((Newtonsoft.Json.Linq.JArray)Newtonsoft.Json.Linq.JObject.Parse(locals)["AddedRows"]).Count);
            // Adding the first local user again is refused.
            Assert.Equal("This user is already created.", Emsg(Post(admin, Ua + "?action=addlocalclients", "userSelect", "carl" + u + "|||PC01")));
            // A CSV of users, and one whose lines miss columns.
            string csv = "Name,Email,Picture,Description,Address,Telephone,Mobile,Fax,Company,Department,Info\r\nEve" + u + ",eve" + u + "@example.local,,d,a,1,2,3,C,D,I\r\nFred" + u + ",fred" + u + "@example.local,,d,a,1,2,3,C,D,I\r\n";
            // Both CSV lines carry all 11 columns, so there are no row errors and success is 2.
            Assert.Contains("\"error\":false, \"rowerrors\" : [] , \"message\":\"\", \"success\":2", Text(PostFile(admin, Ua + "?action=addcsvusers", "file", "users.csv", Encoding.UTF8.GetBytes(csv))));
            // Lines with only two columns are rejected as a whole, with the missing-columns
            // message.
            Assert.Contains("\"message\":\"The csv-file has a wrong format: missing columns.\"", Text(PostFile(admin, Ua + "?action=addcsvusers", "file", "bad.csv", Encoding.UTF8.GetBytes("Name,Email\r\nGus,gus@example.local\r\n"))));
            // A picture: stored as the user's temporary picture, served as a 100x100 JPEG thumbnail.
            Assert.Contains("id=\"FileText\"", Get(admin, Ua + "?action=uploadhduserimage"));
            // The accepted picture answers with a script calling closeIframex('1').
            Assert.Contains("closeIframex('1')", Text(PostFile(admin, Ua + "?action=uploadhduserimage", "FileText", "me.png", Png())));
            var thumb = admin.GetAsync(Ua + "?action=tempuserpic").Result;
            Assert.Equal("image/jpeg", thumb.Content.Headers.ContentType.MediaType);
            byte[] jpeg = thumb.Content.ReadAsByteArrayAsync().Result;
            // A JPEG begins with the bytes FF D8, so a stored thumbnail must start with them and
            // hold more than 100 bytes.
            Assert.True(jpeg.Length > 100 && jpeg[0] == 0xFF && jpeg[1] == 0xD8);
            var wrong = PostFile(admin, Ua + "?action=uploadhduserimage", "FileText", "me.txt", Encoding.UTF8.GetBytes("text"));
            // A .txt file is refused with a 302, and the message travels URL-encoded in the
            // Location query.
            Assert.Equal(HttpStatusCode.Found, wrong.StatusCode);
            Assert.Contains("Only file extension .jpg, .png, .gif and .bmp are allowed.", WebUtility.UrlDecode(wrong.Headers.Location.OriginalString.Replace('+', ' ')));
            // Vera Verify gets the address she asked for; Vera Old, who held it, is merged into her.
            Assert.Equal(HttpStatusCode.OK, admin.GetAsync(Ua + "?action=validateemailrequest&userid=7902&email=vera.new%40example.local").Result.StatusCode);
            // Reading the client back through editclientdata shows the requested address stored in
            // column 1.
            Assert.Equal("vera.new@example.local", Cell(Post(admin, Ua + "?action=editclientdata", "id", "7902", "displayname", "Vera Verify", "email", "vera.new@example.local",
                "description", "", "address", "", "telephone", "", "mobile", "", "fax", "", "company", "", "department", "", "picture", "", "info", ""), 0, 1));
            // An address nobody holds yet is simply set.
            Assert.Equal(HttpStatusCode.OK, admin.GetAsync(Ua + "?action=validateemailrequest&userid=" + bob + "&email=bob.new" + u + "%40example.local").Result.StatusCode);
            // The address set on the line above now counts as used, so a new client with it is
            // refused.
            Assert.Equal("This email is already in use!", Emsg(Post(admin, Ua + "?action=addclient", "name", "Bob3" + u, "email", "bob.new" + u + "@example.local", "chksm", Checksum("Bob3" + u + "bob.new" + u + "@example.local"))));
            // Deleting user 7904's request answers with an empty body.
            Assert.Equal("", Get(admin, Ua + "?action=deleteemailrequest&userid=7904"));
            Assert.Equal(HttpStatusCode.OK, admin.GetAsync(Ua + "?action=delclient&userid=" + ann).Result.StatusCode);
            // User 1 still has tickets, so the delete is refused with a 500 and the message in the
            // body.
            var refused = admin.GetAsync(Ua + "?action=delclient&userid=1").Result;
            Assert.Equal(HttpStatusCode.InternalServerError, refused.StatusCode);
            Assert.Contains("This client still has some tickets.", Text(refused));
        }

        /// <summary>
        /// Eve is made an agent, renamed, given teams and a role, given 7901's settings and data,
        /// and then deleted. Fred, a plain user, is deleted through deluser.
        /// </summary>
        [Fact]
        public void AgentsAreMadeActivatedByLicenceEditedCopiedTransferredAndDeleted() {
            var admin = Admin();
            string u = Unique();
            string eve = AddClient(admin, "Eve" + u, "eve" + u + "@example.local");
            // A user made agent: the licence has no agents, so the agent is created inactive (Emsg "0").
            string made = Get(admin, Ua + "?action=SELECTtblusers&id=" + eve + "&toagent=1&teams=1;2&leaders=2");
            // The conversion succeeds, but Emsg "0" reports that no licence let the new agent
            // start active.
            Assert.False(Error(made), made);
            Assert.Equal("0", Emsg(made));
            // lastfound is eve's id minus one, for example 7999 for 8000, and the reply must hold
            // eve's id and name.
            Assert.Contains("[\"" + eve + "\",\"Eve" + u + "\"]", Get(admin, Ua + "?action=lastagent&lastfound=" + (int.Parse(eve) - 1)));
            // Activating eve is refused for lack of licences.
            Assert.Equal("You do not have enough licenses to activate another agent.", Emsg(Get(admin, Ua + "?action=agentactivity&id=" + eve + "&active=1")));
            // Agent 7901 is switched off; the copy and transfer steps below use it as their
            // source.
            string off = Get(admin, Ua + "?action=agentactivity&id=7901&active=0");
            Assert.False(Error(off), off);
            Assert.Equal("Eva" + u, Cell(Post(admin, Ua + "?action=tblusers", "userid", eve, "value", "Eva" + u, "email", "", "img", ""), 0, 0));
            // changeteams answers with the team list as HTML, which must include team 2.
            Assert.Contains("Second line</li>", Cell(Post(admin, Ua + "?action=changeteams", "id", eve, "teams", "1,2", "leaders", "2"), 0, 0));
            // changeuserrole answers with plain ok, not JSON.
            Assert.Equal("ok", Get(admin, Ua + "?action=changeuserrole&userid=" + eve + "&permissionselect=3"));
            // Andy Active's (now inactive) settings copied to Eva, then his tickets and history handed to her.
            string sent = Post(admin, Ua + "?action=copyfromagent", "agentselect", "7901", "id", eve, "senddata", "1");
            // With senddata=1 the copy from 7901 to eve must succeed.
            Assert.False(Error(sent), sent);
            // Without senddata the copy answers with eve's id in the first cell.
            Assert.Equal(eve, Cell(Post(admin, Ua + "?action=copyfromagent", "agentselect", "7901", "id", eve), 0, 0));
            string transfer = Post(admin, Ua + "?action=transferfromagent", "agentselect", "7901", "id", eve);
            Assert.False(Error(transfer), transfer);
            // delagent answers with the id of the agent it removed.
            Assert.Equal(eve, Get(admin, Ua + "?action=delagent&userid=" + eve));
            string fred = AddClient(admin, "Fred" + u, "fred" + u + "@example.local");
            Assert.False(Error(Get(admin, Ua + "?action=deluser&userid=" + fred)));
            // User 1 still has data, so deluser asks for it to be transferred first.
            Assert.Equal("Transfer this agent's data to a different agent first.", Emsg(Get(admin, Ua + "?action=deluser&userid=1")));
        }

        /// <summary>
        /// The admin client and role9's own signed-in client run side by side. role9's session is
        /// reused after each change to the role, so each change must apply without signing in
        /// again.
        /// </summary>
        [Fact]
        public void WebRolesGiveTheirMembersExactlyTheirPages() {
            var admin = Admin();
            string form = Get(admin, Ua + "?action=addpermission");
            Assert.Contains("id=\"frmaddpermission\"", form);
            // The add form lists permission 5 under the label Access Configuration, matched here
            // with its exact markup and line break.
            Assert.Contains("name=\"permission_5\"/></td>\r\n                <td><label for=\"permission_5\">Access Configuration</label>", form);
            string name = "W" + Unique();
            string roleid = Cell(Post(admin, Ua + "?action=addpermission", "name", name, "permission_0", "on", "chksm", Checksum(name)), 0, 1);
            // The role's only member becomes role9.
            Assert.Equal("RALVORIX\\role9", Cell(Post(admin, Ua + "?action=changemembers&id=" + roleid, "selectedgroups", "RALVORIX\\role9"), 0, 0));
            // role9 has only Website Access: the users page is not his.
            var role9 = SignIn("RALVORIX\\role9", "role9pass");
            // With only permission_0, the users page redirects role9 to /noaccess.aspx.
            Assert.Equal("/noaccess.aspx", Location(role9.GetAsync("/configuration/HelpdeskUsers/Default.aspx").Result));
            string change = Get(admin, Ua + "?action=changepermission&id=" + roleid);
            // The edit form is filled in with the role's current name.
            Assert.Contains("id=\"name\" name=\"name\" class=\"required\" value=\"" + name + "\"", change);
            Assert.Equal(name, Cell(Post(admin, Ua + "?action=changepermission&id=" + roleid, "name", name, "permission_0", "on", "permission_5", "on", "chksm", Checksum(name)), 0, 0));
            // After the change, the edit form shows permission_5 checked.
            Assert.Matches("id=\"permission_5\" name=\"permission_5\" checked=\"checked\"", Get(admin, Ua + "?action=changepermission&id=" + roleid));
            // Given Access Configuration, the page is his.
            Assert.Equal(HttpStatusCode.OK, role9.GetAsync("/configuration/HelpdeskUsers/Default.aspx").Result.StatusCode);
            // tblpermissions renames a role and answers with the stored name.
            Assert.Equal(name + "x", Cell(Post(admin, Ua + "?action=tblpermissions", "permissionid", roleid, "value", name + "x", "originalvalue", name), 0, 0));
            // A non-numeric permission id comes back as .NET's standard FormatException message in
            // Emsg.
            Assert.Equal("Input string was not in a correct format.", Emsg(Post(admin, Ua + "?action=tblpermissions", "permissionid", "abc", "value", "x", "originalvalue", name)));
            Assert.False(Error(Get(admin, Ua + "?action=defaultpermission&id=" + roleid)));
            // Role 2, which existed before the test, can also be made the default.
            Assert.False(Error(Get(admin, Ua + "?action=defaultpermission&id=2")));
            Assert.Equal(HttpStatusCode.OK, admin.GetAsync(Ua + "?action=oldwebroles").Result.StatusCode);
            // Access Configuration taken away again, so is the page.
            Post(admin, Ua + "?action=changepermission&id=" + roleid, "name", name, "permission_0", "on", "chksm", Checksum(name));
            // Posting without permission_5 removes it again, so role9 is back to being redirected.
            Assert.Equal("/noaccess.aspx", Location(role9.GetAsync("/configuration/HelpdeskUsers/Default.aspx").Result));
            Assert.Equal("ok", Cell(Get(admin, Ua + "?action=delpermission&permissionid=" + roleid), 0, 0));
        }

        /// <summary>
        /// Keys are only ever refused here: the stored key 7901 stays unchanged, key 7902 is
        /// deleted, and the product key page is left empty.
        /// </summary>
        [Fact]
        public void AgentAndProductKeysAreRefusedByTheLicenceAndAStoredKeyIsDeleted() {
            var admin = Admin();
            Assert.Contains("<textarea id=\"licensekey\" name=\"licensekey\"", Get(admin, La + "?action=addagentlicense"));
            // A key that is not accepted is refused as Invalid key.
            Assert.Equal("Invalid key.", Emsg(Post(admin, La + "?action=addagentlicense", "licensekey", "ABCD-EFGH-IJKL")));
            Assert.Contains(">AGENT-KEY-ONE</textarea>", Get(admin, La + "?action=editagentlicense&id=7901"));
            Assert.Equal("Invalid key.", Emsg(Post(admin, La + "?action=editagentlicense&id=7901", "licensekey", "NEW-KEY")));
            // After the refused edit, key 7901 still holds its old text.
            Assert.Contains(">AGENT-KEY-ONE</textarea>", Get(admin, La + "?action=editagentlicense&id=7901"));
            Assert.Equal("ok", Cell(Get(admin, La + "?action=deletekey&id=7902"), 0, 0));
            // Once deleted, key 7902 can no longer be opened; the page answers with a 500.
            Assert.Equal(HttpStatusCode.InternalServerError, admin.GetAsync(La + "?action=editagentlicense&id=7902").Result.StatusCode);
            // A non-numeric id gives .NET's FormatException message.
            Assert.Equal("Input string was not in a correct format.", Emsg(Get(admin, La + "?action=deletekey&id=x")));
            // The product key: tested, refused, nothing stored.
            string page = Get(admin, "/configuration/LicenseSaveKey.aspx");
            // The product key box starts empty.
            Assert.Matches("<textarea [^>]*name=\"licensekey\"[^>]*>\\s*</textarea>", page);
            string ev = WebUtility.HtmlDecode(Regex.Match(page, "id=\"__EVENTVALIDATION\" value=\"([^\"]*)\"").Groups[1].Value);
            // The product key page checks event validation, so the scraped token is posted with
            // the key.
            Assert.Equal("Invalid key.", Emsg(Post(admin, "/configuration/LicenseSaveKey.aspx", "__EVENTVALIDATION", ev, "licensekey", "SOME-PRODUCT-KEY")));
            // The refused key is not stored, and the box is still empty.
            Assert.Matches("<textarea [^>]*name=\"licensekey\"[^>]*>\\s*</textarea>", Get(admin, "/configuration/LicenseSaveKey.aspx"));
        }
    }
}
