/*
 * Drives the site's configuration pages over HTTP and checks the returned HTML or JSON and the
 * database rows each action leaves behind. Each test builds its own signed-in client through
 * SignedIn, then uses Get for query-string actions and Post for form posts. Popups with server
 * controls first need EventValidation to read the token that the post must send back. Add forms
 * with a chksm field get it from Checksum, built from the same concatenated values the page's
 * script sends. Rows are read and changed through the fixture's Sql helper, whose results are
 * compared as columns joined by | and rows joined by newlines.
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
    /// The configuration pages, each signed in as the built-in admin (~/login.aspx?admin=1) with a client of its
    /// own: the licence overview (~/configuration/Default.aspx), asset pages (CF.AssetpagesActions), asset mapping, relation
    /// types, translations, API keys, user pages, and GetIcons / UpdateConfig / EditCredentials / configurecustomactions.
    /// A popup's post carries the form's __VIEWSTATE (so that it is a postback) and, where the form has server controls,
    /// its __EVENTVALIDATION, as the page's script posts the form. Seed rows: db/seed.sql, block config.
    /// </summary>
    [Collection("site")]
    public class ConfigurationTests : IClassFixture<SiteFixture> {
        /// <summary>
        /// Gives the address of the running site; every test in this class talks to that site and
        /// to its one database.
        /// </summary>
        readonly SiteFixture site;
        public ConfigurationTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Signs in through the admin login and returns a client that holds the session cookie.
        /// Redirects are off so the login's Location header can be checked: a good sign-in points
        /// to /Default.aspx, and the header may be absolute or relative, hence the two ways of
        /// reading it. Each call makes a new cookie container, so no two clients share a session.
        /// </summary>
        HttpClient SignedIn() {
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            var location = client.GetAsync("/login.aspx?admin=1").Result.Headers.Location;
            Assert.Equal("/Default.aspx", location.IsAbsoluteUri ? location.PathAndQuery : location.OriginalString);
            return client;
        }

        /// <summary>
        /// Blocks on the body; the tests use .Result throughout, so every request runs
        /// synchronously.
        /// </summary>
        static string Text(HttpResponseMessage response) { return response.Content.ReadAsStringAsync().Result; }

        /// <summary>
        /// Appends the pairs as a query string, with names at even positions and values at odd
        /// ones; only values are escaped. The first pair starts with ?, so the url must not already
        /// carry a query. For example, Get(c, "/x", "a", "b c") requests /x?a=b%20c.
        /// </summary>
        static string Get(HttpClient client, string url, params string[] pairs) {
            for (int i = 0; i < pairs.Length; i += 2) url += (i == 0 ? "?" : "&") + pairs[i] + "=" + Uri.EscapeDataString(pairs[i + 1]);
            return Text(client.GetAsync(url).Result);
        }

        /// <summary>
        /// Posts the pairs as an urlencoded form in the given order. The status is not checked, so
        /// error pages come back as text too.
        /// </summary>
        static string Post(HttpClient client, string url, params string[] pairs) {
            var form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < pairs.Length; i += 2) form.Add(new KeyValuePair<string, string>(pairs[i], pairs[i + 1]));
            return Text(client.PostAsync(url, new FormUrlEncodedContent(form)).Result);
        }

        /// <summary>The __EVENTVALIDATION of the popup form that a GET of the url shows.</summary>
        static string EventValidation(HttpClient client, string url) {
            // The value is HTML-encoded inside the attribute, so it is decoded before it is posted
            // back. If the page has no such field, the match fails and an empty string is
            // returned.
            return WebUtility.HtmlDecode(Regex.Match(Text(client.GetAsync(url).Result), "id=\"__EVENTVALIDATION\" value=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>General.ValidChecksum's checksum of the values the add forms' script sends (chksm).</summary>
        static string Checksum(string values) {
            // Concatenates the decimal character codes of at most the first 16 characters, divides
            // that number by 15 and keeps up to 10 characters of the result with its separator
            // removed. For "ab", 97 and 98 give "9798"; 9798 / 15 = 653.2, printed "653.2", which
            // becomes "6532". Removing both . and , gives the same digits whatever the culture's
            // decimal separator.
            string chars = "";
            for (int j = 0; j < values.Length && j < 16; j++) chars += ((int)values[j]).ToString();
            string total = (double.Parse(chars) / 15).ToString("R").Replace(".", "").Replace(",", "");
            return total.Length > 10 ? total.Substring(0, 10) : total;
        }

        /// <summary>
        /// Fragment of the JSON reply that the action handlers return on success.
        /// </summary>
        const string Ok = "\"Error\":false";

        [Fact]
        public void LicenceOverviewShowsTheRefusingLicence() {
            // A fresh client is used inline; only the rendered page matters here.
            string page = Text(SignedIn().GetAsync("/configuration/Default.aspx").Result);
            // Freeware, InvalidKey: the edition's name in red, the status warning and the asset limit of the free version.
            Assert.Contains("id=\"edition\" style=\"color:#FF0000;\"><b>Free version - up to 100 assets</b>", page);
            Assert.Contains("id=\"licensestatus\"", page);
            Assert.Contains("Limited to 100 assets.", page);
            // The expected active-agent count is read from the database with the same join of
            // agents to active users, so the check holds whatever agents are active.
            string active = Sql("SELECT COUNT(agentid) FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE active = 1");
            Assert.Contains("<span>0</span>&nbsp;<span>(" + active + " active agents)</span>", page);
            // The expected version is the run of digits and dots after webversion= in the deployed
            // site's web.ver file.
            Assert.Contains("id=\"webversion\">" + Regex.Match(File.ReadAllText(Path.Combine(SiteFixture.Root, "run-tests", "site", "web.ver")), "webversion=([0-9.]+)").Groups[1].Value + "<", page);
            // The seeded scanning server's name must appear on the overview.
            Assert.Contains("SCANSERVER", page);
        }

        [Fact]
        public void AssetPagesActionsChangeActionsFieldsLinksStatesAndSettings() {
            var client = SignedIn();
            const string actions = "/configuration/AssetPages/AssetpagesActions.aspx";
            // The add popup is fetched first to check that the form renders with its description
            // field.
            Assert.Contains("name=\"description\"", Get(client, actions, "action", "addassetaction"));
            // chksm is computed from description, action and sortorder concatenated in that order;
            // icon and enabled are not part of it.
            var add = new[] { "__VIEWSTATE", "", "description", "Reboot", "action", "shutdown /r /m {computer}", "sortorder", "100", "Icon", "action.gif", "enabled", "on", "chksm", Checksum("Rebootshutdown /r /m {computer}100") };
            Assert.Contains("\"Reboot\"", Post(client, actions + "?action=addassetaction", add));
            // Posting the identical form again is refused because the description already exists.
            Assert.Contains("This Description exists!", Post(client, actions + "?action=addassetaction", add));
            // Edits, toggles and deletes are GET actions. Only the edit's reply is checked; the
            // other two are checked through the rows below.
            Assert.Contains(Ok, Get(client, actions, "action", "edittsysactions", "Description", "Ping", "aAction", "ping -n 4 {ipaddress}", "Sortorder", "25"));
            Get(client, actions, "action", "CHKedittsysactions", "Description", "Ping", "enabled", "0");
            Get(client, actions, "action", "deltsysactions", "Description", "Reboot");
            // Ping keeps the edited action and sort order, and gets enabled 0 from the checkbox
            // action.
            Assert.Equal("Ping|ping -n 4 {ipaddress}|25|0", Sql("SELECT Description, Action, sortorder, enabled FROM tsysactions WHERE Description = 'Ping'"));
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM tsysactions WHERE Description = 'Reboot'"));

            // Custom1 gets a display name, a ;-separated list of values and a help text.
            Assert.Contains(Ok, Get(client, actions, "action", "tsysCustomNames", "Customname", "Custom1", "Displayname", "Department", "Values", "Sales;IT", "Info", "Owning department"));
            // Vendor and link are checksummed in the order they are posted.
            Assert.Contains("\"Lenovo\"", Post(client, actions + "?action=addtsysassetlinks", "__VIEWSTATE", "", "vendor", "Lenovo", "assetlink", "https://lenovo.example/", "chksm", Checksum("Lenovohttps://lenovo.example/")));
            // Removes a seeded vendor, so the vendor check below expects only the other seeded
            // vendor and the new one.
            Get(client, actions, "action", "deltsysassetlinks", "Vendor", "HP");
            Assert.Equal("Department|Sales;IT", Sql("SELECT DisplayName, [Values] FROM tsysCustomNames WHERE CustomName = 'Custom1'"));
            Assert.Equal("Dell\nLenovo", Sql("SELECT Vendor FROM tsysassetlinks ORDER BY Vendor"));

            Assert.Contains("\"Broken\"", Post(client, actions + "?action=addassetstate", "__VIEWSTATE", "", "statename", "Broken", "chksm", Checksum("Broken")));
            // The empty state name is sent with an empty chksm, because Checksum cannot parse an
            // empty string; the server's own empty-name check answers.
            Assert.Contains("State name is empty.", Post(client, actions + "?action=addassetstate", "__VIEWSTATE", "", "statename", "", "chksm", ""));
            // State 1 is used by seeded assets, so deleting it gives a 500. GetAsync does not
            // throw on that status, so the body with the reason can still be read.
            var inUse = client.GetAsync(actions + "?action=delstates&State=1").Result;
            Assert.Equal(HttpStatusCode.InternalServerError, inUse.StatusCode);
            Assert.Contains("There are some assets which use this state!", Text(inUse));

            // Each save stores one setting, named by the id of its page control; the three are
            // then read back from tsysconfig in one query.
            Get(client, actions, "action", "save", "id", "txtwolport", "val", "7");
            Get(client, actions, "action", "save", "id", "Qrcodehostname", "val", "assets.example");
            Get(client, actions, "action", "save", "id", "txtactionpath", "val", @"\\srv\tools");
            Assert.Equal(@"\\srv\tools|7|assets.example", Sql("SELECT Actionpath, wolport, Qrcodehostname FROM tsysconfig"));
        }

        [Fact]
        public void AssetMappingAddsDeviceMappingsAndAssetTypes() {
            var client = SignedIn();
            const string actions = "/configuration/AssetMapping/AssetMappingActions.aspx";
            // Seeded mapping row 1 is listed with the lock class.
            Assert.Contains("<tr data-id=\"1\" class=\"lock\"><td>Linux</td>", Get(client, "/configuration/AssetMapping/Default.aspx"));
            // The device popup lists asset types as options; 6 is the type posted below.
            Assert.Contains("<option value=\"6\">Printer</option>", Get(client, actions, "action", "adddevice"));
            // The token is read once and reused for both device posts. The second post is refused
            // only for its empty OID.
            string ev = EventValidation(client, actions + "?action=adddevice");
            Assert.Contains("[\"1.3.6.1.4.1.9.1.1208\",\"Printer\",\"Catalyst 2960\"]", Post(client, actions + "?action=adddevice", "__VIEWSTATE", "", "__EVENTVALIDATION", ev, "OID", "1.3.6.1.4.1.9.1.1208", "assetType", "6", "model", "Catalyst 2960"));
            Assert.Contains("Snmp OID is empty.", Post(client, actions + "?action=adddevice", "__VIEWSTATE", "", "__EVENTVALIDATION", ev, "OID", "", "assetType", "6", "model", "x"));
            // The asset type form is a different popup, so it needs its own token.
            ev = EventValidation(client, actions + "?action=addassettype");
            var type = new[] { "__VIEWSTATE", "", "__EVENTVALIDATION", ev, "name", "Camera", "icon10", "network10.png", "icon16", "network16.png", "icon48", "network48.png" };
            // The same form is posted twice: the first post adds Camera, and the second is refused
            // as a duplicate name.
            Assert.Contains("\"Camera\"", Post(client, actions + "?action=addassettype", type));
            Assert.Contains("This Asset type already exists!", Post(client, actions + "?action=addassettype", type));
            Assert.Contains("<td>Camera</td><td>network10.png</td><td>network16.png</td><td>network48.png</td>", Get(client, "/configuration/AssetMapping/Default.aspx"));
            // getJson returns the mappings as JSON; it must hold a seeded printer mapping and the
            // one added above.
            string json = Get(client, "/configuration/AssetMapping/getJson.aspx");
            Assert.Contains("{\"OID\":\"1.3.6.1.4.1.11.2.3.9.1\",\"AssetType\":6,\"AssetTypename\":\"Printer\"", json);
            Assert.Contains("\"Model\":\"Catalyst 2960\"", json);
        }

        [Fact]
        public void RelationTypesAreAddedAndBuiltInOnesLocked() {
            var client = SignedIn();
            const string actions = "/configuration/RelationalMapping/RelationalMappingActions.aspx";
            // Built-in relation type 2 is rendered with the disabled class.
            Assert.Contains("class=\"disabled\" id=\"2\">", Get(client, "/configuration/RelationalMapping/Default.aspx"));
            Assert.Contains("id=\"reversename\"", Get(client, actions, "action", "addrelationtype"));
            // The reply echoes name and reverse name; the next post, with an empty name, is
            // refused.
            Assert.Contains("\"Backs up\",\"Backed up by\"", Post(client, actions + "?action=addrelationtype", "__VIEWSTATE", "", "name", "Backs up", "reversename", "Backed up by", "icon10", "network10.png", "icon16", "network16.png"));
            Assert.Contains("Name and reverse name are required.", Post(client, actions + "?action=addrelationtype", "__VIEWSTATE", "", "name", "", "reversename", "Backed up by", "icon10", "network10.png", "icon16", "network16.png"));
            // The new type's id is assigned by the database, so it is looked up by name for the
            // removal below.
            string id = Sql("SELECT RelationTypeID FROM tsysAssetRelationTypes WHERE Name = 'Backs up'");
            Assert.Contains("<td axis=\"RelationTypenameReverse\" >Backed up by</td>", Get(client, "/configuration/RelationalMapping/Default.aspx"));
            // Removing a built-in type is refused with a message in the reply body.
            Assert.Contains("Built-in relation types can not be changed.", Get(client, actions, "action", "removerelationtype", "id", "2"));
            Get(client, actions, "action", "removerelationtype", "id", id);
            // Among these ids only 1, 2 and 3 may remain: the built-ins survive and the new type
            // is gone.
            Assert.Equal("1\n2\n3", Sql("SELECT RelationTypeID FROM tsysAssetRelationTypes WHERE RelationTypeID IN (1, 2, 3, " + id + ") ORDER BY RelationTypeID"));
        }

        [Fact]
        public void TranslationsChangeATextAndTheDefaultLanguage() {
            var client = SignedIn();
            const string actions = "/configuration/Translations/TranslationsActions.aspx";
            Assert.Contains("<tr data-code=\"NLD\"><td>Nederlands</td>", Get(client, "/configuration/Translations/Default.aspx"));
            // The tickets page is first loaded in the admin's own language.
            Assert.Contains("<title>", Get(client, "/helpdesk/Tickets.aspx"));
            Assert.Contains(Ok, Get(client, actions, "action", "savetranslation", "code", "NLD", "key", "tickets", "value", "Meldingen"));
            // Keys that are not in the translation table are rejected.
            Assert.Contains("Unknown translation key.", Get(client, actions, "action", "savetranslation", "code", "NLD", "key", "no such text", "value", "x"));
            // getlanguage lists each key with its source text and its saved translation.
            Assert.Contains("{\"Key\":\"tickets\",\"Value\":\"Tickets\",\"Translation\":\"Meldingen\"}", Get(client, actions, "action", "getlanguage", "code", "NLD"));
            Assert.Contains("Unknown language.", Get(client, actions, "action", "defaultlanguage", "code", "XXX"));
            Assert.Contains(Ok, Get(client, actions, "action", "defaultlanguage", "code", "NLD"));
            // The default language is stored as a number; NLD is expected to be stored as 24.
            Assert.Equal("24", Sql("SELECT DefaultLanguage FROM tsysconfig"));
            // The finally block restores the admin's language and sets the default back to ENG
            // even if an assert fails, because the other tests use the same database and admin
            // account.
            try {
                // A user who chose no language of his own takes the default language at sign-in.
                Sql("UPDATE htblusers SET language = 0 WHERE userid = 1");
                // A new client is needed because the language is taken at sign-in; the saved
                // translation must then appear on the page.
                Assert.Contains(">Meldingen<", Get(SignedIn(), "/helpdesk/Tickets.aspx"));
            } finally {
                Sql("UPDATE htblusers SET language = 1 WHERE userid = 1");
                Get(client, actions, "action", "defaultlanguage", "code", "ENG");
            }
        }

        [Fact]
        public void ApiKeysAreListedAddedAndDeleted() {
            var client = SignedIn();
            const string actions = "/configuration/Api/ApiActions.aspx";
            // Seeded key 9701 is listed with its description.
            Assert.Contains("<tr data-id=\"9701\"><td>Monitoring</td>", Get(client, "/configuration/Api/HelpdeskApi.aspx"));
            Assert.Contains("id=\"Form3\"", Get(client, actions, "action", "addapikey"));
            Assert.Contains("\"Inventory sync\"", Post(client, actions + "?action=addapikey", "__VIEWSTATE", "", "description", "Inventory sync", "apikey", "key-sync-1"));
            Assert.Contains("Description and key are required.", Post(client, actions + "?action=addapikey", "__VIEWSTATE", "", "description", "", "apikey", "key-sync-2"));
            // The key, not the description, must be unique: a new description with the seeded
            // key's value is refused.
            Assert.Contains("This key already exists!", Post(client, actions + "?action=addapikey", "__VIEWSTATE", "", "description", "Copy", "apikey", "key-9701-monitor"));
            Assert.Contains(Ok, Get(client, actions, "action", "deleteapikey", "id", "9700"));
            // A second delete of the same id is answered with a not-exists message.
            Assert.Contains("This API key does not exist.", Get(client, actions, "action", "deleteapikey", "id", "9700"));
            // Seeded key 9700 is gone; the new key and the other seeded key remain, ordered by
            // description.
            Assert.Equal("Inventory sync|key-sync-1\nMonitoring|key-9701-monitor", Sql("SELECT description, [key] FROM tsysApiKeys ORDER BY description"));
        }

        [Fact]
        public void UserPagesAddAndDeleteActionsAndAdmins() {
            var client = SignedIn();
            const string actions = "/configuration/UserPages/UserpagesActions.aspx";
            string page = Get(client, "/configuration/UserPages/Default.aspx");
            Assert.Contains("<td class=\"required\" axis=\"Description\">Send message</td>", page);
            Assert.Contains("<td axis=\"AdminName\">Domain Admins</td>", page);
            // Token for the user action popup, reused for both posts to it.
            string ev = EventValidation(client, actions + "?action=adduseraction");
            var action = new[] { "__VIEWSTATE", "", "__EVENTVALIDATION", ev, "Description", "Lock screen", "aAction", "rundll32 user32.dll,LockWorkStation", "Icon", "action.gif", "Sortorder", "30", "Enabled", "on" };
            Assert.Contains("\"Lock screen\"", Post(client, actions + "?action=adduseraction", action));
            Assert.Contains("This Description exists!", Post(client, actions + "?action=adduseraction", action));
            // The admin popup has its own token, reused for the valid post and the empty-domain
            // post.
            ev = EventValidation(client, actions + "?action=actallowedadminadd");
            Assert.Contains("\"Helpdesk Admins\"", Post(client, actions + "?action=actallowedadminadd", "__VIEWSTATE", "", "__EVENTVALIDATION", ev, "Domain", "RALVORIX", "AdminName", "Helpdesk Admins"));
            Assert.Contains("Domain and administrator account are required.", Post(client, actions + "?action=actallowedadminadd", "__VIEWSTATE", "", "__EVENTVALIDATION", ev, "Domain", "", "AdminName", "x"));
            // Deletes a seeded action by description and a seeded admin by id. The replies are not
            // checked; the rows below show the result.
            Get(client, actions, "action", "delTsysuseractions", "Description", "Send message");
            Get(client, actions, "action", "deltsysadmin", "ID", "9700");
            // The new action is stored with enabled 1 from the checkbox value on.
            Assert.Equal("Lock screen|1\nReset password|1", Sql("SELECT Description, enabled FROM tsysuseractions ORDER BY Description"));
            Assert.Equal("Enterprise Admins\nHelpdesk Admins", Sql("SELECT AdminName FROM tsysadmins ORDER BY AdminName"));
        }

        [Fact]
        public void IconsUpdateSettingsCredentialsFormAndCustomActionsHelp() {
            var client = SignedIn();
            // GetIcons answers with a JSON array of icon file names; Trim drops any whitespace
            // around the response.
            Assert.Equal("[\"network10.png\",\"network16.png\",\"network48.png\"]", Get(client, "/configuration/GetIcons.aspx").Trim());
            // With one scanning server, the multiple-servers block is absent.
            Assert.DoesNotContain("id=\"multipleservers\"", Get(client, "/configuration/UpdateConfig.aspx"));
            // A second scanning server, as the scanning service registers itself.
            Sql("INSERT INTO tsysASServers (Servername, version, mailserver) VALUES ('SCANSERVER2', '6.0.1.0', 0)");
            string update = Get(client, "/configuration/UpdateConfig.aspx");
            Assert.Contains("<tr><td>SCANSERVER2</td><td>6.0.1.0</td></tr>", update);
            // With two servers, the page lists each one with its version and shows the
            // multiple-servers block.
            Assert.Contains("id=\"multipleservers\"", update);
            string credentials = Get(client, "/configuration/EditCredentials.aspx");
            Assert.Contains("id=\"frmEditCredentials\"", credentials);
            // The credentials form renders its login field empty.
            Assert.Contains("<input name=\"login\" id=\"login\" type=\"text\" />", credentials);
            // The custom actions help must mention the {actionpath} placeholder.
            Assert.Contains("{actionpath}", Get(client, "/configurecustomactions.aspx"));
        }
    }
}
