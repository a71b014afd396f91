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
    /// The asset list ~/Assets.aspx (GARTATRO.WS.Assets.Load) with the licence's asset count.
    /// Each test has a client (and session) of its own.
    /// </summary>
    [Collection("site")]
    public class AssetListTests : IClassFixture<SiteFixture> {
        readonly SiteFixture site;
        public AssetListTests(SiteFixture site) { this.site = site; }

        HttpClient NewClient() {
            return new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
        }

        /// <summary>A session signed in as the built-in admin (tsysconfig.adminlogin = 1).</summary>
        HttpClient SignedIn() {
            var client = NewClient();
            Assert.Equal("/Default.aspx", Target(client.GetAsync("/login.aspx?admin=1").Result));
            return client;
        }

        static string Target(HttpResponseMessage response) {
            if (response.Headers.Location == null) return "";
            return response.Headers.Location.IsAbsoluteUri ? response.Headers.Location.AbsolutePath : response.Headers.Location.OriginalString;
        }

        static string Text(HttpResponseMessage response) { return response.Content.ReadAsStringAsync().Result; }

        [Fact]
        public void AssetListShowsTypesStatesAndTheLicencesAssetCount() {
            Assert.Equal("/login.aspx", Target(NewClient().GetAsync("/Assets.aspx").Result));

            var response = SignedIn().GetAsync("/Assets.aspx").Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            string html = Text(response);
            // The count the licence limits: every asset but locations (type 208), as MainMaster counts them.
            Assert.Contains("<div id=\"assetcount\">Assets: " + Sql("SELECT COUNT(AssetID) FROM tblAssets WHERE Assettype <> 208") + "<", html);
            // The seeded active assets of three types, with their totals.
            Assert.Contains("<td data-type=\"1\">Linux</td><td>1</td>", html);
            Assert.Contains("<td data-type=\"6\">Printer</td><td>1</td>", html);
            Assert.Contains("<td data-type=\"-1\">Windows</td>", html);
            Assert.Contains("<option value=\"1\">Active</option><option value=\"2\">Non-active</option>", html);
            Assert.Contains("<option value=\"208\">Location</option>", html);
            Assert.Contains("AssetActions.aspx?action=getassets", html);

            // The rows of the list (AssetActions getassets): the active assets matching "ASSETS", by name.
            var client = SignedIn();
            string rows = Text(client.GetAsync("/AssetActions.aspx?action=getassets&top=50&page=1&s0=ASSETS&s3=1&orderby=2").Result);
            Assert.StartsWith("{\"Error\":false,\"Emsg\":\"4\"", rows);
            Assert.Contains("\"ASSETS-PC01\",\"RALVORIX\",\"Windows\",\"Active\",\"OU=Workstations,DC=ralvorix,DC=local\",\"192.168.10.11\",\"OptiPlex 7090\",\"Dell Inc.\",\"Win 10\"]", rows);
            Assert.Contains("\"ASSETS-PRN01\",\"\",\"Printer\",\"Active\",\"\",\"192.168.10.30\",\"LaserJet M404\",\"HP\",\"\"]", rows);
            Assert.Contains("\"assets-srv01\",\"RALVORIX\",\"Linux\",\"Active\"", rows);
            // A page size that is no number gives the code's message.
            Assert.Contains("\"Error\":true,\"Emsg\":\"Input string was not in a correct format.\"", Text(client.GetAsync("/AssetActions.aspx?action=getassets&top=x&page=1&s3=1").Result));
        }
            [Fact]
        public void QuickSearchListsAssetsAndUsersAndOneHitGoesToGoto() {
            var client = SignedIn();
            // "r" matches two seeded assets (ASSETS-PRN01, assets-srv01) and directory users (Erik North, Gina Green).
            var response = client.GetAsync("/quicksearch.aspx?q=r").Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            string html = Text(response);
            Assert.Contains("class=\"clicklink\"> ASSETS-PRN01</a>", html);
            Assert.Contains("class=\"clicklink\"> assets-s<b><u>r</u></b>v01</a>", html);
            Assert.Contains("&amp;t=4&amp;l=Erik+North", html);
            Assert.Contains("&amp;t=4&amp;l=Gina+Green", html);
            // An empty term runs no search: zero items.
            Assert.Matches("&quot; -\\s*0\\s*items found", Text(client.GetAsync("/quicksearch.aspx?q=").Result));
            // One hit goes straight to goto.aspx, which redirects to the item.
            string one = Target(client.GetAsync("/quicksearch.aspx?q=ASSETS-PRN").Result);
            Assert.StartsWith("/goto.aspx", one);
            string id = Sql("SELECT AssetID FROM tblAssets WHERE AssetUnique = 'ASSETS-PRN01'");
            Assert.EndsWith("asset.aspx?AssetID=" + id, client.GetAsync("/goto.aspx?s=" + id + "&t=1").Result.Headers.Location.ToString());
            Assert.EndsWith("user.aspx?username=dana&userdomain=RALVORIX", client.GetAsync("/goto.aspx?s=RALVORIX%5cdana&t=4").Result.Headers.Location.ToString());
        }
            static HttpResponseMessage Post(HttpClient client, string url, params string[] fields) {
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("__VIEWSTATE", "") };
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync(url, new FormUrlEncodedContent(form)).Result;
        }

        [Fact]
        public void AssetActionsEditCommentDeleteMassEditInfoAndAssetLimit() {
            var client = SignedIn();
            string comment = Sql("SELECT CommentID FROM tblAssetComments WHERE Comment = 'Replaced the toner.'");
            // editcomment: the form with the stored comment, then the changed comment as JSON.
            string form = Text(client.GetAsync("/AssetActions.aspx?action=editcomment&commentId=" + comment).Result);
            Assert.Contains("<textarea name=\"txtcomment\" cols=\"60\" rows=\"6\" id=\"txtcomment\">Replaced the toner.</textarea>", form);
            string edited = Text(Post(client, "/AssetActions.aspx?action=editcomment&commentId=" + comment, "txtcomment", "Replaced the drum & toner.", "commentId", comment));
            Assert.StartsWith("[\"Replaced the drum &amp; toner.\",", edited);
            Assert.EndsWith(",\"Administrator\"]", edited);
            Assert.Equal("Replaced the drum & toner.", Sql("SELECT Comment FROM tblAssetComments WHERE CommentID = " + comment));

            // addcomment: stored for the asset and answered as JSON (time, comment, who, new id); an asset id that is no number: 500 with the code's message.
            string printer = Sql("SELECT AssetID FROM tblAssets WHERE AssetUnique = 'ASSETS-PRN01'");
            string added = Text(Post(client, "/AssetActions.aspx?action=addcomment", "txtcomment", "Paper tray 2 jams.", "assetId", printer));
            Assert.Contains("\"Paper tray 2 jams.\",", added);
            Assert.Equal(printer, Sql("SELECT AssetID FROM tblAssetComments WHERE Comment = 'Paper tray 2 jams.'"));
            var bad = Post(client, "/AssetActions.aspx?action=addcomment", "txtcomment", "x", "assetId", "abc");
            Assert.Equal(HttpStatusCode.InternalServerError, bad.StatusCode);
            Assert.Contains("Input string was not in a correct format.", Text(bad));

            // delete: the asset is gone; an id that is no number gives the code's message.
            string old = Sql("SELECT AssetID FROM tblAssets WHERE AssetUnique = 'ASSETS-OLD01'");
            Assert.Contains("\"Error\":false", Text(client.GetAsync("/AssetActions.aspx?action=delete&assetid=" + old).Result));
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM tblAssets WHERE AssetID = " + old));
            Assert.Contains("\"Error\":true,\"Emsg\":\"Input string was not in a correct format.\"", Text(client.GetAsync("/AssetActions.aspx?action=delete&assetid=abc").Result));

            // aboveassetlimit: the seeded assets are within the 100 assets the refusing licence allows.
            Assert.Contains("\"Error\":false", Text(client.GetAsync("/AssetActions.aspx?action=aboveassetlimit").Result));

            // masseditinfo: once seen, the asset list no longer shows the notice.
            Assert.Contains("id=\"masseditinfo\"", Text(client.GetAsync("/Assets.aspx").Result));
            Post(client, "/AssetActions.aspx?action=masseditinfo", "seenit", "on");
            Assert.Equal("0", Sql("SELECT MassEditInfo FROM tsysconfig"));
            Assert.DoesNotContain("id=\"masseditinfo\"", Text(client.GetAsync("/Assets.aspx").Result));
        }
    }
}
