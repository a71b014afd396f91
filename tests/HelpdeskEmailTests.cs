/*
 * Exercises the helpdesk email configuration end to end. Each test signs in as the built-in admin
 * on a cookie client of its own, posts form-encoded actions to the single actions page, and checks
 * the text it answers. It then queries the database through Sql to confirm what was stored,
 * removed or left alone. Post turns a flat name/value list into a form body, Account supplies the
 * full field set of the add-account form, and Checksum reproduces the chksm field that rule and
 * template saves carry. Ids are read back by query, because the server assigns them.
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
    /// Helpdesk email (~/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx, CF.HelpdeskEmailActions),
    /// signed in as the built-in admin (~/login.aspx?admin=1) with a client of its own.
    /// </summary>
    [Collection("site")]
    public class HelpdeskEmailTests : IClassFixture<SiteFixture> {
        /// <summary>
        /// Shared by every test in the class; only its Address is used here, as the base of each
        /// client.
        /// </summary>
        readonly SiteFixture site;
        public HelpdeskEmailTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Every Post goes to this page; the "action" field chooses the operation and the other
        /// fields are its arguments.
        /// </summary>
        const string Actions = "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx";

        HttpClient SignedIn() {
            // Redirects are off so the login's 302 Location can be read, and the cookie container
            // keeps the session cookie that later requests on this client reuse.
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            // The admin=1 query signs in without posting the login form.
            var location = client.GetAsync("/login.aspx?admin=1").Result.Headers.Location;
            // Location may come back relative or absolute, so both are brought to a path before
            // comparing; any other target means sign-in failed and the test stops here.
            Assert.Equal("/Default.aspx", location.IsAbsoluteUri ? location.PathAndQuery : location.OriginalString);
            return client;
        }

        /// <summary>
        /// Blocks on the read, as the tests are synchronous throughout.
        /// </summary>
        static string Text(HttpResponseMessage response) { return response.Content.ReadAsStringAsync().Result; }

        /// <summary>
        /// pairs alternates name, value, name, value; an odd count makes pairs[i + 1] throw. Order
        /// is kept, so a name given twice is posted twice.
        /// </summary>
        static string Post(HttpClient client, params string[] pairs) {
            var form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < pairs.Length; i += 2) form.Add(new KeyValuePair<string, string>(pairs[i], pairs[i + 1]));
            return Text(client.PostAsync(Actions, new FormUrlEncodedContent(form)).Result);
        }

        /// <summary>
        /// Only address, display name, inbox folders and action vary; the servers, ports, protocol,
        /// SSL and credentials are fixed. An empty inbox is how a test makes the incoming-mail
        /// check fail. The edit form uses numbered names instead (address2, ssl3, password3…), as
        /// the edit post below shows.
        /// </summary>
        static string[] Account(string action, string address, string name, string inbox) {
            return new[] { "__VIEWSTATE", "", "action", action, "address", address, "displayname", name, "SMTPserver", "127.0.0.1", "mailserver", "127.0.0.1",
                "ssl", "0", "SMTPport", "25", "serverport", "110", "protocol", "1", "protocol2", "1", "username", "help", "password", "pw", "ssl2", "0",
                "inboxfolders", inbox, "archivefolder", "Archive", "ignoredfolder", "Trash" };
        }

        [Fact]
        public void EmailAccountsAreAddedEditedAndDeleted() {
            var client = SignedIn();
            string first = Post(client, Account("addemailaccount", "help@example.com", "Help", "INBOX"));
            Assert.Contains("\"Error\":false", first);
            Assert.Contains("\"Error\":false", Post(client, Account("addemailaccount", "sales@example.com", "Sales", "INBOX")));
            // Same account fields but no inbox folders: the answer carries the incoming-fields
            // message instead of a JSON success.
            Assert.Contains("Not all <u>incoming</u> mail fields are filled in.", Post(client, Account("addemailaccount", "x@example.com", "X", "")));
            // Sql results are compared as plain strings: one column alone, several joined by "|",
            // and "" when no row matches.
            string id = Sql("SELECT accountid FROM htblemailaccounts WHERE address = 'sales@example.com'");
            // The edit form is fetched with a GET, and its inputs are checked for the stored
            // values.
            string form = Text(client.GetAsync(Actions + "?action=editemailaccount&id=" + id).Result);
            Assert.Contains("id=\"displayname2\" name=\"displayname2\" class=\"required\" style=\"width:240px\" value=\"Sales\"", form);
            Assert.Contains("name=\"address2\" class=\"required email\" style=\"width:240px\" value=\"sales@example.com\"", form);
            // The stored password is not echoed; the field shows five asterisks.
            Assert.Contains("<input type=\"password\" id=\"password3\" name=\"password3\" value=\"*****\"", form);
            // Posts the edit form with the masked "*****" sent back in both password fields, as a
            // browser would when they are left untouched. The answer lists the new display name
            // followed by "0".
            Assert.Contains("[\"Sales desk\",\"0\"]", Post(client, "__VIEWSTATE", "", "action", "editemailaccount", "id", id, "address2", "sales2@example.com", "displayname2", "Sales desk",
                "SMTPserver2", "127.0.0.1", "mailserver2", "127.0.0.1", "ssl3", "0", "SMTPport2", "25", "serverport2", "110", "protocol3", "1", "protocol4", "1",
                "username3", "help", "password3", "*****", "ssl4", "0", "password4", "*****", "inboxfolders2", "INBOX", "archivefolder2", "Archive", "ignoredfolder2", "Trash"));
            Assert.Equal("sales2@example.com|Sales desk", Sql("SELECT address, displayname FROM htblemailaccounts WHERE accountid = " + id));
            // Inline edit of one cell: value is the new text and originalvalue the text being
            // replaced; the answer echoes the new name.
            Assert.Contains("[\"Sales two\"]", Post(client, "action", "emailaccounts", "accountid", id, "value", "Sales two", "originalvalue", "Sales desk"));
            Assert.Equal("Sales two", Sql("SELECT displayname FROM htblemailaccounts WHERE accountid = " + id));
            string help = Sql("SELECT accountid FROM htblemailaccounts WHERE address = 'help@example.com'");
            // Deletion takes the id in "accountid", not "id" as editing does.
            Assert.Contains("\"Error\":false", Post(client, "action", "deleteemailaccount", "accountid", help));
            // An empty result means no row with that id remains.
            Assert.Equal("", Sql("SELECT accountid FROM htblemailaccounts WHERE accountid = " + help));
        }

        [Fact]
        public void EmailPageShowsTheAccountsAndAPasswordOfAnotherKey() {
            var client = SignedIn();
            // Adds one account so the list has a known row to look for.
            Assert.Contains("\"Error\":false", Post(client, Account("addemailaccount", "desk@example.com", "Desk", "INBOX")));
            string page = Text(client.GetAsync("/configuration/HelpdeskEmail/Default.aspx").Result);
            Assert.Contains("<td>desk@example.com</td><td>Desk</td>", page);
            // With a matching key hash the page has no hasherror element.
            Assert.DoesNotContain("id=\"hasherror\"", page);
            // Writes a key hash of -1 directly into the row, so the stored password belongs to a
            // different key than the site's; the next page load must flag it.
            Sql("UPDATE htblemailaccounts SET PasswordKeyHash = -1 WHERE address = 'desk@example.com'");
            Assert.Contains("id=\"hasherror\"", Text(client.GetAsync("/configuration/HelpdeskEmail/Default.aspx").Result));
        }

        [Fact]
        public void SettingsAreSaved() {
            var client = SignedIn();
            Assert.Contains("\"Error\":false", Post(client, "action", "editsetting", "field", "emailprefix", "type", "1", "value", "{\"emailprefix\":\" TK \"}"));
            Assert.Contains("\"Error\":false", Post(client, "action", "editsetting", "field", "accepteddomains", "type", "1", "value", "{\"accepteddomains\":\"a.com, b.com\"}"));
            Assert.Contains("\"Error\":false", Post(client, "action", "editsetting", "field", "timeout", "type", "1", "value", "{\"timeout\":\"45\"}"));
            // The footer is posted as raw HTML rather than JSON, and is stored as given.
            Assert.Contains("\"Error\":false", Post(client, "action", "editsetting", "field", "footer", "type", "1", "value", "<p>Regards</p>"));
            // A field name containing ';' is refused with "Invalid field." before anything is
            // written.
            Assert.Contains("Invalid field.", Post(client, "action", "editsetting", "field", "bad;field", "type", "1", "value", "x"));
            // One settings row holds all four columns, read here in one query.
            Assert.Equal("TK|a.com,b.com|45|<p>Regards</p>", Sql("SELECT emailprefix, accepteddomains, timeout, footer FROM htblemailsetup"));
        }

        [Fact]
        public void FiltersAreAddedEditedAndDeleted() {
            var client = SignedIn();
            // Filters are created empty by type and given their text afterwards with editfilter.
            string subject = Post(client, "action", "addfilter", "type", "1");
            Assert.Contains("\"Error\":false", subject);
            Assert.Contains("\"Error\":false", Post(client, "action", "addfilter", "type", "4"));
            // A type that is not a number comes back as the .NET integer parse message.
            Assert.Contains("Input string was not in a correct format.", Post(client, "action", "addfilter", "type", "x"));
            // MIN and MAX each pick a single row even when rows of that type already exist.
            string one = Sql("SELECT MIN(filterid) FROM htblemailfilters WHERE type = 1"), four = Sql("SELECT MAX(filterid) FROM htblemailfilters WHERE type = 4");
            Assert.Contains("\"Error\":false", Post(client, "action", "editfilter", "id", one, "filter", "{\"filter\":\"Out of office\"}"));
            Assert.Contains("\"Error\":false", Post(client, "action", "editfilter", "id", four, "filter", "{\"filter\":\"noreply@x.com\"}"));
            Assert.Equal("Out of office", Sql("SELECT filter FROM htblemailfilters WHERE filterid = " + one));
            // Deleting a filter answers ["ok"] rather than the Error flag the other actions use.
            Assert.Contains("[\"ok\"]", Post(client, "action", "deletefilter", "id", four));
            Assert.Equal("", Sql("SELECT filterid FROM htblemailfilters WHERE filterid = " + four));
        }
        /// <summary>General.ValidChecksum's checksum of a text, as the page's script sends it (addrule, editrule: name + first condition text).</summary>
        static string Checksum(string name) {
            // Concatenates the decimal character codes of at most the first 16 characters, e.g.
            // "KK" gives "7575".
            string chars = "";
            for (int j = 0; j < name.Length && j < 16; j++) chars += ((int)name[j]).ToString();
            // Divides by 15 and prints the round-trip form with any decimal point or comma
            // removed: "7575" / 15 = 505 gives "505". Long digit strings parse to large doubles
            // whose text uses exponent form, so only the leading digits survive the cut below.
            string total = (double.Parse(chars) / 15).ToString("R").Replace(".", "").Replace(",", "");
            // Keeps at most ten characters; "505" stays as it is.
            return total.Length > 10 ? total.Substring(0, 10) : total;
        }

        [Fact]
        public void DispatchingRulesAreAddedEditedSortedToggledAndDeleted() {
            var client = SignedIn();
            // The checksum covers the rule name followed by the first condition's text, here
            // "Rule1" + "Printer". The answer contains the description.
            Assert.Contains("\"Printers\"", Post(client, "__VIEWSTATE", "", "action", "addrule", "name", "Rule1", "description", "Printers", "nrofconditions", "1", "nrofactions", "1",
                "conditiontype1", "1", "conditioncondition1", "1", "conditiontext1", "Printer", "actiontype1", "1", "actionaction1", "2", "chksm", Checksum("Rule1Printer")));
            // This rule has action type 8 with no action value, and stop-dispatching switched on.
            Assert.Contains("\"Urgent\"", Post(client, "__VIEWSTATE", "", "action", "addrule", "name", "Rule2", "description", "Urgent", "nrofconditions", "1", "nrofactions", "1",
                "conditiontype1", "1", "conditioncondition1", "1", "conditiontext1", "Urgent", "actiontype1", "8", "stopdispatching", "on", "chksm", Checksum("Rule2Urgent")));
            string one = Sql("SELECT ruleid FROM htblspecialrules WHERE name = 'Rule1'"), two = Sql("SELECT ruleid FROM htblspecialrules WHERE name = 'Rule2'");
            Assert.Equal("1", Sql("SELECT COUNT(*) FROM htblspecialrulesconditions WHERE ruleid = " + one + " AND text = 'Printer'"));
            // The edit changes the first condition's type from 1 to 2 and its text to "Printers";
            // the answer echoes name and description each in a bracketed array.
            Assert.Contains("[\"Rule1b\"],[\"Printers2\"]", Post(client, "__VIEWSTATE", "", "action", "editrule", "id", one, "name", "Rule1b", "description", "Printers2", "nrofconditions", "1", "nrofactions", "1",
                "conditiontype1", "2", "conditioncondition1", "1", "conditiontext1", "Printers", "actiontype1", "1", "actionaction1", "3", "chksm", Checksum("Rule1bPrinters")));
            Assert.Equal("2|1|Printers", Sql("SELECT type, condition, text FROM htblspecialrulesconditions WHERE ruleid = " + one));
            // A save whose task data is malformed fails as a whole: the rule keeps its conditions and actions.
            Assert.Contains("\"Error\":true", Post(client, "__VIEWSTATE", "", "action", "editrule", "id", one, "name", "Rule1b", "description", "Printers2", "nrofconditions", "1", "nrofactions", "2",
                "conditiontype1", "1", "conditioncondition1", "1", "conditiontext1", "Printers", "actiontype1", "1", "actionaction1", "4", "actiontype2", "6", "tasktypeselect2", "1",
                "taskdelay2", "0", "taskrequired2", "10", "tasktitle2", "Check", "taskdescription2", "", "agents2", "x", "chksm", Checksum("Rule1bPrinters")));
            // Re-reads the condition saved by the earlier edit to show the failed save left it as
            // it was.
            Assert.Equal("2|1|Printers", Sql("SELECT type, condition, text FROM htblspecialrulesconditions WHERE ruleid = " + one));
            // The single action from the earlier edit (type 1, value 3) is still the only one.
            Assert.Equal("1|3", Sql("SELECT type, typeid FROM htblspecialrulesactions WHERE ruleid = " + one));
            // Inline table edit that sets name and description together.
            Assert.Contains("\"Error\":false", Post(client, "action", "tbldispatching", "ruleid", two, "name", "Rule2b", "description", "Very urgent"));
            Assert.Contains("\"Error\":false", Post(client, "action", "dispatchingsort", "ids", two + "," + one));
            // Each CHK post changes one flag column, named by the field that carries the value.
            Assert.Contains("\"Error\":false", Post(client, "action", "CHKtbldispatching", "ruleid", one, "enabled", "0"));
            Assert.Contains("\"Error\":false", Post(client, "action", "CHKtbldispatching", "ruleid", one, "stopdispatching", "1"));
            Assert.Equal("Rule1b|2|1|0", Sql("SELECT name, sortorder, stopdispatching, enabled FROM htblspecialrules WHERE ruleid = " + one));
            Assert.Equal("Rule2b|Very urgent|1", Sql("SELECT name, description, sortorder FROM htblspecialrules WHERE ruleid = " + two));
            // An inline edit of the name alone leaves the description as it was.
            Assert.Contains("[\"Rule2c\"]", Post(client, "action", "tbldispatching", "ruleid", two, "name", "Rule2c", "value", "Rule2c"));
            Assert.Equal("Rule2c|Very urgent", Sql("SELECT name, description FROM htblspecialrules WHERE ruleid = " + two));
            // Markup in name and description comes back HTML-encoded in the answer; the checksum
            // is still taken over the raw text.
            Assert.Contains("\"&lt;b&gt;Rule3&lt;/b&gt;\",\"&lt;i&gt;Bold&lt;/i&gt;\"", Post(client, "__VIEWSTATE", "", "action", "addrule", "name", "<b>Rule3</b>", "description", "<i>Bold</i>",
                "nrofconditions", "1", "nrofactions", "1", "conditiontype1", "1", "conditioncondition1", "1", "conditiontext1", "Bold", "actiontype1", "8", "chksm", Checksum("<b>Rule3</b>Bold")));
            // getdata with type 2 answers a list that includes the state named Open.
            Assert.Contains("\"name\":\"Open\"", Post(client, "action", "getdata", "type", "2"));
            // A non-numeric rule id surfaces the .NET parse message.
            Assert.Contains("Input string was not in a correct format.", Post(client, "action", "deleterule", "ruleid", "x"));
            Assert.Contains("\"Error\":false", Post(client, "action", "deleterule", "ruleid", two));
            Assert.Equal("", Sql("SELECT ruleid FROM htblspecialrules WHERE ruleid = " + two));
        }
        [Fact]
        public void EmailTemplatesAreAddedEditedAndDeleted() {
            var client = SignedIn();
            // The answer lists the new template's name next to the label of its auto-reply option
            // 1.
            Assert.Contains("\"Welcome\",\"Ticket creation (Sent to user)\"", Post(client, "__VIEWSTATE", "", "action", "addtemplate", "name", "Welcome", "templatetext", "<p>Hello [Name]</p>",
                "shownstates", "1,2", "showntypes", "1", "shownpriorities", "1", "autoreplyoptions", "1", "enabled", "on", "addnotehistory", "on"));
            Assert.Contains("\"Closed\"", Post(client, "__VIEWSTATE", "", "action", "addtemplate", "name", "Closed", "templatetext", "<p>Bye</p>",
                "shownstates", "1", "showntypes", "1,2", "shownpriorities", "1,2", "autoreplyoptions", "0"));
            // Ticket type 999 is expected not to exist, so the save is refused with the message as
            // the server spells it.
            Assert.Contains("One or more tickete types have been removed.", Post(client, "__VIEWSTATE", "", "action", "addtemplate", "name", "Bad", "templatetext", "x",
                "shownstates", "1", "showntypes", "999", "shownpriorities", "1", "autoreplyoptions", "0"));
            string welcome = Sql("SELECT templateid FROM htblemailtemplates WHERE name = 'Welcome'"), closed = Sql("SELECT templateid FROM htblemailtemplates WHERE name = 'Closed'");
            // Inline rename of a template, same value/originalvalue pattern as accounts.
            Assert.Contains("[\"Closed2\"]", Post(client, "action", "tbltemplates", "templateid", closed, "value", "Closed2", "originalvalue", "Closed"));
            Assert.Contains("\"Error\":false", Post(client, "action", "CHKtbltemplates", "templateid", closed, "enabled", "1"));
            Assert.Contains("\"Error\":false", Post(client, "action", "CHKtbltemplates", "templateid", closed, "addnotehistory", "1"));
            Assert.Equal("Closed2|1|1", Sql("SELECT name, enabled, addnotehistory FROM htblemailtemplates WHERE templateid = " + closed));
            Assert.Contains("\"Error\":false", Post(client, "__VIEWSTATE", "", "action", "changetemplatetext", "id", welcome, "subject", "Your ticket", "text", "<p>Ticket [ID]</p>"));
            // The full update posts a checksum over the name alone, and replaces name, text and
            // the state, type and priority lists.
            Assert.Contains("\"Welcome2\"", Post(client, "__VIEWSTATE", "", "action", "changetemplatetextin", "id", welcome, "name", "Welcome2", "templatetext", "<p>Hi again</p>",
                "shownstates", "2", "showntypes", "2", "shownpriorities", "3", "autoreplyoptions", "1", "enabled", "on", "chksm", Checksum("Welcome2")));
            Assert.Equal("Welcome2|<p>Hi again</p>|Your ticket", Sql("SELECT name, text, subject FROM htblemailtemplates WHERE templateid = " + welcome));
            // After the update the template is linked to ticket type 2 only.
            Assert.Equal("2", Sql("SELECT tickettypeid FROM htblemailtemplatestickettypes WHERE templateid = " + welcome));
            // Asks which priorities are free for state 2 and type 2: "Low" is in the answer,
            // "High" is not.
            string priorities = Post(client, "action", "prioritynotused", "stateid", "2", "typeid", "2", "art", "1");
            Assert.Contains("\"Low\"", priorities);
            Assert.DoesNotContain("\"High\"", priorities);
            // No states chosen: the priorities are still saved.
            Assert.Contains("\"Welcome3\"", Post(client, "__VIEWSTATE", "", "action", "changetemplatetextin", "id", welcome, "name", "Welcome3", "templatetext", "<p>Hi</p>",
                "shownstates", "", "showntypes", "2", "shownpriorities", "3", "autoreplyoptions", "1", "enabled", "on", "chksm", Checksum("Welcome3")));
            // The update with no states still stores the single priority 3.
            Assert.Equal("3", Sql("SELECT priority FROM htblemailtemplatespriorities WHERE templateid = " + welcome));
            // Deleting a template takes its current name as well as its id.
            Assert.Contains("\"Error\":false", Post(client, "action", "deltemplate", "templateid", closed, "name", "Closed2"));
            Assert.Equal("", Sql("SELECT templateid FROM htblemailtemplates WHERE templateid = " + closed));
        }
        [Fact]
        public void AutomaticCloseRulesAreAddedChangedAndDeleted() {
            var client = SignedIn();
            Assert.Contains("\"Error\":false", Post(client, "__VIEWSTATE", "", "action", "addautomaticclose", "time1a", "3", "time2a", "2", "time3a", "1", "time1b", "1", "time2b", "1", "time3b", "0",
                "mail1", "on", "message1", "Please reply", "message2", "Closed now", "showntypes", "1,2", "shownstates", "2"));
            string id = Sql("SELECT MAX(autocloseid) FROM htblautomaticclose");
            Assert.Equal("3|2|1|1|1|0|1|0|Please reply", Sql("SELECT time1, time2, time3, day1, day2, day3, mail1, mail2, message1 FROM htblautomaticclose WHERE autocloseid = " + id));
            // Change posts use the stored column names directly, with flags as 0 or 1.
            Assert.Contains("\"Error\":false", Post(client, "action", "autoclosechange", "id", id, "time1", "5", "time2", "4", "time3", "3", "day1", "0", "day2", "1", "day3", "1", "mail1", "1", "mail2", "1"));
            Assert.Contains("Input string was not in a correct format.", Post(client, "action", "autoclosechange", "id", id, "time1", "x"));
            Assert.Equal("5|4|3|0|1|1|1|1", Sql("SELECT time1, time2, time3, day1, day2, day3, mail1, mail2 FROM htblautomaticclose WHERE autocloseid = " + id));
            // Replaces the rule's types and states; the answer contains the name of state 3, "In
            // Progress".
            Assert.Contains("In Progress", Post(client, "__VIEWSTATE", "", "action", "alterautoclosetypes", "id", id, "showntypes", "3", "shownstates", "2,3"));
            Assert.Equal("3", Sql("SELECT tickettypeid FROM htblautomaticclosetickettypes WHERE autocloseid = " + id));
            // Lists the ticket types of state 2: "General" is in it, "Software" is not.
            string types = Post(client, "action", "actypesnotinstate", "stateid", "2");
            Assert.Contains("\"General\"", types);
            Assert.DoesNotContain("\"Software\"", types);
            // The states with no close rule include "Open".
            Assert.Contains("\"Open\"", Post(client, "action", "acunfilledstates"));
            Assert.Contains("\"Error\":false", Post(client, "action", "deleteautomaticclose", "autocloseid", id));
            // One query counts both the rule and its ticket-type links, to show deletion removed
            // both.
            Assert.Equal("0|0", Sql("SELECT (SELECT COUNT(*) FROM htblautomaticclose WHERE autocloseid = " + id + "), (SELECT COUNT(*) FROM htblautomaticclosetickettypes WHERE autocloseid = " + id + ")"));
            // Ticket type names are HTML-encoded in the new rule's row.
            string kiosk = Sql("INSERT INTO htbltickettypes (typename, icon) VALUES ('<b>Kiosk</b>', 'general.png'); SELECT last_insert_rowid();");
            // The new type's id comes from SQLite's last_insert_rowid in the same Sql call, and is
            // posted as the rule's only type.
            Assert.Contains(">&lt;b&gt;Kiosk&lt;/b&gt;<", Post(client, "__VIEWSTATE", "", "action", "addautomaticclose", "time1a", "3", "time2a", "2", "time3a", "1", "time1b", "1", "time2b", "1", "time3b", "0",
                "message1", "Please reply", "message2", "Closed now", "showntypes", kiosk, "shownstates", "4"));
        }
    }
}
