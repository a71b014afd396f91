/*
 * Signs in as the admin agent, opens each popup form with a GET and checks the HTML it fills from
 * the seeded rows. It then posts the form and checks the JSON answer and the rows the post wrote.
 * The duplicate test reads the new ticket's id out of the answer and follows it through the
 * ticket, team, note, attachment and user-relation tables. Bad input is checked by the exception
 * text that the answer carries.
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
    /// The popup forms of ~/helpdesk/HelpdeskActions.aspx served by helpdesk_helpdeskactions_aspx.HistoryCopyDialogs.cs (a dialog's first
    /// request gets its form, its post carries the form's __VIEWSTATE field), on the seed's ticket 8601 (db/seed.sql, block ha6):
    /// the editing history of a note and of the description, the copy of a ticket, and the assets of a new ticket.
    /// </summary>
    [Collection("site")]
    public class HelpdeskActionsFormsTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public HelpdeskActionsFormsTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Each test gets a new client with its own cookies. The assert on 302 shows that the admin
        /// sign-in took before any form is asked for.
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
        /// Fields come as name, value, name, value. A list of pairs is used so that one name can be
        /// sent more than once, as dupattach and dupccusers are below.
        /// </summary>
        static string Post(HttpClient client, string query, params string[] fields) {
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("__VIEWSTATE", "") };
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync("/helpdesk/HelpdeskActions.aspx?" + query, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Every successful answer starts with this, so StartsWith checks that Error is false.
        /// </summary>
        const string Ok = "{\"Error\":false,";

        [Fact]
        public void HistoryFormsShowTheFormerTextsNewestFirst() {
            var client = SignedIn();
            string notes = Get(client, "action=editnotehistory&id=8602");
            Assert.Contains("id=\"editnotehistoryfrm\"", notes);
            // The first check makes sure the newer text is there at all, and the second that it
            // comes before the older one.
            Assert.True(notes.IndexOf("Driver updated.") > 0 && notes.IndexOf("Driver updated.") < notes.IndexOf("Driver looked at."));
            Assert.Contains("No history", Get(client, "action=editnotehistory&id=8601"));

            string description = Get(client, "action=editdescriptionhistory&id=8601");
            Assert.Contains("id=\"editsubjecthistoryfrm\"", description);
            Assert.Contains("<td class=\"historysubject\">Scanner very slow</td>", description);
            Assert.True(description.IndexOf("The scanner on floor three is very slow.") < description.IndexOf("The scanner is slow."));
        }

        [Fact]
        public void DuplicateTicketFormCopiesTheTicket() {
            var client = SignedIn();
            string form = Get(client, "action=duplicateticket&id=8601");
            Assert.Contains("id=\"duplicateticketfrm\"", form);
            Assert.Contains("name=\"subject\" class=\"required\" style=\"width: 95%;\" value=\"Scanner on floor three is slow\"", form);
            Assert.Contains("name=\"clientforcopydata\" value=\"1\"", form);
            Assert.Contains("<option value=\"1\" selected=\"selected\">Administrator</option>", form);
            Assert.Contains(">The scanner on floor three takes a minute a page.</textarea>", form);
            Assert.Contains("name=\"dupattach\" id=\"dupattach8601\" value=\"8601\"", form);
            Assert.Contains("name=\"dupccusers\" id=\"dupccusers7101\" value=\"7101\"", form);
            foreach (string field in new[] { "agentforcopy", "type", "state", "priority", "team", "duplicatedescription" }) Assert.Contains("name=\"" + field + "\"", form);

            // Each list field is sent twice, once empty and once with an id. The checks below
            // expect only that id's attachment and user on the copy.
            string answer = Post(client, "action=duplicateticket&id=8601", "subject", "Copy of the scanner", "clientforcopydata", "1", "agentforcopy", "2",
                "type", "2", "state", "3", "priority", "3", "team", "2", "duplicatedescription", "The copied scanner text.",
                "dupattach", "", "dupattach", "8601", "dupccusers", "", "dupccusers", "7101");
            Assert.StartsWith(Ok, answer);
            // The new ticket's id is the text between "Emsg":" and the next quote: an answer of
            // {"Error":false,"Emsg":"8650"} gives 8650.
            string copy = answer.Split(new[] { "\"Emsg\":\"" }, StringSplitOptions.None)[1].Split('"')[0];
            // Expects the posted subject, client 1, agent 2, type 2, state 3 and priority 3, in
            // that order.
            Assert.Equal("Copy of the scanner|1|2|2|3|3", Sql("SELECT subject || '|' || fromuserid || '|' || agentid || '|' || tickettypeid || '|' || ticketstateid || '|' || priority FROM htblticket WHERE ticketid = " + copy));
            Assert.Equal("2", Sql("SELECT teamid FROM htblticketteam WHERE ticketid = " + copy));
            Assert.Equal("The copied scanner text.", Sql("SELECT note FROM htblnotes WHERE notetype = 3 AND ticketid = " + copy));
            // The attachment of ticket 8601 is found through a note of the copy.
            Assert.Equal("scanlog.txt", Sql("SELECT filename FROM htblattachements INNER JOIN htblnotes ON htblnotes.noteid = htblattachements.noteid WHERE htblnotes.ticketid = " + copy));
            Assert.Equal("7101", Sql("SELECT userid FROM htblticketuserrelation WHERE ticketid = " + copy));

            // agentforcopy "none" is not a number, and the answer carries the message of the
            // failed integer parse.
            Assert.Contains("Input string was not in a correct format.", Post(client, "action=duplicateticket&id=8601", "subject", "x", "clientforcopydata", "1", "agentforcopy", "none",
                "type", "2", "state", "3", "priority", "3", "team", "2", "duplicatedescription", "x", "dupattach", "", "dupccusers", ""));
        }

        [Fact]
        public void NewTicketAssetFormReturnsTheChosenAssets() {
            var client = SignedIn();
            string form = Get(client, "action=addassetnewticket&tid=0&cid=1&uc=PC-ADMIN01");
            Assert.Contains("id=\"addassetnewticketfrm\"", form);
            Assert.Contains("data-cid=\"1\" data-uc=\"PC-ADMIN01\"", form);
            // No asset is chosen yet, so the form starts with an empty JSON list.
            Assert.Contains("name=\"agentid\" value=\"[]\"", form);
            // agentid is a JSON array of asset ids, and each id comes back as a row of four values
            // in AddedRows.
            Assert.Contains("\"AddedRows\":[[\"9101\",\"PC-ADMIN01\",\"windows.png\",\"RALVORIX\"],[\"9102\",\"PC-AGENT02\",\"windows.png\",\"RALVORIX\"]]",
                Post(client, "action=addassetnewticket&tid=0&cid=1", "agentid", "[\"9101\",\"9102\"]"));
            // An unknown id finds no row, and the answer carries the message of reading the first
            // row of an empty table.
            Assert.Contains("There is no row at position 0.", Post(client, "action=addassetnewticket&tid=0&cid=1", "agentid", "[\"99999\"]"));
        }
    }
}
