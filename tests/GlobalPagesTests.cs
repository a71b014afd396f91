/*
 * Checks, through the shared fixture's client, that the site's 404 page answers with the NotFound
 * status and its error text rather than with a normal page.
 */
using System.Net;
using Xunit;

namespace Tests {

    [Collection("site")]
    public class GlobalPagesTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public GlobalPagesTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void NotFoundPageAnswersWithA404Status() {
            var response = site.Client.GetAsync("/404.aspx").Result;
            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
            Assert.Contains("404 Error: This page cannot be found.", response.Content.ReadAsStringAsync().Result);
        }
    }
}
