/*
 * Drives the site's software licence pages over HTTP and checks two things: the HTML or JSON that
 * comes back, and the rows the actions leave in the SQLite database, read through the fixture's
 * Sql helper. Each test signs in on a fresh cookie client, so tests share the running site and its
 * database but not a session. Ids that the database assigns are read back with Sql after each add
 * and fed into the next requests of the same test, so the steps inside a test depend on their
 * order. Post and Upload imitate ASP.NET postbacks by always sending an empty __VIEWSTATE field.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Xunit;
using static Tests.SiteFixture;

namespace Tests {

    /// <summary>
    /// Licences of the software found on assets (software, OS and SQL Server licences with their orders and
    /// documents, compliance and its export), product keys and software authorization, in ~/Software/Software.master.
    /// The seed's software block holds the scanned titles, installations and SQL servers (ids 9800..).
    /// </summary>
    [Collection("site")]
    public class SoftwareTests : IClassFixture<SiteFixture> {
        /// <summary>
        /// Supplies the address of the site that the fixture started for this class.
        /// </summary>
        readonly SiteFixture site;
        public SoftwareTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// The single handler page behind the licence actions; the action query parameter picks
        /// what it does.
        /// </summary>
        const string Actions = "/Software/licenses/LicenseActions.aspx";

        /// <summary>
        /// Redirects are turned off so tests can see a 302 and its Location header. Each client has
        /// its own cookie container, so a sign-in stays with the client that made it.
        /// </summary>
        HttpClient NewClient() {
            return new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
        }

        /// <summary>
        /// Signs in as admin through the login page's admin query. Success shows as 302 Found, and
        /// the session cookie is kept in this client's container, so later calls on it are
        /// authenticated.
        /// </summary>
        HttpClient SignedIn() {
            var client = NewClient();
            Assert.Equal(HttpStatusCode.Found, client.GetAsync("/login.aspx?admin=1").Result.StatusCode);
            return client;
        }

        /// <summary>
        /// Blocks on both async calls and returns the body whatever the status code, so error text
        /// can still be asserted on.
        /// </summary>
        static string Get(HttpClient client, string url) { return client.GetAsync(url).Result.Content.ReadAsStringAsync().Result; }

        /// <summary>A post back to the page (NoViewStatePage: __VIEWSTATE makes it one).</summary>
        static string Post(HttpClient client, string url, params string[] fields) {
            // The empty __VIEWSTATE goes first; it is what makes the page treat the request as a
            // postback.
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("__VIEWSTATE", "") };
            // The fields must come as name, value pairs, for example "Orderdate", "05/12/2026", so
            // their count has to be even.
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync(url, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The upload form's post (CF.LicenseActions.AddDoc reads the fileupload, docname and doccomment controls).</summary>
        static string Upload(HttpClient client, string url, string file, string comment) {
            // Multipart is used so the file can go in as a named part. Its content is always the
            // text "Signed agreement" whatever the file name, and the tests later read that text
            // back.
            var form = new MultipartFormDataContent();
            form.Add(new StringContent(""), "__VIEWSTATE");
            form.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes("Signed agreement")), "fileupload", file);
            // The docname part is left empty; the document list then shows the uploaded file name
            // as Docname.
            form.Add(new StringContent(""), "docname");
            form.Add(new StringContent(comment), "doccomment");
            var response = client.PostAsync(url, form).Result;
            // On a redirect the handler reports through Location: either a getdocfile link or a
            // URL-encoded error message. Any other reply returns its body.
            return response.StatusCode == HttpStatusCode.Found ? response.Headers.Location.ToString() : response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Takes one licence through its whole life: created from the scanned list, given details,
        /// orders and documents, and finally the second licence is deleted.
        /// </summary>
        [Fact]
        public void SoftwareLicenceWithItsSoftwareOrdersAndDocuments() {
            var client = SignedIn();
            // The titles on active assets without a licence (Office has one), with their installations.
            string list = Get(client, Actions + "?action=getsoftwarelist&id=-1&sEcho=3&iDisplayLength=10&iDisplayStart=0");
            // The reply repeats sEcho=3 at the head of the JSON, as DataTables server-side paging
            // expects.
            Assert.StartsWith("{\"sEcho\": 3,\"iTotalRecords\": ", list);
            // The title is matched with its publisher, version and an installation count of 2 from
            // the seed.
            Assert.Contains("\"1\":\"Adobe Acrobat Reader DC\",\"2\":\"Adobe Systems Incorporated\",\"3\":\"21.001\",\"4\":\"2\"", list);
            Assert.DoesNotContain("Microsoft Office", list);

            // Two titles become two licences; the same title again gives the code's message.
            string added = Post(client, Actions + "?action=addsoftware&id=-1&to=licenses", "selected", "[[\"Adobe Acrobat Reader DC\",\"21.001\"],[\"7-Zip 19.00\",\"19.00\"]]");
            // Success comes with the added rows, each one given as a name and its new licence id.
            Assert.StartsWith("{\"Error\":false", added);
            // The licence ids are assigned by the database, so they are looked up here for use in
            // every later request.
            string reader = Sql("SELECT LicenseidID FROM tblLicenses WHERE softwareName = 'Adobe Acrobat Reader DC'"), zip = Sql("SELECT LicenseidID FROM tblLicenses WHERE softwareName = '7-Zip 19.00'");
            // The rows in the reply follow the order of the titles in selected.
            Assert.Contains("[\"Adobe Acrobat Reader DC\",\"" + reader + "\"],[\"7-Zip 19.00\",\"" + zip + "\"]", added);
            Assert.Contains("Each piece of software can only be added to a single license.", Post(client, Actions + "?action=addsoftware&id=-1&to=licenses", "selected", "[[\"Adobe Acrobat Reader DC\",\"21.001\"]]"));
            // getsoftware lists the software rows attached to the licence.
            Assert.Contains("<td axis=\"softwareName\">Adobe Acrobat Reader DC</td><td axis=\"softwareVersion\">21.001</td>", Get(client, Actions + "?action=getsoftware&id=" + reader));

            // getinfo: the licence's form; its post stores the details (dates in the user's format).
            Assert.Contains("<input type=\"text\" name=\"softwareName\" value=\"Adobe Acrobat Reader DC\"/>", Get(client, Actions + "?action=getinfo&id=" + reader));
            // Posting to getinfo saves the form. The LicenseContract checkbox sends "on", which is
            // stored as 1; 30/06/2027 is read day first and stored as 2027-06-30.
            Post(client, Actions + "?action=getinfo&id=" + reader, "Comments", "Reader for all", "LicenseContact", "it", "LicenseContract", "on", "LicenseExpiration", "30/06/2027", "LicenseOwner", "IT", "LicenseType", "4", "LicenseTypeComments", "site", "Priceperlicense", "0");
            // sqlite3 separates the columns with '|' by default.
            Assert.Equal("4|1|2027-06-30 00:00:00|Reader for all", Sql("SELECT LicenseType, LicenseContract, LicenseExpiration, Comments FROM tblLicenses WHERE LicenseidID = " + reader));
            // A rename to a name in use gives the code's message.
            Assert.Contains("This License name already exists!", Get(client, Actions + "?action=editlicenses&LicenseidID=" + zip + "&value=Adobe%20Acrobat%20Reader%20DC"));

            // Orders: added, listed, edited, deleted; a count that is no number gives the code's message.
            Assert.Contains("[\"05/12/2026\",\"5\",\"0\",\"PO-1\",\"Reader order\",\"KEY-1\",", Post(client, Actions + "?action=addorder&id=" + reader, "Orderdate", "05/12/2026", "Nrlicenses", "5", "Priceperlicense", "0", "Ordernumber", "PO-1", "Comments", "Reader order", "Licensekey", "KEY-1"));
            // Only one order exists for this licence at this point, so the query returns a single
            // id.
            string order = Sql("SELECT LicensesuborderID FROM tblSublicensesOrders WHERE LicenseidID = " + reader);
            Assert.Contains("<td axis=\"Ordernumber\">PO-1</td>", Get(client, Actions + "?action=getorders&id=" + reader));
            // orderstable is the inline cell editor: value carries the edited cell, and
            // Nrlicenses=6 is what the next assert reads back.
            Assert.Contains("\"Error\":false", Get(client, Actions + "?action=orderstable&LicensesuborderID=" + order + "&Orderdate=05/12/2026&Priceperlicense=0&Ordernumber=PO-1&Comments=c&Licensekey=K&value=6&Nrlicenses=6"));
            Assert.Equal("6", Sql("SELECT Nrlicenses FROM tblSublicensesOrders WHERE LicensesuborderID = " + order));
            // A value that is not a number comes back as the .NET FormatException message inside
            // the JSON error.
            Assert.Contains("\"Error\":true,\"Emsg\":\"Input string was not in a correct format.\"", Get(client, Actions + "?action=orderstable&LicensesuborderID=" + order + "&value=x"));
            Get(client, Actions + "?action=delorder&LicensesuborderID=" + order);
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM tblSublicensesOrders WHERE LicenseidID = " + reader));

            // Documents: uploaded, listed, returned by getdocfile, deleted; a forbidden extension gives the code's message.
            Assert.Contains("action=getdocfile&id=", Upload(client, Actions + "?action=adddoc&id=" + reader, "agreement.txt", "Signed"));
            // Doclink is the id that getdocfile and deldoc take, so it is read from the database.
            string doc = Sql("SELECT Doclink FROM tblSublicenseDocs WHERE LicenseidID = " + reader);
            Assert.Contains("<td axis=\"Docname\">agreement.txt</td>", Get(client, Actions + "?action=getdocs&id=" + reader));
            var file = client.GetAsync(Actions + "?action=getdocfile&id=" + doc).Result;
            // The file is served as an attachment under the name it was uploaded with.
            Assert.Equal("attachment; filename=\"agreement.txt\"", file.Content.Headers.GetValues("Content-Disposition").First());
            // StartsWith is used here: the body begins with the bytes that Upload sent.
            Assert.StartsWith("Signed agreement", file.Content.ReadAsStringAsync().Result);
            // The .exe upload is refused. The message arrives URL-encoded in the redirect
            // Location, with spaces turned into '+'.
            Assert.Contains("is+not+allowed", Upload(client, Actions + "?action=adddoc&id=" + reader, "setup.exe", "x"));
            Get(client, Actions + "?action=deldoc&LicensesubdocID=" + doc);
            // Once deldoc has run, the same id gives a plain error text instead of the file.
            Assert.Equal("Error while getting file", client.GetAsync(Actions + "?action=getdocfile&id=" + doc).Result.Content.ReadAsStringAsync().Result.Trim());

            // Deleting the 7-Zip licence also removes its software rows, as the next count shows.
            Get(client, Actions + "?action=dellicense&LicenseidID=" + zip);
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM tblSublicenses WHERE LicenseidID = " + zip));
        }

        /// <summary>
        /// OS licences follow the same path through LicenseActions: add, details, orders, documents
        /// and delete. Either to=os or an action name with "os" in it selects the OS tables.
        /// </summary>
        [Fact]
        public void OsLicencesListedAndKeptThroughLicenseActions() {
            var client = SignedIn();
            // The seeded OS licence is listed with its name in a required cell.
            Assert.Contains("<td class=\"required\" axis=\"softwareName\">Windows 10 volume</td>", Get(client, "/Software/licenses/WindowsLicenses.aspx"));

            // With id=-1, addos creates a new licence for the OS name that is selected.
            Assert.StartsWith("{\"Error\":false", Post(client, Actions + "?action=addos&id=-1", "selected", "[\"Win 2019\"]"));
            string os = Sql("SELECT OSLicenseidID FROM tblOsLicenses WHERE OS = 'Win 2019'");
            // Adding the same OS to the seeded licence 9800 is refused.
            Assert.Contains("Each OS can only be added to a single license.", Post(client, Actions + "?action=addos&id=9800", "selected", "[\"Win 2019\"]"));
            // The inline editor renames the licence; the new name is checked on the list page
            // further on.
            Get(client, Actions + "?action=tbloslicenses&LicenseidID=" + os + "&value=Windows%20Server%202019");
            Post(client, Actions + "?action=getosinfo&id=" + os, "Comments", "DC", "LicenseContact", "it", "LicenseOwner", "IT", "Priceperlicense", "800");
            Assert.Contains("<input type=\"text\" name=\"Priceperlicense\" value=\"800\"/>", Get(client, Actions + "?action=getosinfo&id=" + os));
            // The OS row keeps its scanned name, Win 2019, even though the licence itself was
            // renamed.
            Assert.Contains("<td axis=\"OS\">Win 2019</td>", Get(client, Actions + "?action=getossoftware&id=" + os));
            // to=os sends the order to the OS licence rather than the software one.
            Post(client, Actions + "?action=addorder&id=" + os + "&to=os", "Orderdate", "01/12/2026", "Nrlicenses", "1", "Priceperlicense", "800", "Ordernumber", "PO-OS", "Comments", "c", "Licensekey", "K");
            Assert.Contains("<td axis=\"Ordernumber\">PO-OS</td>", Get(client, Actions + "?action=getosorders&id=" + os));
            Assert.Contains("action=getosdocfile&id=", Upload(client, Actions + "?action=adddoc&id=" + os + "&to=os", "cals.pdf", "OS agreement"));
            // The OS document's Doclink is read from tblOSSublicenseDocs and given to
            // getosdocfile, which returns the uploaded bytes.
            Assert.StartsWith("Signed agreement", Get(client, Actions + "?action=getosdocfile&id=" + Sql("SELECT Doclink FROM tblOSSublicenseDocs WHERE OSLicenseidID = " + os)));
            Assert.Contains("Windows Server 2019", Get(client, "/Software/licenses/WindowsLicenses.aspx"));

            Get(client, Actions + "?action=deloslicense&LicenseidID=" + os);
            // After deloslicense the renamed licence no longer shows on the list page.
            Assert.DoesNotContain("Windows Server 2019", Get(client, "/Software/licenses/WindowsLicenses.aspx"));
        }

        /// <summary>
        /// SQL Server licence groups: they are created, instances are assigned, details and orders
        /// are added, and their effect is read on the compliance report.
        /// </summary>
        [Fact]
        public void SqlLicencesServersOrdersAndCompliance() {
            var client = SignedIn();
            Assert.Contains("<td class=\"required\" axis=\"Name\">Production SQL</td>", Get(client, "/Software/licenses/SQLLicenses.aspx"));
            // The seeded group covers SW-SQL01 (4 cores, 2 bought); SW-PC02's Express instance has no licence.
            string report = Get(client, "/Software/licenses/licensecalcSQL.aspx");
            // The row has to match cell for cell, so any change in the report's markup or cell
            // order breaks this assert.
            Assert.Contains("<td>Production SQL</td><td>2019 Standard Edition</td><td>Per core</td><td>1</td><td>4</td><td>4</td><td>2</td><td>2</td>", report);
            // The unlicensed instance is listed with its own id, 9801, in data-id.
            Assert.Contains("<tr data-id=\"9801\"><td>SW-PC02</td><td>2017</td><td>Express Edition</td></tr>", report);

            // For addsqllicense, selected carries the new group name as plain text, not as JSON.
            Assert.StartsWith("{\"Error\":false", Post(client, Actions + "?action=addsqllicense", "selected", "Dev SQL"));
            string group = Sql("SELECT LicenseID FROM tblSqlLicenses WHERE Name = 'Dev SQL'");
            // The list of unassigned instances includes the Express instance as version, edition
            // and asset.
            Assert.Contains("\"1\":\"2017\",\"2\":\"Express Edition\",\"3\":\"SW-PC02\"", Get(client, Actions + "?action=getsqllicenseslist&sEcho=1&iDisplayLength=10&iDisplayStart=0"));
            // selected is a list of version, edition, asset triples; the reply names the server as
            // version plus edition.
            Assert.Contains("[\"2017 Express Edition\",", Post(client, Actions + "?action=addsqlserver&id=" + group, "selected", "[[\"2017\",\"Express Edition\",\"SW-PC02\"]]"));
            Assert.Contains("<td axis=\"AssetName\">SW-PC02</td>", Get(client, Actions + "?action=getsqlservers&id=" + group));
            // Moving the row to SW-SQL01, which the seeded group already covers, is refused.
            Assert.Contains("Some of these servers have already been added.", Get(client, Actions + "?action=editsservers&SubServerID=" + Sql("SELECT SubServerID FROM tblSqlSubServers WHERE LicenseID = " + group) + "&Name=2019%20Standard%20Edition&AssetName=SW-SQL01"));
            // The SQL form's fields carry an SQL suffix. SharedCALs "on" is stored as 1, and
            // PriceperlicenseSQL goes into the PricePerServer column.
            Post(client, Actions + "?action=getsqlinfo&id=" + group, "LicenseTypeSQL", "4", "SharedCALs", "on", "NrOfTerms", "10", "LicenseExpirationSQL", "31/12/2027", "PriceperlicenseSQL", "1000", "PricePerTerm", "200");
            Assert.Equal("4|1|10|1000|200", Sql("SELECT LicenseType, SharedCAL, NrOfTerms, PricePerServer, PricePerTerm FROM tblSqlLicenses WHERE LicenseID = " + group));
            // type=server stores PO-S1 as a server order (ServerOrder True, as checked below);
            // PO-S2 is sent without it.
            Post(client, Actions + "?action=addorder&id=" + group + "&to=sql&type=server", "Orderdate", "02/12/2026", "Nrlicenses", "1", "Priceperlicense", "1000", "Ordernumber", "PO-S1");
            Post(client, Actions + "?action=addorder&id=" + group + "&to=sql", "Orderdate", "02/12/2026", "Nrlicenses", "5", "Priceperlicense", "200", "Ordernumber", "PO-S2");
            Assert.Contains("<td axis=\"Ordernumber\">PO-S1</td><td axis=\"Comments\"></td><td axis=\"ServerOrder\">True</td>", Get(client, Actions + "?action=getsqlorders&id=" + group));
            // SW-PC02 is now covered: 10 CALs needed, 5 bought, its server licensed.
            report = Get(client, "/Software/licenses/licensecalcSQL.aspx");
            // The 10 needed matches the NrOfTerms set above, and the 5 bought matches PO-S2's
            // count.
            Assert.Contains("<td>Dev SQL</td><td>2017 Express Edition</td><td>Server + CAL</td><td>1</td><td>10</td><td>10</td><td>5</td><td>5</td><td>1</td><td>0</td>", report);
            // The covered instance drops out of the list of missing licences.
            Assert.DoesNotContain("<td>SW-PC02</td>", report);

            Get(client, Actions + "?action=delsqllicense&LicenseID=" + group);
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM tblSqlLicenses WHERE LicenseID = " + group));
            // A non-numeric id comes back as the FormatException message, making up the whole
            // body.
            Assert.Equal("Input string was not in a correct format.", Get(client, Actions + "?action=delsqllicense&LicenseID=x").Trim());
        }

        [Fact]
        public void LicensecalcShowsInstalledAgainstLicensed() {
            // The compliance page only reads data, so one signed-in GET is enough.
            string html = Get(SignedIn(), "/Software/licensecalc.aspx");
            // Office: 3 installations on active assets, 2 licences bought.
            Assert.Contains("<tr data-id=\"9800\" class=\"notcompliant\"><td>Microsoft Office Professional Plus 2019</td><td>Volume license</td><td>3</td><td>2</td><td>-1</td></tr>", html);
            // The title is the page's name followed by " | Software"; \s* allows for the
            // whitespace around it.
            Assert.Matches(@"<title>\s*Software license compliance \| Software\s*</title>", html);
        }

        [Fact]
        public void ProductKeyAddedAndAnEmptyKeyRefused() {
            var client = SignedIn();
            const string url = "/Software/ProductKeys/ProductKeysActions.aspx?action=actproductkeyadd";
            // GET with no post shows the empty add form; Regkey is marked required.
            Assert.Contains("<input type=\"text\" name=\"Regkey\" id=\"Regkey\" class=\"required\" style=\"width:280px;\" />", Get(client, url));
            // The C# string holds single backslashes; the JSON reply escapes each one as a double
            // backslash.
            string added = Post(client, url, "Product", "Visio 2019", "Regkey", "SOFTWARE\\Microsoft\\Office\\16.0\\Registration", "value", "DigitalProductID", "Type", "1", "Enabled", "on");
            // AddedRows repeats the product, key and value. Type 1 is shown as Microsoft, the
            // missing Variations as False, and Enabled "on" as True.
            Assert.StartsWith("{\"Error\":false,\"Emsg\":\"\",\"ErrorType\":\"\",\"AddedRows\":[[\"Visio 2019\",\"SOFTWARE\\\\Microsoft\\\\Office\\\\16.0\\\\Registration\",\"DigitalProductID\",\"Microsoft\",\"False\",\"True\",", added);
            Post(client, url, "Product", "Acrobat", "Regkey", "SOFTWARE\\Adobe\\Acrobat", "value", "SerialNumber", "Type", "2", "Variations", "on");
            // Variations "on" is stored as 1 and its absence as 0. ORDER BY SerialID gives
            // insertion order, and sqlite3 puts each row on its own line.
            Assert.Equal("Visio 2019|1|0\nAcrobat|2|1", Sql("SELECT Serialname, Serialtype, Variations FROM TsysSerials ORDER BY SerialID"));
            // An empty Regkey is refused with the required-field message.
            Assert.StartsWith("{\"Error\":true,\"Emsg\":\"* This field is required\"", Post(client, url, "Product", "Visio", "Regkey", "", "value", "DigitalProductID", "Type", "1"));
        }

        [Fact]
        public void SoftwareAuthorizationThroughTheThreeStates() {
            var client = SignedIn();
            const string url = "/configuration/Authorization/AuthorActions.aspx";
            // iSortCol_0=1 sorts by column 1, the title.
            string all = Get(client, url + "?action=getsoftware&sEcho=2&iDisplayLength=10&iDisplayStart=0&iSortCol_0=1");
            // With no filter, iTotalRecords equals the number of rows in tblSoftwareUni.
            Assert.StartsWith("{\"sEcho\": 2,\"iTotalRecords\": " + Sql("SELECT COUNT(*) FROM tblSoftwareUni") + ",", all);
            // The rel of each toggle link names the state that a click moves it to, following the
            // cycle below: an approved title carries deny.
            Assert.Contains("Microsoft Office Professional Plus 2019</a>\",\"2\":\"Microsoft Corporation\",\"3\":\"3\",\"4\":\"<a href='AuthorActions.aspx?action=toggleapproved' rel='deny' class='approvedaction'><img src='/images/ok.png' title='Approved'/></a>\"", all);
            Assert.Contains("\"3\":\"1\",\"4\":\"<a href='AuthorActions.aspx?action=toggleapproved' rel='neutral' class='approvedaction'><img src='/images/nok.png' title='Not approved'/>", all);
            // New -> approved -> denied -> new.
            Assert.Contains("title='Approved'", Get(client, url + "?action=toggleapproved&rowid=9803&val=accept"));
            // Approved 1 means approved; the steps below show 2 for denied and 0 for new.
            Assert.Equal("1", Sql("SELECT Approved FROM tblSoftwareUni WHERE SoftID = 9803"));
            Assert.Contains("title='Not approved'", Get(client, url + "?action=toggleapproved&rowid=9803&val=deny"));
            // iDisplayLength=-1 asks for every row, and sSearch_4=denied filters the state column,
            // so the total equals the count of rows with Approved = 2.
            Assert.Contains("\"iTotalRecords\": " + Sql("SELECT COUNT(*) FROM tblSoftwareUni WHERE Approved = 2") + ",", Get(client, url + "?action=getsoftware&sEcho=3&iDisplayLength=-1&iDisplayStart=0&sSearch_4=denied"));
            Assert.Contains("title='New'", Get(client, url + "?action=toggleapproved&rowid=9803&val=neutral"));
            Assert.Equal("0", Sql("SELECT Approved FROM tblSoftwareUni WHERE SoftID = 9803"));
            // savesoftware answers with the value parameter, which becomes the new cell text.
            Assert.Equal("Mozilla Foundation", Get(client, url + "?action=savesoftware&rowid=9803&softwareName=Mozilla%20Firefox&SoftwarePublisher=Mozilla%20Foundation&value=Mozilla%20Foundation").Trim());
            Assert.Equal("Mozilla Foundation", Sql("SELECT SoftwarePublisher FROM tblSoftwareUni WHERE SoftID = 9803"));
            // An inline edit of the name alone leaves the publisher as it was.
            Assert.Equal("Mozilla Firefox ESR", Get(client, url + "?action=savesoftware&rowid=9803&softwareName=Mozilla%20Firefox%20ESR&value=Mozilla%20Firefox%20ESR").Trim());
            Assert.Equal("Mozilla Firefox ESR|Mozilla Foundation", Sql("SELECT softwareName, SoftwarePublisher FROM tblSoftwareUni WHERE SoftID = 9803"));
            // A non-numeric sEcho comes back as the FormatException message.
            Assert.Contains("Input string was not in a correct format.", Get(client, url + "?action=getsoftware&sEcho=x"));
        }

        [Fact]
        public void ExportlicensesReturnsTheComplianceWorkbook() {
            var client = SignedIn();
            var response = client.GetAsync("/exportlicenses.aspx?type=software").Result;
            Assert.Equal("attachment; filename=\"softwarelicenses.xlsx\"", response.Content.Headers.GetValues("Content-Disposition").First());
            // ClosedXML opens the xlsx directly from the response stream.
            using (var book = new ClosedXML.Excel.XLWorkbook(response.Content.ReadAsStreamAsync().Result)) {
                var sheet = book.Worksheet("Software license compliance");
                Assert.Equal("Software|Licensetype|Installations|Licenses|Available", string.Join("|", sheet.Row(1).CellsUsed().Select(c => c.GetString())));
                // Each used row is joined with '|'; the Office figures match the ones on the
                // licensecalc page.
                Assert.Contains("Microsoft Office Professional Plus 2019|Volume license|3|2|-1", sheet.RowsUsed().Select(r => string.Join("|", r.CellsUsed().Select(c => c.GetString()))));
            }
            // The sql export holds exactly two sheets, in this order.
            using (var book = new ClosedXML.Excel.XLWorkbook(client.GetAsync("/exportlicenses.aspx?type=sql").Result.Content.ReadAsStreamAsync().Result))
                Assert.Equal("Per core|Missing licenses", string.Join("|", book.Worksheets.Select(w => w.Name)));
            // An unknown type answers with a text message instead of a workbook.
            Assert.Contains("export type not found.", Get(client, "/exportlicenses.aspx?type=hardware"));
        }

        [Fact]
        public void SoftwareMasterAroundTheLicencePages() {
            // Without a sign-in the page redirects to the login page.
            Assert.EndsWith("/login.aspx", NewClient().GetAsync("/Software/licenses/WindowsLicenses.aspx").Result.Headers.Location.OriginalString);
            var client = SignedIn();
            // Each licence page is rendered inside the master's software menu and content blocks.
            foreach (string page in new[] { "/Software/licenses/WindowsLicenses.aspx", "/Software/licenses/SQLLicenses.aspx", "/Software/licensecalc.aspx", "/Software/licenses/licensecalcSQL.aspx" }) {
                string html = Get(client, page);
                Assert.Contains("<div id=\"softwaremenu\">", html);
                Assert.Contains("<a id=\"liclict\" href=\"/Software/licenses/WindowsLicenses.aspx\">OS licenses</a>", html);
                Assert.Contains("<div id=\"softwarecontent\">", html);
            }
        }
    }
}
