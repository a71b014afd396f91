// Stands in for Windows/domain sign-in (the original CheckNTUser checked a name and password
// against the machine's or a domain's accounts, which cannot be had here). It checks them
// against the accounts in a settings file instead. The appSetting "SignInAccounts" names the
// file, relative to the site folder (e.g. "App_Data/SignInAccounts.xml"):
//   <accounts>
//     <account domain="." username="jdoe" password="secret" upn="jdoe@example.local" />
//   </accounts>
// domain "." (or no domain) is the local machine; upn is optional.
using System;
using System.IO;
using System.Configuration;
using System.Web;
using System.Xml.Linq;
using GARTATRO.WS.Exclude;

namespace GARTATRO
{
    public static class CheckNTUser
    {
        /// <summary>
        /// Emsg "0" = signed in, "3" = unknown user name or bad password. AddedRows[0][0] holds the
        /// error text ("" when signed in); for a name given as UPN (user@domain) AddedRows[1] holds
        /// the account's { domain, user name }. thisdomain is the domain the site runs in; the file
        /// does not need it.
        /// </summary>
        public static JsReturnObject Check(string username, string password, string domain, string thisdomain)
        {
            JsReturnObject ret = new JsReturnObject();
            XElement account = null;
            string file = ConfigurationManager.AppSettings["SignInAccounts"];
            if (!string.IsNullOrEmpty(file))
            {
                file = Path.Combine(HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory, file);
                if (File.Exists(file))
                {
                    foreach (XElement a in XDocument.Load(file).Root.Elements("account"))
                    {
                        bool sameName = username.Contains("@")
                            ? string.Equals((string)a.Attribute("upn"), username, StringComparison.OrdinalIgnoreCase)
                            : string.Equals((string)a.Attribute("username"), username, StringComparison.OrdinalIgnoreCase) && SameDomain(AccountDomain(a), domain);
                        if (sameName && (string)a.Attribute("password") == password)
                        {
                            account = a;
                            break;
                        }
                    }
                }
            }

            if (account == null)
            {
                ret.Emsg = "3";
                ret.AddedRows.Add(new[] { "Unknown user name or bad password." });
                return ret;
            }
            ret.Emsg = "0";
            ret.AddedRows.Add(new[] { "" });
            if (username.Contains("@"))
                ret.AddedRows.Add(new[] { AccountDomain(account), (string)account.Attribute("username") });
            return ret;
        }

        // "." and an empty domain stand for this machine.
        private static string AccountDomain(XElement account)
        {
            string d = (string)account.Attribute("domain");
            return string.IsNullOrEmpty(d) || d == "." ? Environment.MachineName : d;
        }

        private static bool SameDomain(string accountDomain, string domain)
        {
            if (string.IsNullOrEmpty(domain) || domain == ".")
                domain = Environment.MachineName;
            return string.Equals(accountDomain, domain, StringComparison.OrdinalIgnoreCase);
        }
    }
}
