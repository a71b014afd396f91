/*
 * Changes the seeded tickets 6001-6004 through the helpdesk action page and reads the results back
 * through Sql. Some steps set up rows first, such as marking a note unsent or deleting a ticket's
 * custom field or team row, so that the action has a known state to work on. Some changes are
 * undone before a test ends: the admin's email is set back, the personal flag returns to 0 and the
 * admin's subscriptions are removed. Many actions take a JSON map of ticket ids or a |-joined id
 * list, and a bad id shows up as exception text in the answer.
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
    /// ~/helpdesk/HelpdeskActions.aspx (GARTATRO.WS.HelpdeskActions.Load) on the seeded tickets 6001-6004 of
    /// Client Six: notes and description, state/type/priority/team, assignment and subscribers, sent as the
    /// scripts send them (a dialog's post carries the form's __VIEWSTATE field, so that it is a postback).
    /// Each test signs in as the admin agent through the code's admin login and checks the answer and the rows.
    /// </summary>
    [Collection("site")]
    public class HelpdeskActionsTicketTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public HelpdeskActionsTicketTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// A new client per test keeps each test's session and cookies apart. The 302 of the admin
        /// login shows that the sign-in worked.
        /// </summary>
        HttpClient SignedIn() {
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            // The ticket state style reads the browser's User-Agent, which every browser sends.
            client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) Firefox/120.0");
            Assert.Equal(HttpStatusCode.Found, client.GetAsync("/login.aspx?admin=1").Result.StatusCode);
            return client;
        }

        static string Get(HttpClient client, string query) {
            return client.GetAsync("/helpdesk/HelpdeskActions.aspx?" + query).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// fields alternate name and value. A list of pairs keeps their order and allows repeated
        /// names.
        /// </summary>
        static string Post(HttpClient client, string query, params string[] fields) {
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("__VIEWSTATE", "") };
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync("/helpdesk/HelpdeskActions.aspx?" + query, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Every successful answer starts with this, so StartsWith proves that Error is false.
        /// </summary>
        const string Ok = "{\"Error\":false,";

        [Fact]
        public void NotesAndDescriptionAreEditedPolledAndResent() {
            var client = SignedIn();
            // Status 2 on the history row makes the poll list note 6002 as unsent.
            Sql("UPDATE htblhistory SET status = 2 WHERE histid = 6002");
            string poll = Get(client, "action=pollticket&tid=6001&lastnoteid=0&lastscheduleid=0&editmode=0");
            Assert.Contains("\"Unsentnotes\":[6002]", poll);
            Assert.Contains("\"Status\":2", poll);

            // Resending sets the status back to 0.
            Assert.StartsWith(Ok, Get(client, "action=tryresending&nid=6002"));
            Assert.Equal("0", Sql("SELECT status FROM htblhistory WHERE histid = 6002"));

            string mark = Guid.NewGuid().ToString("N").Substring(0, 8);
            string note = Post(client, "action=editnote&id=6002", "text", "Which docking station do you use? " + mark);
            Assert.StartsWith(Ok, note);
            // The answer carries the edited note's last-edit line with the admin's name.
            Assert.Contains("Last Edit By: </b>Administrator", note);
            Assert.Equal("Which docking station do you use? " + mark, Sql("SELECT note FROM htblnotes WHERE noteid = 6002"));
            // The edit leaves at least one history row for the note.
            Assert.NotEqual("0", Sql("SELECT COUNT(*) FROM htblnotehistory WHERE noteid = 6002"));
            // A missing note finds no row, and the answer carries the message of reading the first
            // row of an empty table.
            Assert.Contains("There is no row at position 0.", Post(client, "action=editnote&id=999999", "text", "x"));

            // One post changes the ticket's subject and the text of note 6001, the description
            // note.
            Assert.StartsWith(Ok, Post(client, "action=editdescription&id=6001", "text", "The screen flickers when docked. " + mark, "subject", "Screen flickers " + mark));
            Assert.Equal("Screen flickers " + mark, Sql("SELECT subject FROM htblticket WHERE ticketid = 6001"));
            Assert.Equal("The screen flickers when docked. " + mark, Sql("SELECT note FROM htblnotes WHERE noteid = 6001"));

            Assert.Contains(mark, Get(client, "action=getdescription&tid=6001"));
            Assert.Contains("Printer 3 says the toner is low.", Get(client, "action=getdescription&tid=6003"));
            // A ticket that does not exist answers No Access.
            Assert.Contains("\"Emsg\":\"No Access\"", Get(client, "action=getdescription&tid=99999"));

            // The admin's own address is changed to a marked one and stored on user 1.
            Assert.Contains("[[\"ok\"]]", Post(client, "action=submitemail", "email", "admin." + mark + "@example.local", "language", "1"));
            Assert.Equal("admin." + mark + "@example.local", Sql("SELECT email FROM htblusers WHERE userid = 1"));
            // An address that another user already has is refused with -2 and that address.
            Assert.Contains("[[\"-2\",\"client6@example.local\"]]", Post(client, "action=submitemail", "email", "client6@example.local", "language", "1"));
            // Sets the admin's address back to the seed's.
            Assert.Contains("[[\"ok\"]]", Post(client, "action=submitemail", "email", "admin@example.local", "language", "1"));
        }

        [Fact]
        public void StateTypePriorityTeamAndPersonalChange() {
            var client = SignedIn();
            // State 3 is stored as ticketstateid 3. A state that is not a number gives the message
            // of the failed integer parse.
            Assert.StartsWith(Ok, Get(client, "action=ticketstate&tid=6001&state=3"));
            Assert.Equal("3", Sql("SELECT ticketstateid FROM htblticket WHERE ticketid = 6001"));
            Assert.Contains("Input string was not in a correct format.", Get(client, "action=ticketstate&tid=6001&state=x"));

            // Alter maps each ticket id to "1". Both tickets get priority 4, and the answer names
            // it Critical with its colour.
            Assert.Contains("[[\"Critical\",\"#AD103C\"]]", Post(client, "action=changepriorities", "Alter", "{\"6001\":\"1\",\"6002\":\"1\"}", "priority", "4"));
            Assert.Equal("4\n4", Sql("SELECT priority FROM htblticket WHERE ticketid IN (6001, 6002) ORDER BY ticketid"));

            // The same map form works for types: type 2 is answered as Hardware with its icon.
            Assert.Contains("[[\"Hardware\",\"hardware.png\"", Post(client, "action=changetypes", "Alter", "{\"6001\":\"1\",\"6003\":\"1\"}", "typeid", "2"));
            Assert.Equal("2\n2", Sql("SELECT tickettypeid FROM htblticket WHERE ticketid IN (6001, 6003) ORDER BY ticketid"));

            // Ticket ids are joined with | in these GET actions.
            Assert.StartsWith(Ok, Get(client, "action=maychangeteam&ids=6001|6002"));
            // Team 2, Second line, is set on both tickets from the Ok map.
            Assert.Contains("[[\"Second line\",\"#AD103C\",\"2\"]]", Post(client, "action=changeteams", "Ok", "{\"6001\":\"1\",\"6002\":\"1\"}", "teamid", "2", "subscr", "0"));
            Assert.Equal("2\n2", Sql("SELECT teamid FROM htblticketteam WHERE ticketid IN (6001, 6002) ORDER BY ticketid"));

            // With its custom field value gone, ticket 6004 has a required field open, while 6002
            // has none.
            Sql("DELETE FROM htblticketcustomfield WHERE ticketid = 6004");
            Assert.Equal("True", Get(client, "action=openrequiredfields&ticketid=6004").Trim());
            Assert.Equal("False", Get(client, "action=openrequiredfields&ticketid=6002").Trim());
            // customfields lists field 6001 followed by |, and c_6001 holds its value, which
            // closes the open field.
            Assert.StartsWith(Ok, Post(client, "action=savefrmticket&id=6004", "tid", "6004", "state", "3", "priority", "3", "agent", "2", "editfrmsubscribers", "",
                "customfields", "6001|", "c_6001", "SN-12345", "customfieldsIndependant", "", "deletedCustomFields", ""));
            // State, priority, agent and the custom field value read back as 3|3|2|SN-12345.
            Assert.Equal("3|3|2|SN-12345", Sql("SELECT ticketstateid || '|' || priority || '|' || agentid || '|' || (SELECT data FROM htblticketcustomfield WHERE ticketid = 6004) FROM htblticket WHERE ticketid = 6004"));
            Assert.Equal("False", Get(client, "action=openrequiredfields&ticketid=6004").Trim());
            // The edit form of a ticket that has no team (the seed's 901) shows the team list with no team chosen.
            Assert.Contains("<select id=\"team\" name=\"team\" class=\"selectp\">", Get(client, "action=savefrmticket&id=901"));
            // A ticket without a team row: the form's save gives it the posted team.
            Sql("DELETE FROM htblticketteam WHERE ticketid = 6004");
            Assert.StartsWith(Ok, Post(client, "action=savefrmticket&id=6004", "tid", "6004", "state", "3", "priority", "2", "team", "1", "agent", "2", "editfrmsubscribers", "",
                "customfields", "", "customfieldsIndependant", "", "deletedCustomFields", ""));
            // Reads team 1 from the new team row and priority 2 from the ticket.
            Assert.Equal("1|2", Sql("SELECT teamid || '|' || (SELECT priority FROM htblticket WHERE ticketid = 6004) FROM htblticketteam WHERE ticketid = 6004"));

            // type=1 sets ispersonal on both tickets, and type=0 clears it again.
            Assert.StartsWith(Ok, Get(client, "action=setpersonal&type=1&ids=6001|6002"));
            Assert.Equal("1\n1", Sql("SELECT ispersonal FROM htblticket WHERE ticketid IN (6001, 6002) ORDER BY ticketid"));
            Assert.StartsWith(Ok, Get(client, "action=setpersonal&type=0&ids=6001|6002"));
            Assert.Equal("0\n0", Sql("SELECT ispersonal FROM htblticket WHERE ticketid IN (6001, 6002) ORDER BY ticketid"));
        }

        [Fact]
        public void TicketsAreAssignedAndUnassigned() {
            var client = SignedIn();
            // Assign maps ticket ids to "1". Both tickets go to agent 2, whose row the answer
            // returns.
            Assert.Contains("[[\"2\",\"Agent One\",\"agent1\",\"RALVORIX\"]]", Post(client, "action=assigntickets", "Assign", "{\"6001\":\"1\",\"6003\":\"1\"}", "agentid", "2", "subscr", "0", "subscr2", "0"));
            Assert.Equal("2\n2", Sql("SELECT agentid FROM htblticket WHERE ticketid IN (6001, 6003) ORDER BY ticketid"));
            Assert.Contains("[[\"Agent One\",\"RALVORIX\",\"agent1\"]]", Get(client, "action=checkticketagent&id=6001"));

            // Both answers go unchecked. The query after them shows that each ticket now belongs
            // to agent 1, the signed-in admin.
            Get(client, "action=assignone&id=6003");
            Get(client, "action=assignself&id=6002");
            Assert.Equal("1\n1", Sql("SELECT agentid FROM htblticket WHERE ticketid IN (6002, 6003) ORDER BY ticketid"));

            Assert.StartsWith(Ok, Get(client, "action=unassign&id=6003"));
            Assert.StartsWith(Ok, Get(client, "action=unassignall&ticks=6001|6002"));
            // unassign takes one id and unassignall a |-joined list. Afterwards none of the three
            // tickets has an agent.
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM htblticket WHERE ticketid IN (6001, 6002, 6003) AND agentid IS NOT NULL"));
            // An unassigned ticket answers with an empty AddedRows list.
            Assert.Contains("\"AddedRows\":[]", Get(client, "action=checkticketagent&id=6001"));
            Assert.Contains("Input string was not in a correct format.", Get(client, "action=unassign&id=abc"));

            Assert.Contains("[[\"2\",\"Agent One\",\"agent1\",\"RALVORIX\",\"0\",\"2\"]]", Post(client, "action=assignnewticket", "agentid", "2", "subscr", "0"));
            // An answer of 0 means busy and 1 means free: agent 2 is busy from 10:00 to 12:00 on
            // that day, and agent 1 is free.
            Assert.Contains("[[\"0\"]]", Get(client, "action=agentavailability&agentid=2&date1=21%2F12%2F2026%2010%3A00&date2=21%2F12%2F2026%2012%3A00"));
            Assert.Contains("[[\"1\"]]", Get(client, "action=agentavailability&agentid=1&date1=21%2F12%2F2026%2010%3A00&date2=21%2F12%2F2026%2012%3A00"));
            // A booking lying wholly inside the asked range (09:00-17:00 within 08:00-18:00) makes the agent busy too.
            Assert.Contains("[[\"0\"]]", Get(client, "action=agentavailability&agentid=2&date1=21%2F12%2F2026%2008%3A00&date2=21%2F12%2F2026%2018%3A00"));
        }

        [Fact]
        public void SubscribersAreAddedAlteredAndRemoved() {
            var client = SignedIn();
            // Clears the three tickets' subscriptions, so every count below starts from zero.
            Sql("DELETE FROM htblticketsubscribers WHERE ticketid IN (6001, 6002, 6003)");
            // agentid is a comma list, and agents 1 and 2 each get a row of type 2.
            Assert.StartsWith(Ok, Post(client, "action=addsubscription&type=2&id=6001", "agentid", "1,2"));
            Assert.Equal("1|2\n2|2", Sql("SELECT agentid || '|' || type FROM htblticketsubscribers WHERE ticketid = 6001 ORDER BY agentid"));

            string id = Sql("SELECT subscriberid FROM htblticketsubscribers WHERE ticketid = 6001 AND agentid = 2");
            // Type 3 changes the row's type, and type 0 then deletes the row.
            Assert.StartsWith(Ok, Get(client, "action=altersubscription&id=" + id + "&type=3"));
            Assert.Equal("3", Sql("SELECT type FROM htblticketsubscribers WHERE subscriberid = " + id));
            Assert.StartsWith(Ok, Get(client, "action=altersubscription&id=" + id + "&type=0"));
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM htblticketsubscribers WHERE subscriberid = " + id));
            // A non-numeric id gives the message of the failed integer parse.
            Assert.Contains("Input string was not in a correct format.", Get(client, "action=altersubscription&id=abc&type=0"));

            // With id=0 the tickets come from the Ok map, and agent 2 subscribes to 6002 and 6003
            // with type 1.
            Assert.StartsWith(Ok, Post(client, "action=addmultiplesubscription&id=0&type=1", "agentid", "2", "Ok", "{\"6002\":\"1\",\"6003\":\"1\"}"));
            Assert.Equal("6002|1\n6003|1", Sql("SELECT ticketid || '|' || type FROM htblticketsubscribers WHERE agentid = 2 AND ticketid IN (6002, 6003) ORDER BY ticketid"));
            Assert.StartsWith(Ok, Get(client, "action=subscribeself&ticks=6002|6003"));
            // Ticket 6001 comes from the first post and 6002 and 6003 from subscribeself, so the
            // admin now follows all three.
            Assert.Equal("6001\n6002\n6003", Sql("SELECT ticketid FROM htblticketsubscribers WHERE agentid = 1 AND ticketid IN (6001, 6002, 6003) ORDER BY ticketid"));
            // removesubscriptions drops the admin's rows from all three tickets.
            Assert.StartsWith(Ok, Get(client, "action=removesubscriptions&ids=6001|6002|6003"));
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM htblticketsubscribers WHERE agentid = 1 AND ticketid IN (6001, 6002, 6003)"));

            // Each select action returns one row per chosen agent, with the posted subscr value in
            // the fifth place.
            Assert.Contains("[[\"1\",\"Administrator\",\"admin\",\"admin\",\"3\",\"1\"],[\"2\",\"Agent One\",\"agent1\",\"RALVORIX\",\"3\",\"2\"]]", Post(client, "action=selectsubscriber", "agentid", "1,2", "subscr", "3"));
            Assert.Contains("[[\"2\",\"Agent One\",\"agent1\",\"RALVORIX\",\"1\",\"2\"]]", Post(client, "action=selectsubscribers", "agentid", "2", "subscr", "1"));
        }
    }
}
