/*
 * Loads scanning credential data for a page and offers helpers that format it. Page_Load checks
 * the AccessScanningCredentials permission, then one Credentials.Load call fills the public
 * tables, the domain and IP lists and hasherror through ref parameters. InUse reads those tables,
 * so it needs Page_Load to have run first; CheckLoginAssigned and GetType work only on their
 * arguments.
 */
using System;
using GARTATRO;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using GARTATRO.Enums;

public partial class scanning_Credentials_Default : GARTATRO.NoViewStatePage
{
    public DataTable Credentials;
    public DataTable Domaincredentials;
    public DataTable Globalcredentials;
    public DataTable Uniqueipcredentials;
    public DataTable Uniquewindowscredentials;
    public DataTable tsysIPRangeCredentials;
    public DataTable CredentialMappings;
    public DataTable IPranges;
    public bool hasherror;

    public List<String> Domains = new List<string>();
    public List<string> UniqueIps = new List<string>();

    protected void Page_Load(object sender, EventArgs e)
    {
        // The check comes first, so credential data is fetched only after the permission test.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningCredentials);

        GARTATRO.CF.Credentials.Load(ref Credentials,
                                  ref Globalcredentials,
                                  ref Domaincredentials,
                                  ref Uniqueipcredentials,
                                  ref Uniquewindowscredentials,
                                  ref Domains,
                                  ref UniqueIps,
                                  ref tsysIPRangeCredentials,
                                  ref CredentialMappings,
                                  ref hasherror);
    }

    public Boolean InUse(int credID)
    {
        // Each lookup reads CredID as an int and returns at the first match. A credential found
        // only in Credentials or Globalcredentials reports false.
        if (tsysIPRangeCredentials.AsEnumerable().Any(row => credID == row.Field<int>("CredID")))
        {
            return true;
        }

        if (Domaincredentials.AsEnumerable().Any(row => credID == row.Field<int>("CredID")))
        {
            return true;
        }

        if (Uniqueipcredentials.AsEnumerable().Any(row => credID == row.Field<int>("CredID")))
        {
            return true;
        }

        if (Uniquewindowscredentials.AsEnumerable().Any(row => credID == row.Field<int>("CredID")))
        {
            return true;
        }

        return false;
    }

    public string CheckLoginAssigned(string login)
    {
        // Only the empty string gets the red placeholder. Any other login is HTML-encoded so its
        // text is not read as markup.
        if (login == "")
        {
            return "<span style='color: rgb(255, 0, 0);'>no login assigned</span>";
        }
        else
        {
            return Server.HtmlEncode(login);
        }
    }
    public String GetType(object type, string flags)
    {
        switch (type.ToString())
        {
            case "1": return "Windows";
            // Flags matter only for type 2. For example, flags "2" gives SNMP(v2), and any value
            // other than "1" or "2" gives SNMP(v1/v2).
            case "2": switch (flags) { case "1": return "SNMP(v1)"; case "2": return "SNMP(v2)"; default: return "SNMP(v1/v2)"; }
            case "3": return "SSH";
            case "4": return "VMware";
            case "5": return "SNMP(v3)";
            case "6": return "SSHCertificate";
            // A type outside 1 to 6 yields the text "error" rather than an exception.
            default: return "error";
        }
    }

}
