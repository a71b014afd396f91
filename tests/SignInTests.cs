/*
 * Tests the site's sign-in over HTTP with clients that never follow redirects, so each test reads
 * the Location header to see where a request was sent. NewClient gives every test a fresh cookie
 * jar and therefore a fresh session, and SignIn posts login.aspx's form after first fetching the
 * page to copy its __EVENTVALIDATION. A 302 answer means a sign-in was accepted, and a 200 answer
 * with the form again means it was refused. The test that turns adminlogin off through
 * SiteFixture.Sql turns it back on in a finally block, so later tests in the same database can
 * still sign in with admin=1.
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
    /// Sign-in: ~/login.aspx (GARTATRO.WS.Login with the sign-in stand-in's accounts
    /// file), the custauth cookie and the session's WebUser on the next requests, the built-in admin
    /// login (tsysconfig.adminlogin), ~/CredentialCheck.aspx and ~/noaccess.aspx. Each test has a
    /// client (and session) of its own.
    /// </summary>
    [Collection("site")]
    public class SignInTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public SignInTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// The optional shared CookieContainer lets a test read the cookies the site set.
        /// Auto-redirect is off, so each 302 reaches the test unchanged.
        /// </summary>
        HttpClient NewClient(CookieContainer cookies = null) {
            return new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = cookies ?? new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
        }

        static string Text(HttpResponseMessage response) { return response.Content.ReadAsStringAsync().Result; }

        /// <summary>
        /// Returns a redirect's path and query, whether the server sent an absolute or a relative
        /// address, or an empty string when there is no Location header.
        /// </summary>
        static string Target(HttpResponseMessage response) {
            if (response.Headers.Location == null) return "";
            return response.Headers.Location.IsAbsoluteUri ? response.Headers.Location.PathAndQuery : response.Headers.Location.OriginalString;
        }

        /// <summary>Posts login.aspx's form as a browser does (with the page's __EVENTVALIDATION).</summary>
        static HttpResponseMessage SignIn(HttpClient client, string name, string password, string button = "LoginButton") {
            // This GET also provides the page whose validation token the post has to carry.
            string page = Text(client.GetAsync("/login.aspx").Result);
            // __VIEWSTATE is posted empty. The button's name must be in the form for WebForms to
            // treat the post as that button's click, and any non-empty value serves.
            var form = new Dictionary<string, string> { { "__VIEWSTATE", "" }, { "NameTextBox", name }, { "PasswordTextBox", password }, { button, "x" } };
            var ev = Regex.Match(page, "id=\"__EVENTVALIDATION\" value=\"([^\"]*)\"");
            // The token is HTML-encoded inside the attribute, so it is decoded before posting.
            // When the page has no token, the field is left out.
            if (ev.Success) form["__EVENTVALIDATION"] = WebUtility.HtmlDecode(ev.Groups[1].Value);
            return client.PostAsync("/login.aspx", new FormUrlEncodedContent(form)).Result;
        }

        [Fact]
        public void RightPasswordSignsInAndTheSessionKeepsTheUser() {
            var cookies = new CookieContainer();
            var client = NewClient(cookies);
            // Not signed in: Session_Start sends the request to login.aspx.
            Assert.Equal("/login.aspx", Target(client.GetAsync("/noaccess.aspx").Result));

            // Signed in, the user is sent back to the page asked for before (the login return).
            var signin = SignIn(client, "RALVORIX\\agent1", "agent1pass");
            // A refused sign-in answers 200 instead, as WrongPasswordIsRefused checks, so 302 here
            // shows the password was accepted.
            Assert.Equal(HttpStatusCode.Found, signin.StatusCode);
            Assert.Equal("/noaccess.aspx", Target(signin));
            // The cookie is looked up by the site's address. Its value carries the user name and
            // the domain as separate query-style pairs, without the password.
            var custauth = cookies.GetCookies(new Uri(site.Address))["custauth"];
            Assert.NotNull(custauth);
            Assert.Equal("username=agent1&userdomain=RALVORIX", custauth.Value);

            // The next request of the session is the signed-in web user's.
            string page = Text(client.GetAsync("/noaccess.aspx").Result);
            Assert.Contains("RALVORIX\\agent1", page);
        }

        [Fact]
        public void WrongPasswordIsRefused() {
            var client = NewClient();
            var response = SignIn(client, "RALVORIX\\agent1", "wrong");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            string page = Text(response);
            Assert.Contains("Invalid login credentials!", page);
            Assert.Contains("Unknown user name or bad password.", page);
            // The refused attempt left the session anonymous, so a protected page still redirects
            // to login.
            Assert.Equal("/login.aspx", Target(client.GetAsync("/noaccess.aspx").Result));
        }

        [Fact]
        public void BuiltInAdminFollowsAdminlogin() {
            // While adminlogin is on, admin is accepted with any password, and ?admin=1 signs in
            // without posting a form.
            Assert.Equal("/Default.aspx", Target(SignIn(NewClient(), "admin", "any password")));
            Assert.Equal("/Default.aspx", Target(NewClient().GetAsync("/login.aspx?admin=1").Result));
            // With adminlogin off, the Built-in Admin option disappears and admin is refused like
            // an unknown account. The finally block restores the flag even if an assertion fails.
            Sql("UPDATE tsysconfig SET adminlogin = 0");
            try {
                var client = NewClient();
                var page = client.GetAsync("/login.aspx?admin=1").Result;
                Assert.Equal(HttpStatusCode.OK, page.StatusCode);
                Assert.DoesNotContain("Built-in Admin", Text(page));
                Assert.Contains("Invalid login credentials!", Text(SignIn(client, "admin", "admin")));
            } finally {
                Sql("UPDATE tsysconfig SET adminlogin = 1");
            }
        }

        [Fact]
        public void CredentialCheckAnswersJson() {
            var client = NewClient();
            // The credential checks below run in a session signed in as the built-in admin.
            Assert.Equal("/Default.aspx", Target(client.GetAsync("/login.aspx?admin=1").Result));
            string right = Text(client.GetAsync("/CredentialCheck.aspx?type=firstrun&Username=RALVORIX%5Cagent1&Password=agent1pass").Result);
            // With type=firstrun the answer is a JSON envelope: Emsg 0 and the checked account in
            // AddedRows. Its backslash is escaped once by JSON and once more by the C# literal.
            Assert.Equal("{\"Error\":false,\"Emsg\":\"0\",\"ErrorType\":\"\",\"AddedRows\":[[\"\"],[\"RALVORIX\\\\agent1\"]],\"ReturnValue\":null,\"ReturnValues\":{}}", right);
            string wrong = Text(client.GetAsync("/CredentialCheck.aspx?type=firstrun&Username=RALVORIX%5Cagent1&Password=bad").Result);
            // A refused check answers Emsg 3 together with the sign-in error text.
            Assert.Contains("\"Emsg\":\"3\"", wrong);
            Assert.Contains("Unknown user name or bad password.", wrong);
            // Without a type the account is validated as a Windows credential: 2 signed in, 3 refused.
            Assert.Equal("2", Text(client.GetAsync("/CredentialCheck.aspx?Username=RALVORIX%5Cagent1&Password=agent1pass").Result).Trim());
            Assert.Equal("3", Text(client.GetAsync("/CredentialCheck.aspx?Username=RALVORIX%5Cagent1&Password=bad").Result).Trim());
        }

        [Fact]
        public void UserWithoutWebsiteAccessGetsNoaccess() {
            // guest3 has no web role: the default role, which grants no permission.
            var client = NewClient();
            // The sign-in itself is accepted with 302. The missing rights show only on the next
            // protected page.
            Assert.Equal(HttpStatusCode.Found, SignIn(client, "RALVORIX\\guest3", "guest3pass").StatusCode);
            string target = Target(client.GetAsync("/helpdesk/HelpdeskActions2.aspx").Result);
            // This Target keeps the query, so both flags in the noaccess address are compared.
            Assert.Equal("/noaccess.aspx?failed=1&nowebsiteaccess=true", target);
            string page = Text(client.GetAsync(target).Result);
            Assert.Contains("You have no access to this webpage.", page);
            Assert.Contains("You have no rights granted to access this website", page);
            Assert.Contains("RALVORIX\\guest3", page);
        }
    }
}
