/*
 * On every page load, fetches the OS license list through a GARTATRO.WS service query and keeps
 * the result in a protected field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RalvorixWS;
using GARTATRO;
using System.Xml.Serialization;

public partial class Software_licenses_WindowsLicenses : System.Web.UI.Page
{
    /// <summary>
    /// Stays null until Page_Load runs.
    /// </summary>
    protected DataTable Tbloslicenses = null;
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS service = new GARTATRO.WS();
        // The left outer join keeps licenses whose OS has no matching oslist row, with a null
        // Osname.
        string selectos = "select t1.LicenseidID as OSLicenseidID, t1.state, t2.Osname, t1.OS from tbloslicenses t1 left outer join oslist t2 on t1.OS=t2.Oslistid  order by OSname";
        Tbloslicenses = service.ExecQuery(selectos).getData(0);
    }
}
