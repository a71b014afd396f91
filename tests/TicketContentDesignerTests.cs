using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;
using static Tests.SiteFixture;

namespace Tests {

    /// <summary>
    /// The ticket content designer ~/configuration/TicketContent/Default.aspx (018, served from its plain markup
    /// Default.plain.aspx): it shows the stored HTML e-mails (htblhtmlemails through GARTATRO.Models.*.HTMLEmail). No action
    /// of the program saves them (the page's save handlers are lost), so the test changes a mail in the database.
    /// </summary>
    [Collection("site")]
    public class TicketContentDesignerTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public TicketContentDesignerTests(SiteFixture site) { this.site = site; }

        string Page() {
            var admin = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            Assert.Equal(HttpStatusCode.Found, admin.GetAsync("/login.aspx?admin=1").Result.StatusCode);
            var response = admin.GetAsync("/configuration/TicketContent/Default.aspx").Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void ShowsTheStoredMails() {
            string page = Page();
            Assert.Contains("&lt;p&gt;Your ticket has been received. We will answer it soon.&lt;/p&gt;</textarea>", page);
            Assert.Contains("X-Helpdesk: ticket-open</textarea>", page);
            Assert.Contains("value=\"Building,Floor\"", page);
            Assert.Contains("Thank you for filling in the survey.</textarea>", page);
            // Report types 10100101: Open, Set status, Solve and Solution are ticked.
            Assert.Matches("checked=\"checked\" value=\"Open\"", page);
            Assert.DoesNotMatch("checked=\"checked\" value=\"Set type\"", page);
            Assert.Matches("checked=\"checked\" value=\"Solution\"", page);

            Sql("UPDATE htblhtmlemails SET content = '<p>We have your ticket.</p>', allowedreporttypes = '01000000' WHERE name = 'Open'");
            page = Page();
            Assert.Contains("&lt;p&gt;We have your ticket.&lt;/p&gt;</textarea>", page);
            Assert.Matches("checked=\"checked\" value=\"Set type\"", page);
            Assert.DoesNotMatch("checked=\"checked\" value=\"Open\"", page);
        }

        [Fact]
        public void AMailWithNoRowShowsEmpty() {
            Sql("DELETE FROM htblhtmlemails WHERE name = 'HDClientSurveyReminder'");
            string page = Page();
            Assert.Contains("HDClientSurveyCompleted2\">\n</textarea>", page.Replace("\r", ""));
            Assert.Contains("Thank you for filling in the survey.</textarea>", page);
        }
    }
}
