/*
 * Drives the running site over HTTP and checks both its answers and the database rows behind them.
 * Each test gets its own HttpClient from SignedIn, whose cookie container carries the session from
 * the admin sign-in to every later request. Get reads a page, Post sends a form postback and
 * Upload sends a multipart postback with one file, while Location reads the redirect target where
 * a page answers with one. Sql and Id read the database directly; the assertions read Sql's answer
 * as rows joined by newlines and columns by "|". The tests share one site and database through the
 * "site" collection, so values a test compares with are read live where other tests may change
 * them.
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
    /// The jobs after the asset list (AssetListTests): autosuggest, the asset actions of ~/AssetActions.aspx,
    /// QRCodes.aspx, UserActions and Rescan, ping / thumbnail / GlobalActions / ConfigurePlugin, AssetsImport,
    /// scanstatus and the asset groups. Each test has a session of its own.
    /// </summary>
    [Collection("site")]
    public class AssetActionsTests : IClassFixture<SiteFixture> {
        /// <summary>
        /// The shared fixture; only its Address is used here, as the base of every client.
        /// </summary>
        readonly SiteFixture site;
        /// <summary>
        /// xUnit hands the same fixture instance to every test of the class.
        /// </summary>
        public AssetActionsTests(SiteFixture site) { this.site = site; }

        // A 4 x 4 PNG picture.
        static readonly byte[] Picture = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAQAAAAECAIAAAAmkwkpAAAAEElEQVR4nGP4z8AARwzEcQCukw/x0F8jngAAAABJRU5ErkJggg==");

        /// <summary>
        /// Gives the asset's id as text, so it can go straight into URLs, JSON request bodies,
        /// expected answers and further SQL.
        /// </summary>
        static string Id(string assetUnique) { return Sql("SELECT AssetID FROM tblAssets WHERE AssetUnique = '" + assetUnique + "'"); }

        /// <summary>
        /// Redirects are not followed so the 302 of the sign-in page can be asserted; the cookie
        /// container keeps the session cookie set with that redirect, and without it later pages
        /// would not see a signed-in user.
        /// </summary>
        HttpClient SignedIn() {
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            // The redirect is the only proof of sign-in, and any other status stops the test
            // before it touches a page.
            Assert.Equal(HttpStatusCode.Redirect, client.GetAsync("/login.aspx?admin=1").Result.StatusCode);
            return client;
        }

        /// <summary>
        /// Blocks on the task, as every helper here does, so the tests stay synchronous.
        /// </summary>
        static string Text(HttpResponseMessage response) { return response.Content.ReadAsStringAsync().Result; }

        /// <summary>
        /// The status code is not checked; tests that care about it call GetAsync themselves.
        /// </summary>
        static string Get(HttpClient client, string url) { return Text(client.GetAsync(url).Result); }

        /// <summary>A postback (the pages act on a postback only): the form fields, name then value.</summary>
        static HttpResponseMessage Post(HttpClient client, string url, params string[] fields) {
            // An empty __VIEWSTATE field goes first so the page treats the request as a postback.
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("__VIEWSTATE", "") };
            // The fields must come in name/value pairs: Post(c, u, "a", "1", "b", "2") sends a=1
            // and b=2, and an odd count throws when the last name has no value.
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync(url, new FormUrlEncodedContent(form)).Result;
        }

        /// <summary>A postback with one file (field name, file name, content).</summary>
        static HttpResponseMessage Upload(HttpClient client, string url, string field, string fileName, byte[] content, params string[] fields) {
            // Multipart form, so the page sees the file in its posted files.
            var form = new MultipartFormDataContent();
            form.Add(new StringContent(""), "__VIEWSTATE");
            // Plain fields go in before the file part, with the same pairing as Post.
            for (int i = 0; i < fields.Length; i += 2) form.Add(new StringContent(fields[i + 1]), fields[i]);
            // The file part takes the form field name and the file name; pages check the extension
            // of that file name.
            form.Add(new ByteArrayContent(content), field, fileName);
            return client.PostAsync(url, form).Result;
        }

        /// <summary>
        /// Pages report a refused upload by redirecting with the message in the query string;
        /// unescaping and turning '+' into spaces gives the readable text, e.g.
        /// "error=Only+file+extension" becomes "error=Only file extension". No Location gives "",
        /// so a Contains check fails when there was no redirect.
        /// </summary>
        static string Location(HttpResponseMessage response) { return response.Headers.Location == null ? "" : Uri.UnescapeDataString(response.Headers.Location.OriginalString).Replace("+", " "); }

        [Fact]
        public void AutosuggestAnswersTheMatchingAssetsAndUsersAsXml() {
            var client = SignedIn();
            var response = client.GetAsync("/autosuggest.aspx?q=r").Result;
            Assert.Equal("text/xml", response.Content.Headers.ContentType.MediaType);
            string xml = Text(response);
            // The answer must start with the printer's row, of type 1, with its icon, id, name and
            // address; user rows (type 4) carry a thumbnail URL whose '&' is XML-escaped as &amp;.
            Assert.StartsWith("<res><r><t>1</t><i>/images/printer.png</i><s>" + Id("ASSETS-PRN01") + "</s><l>ASSETS-PRN01</l><e>192.168.10.30</e></r>", xml);
            Assert.Contains("<s>" + Id("assets-srv01") + "</s><l>assets-srv01</l>", xml);
            Assert.Contains("<t>4</t><i>/Thumbnail.aspx?user=erik&amp;domain=RALVORIX&amp;size=24</i><s>RALVORIX\\erik</s><l>Erik North (RALVORIX\\erik)</l>", xml);
            // No term, no suggestions.
            Assert.Equal("", Get(client, "/autosuggest.aspx?q="));
        }

        [Fact]
        public void AssetActionsGroupRelateLocateAndChangeFieldsOfSeveralAssets() {
            var client = SignedIn();
            string pc2 = Id("ASSETS-PC02"), srv = Id("assets-srv01"), prn = Id("ASSETS-PRN01");
            // addtogroup: the form lists the static groups that are not built in; the postback links both assets to both groups.
            string form = Get(client, "/AssetActions.aspx?action=addtogroup");
            // Only static groups that are not built in are offered, so 9200 is listed and the
            // built-in "All servers" is not.
            Assert.Contains("<option value=\"9200\" title=\"Workstations\">Workstations</option>", form);
            Assert.DoesNotContain("All servers", form);
            // AddToGroup is a JSON object keyed by asset id (values unused here); AddToGroupSelect
            // lists the groups, comma separated.
            Post(client, "/AssetActions.aspx?action=addtogroup", "AddToGroupSelect", "9200,9201", "AddToGroup", "{\"" + srv + "\":\"\",\"" + prn + "\":\"\"}");
            // Two counts joined by UNION ALL: both assets are now in group 9200, and group 9201
            // holds two links, giving "2|2".
            Assert.Equal("2|2", Sql("SELECT COUNT(*) FROM tblAssetGroupLink WHERE AssetGroupID = 9200 AND AssetID IN (" + srv + "," + prn + ") UNION ALL SELECT COUNT(*) FROM tblAssetGroupLink WHERE AssetGroupID = 9201").Replace("\n", "|"));
            // AddToGroup that is not JSON makes the page fail with status 500 and the parser's
            // message as the body.
            var bad = Post(client, "/AssetActions.aspx?action=addtogroup", "AddToGroupSelect", "9200", "AddToGroup", "x");
            Assert.Equal(HttpStatusCode.InternalServerError, bad.StatusCode);
            Assert.Equal("Invalid JSON string", Text(bad));

            // addrelation: two children of the printer; the parent among its own children is refused with the code's message.
            Assert.Equal("ok", Text(Post(client, "/AssetActions.aspx?action=addrelation", "AddRelation(s)", "{\"" + srv + "\":\"\",\"" + pc2 + "\":\"\"}", "typeSelect", "1", "assetOrUser", "1", "assetOrUserData", prn, "comments", "Uplink", "startdate", "")));
            // Both selected assets became children of the printer with the posted type and
            // comment.
            Assert.Equal("2", Sql("SELECT COUNT(*) FROM tblAssetRelations WHERE ParentAssetID = " + prn + " AND Type = 1 AND Comments = 'Uplink'"));
            Assert.Equal("Could not complete the action: the selected parent asset was found in the group of selected assets.",
                Text(Post(client, "/AssetActions.aspx?action=addrelation", "AddRelation(s)", "{\"" + prn + "\":\"\"}", "typeSelect", "1", "assetOrUser", "1", "assetOrUserData", prn)));

            // addtolocation: a location relation (type 14).
            Assert.Contains("\"Error\":false", Text(Post(client, "/AssetActions.aspx?action=addtolocation&assetid=" + pc2, "locationSelect", srv)));
            // The location relation is stored as type 14, with the chosen asset as parent.
            Assert.Equal(srv, Sql("SELECT ParentAssetID FROM tblAssetRelations WHERE ChildAssetID = " + pc2 + " AND Type = 14"));
            // savemap: a new location (asset type 66) holding two assets, one placed on its map; haslocation then says so.
            string saved = Text(Post(client, "/AssetActions.aspx?action=savemap&assetid=-1&location=Floor%202&description=Second%20floor",
                "Relations", "{\"-1\":\"40;60\"}", "delete", "[]", "relationsadd", "-1|" + srv + ";-2|" + prn));
            // savemap creates the location with an id known only afterwards, so it is found by its
            // name and asset type 66 and then compared with the id in the answer.
            string location = Sql("SELECT AssetID FROM tblAssets WHERE AssetName = 'Floor 2' AND Assettype = 66");
            Assert.Contains("\"AddedRows\":[[\"" + location + "\"]]", saved);
            // relationsadd pairs a temporary key with an asset ("-1|srv;-2|prn") and Relations
            // gives the position per key, so the first child sits at 40, 60 and the second has
            // none, read back as "srv|40|60\nprn||".
            Assert.Equal(srv + "|40|60\n" + prn + "||", Sql("SELECT ChildAssetID, posX, posY FROM tblAssetRelations WHERE ParentAssetID = " + location + " AND Type = 14 ORDER BY RelationID"));
            // The printer was put into the new location just above, so haslocation answers "True".
            Assert.Equal("True", Get(client, "/AssetActions.aspx?action=haslocation&assetid=" + prn));

            // assetfieldschange: the form offers the fields; the postback sets a field of tblAssets and a locked one of tblAssetCustom on both assets.
            Assert.Contains("fieldValues['AssetType'] = '" + Sql("SELECT group_concat(AssetTypename, ',') FROM (SELECT AssetTypename FROM tsysAssetTypes ORDER BY AssetTypename)") + "' ;", Get(client, "/AssetActions.aspx?action=assetfieldschange"));
            // fieldselect names the fields, and each value comes from the field "xx" plus its
            // name, e.g. Description from xxDescription; the answer echoes each name with its
            // value.
            Assert.Contains("\"AddedRows\":[[\"Description\",\"Rack 2\"],[\"Model\",\"ProLiant\"]]", Text(Post(client, "/AssetActions.aspx?action=assetfieldschange",
                "fieldselect", "Description,Model", "ChangeField(s)", "{\"" + srv + "\":\"\",\"" + prn + "\":\"\"}", "xxDescription", "Rack 2", "xxModel", "ProLiant")));
            // Model is a field of tblAssetCustom, and setting it by hand also sets its lock
            // (ModelLock 1).
            Assert.Equal("Rack 2|ProLiant|1", Sql("SELECT Description, Model, ModelLock FROM tblAssets JOIN tblAssetCustom USING (AssetID) WHERE AssetID = " + prn));
            // A field name holding characters such as ';' is refused before any update runs.
            Assert.Contains("\"Error\":true,\"Emsg\":\"Invalid field name.\"", Text(Post(client, "/AssetActions.aspx?action=assetfieldschange",
                "fieldselect", "Model;DROP", "ChangeField(s)", "{\"" + srv + "\":\"\"}")));
            // editcustomfield: one field of one asset; a Windows asset keeps its MAC address.
            Post(client, "/AssetActions.aspx?action=editcustomfield", "data", "{\"assetid\":\"" + srv + "\",\"data\":\"Core switch rack\",\"field\":\"Description\",\"type\":\"0\"}");
            // editcustomfield takes one JSON object naming the asset, the field and the new value.
            Assert.Equal("Core switch rack", Sql("SELECT Description FROM tblAssets WHERE AssetID = " + srv));
            // Emptying the MAC address of the Windows workstation is refused with the code's
            // message.
            Assert.Contains("\"Emsg\":\"Windows assets require a MAC address.\"", Text(Post(client, "/AssetActions.aspx?action=editcustomfield", "data", "{\"assetid\":\"" + pc2 + "\",\"data\":\"\",\"field\":\"Mac\",\"type\":\"0\"}")));
        }

        [Fact]
        public void AssetActionsSelectQueueDocumentsPicturesAndQrCodes() {
            var client = SignedIn();
            string pc1 = Id("ASSETS-PC01"), pc2 = Id("ASSETS-PC02"), srv = Id("assets-srv01"), prn = Id("ASSETS-PRN01");
            // selectasset / selectuser: one, several, or the code's message.
            Assert.Equal("[\"" + srv + "\",\"assets-srv01\",\"\"]", Text(Post(client, "/AssetActions.aspx?action=selectasset", "addingassets", srv)));
            // With multiple=1 each selected asset becomes one row of AddedRows, in the order they
            // were posted.
            Assert.Contains("\"AddedRows\":[[\"" + srv + "\",\"assets-srv01\",\"\"],[\"" + prn + "\",\"ASSETS-PRN01\",\"\"]]", Text(Post(client, "/AssetActions.aspx?action=selectasset&multiple=1", "addingassets", srv + "," + prn)));
            // An empty selection gives the plain message rather than JSON.
            Assert.Equal("No asset selected.", Text(Post(client, "/AssetActions.aspx?action=selectasset", "addingassets", "")));
            Assert.Contains("<option value=\"RALVORIX\">RALVORIX</option>", Get(client, "/AssetActions.aspx?action=selectuser"));
            // userSelect holds one entry per user, comma separated, with fields split by "|||";
            // each answer row is user name, user name, domain.
            Assert.Contains("\"AddedRows\":[[\"erik\",\"erik\",\"RALVORIX\"],[\"dana\",\"dana\",\"RALVORIX\"]]", Text(Post(client, "/AssetActions.aspx?action=selectuser&multiple=1", "userSelect", "erik|||RALVORIX|||||,dana|||RALVORIX")));

            // rescans, wol, rescanwarranty: queued for the scanning service.
            // The asset page's Rescan link, as the page writes it.
            string rescan = System.Text.RegularExpressions.Regex.Match(Get(client, "/asset.aspx?AssetID=" + pc2), "href=\"(/AssetActions.aspx\\?action=rescans[^\"]*)\"").Groups[1].Value;
            // The link is HTML-encoded in the page, so "&amp;" is decoded back to "&" before
            // requesting it.
            Assert.Equal(HttpStatusCode.OK, client.GetAsync(WebUtility.HtmlDecode(rescan)).Result.StatusCode);
            Get(client, "/AssetActions.aspx?action=rescans&AssetIDS=" + Uri.EscapeDataString("{\"" + prn + "\":\"\"}"));
            Get(client, "/AssetActions.aspx?action=wol&AssetIDS=" + Uri.EscapeDataString("{\"" + pc1 + "\":\"SCANSERVER\"}"));
            // The rescan of the workstation (through the page's link) and the wake-on-LAN of the
            // other one each leave one queue row; ordered by type they read 2 then 5.
            Assert.Equal("2|5", Sql("SELECT Type FROM tsysscanqueue WHERE Scantarget IN ('" + pc2 + "','" + pc1 + "') ORDER BY Type").Replace("\n", "|"));
            Assert.Contains("\"Error\":false", Get(client, "/AssetActions.aspx?action=rescanwarranty&id=" + srv));
            // The warranty rescan queues the asset once in tsysWarrantyQueue.
            Assert.Equal("1", Sql("SELECT COUNT(*) FROM tsysWarrantyQueue WHERE AssetID = " + srv));
            // An id that is not a number answers with Error true rather than a failing page.
            Assert.Contains("\"Error\":true", Get(client, "/AssetActions.aspx?action=rescanwarranty&id=x"));

            // addDoc, getDoc, labeldocs; a file type that is not allowed goes back to the form with the code's message.
            Assert.Contains("[\"" + srv + "\",\"Manual.pdf\",", Text(Upload(client, "/AssetActions.aspx?action=addDoc&assetId=" + srv, "fileup", "manual.pdf", Picture, "txtdocname", "Manual")));
            // The upload answer shows the document's name, built from txtdocname and the file's
            // extension, but not its id, so the id is read from the database.
            string doc = Sql("SELECT Docguid FROM tblAssetDocs WHERE AssetID = " + srv);
            // The document comes back byte for byte as uploaded.
            Assert.Equal(Picture, client.GetAsync("/AssetActions.aspx?action=getDoc&assetId=" + srv + "&docId=" + doc).Result.Content.ReadAsByteArrayAsync().Result);
            // A refused extension does not answer with JSON; it redirects back to the form with
            // the message, read through Location.
            Assert.Contains("error=error: file extension ('.exe') is not allowed.", Location(Upload(client, "/AssetActions.aspx?action=addDoc&assetId=" + srv, "fileup", "setup.exe", Picture)));
            Assert.Contains("<option value=\"7x3\">7 x 3</option>", Get(client, "/AssetActions.aspx?action=labeldocs&current=7x3"));
            // The posted label layout is echoed as the answer.
            Assert.Equal("7x3", Text(Post(client, "/AssetActions.aspx?action=labeldocs", "LabelDocSelect", "7x3")));
            Get(client, "/AssetActions.aspx?action=delDoc&assetId=" + srv + "&docId=" + doc);
            // Only one document was added for this asset, so after delDoc none is left.
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM tblAssetDocs WHERE AssetID = " + srv));

            // imgupload: the picture waits as assetpictures/ID(temp).jpg; only pictures are taken.
            Assert.Contains("window.parent.closeIframe({\"Error\":false", Text(Upload(client, "/AssetActions.aspx?action=imgupload&assetid=" + prn, "FileText", "printer.png", Picture)));
            // Only the four picture extensions in the message are taken; any other goes back to
            // the form.
            Assert.Contains("error=Only file extension .jpg, .png, .gif and .bmp are allowed.", Location(Upload(client, "/AssetActions.aspx?action=imgupload&assetid=" + prn, "FileText", "printer.txt", Picture)));

            // qrcodesingle, then ~/QRCodes.aspx?single: the QR code image of the asset (with its name under it).
            Assert.Equal("[\"1\",\"000000\",\"4\",\"1\"]", Text(Post(client, "/AssetActions.aspx?action=qrcodesingle", "Ok", "[\"" + srv + "\"]", "hostname", "http://127.0.0.1/", "typeselect", "1", "color", "000000", "sizeselect", "4", "showname", "on")));
            // The image page takes the same settings in its query string.
            var image = client.GetAsync("/QRCodes.aspx?single=1&type=1&color=000000&size=4&showname=1").Result;
            Assert.Equal("image/jpeg", image.Content.Headers.ContentType.MediaType);
            // FF D8 is the start marker of every JPEG file.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, new ArraySegment<byte>(image.Content.ReadAsByteArrayAsync().Result, 0, 2));
            // qrcodes, then ~/QRCodes.aspx: a PDF sheet of labels for several assets; by serial number only where every asset has one.
            Assert.StartsWith("[\"1\",\"1\",\"IT\",\"000000\",\"0\"", Text(Post(client, "/AssetActions.aspx?action=qrcodes", "Ok", "[\"" + srv + "\",\"" + prn + "\"]", "hostname", "http://127.0.0.1/", "typeselect", "1", "ToAppend", "IT", "orientation", "0", "papertype", "0", "color", "000000")));
            var sheet = client.GetAsync("/QRCodes.aspx?type=1&orientation=0&papertype=0&document=7x3&color=000000").Result;
            Assert.Equal("application/pdf", sheet.Content.Headers.ContentType.MediaType);
            // The body is read as text only to check the "%PDF" header of a PDF file.
            Assert.StartsWith("%PDF", Text(sheet));
            // Type 3 labels by serial number, and at least one of these two assets has no serial,
            // so the whole request is refused.
            Assert.Contains("\"Emsg\":\"No serial found for some assets.\"", Text(Post(client, "/AssetActions.aspx?action=qrcodes", "Ok", "[\"" + pc1 + "\",\"" + prn + "\"]", "hostname", "x", "typeselect", "3", "ToAppend", "", "orientation", "0", "papertype", "0", "color", "000000")));
        }

        [Fact]
        public void UserActionsAndRescanStoreWhatTheScanningServiceTakes() {
            var client = SignedIn();
            string srv = Id("assets-srv01");
            // Rescan.aspx: one request per asset for its scan server; an unknown or malformed id gives the code's message.
            Assert.Contains("\"Emsg\":\"Rescan of assets-srv01 queued on SCANSERVER.\"", Get(client, "/Rescan.aspx?AssetID=" + srv));
            Get(client, "/Rescan.aspx?AssetID=" + srv);
            // The second request for the same asset leaves a single queued rescan, stored under
            // the asset's scan server.
            Assert.Equal("1|SCANSERVER", Sql("SELECT COUNT(*), Servername FROM tsysscanqueue WHERE Scantarget = '" + srv + "' AND Type = 2"));
            Assert.Contains("\"Error\":true,\"Emsg\":\"Asset not found.\"", Get(client, "/Rescan.aspx?AssetID=999999"));
            // A non-numeric id yields .NET's own number parsing message as Emsg.
            Assert.Contains("\"Emsg\":\"Input string was not in a correct format.\"", Get(client, "/Rescan.aspx?AssetID=abc"));

            // UserActions: a user picture is uploaded (a user name that is a path is refused), a directory user deleted.
            Assert.Contains("<input type=\"file\" name=\"FileText\"", Get(client, "/UserActions.aspx?action=imgupload&username=erik&userdomain=RALVORIX"));
            // The upload answers with a script calling closeIframe, as for asset pictures.
            Assert.Contains("closeIframe({\"Error\":false", Text(Upload(client, "/UserActions.aspx?action=imgupload&username=erik&userdomain=RALVORIX", "FileText", "erik.png", Picture)));
            // A user name of ".." would point outside the user's picture folder, so it is refused
            // with a redirect to the form.
            Assert.Contains("error=Invalid user name or domain.", Location(Upload(client, "/UserActions.aspx?action=imgupload&username=..&userdomain=RALVORIX", "FileText", "x.png", Picture)));
            Post(client, "/UserActions.aspx?action=deleteuser&username=gina&userdomain=EXAMPLE");
            // deleteuser removes the directory user's row from tblADusers.
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM tblADusers WHERE Username = 'gina'"));
        }

        [Fact]
        public void PingThumbnailGlobalActionsAndConfigurePlugin() {
            var client = SignedIn();
            // Pings the loopback address, so the reply comes from this host; the time that follows
            // varies and is not checked.
            Assert.Contains("\"Error\":false,\"Emsg\":\"Reply from 127.0.0.1: time=", Get(client, "/ping.aspx?ip=127.0.0.1"));
            Assert.Contains("\"Error\":true,\"Emsg\":\"No address given.\"", Get(client, "/ping.aspx"));

            // A user without a stored picture gets the initials, one with a picture its thumbnail, at the size asked.
            var initials = client.GetAsync("/Thumbnail.aspx?user=dana&domain=RALVORIX&size=30").Result;
            // A user with no picture still gets a JPEG, drawn from the initials.
            Assert.Equal("image/jpeg", initials.Content.Headers.ContentType.MediaType);
            Upload(client, "/UserActions.aspx?action=imgupload&username=dana&userdomain=RALVORIX", "FileText", "dana.png", Picture);
            // The upload leaves the picture as "(temp).jpg"; copying it to the user's own name
            // stands in for confirming it, so the thumbnail page finds a picture.
            File.Copy(Path.Combine(SiteFixture.Root, "run-tests", "site", "userpictures", "RALVORIX", "dana(temp).jpg"), Path.Combine(SiteFixture.Root, "run-tests", "site", "userpictures", "RALVORIX", "dana.jpg"), true);
            var thumb = client.GetAsync("/thumbnail.aspx?user=dana&domain=RALVORIX&size=40").Result.Content.ReadAsByteArrayAsync().Result;
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, new ArraySegment<byte>(thumb, 0, 2));
            // The thumbnail must now differ from the initials image drawn earlier.
            Assert.NotEqual(initials.Content.ReadAsByteArrayAsync().Result, thumb);
            // An asset id that does not exist gives 404.
            Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("/thumbnail.aspx?assetid=999999&size=40").Result.StatusCode);

            // GlobalActions: the shortcuts, a script error logged, a thumbnail link, an action's command line.
            string shortcuts = Get(client, "/GlobalActions.aspx?action=shortcutinfo");
            // The shortcut list is an HTML table, one row per key combination.
            Assert.Contains("<td style=\"text-align: center;\">Alt + D</td><td>Go to the dashboard</td>", shortcuts);
            Assert.Contains("<td>Add a file *</td>", shortcuts);
            Post(client, "/GlobalActions.aspx?action=jserror", "error", "assetlist.js: x is undefined");
            // The script error is written to the site's error log with the "(JSError)" prefix.
            Assert.Contains("(JSError) assetlist.js: x is undefined", File.ReadAllText(Path.Combine(SiteFixture.Root, "run-tests", "site", "App_Data", "web_errorlog.txt")));
            // ".*" lets other query values sit between the domain and the size in the thumbnail
            // link.
            Assert.Matches("\"Emsg\":\"/Thumbnail.aspx\\?user=erik&domain=RALVORIX.*&size=50\"", Get(client, "/GlobalActions.aspx?action=getthumbnail&size=50&username=erik&userdomain=RALVORIX"));
            // Action 9200 builds its command line from the asset, here its name.
            Assert.Contains("\"Emsg\":\"mstsc.exe /v:ASSETS-PRN01\"", Get(client, "/GlobalActions.aspx?action=getaction&methodid=1&actionid=9200&assetid=" + Id("ASSETS-PRN01")));
            // Action 9700 is a user action, so the command line is built from the user name and
            // needs no asset (assetid 0).
            Assert.Contains("\"Emsg\":\"msg erik Hello\"", Get(client, "/GlobalActions.aspx?action=getaction&methodid=2&actionid=9700&assetid=0&username=erik&userdomain=RALVORIX"));
            // An action id that does not exist gives the code's message in JSON.
            Assert.Contains("\"Error\":true,\"Emsg\":\"Action not found.\"", Get(client, "/GlobalActions.aspx?action=getaction&methodid=1&actionid=5&assetid=1"));

            // br picks the browser's instructions: "edge" marks the page, "ff" shows the Firefox
            // pictures.
            Assert.Contains("data-browser=\"edge\"", Get(client, "/ConfigurePlugin.aspx?br=edge"));
            Assert.Contains("img/ConfigurePlugin/firefoxPlugin2.png", Get(client, "/ConfigurePlugin.aspx?br=ff"));
            // Without br the page shows the Chrome extension pictures.
            Assert.Contains("img/ConfigurePlugin/chromeExtensionAdded.png", Get(client, "/ConfigurePlugin.aspx"));
        }

        [Fact]
        public void AssetsImportReadsTheCsvAndRefusesTooManyLines() {
            var client = SignedIn();
            // The same field name also goes in as an empty plain field, besides the file part.
            string html = Text(Upload(client, "/AssetsImport.aspx", "FileImportAssets", "assets.csv",
                System.Text.Encoding.ASCII.GetBytes("AssetName,IPAddress\r\nIMPORT-PC01,10.1.1.1\r\nIMPORT-PC02,10.1.1.2\r\n"), "FileImportAssets", ""));
            // The file name is kept in the form after the postback, and the results area is sent
            // empty.
            Assert.Contains("value=\"assets.csv\"", html);
            Assert.Contains("<div id=\"assetImportResults\"></div>", html);
            html = Text(Upload(client, "/AssetsImport.aspx", "FileImportAssets", "big.csv",
                System.Text.Encoding.ASCII.GetBytes(string.Concat(System.Linq.Enumerable.Repeat("a,b\r\n", 10002))), "FileImportAssets", ""));
            Assert.Contains("Too many lines in the imported file, maximum is 10000.", html);
        }

        [Fact]
        public void ScanStatusShowsTheQueueAndAnAssetsPlaceInIt() {
            var client = SignedIn();
            // With no recent poll time from the scanning service the status reads unavailable,
            // with rel 0.
            Assert.Equal("<span class=\"rred\" rel=\"0\">Scanserver unavailable</span>", Get(client, "/scanstatus.aspx").Trim());
            // Sets the last poll time to now in SQLite's local time, so from here on the scan
            // server counts as running.
            Sql("UPDATE tsysASServers SET Servicelastpolled = datetime('now', 'localtime')");
            string prn = Id("ASSETS-PRN01");
            // The seeded queue has a scan in process; an asset's own rescan shows its place among the waiting ones.
            Assert.Contains("Scan in progress", Get(client, "/scanstatus.aspx"));
            // Before its own rescan the printer is not queued (rel 0).
            Assert.Contains("id=\"scanimage\" rel=\"0\"", Get(client, "/scanstatus.aspx?AssetID=" + prn));
            Get(client, "/Rescan.aspx?AssetID=" + prn);
            // The expected place is counted from the database after the rescan, so it holds
            // whatever number of seeded rows also wait.
            string waiting = Sql("SELECT COUNT(*) FROM tsysscanqueue WHERE Servername = 'SCANSERVER' AND Inprocess = 0");
            Assert.Contains("rel=\"1\"/> Queued: " + waiting, Get(client, "/scanstatus.aspx?AssetID=" + prn));
            // Marks the printer's queue entry as running, so its status changes from queued to in
            // progress.
            Sql("UPDATE tsysscanqueue SET Inprocess = 1 WHERE Scantarget = '" + prn + "'");
            Assert.Contains("Scan in progress", Get(client, "/scanstatus.aspx?AssetID=" + prn));
        }

        [Fact]
        public void AssetGroupsListTheGroupsAndAGroupsAssets() {
            var client = SignedIn();
            string html = Get(client, "/configuration/AssetGroups/Default.aspx");
            // The group's count is read live, as other tests in the collection add assets to this
            // group.
            Assert.Contains("data-group=\"9200\">Workstations</a></td><td>" + Sql("SELECT COUNT(*) FROM tblAssetGroupLink WHERE AssetGroupID = 9200") + "</td>", html);
            // The standard groups table lists group 9201 first, right after its header row.
            Assert.Matches("<table id=\"standardgroups\" class=\"configtable\">\\s*<tr><th>Group</th><th>Assets</th></tr>\\s*<tr><td><a href=\"/configuration/Assetgroups/GetGroupCurrent.aspx\\?GID=9201\"", html);
            Assert.Contains("data-group=\"9202\">Recently seen</a>", html);
            // Each location is listed with the number of its assets.
            Assert.Contains("<tr><td>Head office</td><td>2</td></tr>", html);

            string pc1 = Id("ASSETS-PC01"), pc2 = Id("ASSETS-PC02");
            // free=1 adds a third table of assets with class addFreeCheckbox, besides the group's
            // members and those that can be added.
            string group = Get(client, "/configuration/Assetgroups/GetGroupCurrent.aspx?GID=9200&free=1");
            Assert.Contains("<h3 id=\"grouptitle\">Group name: Workstations</h3>", group);
            // The first workstation is a member, so it gets a remove checkbox.
            Assert.Contains("id=\"Checkbox" + pc1 + "\" class=\"removeCheckbox\"", group);
            // The second workstation is not a member and can be added.
            Assert.Contains("id=\"rCheckbox" + pc2 + "\" class=\"addCheckbox\"", group);
            Assert.Contains("id=\"rCheckbox2" + Id("ASSETS-OLD01") + "\" class=\"addFreeCheckbox\"", group);
            // A member must not appear in the third table as well.
            Assert.DoesNotContain("rCheckbox2" + pc1 + "\"", group);
            // Each of the three tables is opened before its header and closed after its rows, before the next one opens.
            Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(group, "<table>\\s*<thead>(?:(?!</?table>)[\\s\\S])*</tbody>\\s*</table>").Count);
            // An unknown group: the code's own error.
            Assert.Equal(HttpStatusCode.InternalServerError, client.GetAsync("/configuration/Assetgroups/GetGroupCurrent.aspx?GID=1").Result.StatusCode);
        }

        /// <summary>The mass-edit grid's request (AssetActions getallassets): 52 search fields, then the overrides.</summary>
        static string Grid(HttpClient client, params string[] fields) {
            // Defaults of the grid request: sorted by column 1 ascending, 10 rows per page, first
            // page.
            var q = new Dictionary<string, string> { { "action", "getallassets" }, { "orderby", "1" }, { "order", "asc" }, { "top", "10" }, { "page", "1" } };
            // Search fields s1 to s52 are sent empty, except s51 which defaults to "-1".
            for (int i = 1; i <= 52; i++) q["s" + i] = i == 51 ? "-1" : "";
            // Overrides replace the defaults by key, e.g. Grid(c, "top", "1", "page", "2") changes
            // only the page size and the page number.
            for (int i = 0; i < fields.Length; i += 2) q[fields[i]] = fields[i + 1];
            var url = new List<string>();
            // Only values are escaped; every key here is plain text.
            foreach (var kv in q) url.Add(kv.Key + "=" + Uri.EscapeDataString(kv.Value));
            return Get(client, "/AssetActions.aspx?" + string.Join("&", url));
        }

        [Fact]
        public void GetAllAssetsFiltersSortsAndPagesTheMassEditGrid() {
            var client = SignedIn();
            string pc1 = Id("ASSETS-PC01"), pc2 = Id("ASSETS-PC02"), srv = Id("assets-srv01");
            // The count goes in Emsg; each row holds the asset's fields, its custom fields and whether a cleanup may remove it.
            string all = Grid(client, "s1", "ASSETS");
            // Emsg holds the number of matching assets (3 for "ASSETS"), and AddedRows starts with
            // the first row of the page.
            Assert.Contains("\"Emsg\":\"3\",\"ErrorType\":\"\",\"AddedRows\":[[\"" + pc1 + "\",\"\",\"ASSETS-PC01\",\"Windows\"", all);
            Assert.Contains("],[\"" + srv + "\",\"\",\"assets-srv01\",\"Linux\"", all);
            // A stretch of one row: asset fields, then custom fields, then the scan server and a
            // custom field value.
            Assert.Contains("\"01/03/2025 00:00:00\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"North\",\"\",\"\",\"BC-9103\",\"\",\"SN-PC01-4411\",\"SCANSERVER\",\"CC-100\"", all);
            // Sorted by building, newest first; by a custom field; by "prevent cleanup"; the second page of one row.
            Assert.Contains("\"Emsg\":\"2\",\"ErrorType\":\"\",\"AddedRows\":[[\"" + pc2 + "\"", Grid(client, "s1", "ASSETS-PC", "orderby", "24", "order", "desc"));
            Assert.Contains("\"Emsg\":\"1\",\"ErrorType\":\"\",\"AddedRows\":[[\"" + pc2 + "\"", Grid(client, "s31", "CC-2"));
            Assert.Contains("\"Emsg\":\"1\",\"ErrorType\":\"\",\"AddedRows\":[[\"" + pc1 + "\"", Grid(client, "s51", "1"));
            // With one row per page, page 2 holds the second asset while Emsg still counts all 3
            // matches, not the rows of the page.
            Assert.Contains("\"Emsg\":\"3\",\"ErrorType\":\"\",\"AddedRows\":[[\"" + pc2 + "\"", Grid(client, "s1", "ASSETS", "top", "1", "page", "2"));
            // A sort column that is not a number: the page's error.
            Assert.Equal(HttpStatusCode.InternalServerError, client.GetAsync("/AssetActions.aspx?action=getallassets&orderby=x&order=asc&top=10&page=1").Result.StatusCode);
        }

        [Fact]
        public void EditPortNameRenamesTheSwitchPorts() {
            var client = SignedIn();
            string prn = Id("ASSETS-PRN01");
            // The answer gives the new names HTML-encoded, each with its port index.
            Assert.Contains("\"Error\":false,\"Emsg\":\"\",\"ErrorType\":\"\",\"AddedRows\":[[\"Uplink &lt;core&gt;\",\"1\"],[\"Office 2\",\"2\"]]",
                Get(client, "/AssetActions.aspx?action=editportname&assetid=" + prn + "&ports=" + Uri.EscapeDataString("{\"1\":\"Uplink <core>\",\"2\":\"Office 2\"}")));
            // The database keeps the name as typed, unencoded.
            Assert.Equal("Uplink <core>|Office 2", Sql("SELECT group_concat(Portname, '|') FROM (SELECT Portname FROM tblSNMPInfo WHERE AssetID = " + prn + " ORDER BY IfIndex)"));
            // A ports value that is not JSON gives the parser's message as Emsg.
            Assert.Contains("\"Error\":true,\"Emsg\":\"Invalid JSON string\"", Get(client, "/AssetActions.aspx?action=editportname&assetid=" + prn + "&ports=x"));
        }

        [Fact]
        public void RemoveDisconnectedDeletesTheMacAddressesNoLongerSeen() {
            var client = SignedIn();
            string prn = Id("ASSETS-PRN01");
            // Grouped by Online, highest first: one MAC address online and two offline, read as
            // "1|2".
            Assert.Equal("1|2", Sql("SELECT group_concat(n, '|') FROM (SELECT COUNT(*) AS n FROM tblSNMPAssetMac WHERE AssetID = " + prn + " GROUP BY Online ORDER BY Online DESC)"));
            Assert.Equal(HttpStatusCode.OK, client.GetAsync("/AssetActions.aspx?action=removeDisconnected&assetid=" + prn).Result.StatusCode);
            // Only the online address is left.
            Assert.Equal("00:1A:2B:3C:4D:01", Sql("SELECT group_concat(AssetMacAddress) FROM tblSNMPAssetMac WHERE AssetID = " + prn));
            // An asset id that is not a number makes the page fail with status 500.
            Assert.Equal(HttpStatusCode.InternalServerError, client.GetAsync("/AssetActions.aspx?action=removeDisconnected&assetid=x").Result.StatusCode);
        }

        [Fact]
        public void SaveUserMakesTheHelpdeskProfileAndTheAssetRelations() {
            var client = SignedIn();
            string srv = Id("assets-srv01"), prn = Id("ASSETS-PRN01");
            // A directory user without a helpdesk profile: the profile takes the directory's fields, except the locked phone.
            Assert.Contains("\"Error\":false", Text(Post(client, "/UserActions.aspx?action=saveuser", "username", "hugo", "userdomain", "EXAMPLE", "makehd", "1",
                "email", "", "name", "Hugo", "telephone", "555-0101", "telephoneLock", "on", "info", "Desk phone",
                "newUserRelations", "n1;" + srv + ";1,n2;" + prn + ";1", "usercommentsn1", "Desk", "startdaten1", "01/12/2026", "usercommentsn2", "Printer", "startdaten2", "02/12/2026")));
            // Name and e-mail come from the directory, not from the form; the phone is locked, so
            // it keeps the posted value and telephoneLock is 1 while nameLock stays 0.
            Assert.Equal("Hugo Hill|hugo@example.local|555-0101|Desk phone|1|0", Sql("SELECT name, email, telephone, info, telephoneLock, nameLock FROM htblusers WHERE username = 'hugo' AND userdomain = 'EXAMPLE'"));
            // The start dates are read day first, as the stored values show.
            Assert.Equal(srv + "|Desk|2026-12-01 00:00:00\n" + prn + "|Printer|2026-12-02 00:00:00", Sql("SELECT AssetID, Comments, StartDate FROM tblAssetUserRelations WHERE Username = 'hugo' ORDER BY AssetID"));
            // An address that another helpdesk user has is refused.
            Assert.Contains("\"Error\":true,\"Emsg\":\"This E-mail is already in use by another user.\"", Text(Post(client, "/UserActions.aspx?action=saveuser",
                "username", "dana", "userdomain", "RALVORIX", "makehd", "0", "email", "agent1@example.local", "emailLock", "on", "name", "Dana", "info", "")));
            // Helpdesk users without a directory entry are saved with no e-mail, one after the other.
            foreach (string user in new[] { "client6", "client7" })
                Assert.Contains("\"Error\":false", Text(Post(client, "/UserActions.aspx?action=saveuser", "username", user, "userdomain", "RALVORIX", "makehd", "0", "email", "", "name", "Client", "info", "")));
        }
    }
}
