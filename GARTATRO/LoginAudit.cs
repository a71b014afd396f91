using System;
using System.IO;

namespace GARTATRO
{
    /// <summary>
    /// Records each sign-in try, good or failed, as one line in App_Data/web_loginaudit.txt, next
    /// to the error log.
    /// </summary>
    public static class LoginAudit
    {
        private static readonly object audit_lock = new object();

        public static void Write(bool success, string ip, string username)
        {
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + "App_Data";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                lock (audit_lock)
                {
                    File.AppendAllText(path + "/web_loginaudit.txt", DateTime.Now + " : " + (success ? "Login succeeded" : "Login failed") + " : " + OneLine(ip) + " : " + OneLine(username) + Environment.NewLine);
                }
            }
            catch (Exception)
            {

            }
        }

        // A line break in a typed user name must not forge a second audit line.
        private static string OneLine(string s)
        {
            return (s ?? "").Replace("\r", " ").Replace("\n", " ");
        }
    }
}
