/*
 * Builds the data for a credential selection page. Page_Load first runs a role check for the
 * EditConfiguration permission, then fills three public tables for the page: credential results,
 * IP scan ranges and scan servers. GetType turns a stored credential type code into a display
 * label.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GARTATRO;

public partial class Configuration_Credentials_SelectCredential : NoViewStatePage
{
    public DataTable Result;
    public DataTable IPranges;
    public DataTable ScanServers;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        Result = GARTATRO.CF.Credentialsactions.SelectLoad(sender, e);
        // Keeps ranges whose start and end are longer than three characters and sorts numerically
        // by the first, then second, dotted octet of Ipstart, so 10.2.x comes before 10.15.x
        // rather than in text order.
        IPranges = DB.ExecuteDataset("SELECT Servername, Ipstart, Ipend, IprangeID FROM tsysIPScanRanges WHERE LEN(Ipstart) > 3 AND LEN(Ipend) > 3 ORDER BY CAST(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1) AS INT), CAST(SUBSTRING(tsysIPScanRanges.Ipstart, \r\n                                             CHARINDEX('.', tsysIPScanRanges.Ipstart) + 1, CHARINDEX('.', SUBSTRING(tsysIPScanRanges.Ipstart, CHARINDEX('.', tsysIPScanRanges.Ipstart) + 1, \r\n                                             LEN(tsysIPScanRanges.Ipstart))) - 1) AS INT)");
        // Server rows are read through the cache under the key web60scanServers, sorted by server
        // name.
        ScanServers = DB.GetDataFromCache(false, 30, "web60scanServers", "SELECT * FROM tsysASServers ORDER BY Servername");
    }

    public string GetType(object type)
    {
        // Codes 2 and 5 both map to SNMP; any unlisted code yields "error".
        switch (type.ToString())
        {
        case "1":
            return "Windows";
        case "2":
        case "5":
            return "SNMP";
        case "3":
            return "SSH";
        case "4":
            return "VMware";
        case "6":
            return "SSH certificate";
        default:
            return "error";
        }
    }
}
