/*
 * On each load, checks the current user against the scanning-targets permission, then has
 * ScanningServerActions.LoadOptions fill the two public tables.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
using System.Data;
using System.Data.SqlClient;
using GARTATRO.CF;
using GARTATRO.Enums;

public partial class Scanning_ScanningMethods_ShowOptions : NoViewStatePage
{
    protected System.Web.UI.HtmlControls.HtmlForm frmEditIpRangeSchedule;

    /// <summary>
    /// Starts as an empty table, so it is never null before Page_Load runs.
    /// </summary>
    public DataTable OptionInformations = new DataTable();
    public DataTable SiteInformation = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessScanningTargets);
        // Both tables are passed by ref, so LoadOptions may swap in new instances.
        ScanningServerActions.LoadOptions(sender, e, ref OptionInformations, ref SiteInformation);
    }

}
