using System;
using System.Data;
using System.Web;

namespace GARTATRO.WS
{
    /// <summary>
    /// ~/configuration/HelpdeskEmail/Default.aspx: the e-mail accounts, the helpdesk and e-mail setup, the e-mail filters,
    /// the outgoing and incoming e-mail templates, the dispatching rules, the automatic close rules and the scan servers
    /// (the one with mailserver = 1 fetches the mail). hasherror is true when a stored account password was encrypted
    /// with another key than the current one, as CF.Credentials checks its credentials.
    /// </summary>
    public static class HelpdeskEmail
    {
        public static void Load(out DataTable DsEmailAccounts, out DataRow DsSetup, out DataTable DsFilters, out DataTable DsTemplates, out DataTable DsTemplatesIncoming, out DataTable DsRules, out DataTable DsAutomaticClose, out DataTable scanservers, out bool hasherror)
        {
            hasherror = false;
            DsEmailAccounts = DB.ExecuteDataset("SELECT accountid, address, displayname, [default], errorincoming, erroroutgoing, lasttried, noincoming, nooutgoing, password, passwordincoming, passwordoutgoing, PasswordKeyHash FROM htblemailaccounts ORDER BY address");
            string keyhash = ((CredentialEncryption)HttpContext.Current.Application["CredentialEncryption"]).credentialEncryptionHash.ToString();
            foreach (DataRow rw in DsEmailAccounts.Rows)
            {
                if ((rw["password"].ToString() + rw["passwordincoming"] + rw["passwordoutgoing"]) != "" && rw["PasswordKeyHash"].ToString() != keyhash)
                {
                    hasherror = true;
                }
            }
            DsSetup = DB.ExecuteDataset("SELECT * FROM htblsetup CROSS JOIN htblemailsetup").Rows[0];
            DsFilters = DB.ExecuteDataset("SELECT filterid, type, filter FROM htblemailfilters ORDER BY type, filter");
            DsTemplates = DB.ExecuteDataset("SELECT templateid, name, subject, enabled FROM htblemailtemplates WHERE outgoing = 1 ORDER BY name");
            DsTemplatesIncoming = DB.ExecuteDataset("SELECT templateid, name, subject, enabled FROM htblemailtemplates WHERE outgoing = 0 ORDER BY name");
            DsRules = DB.ExecuteDataset("SELECT ruleid, name, description, stopdispatching, enabled FROM htblspecialrules ORDER BY sortorder");
            DsAutomaticClose = DB.ExecuteDataset("SELECT autocloseid, time1, time2, time3, day1, day2, day3, mail1, mail2, message1, message2 FROM htblautomaticclose");
            scanservers = DB.ExecuteDataset("SELECT Servername, mailserver FROM tsysASServers ORDER BY Servername");
        }
    }
}
