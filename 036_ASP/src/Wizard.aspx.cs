/*
 * Wizard page that hands its work to library calls. Init creates the user and checks website
 * access. Load passes the IP range boxes, domain label and scan checkboxes to
 * GARTATRO.WS.Wizard.Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;
using System.Data.SqlClient;


public partial class Wizard : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// These are set by GARTATRO.WS.Wizard.Load through ref arguments on each load.
    /// </summary>
    public string ServerName, DNSDomainName, NetbiosName, Currentuser;
    public bool IsDomain;
    protected TextBox IPend;
    protected TextBox IPstart;
    protected TextBox SNMPcom;
    protected TextBox SSHPass;
    protected TextBox SSHUsername;
    protected TextBox VMwarePass;
    protected TextBox VMwareUsername;
    protected TextBox WinPass;
    protected CheckBox ScanIP;
    protected CheckBox ScanDom;
    protected Label lblDomain;
    protected RadioButtonList dateformat;
    protected HtmlForm frmwizard;

    /// <summary>
    /// Runs before Page_Load, so the user exists and access is checked before the wizard data
    /// loads.
    /// </summary>
    protected void Page_init(object sender, EventArgs e)
    {
        GARTATRO.User.Create();
        GARTATRO.General.CheckWebsiteAccess();
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.Wizard.Load(sender, e, ref ServerName, ref DNSDomainName, ref NetbiosName, ref IsDomain, ref Currentuser, IPstart, IPend, lblDomain, ScanIP, ScanDom);
    }
}
