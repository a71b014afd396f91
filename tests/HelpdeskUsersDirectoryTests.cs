/*
 * Tests the users page and the import of directory users through the HelpdeskUsers action page, as
 * the built-in admin. Admin signs in with its own cookie session, Get and Post return reply
 * bodies, and Post always sends an empty __VIEWSTATE that its arguments can override. The
 * directory test depends on its step order: users listed, added as clients, then no longer listed
 * and shown as clients, then refused when added again.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests {

    /// <summary>
    /// The agents and clients of the users page, and the directory users (showadusers, addadclients).
    /// The directory users are the rows of tblADusers (the seed's users2 block: Gina Green and Hugo Hill of domain EXAMPLE),
    /// which CF.HelpdeskUsersActions reads; in the product the scanning service's directory scan fills that table.
    /// </summary>
    [Collection("site")]
    public class HelpdeskUsersDirectoryTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public HelpdeskUsersDirectoryTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// The one action page that every request of the directory test goes to, with the action in
        /// its query string.
        /// </summary>
        const string Ua = "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";

        HttpClient Admin() {
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            // The plain sign-in page is fetched first and its reply ignored; only the admin=1
            // request is checked.
            client.GetAsync("/login.aspx").Wait();
            // The admin sign-in must answer with a 302 redirect, which stays visible because
            // redirects are not followed.
            Assert.Equal(HttpStatusCode.Found, client.GetAsync("/login.aspx?admin=1").Result.StatusCode);
            return client;
        }

        static string Get(HttpClient client, string url) { return client.GetAsync(url).Result.Content.ReadAsStringAsync().Result; }

        static string Post(HttpClient client, string url, params string[] pairs) {
            var form = new Dictionary<string, string> { { "__VIEWSTATE", "" } };
            // A Dictionary is used, so a name that appears twice keeps its last value, and
            // __VIEWSTATE can be replaced by a caller.
            for (int i = 0; i < pairs.Length; i += 2) form[pairs[i]] = pairs[i + 1];
            return client.PostAsync(url, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void UsersPageListsAgentsAndClients() {
            string page = Get(Admin(), "/configuration/HelpdeskUsers/Default.aspx?page=0");
            // An agent row carries its agent id in data-agentid and shows name, e-mail, account
            // and role in that order.
            Assert.Contains("<tr data-id=\"2\" data-agentid=\"2\"><td>Agent One</td><td>agent1@example.local</td><td>RALVORIX\\agent1</td><td>Agent</td>", page);
            // A client row leaves data-agentid empty.
            Assert.Contains("<tr data-id=\"7101\" data-agentid=\"\"><td>Client Seven</td><td>client7@example.local</td>", page);
            Assert.Contains("<td>Client</td><td><ul style=\"list-style: none; padding: 0px; margin: 0px;\"><span>None</span>", page);
            // The pager's first link points at page 0, since pages are numbered from zero in the
            // query.
            Assert.Contains("<a href=\"?page=0\">1</a>", page);
            // The second page (from 100 on) holds nobody.
            Assert.DoesNotContain("<tr data-id=\"2\" data-agentid", Get(Admin(), "/configuration/HelpdeskUsers/Default.aspx?page=1"));
        }

        [Fact]
        public void DirectoryUsersAreListedAndAddedAsClients() {
            var admin = Admin();
            // dom selects the domain, display sets the rows per page, and page selects the page.
            // The JSON gives the count of matching users as Amount and their rows as Values.
            string list = Get(admin, Ua + "?action=showadusers&dom=EXAMPLE&display=10&page=1");
            Assert.Contains("\"Amount\":2,\"Values\":[[\"gina\",\"gina\",\"EXAMPLE\",\"gina@example.local\",\"Gina Green\"],[\"hugo\",\"hugo\",\"EXAMPLE\",\"hugo@example.local\",\"Hugo Hill\"]]", list);
            // The username filter narrows the same list to the one matching user.
            Assert.Contains("\"Amount\":1,\"Values\":[[\"hugo\"", Get(admin, Ua + "?action=showadusers&dom=EXAMPLE&display=10&page=1&username=hugo"));

            // userSelect lists users separated by commas, each written as name|||domain.
            string added = Post(admin, Ua + "?action=addadclients", "userSelect", "gina|||EXAMPLE,hugo|||EXAMPLE");
            Assert.StartsWith("{\"Error\":false", added);
            // After being added, the users are no longer offered, so the same query counts 0.
            Assert.Contains("\"Amount\":0", Get(admin, Ua + "?action=showadusers&dom=EXAMPLE&display=10&page=1"));
            string page = Get(admin, "/configuration/HelpdeskUsers/Default.aspx");
            // Each imported user appears as a Client, with the account written as domain\name.
            Assert.Contains("<td>Gina Green</td><td>gina@example.local</td><td>EXAMPLE\\gina</td><td>Client</td>", page);
            Assert.Contains("<td>Hugo Hill</td><td>hugo@example.local</td><td>EXAMPLE\\hugo</td><td>Client</td>", page);

            // A user added twice: the code's own message.
            Assert.Contains("\"Error\":true,\"Emsg\":\"This user is already created.\"", Post(admin, Ua + "?action=addadclients", "userSelect", "gina|||EXAMPLE", "originalvalue", "gina"));
        }
    }
}
