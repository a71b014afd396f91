using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using Xunit;

namespace Tests {

    /// <summary>
    /// Starts the site as the README does (start.sh) on a port of its own, with a new database,
    /// for each test class, and stops it at the end of the class.
    /// </summary>
    public class SiteFixture : IDisposable {
        public static readonly string Root = FindRoot();
        public static readonly string Database = Path.Combine(Root, "run-tests", "SQLDATA", "ralvorix.sdf");
        public readonly string Address;
        public readonly HttpClient Client;

        public SiteFixture() {
            string port = Environment.GetEnvironmentVariable("TEST_PORT") ?? "18080";
            Address = "http://127.0.0.1:" + port;
            // A new database from the schema and seed for every run.
            if (Directory.Exists(Path.Combine(Root, "run-tests", "SQLDATA"))) Directory.Delete(Path.Combine(Root, "run-tests", "SQLDATA"), true);
            Run("start.sh", port);
            Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = true, CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Address), Timeout = TimeSpan.FromSeconds(120) };
            // The first request compiles and starts the application: wait until it answers.
            for (int i = 0; i < 60; i++) {
                try { if (Client.GetAsync("/404.aspx").Result.StatusCode != HttpStatusCode.BadGateway) return; } catch { }
                Thread.Sleep(1000);
            }
        }

        static void Run(string script, string port, string arg = "") {
            var info = new ProcessStartInfo("bash", Path.Combine(Root, script) + " " + arg) { UseShellExecute = false, RedirectStandardOutput = true };
            info.EnvironmentVariables["PORT"] = port;
            info.EnvironmentVariables["RUN_DIR"] = Path.Combine(Root, "run-tests");
            var p = Process.Start(info);
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
        }

        /// <summary>Runs SQL on the test site's database with sqlite3 and returns what it prints. The site writes the
        /// database at the same time (background threads): sqlite3 waits for its lock rather than fail at once.</summary>
        public static string Sql(string sql) { return Sql(Database, sql); }

        public static string Sql(string database, string sql) {
            var p = Process.Start(new ProcessStartInfo("sqlite3", "-cmd \".timeout 10000\" \"" + database + "\" \"" + sql + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        static string FindRoot() {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "start.sh"))) dir = dir.Parent;
            return dir.FullName;
        }

        public void Dispose() { Run("start.sh", "0", "stop"); }
    }

    // The classes take turns with the one site.
    [CollectionDefinition("site")]
    public class SiteCollection { }
}
