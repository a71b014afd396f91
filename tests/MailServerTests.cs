/*
 * Runs the site's e-mail account test against a real IMAP and submission server started just for
 * this class. The Dovecot fixture writes a configuration, starts the server and waits for both
 * ports to answer. If the server fails to start, the fixture records the reason in Error instead
 * of throwing. Test then signs in through the admin login, posts the account form and returns the
 * JSON answer. Each fact looks for one result message in that answer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Tests {

    /// <summary>
    /// The e-mail account test (HelpdeskEmailActions.aspx?action=testEmailSettings →
    /// CF.HelpdeskEmailActions.TestMailServerSettings: IMAP login, folders, SMTP greeting) against a local mail server,
    /// Dovecot (Debian packages dovecot-imapd and dovecot-submissiond), which the fixture starts on free loopback ports with
    /// a configuration of its own in a temporary folder (user help / secret) and stops afterwards.
    /// </summary>
    [Collection("site")]
    public class MailServerTests : IClassFixture<SiteFixture>, IClassFixture<MailServerTests.Dovecot> {
        readonly SiteFixture site;
        readonly Dovecot dovecot;
        public MailServerTests(SiteFixture site, Dovecot dovecot) { this.site = site; this.dovecot = dovecot; }

        public class Dovecot : IDisposable {
            const string Binary = "/usr/sbin/dovecot";
            /// <summary>
            /// Error stays null when startup succeeds. Otherwise it holds the reason, and Test
            /// asserts it is null with that text as the failure message, so every fact reports why
            /// the server is missing.
            /// </summary>
            public readonly string Error;
            /// <summary>
            /// Each port is one the OS handed out on loopback and released again, so the server can
            /// bind it next. ImapPort is also reused in one fact as a port where no SMTP server
            /// answers.
            /// </summary>
            public readonly int ImapPort = FreePort(), SmtpPort = FreePort();
            /// <summary>
            /// A GUID in "N" form gives 32 hex digits with no hyphens, so each fixture gets its own
            /// folder for configuration, runtime state, log and mail. Dispose deletes the folder.
            /// </summary>
            readonly string dir = Path.Combine(Path.GetTempPath(), "mailserver-" + Guid.NewGuid().ToString("N"));
            readonly Process master;

            public Dovecot() {
                if (!File.Exists(Binary)) { Error = "Dovecot is not installed (Debian packages dovecot-imapd, dovecot-submissiond)"; return; }
                Directory.CreateDirectory(Path.Combine(dir, "mail"));
                // The maildir root is opened to everyone, because under root the mail processes
                // run as the package's user rather than the one that created the folder.
                Run("chmod", "777 \"" + Path.Combine(dir, "mail") + "\"");
                // The passwd-file line for the passdb block: user help with the PLAIN-scheme
                // password secret.
                File.WriteAllText(Path.Combine(dir, "users"), "help:{PLAIN}secret\n");
                // As root the mail and login processes run as the package's users; otherwise all as the current user.
                bool root = Environment.UserName == "root";
                string user = root ? "dovecot" : Environment.UserName;
                // Plaintext logins are allowed without SSL so the form's ssl=0 works. The failure
                // delay is zero so the wrong-password fact answers at once. The imaps listener's
                // port 0 turns that listener off. In mail_location, %u becomes the user name. When
                // running as root, the user lines collapse to an empty line.
                File.WriteAllText(Path.Combine(dir, "dovecot.conf"), string.Join("\n",
                    "base_dir = " + dir + "/run", "state_dir = " + dir + "/state", "log_path = " + dir + "/dovecot.log",
                    root ? "" : "default_login_user = " + user + "\ndefault_internal_user = " + user,
                    "listen = 127.0.0.1", "protocols = imap submission", "ssl = no", "disable_plaintext_auth = no",
                    "auth_failure_delay = 0", "first_valid_uid = 1", "mail_location = maildir:" + dir + "/mail/%u",
                    "submission_relay_host = 127.0.0.1",
                    "passdb {\n driver = passwd-file\n args = scheme=PLAIN " + dir + "/users\n}",
                    "userdb {\n driver = static\n args = uid=" + user + " gid=" + user + " home=" + dir + "/mail/%u\n}",
                    "service imap-login {\n inet_listener imap {\n  port = " + ImapPort + "\n }\n inet_listener imaps {\n  port = 0\n }\n}",
                    "service submission-login {\n inet_listener submission {\n  port = " + SmtpPort + "\n }\n}") + "\n");
                // -F keeps the master in the foreground, so this Process handle follows the server
                // itself and HasExited means the server stopped.
                master = Process.Start(new ProcessStartInfo(Binary, "-F -c \"" + dir + "/dovecot.conf\"") { UseShellExecute = false });
                // The loop tries up to 40 times, 250 ms apart, about 10 s in all. It returns as
                // soon as both ports accept a connection and gives up early if the master exits.
                // After a failure, the log's contents end up in Error.
                for (int i = 0; i < 40; i++) {
                    try { using (new TcpClient("127.0.0.1", SmtpPort)) using (new TcpClient("127.0.0.1", ImapPort)) return; } catch (SocketException) { }
                    if (master.HasExited) break;
                    Thread.Sleep(250);
                }
                Error = "Dovecot did not start: " + (File.Exists(dir + "/dovecot.log") ? File.ReadAllText(dir + "/dovecot.log") : "");
            }

            static int FreePort() {
                // Binding to port 0 makes the OS pick a free port, which is read back from the
                // endpoint.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                return port;
            }

            static void Run(string file, string arguments) {
                // The wait lasts up to 10 s, and the process is left alone if it runs longer.
                using (var p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false })) p.WaitForExit(10000);
            }

            public void Dispose() {
                if (master == null) return;
                // The stop command is given the same configuration so it finds this instance's
                // base_dir. If the master is still alive 10 s later, it is killed.
                if (!master.HasExited) Run(Binary, "-c \"" + dir + "/dovecot.conf\" stop");
                if (!master.WaitForExit(10000)) master.Kill();
                try { Directory.Delete(dir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
        }

        /// <summary>The account form's test, as the page's script sends it; the archive folder is made when missing.</summary>
        string Test(string password, int smtpPort, string archive = "Archive") {
            // A fixture that failed to start fails every fact here with its recorded reason.
            Assert.True(dovecot.Error == null, dovecot.Error);
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Address), Timeout = TimeSpan.FromSeconds(120) };
            // The admin login answers 302 and leaves the session cookie in this client's
            // container. Redirects are not followed, so the status itself can be checked.
            Assert.Equal(HttpStatusCode.Found, client.GetAsync("/login.aspx?admin=1").Result.StatusCode);
            var form = new Dictionary<string, string> {
                { "action", "testEmailSettings" }, { "mailserver", "127.0.0.1" }, { "ssl", "0" }, { "serverport", dovecot.ImapPort.ToString() },
                { "username", "help" }, { "password", password }, { "encoded", "0" }, { "inboxfolders", "INBOX" }, { "archivefolder", archive },
                { "trashfolder", "Trash" }, { "SMTPserver", "127.0.0.1" }, { "SMTPport", smtpPort.ToString() } };
            string json = client.PostAsync("/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
            // Error is false even when the mail check fails, because the server's verdict travels
            // in AddedRows. The JSON is returned so each fact can look for its own message.
            Assert.Contains("\"Error\":false", json);
            return json;
        }

        [Fact]
        public void TheAccountPassesAgainstTheLocalServer() {
            Assert.Contains("\"AddedRows\":[[\"ok\"]]", Test("secret", dovecot.SmtpPort));
        }

        [Fact]
        public void AWrongPasswordGivesTheServersAnswer() {
            Assert.Contains("\"AddedRows\":[[\"Authentication failed.\"]]", Test("wrong", dovecot.SmtpPort));
        }

        [Fact]
        public void AnArchiveFolderThatCannotBeMadeIsNamed() {
            Assert.Contains("Archive folder 'Old.2024' not found. Possible foldernames are: ", Test("secret", dovecot.SmtpPort, "Old.2024"));
        }

        [Fact]
        public void NoSmtpServerOnThePortIsNamed() {
            // The IMAP port stands in as the SMTP port, so no SMTP server answers there, and the
            // expected message names that port.
            Assert.Contains("Cannot connect to the SMTP server '127.0.0.1' on port " + dovecot.ImapPort + ".", Test("secret", dovecot.ImapPort));
        }
    }
}
