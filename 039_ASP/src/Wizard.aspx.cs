/*
 * Code-behind for the wizard page: it does no work of its own and hands each step to GARTATRO
 * helpers. Init creates the user and checks website access. Load passes the page's controls to
 * GARTATRO.WS.Wizard.Load, along with its public fields by ref so the helper can fill them.
 */
using System;

public class Wizard : GARTATRO.NoViewStatePage , System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.WebControls.TextBox IPstart;
    protected System.Web.UI.WebControls.TextBox IPend;
    protected System.Web.UI.WebControls.CheckBox ScanIP;
    protected System.Web.UI.WebControls.CheckBox ScanDom;
    protected System.Web.UI.WebControls.Label lblDomain;
    protected System.Web.UI.WebControls.TextBox WinPass;
    protected System.Web.UI.WebControls.TextBox SNMPcom;
    protected System.Web.UI.WebControls.TextBox SSHUsername;
    protected System.Web.UI.WebControls.TextBox SSHPass;
    protected System.Web.UI.WebControls.TextBox VMwareUsername;
    protected System.Web.UI.WebControls.TextBox VMwarePass;
    protected System.Web.UI.WebControls.RadioButtonList dateformat;
    protected System.Web.UI.HtmlControls.HtmlForm frmwizard;
    /// <summary>
    /// Casts Context.Profile to DefaultProfile; any other profile type makes the getter throw
    /// InvalidCastException.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
	{
		get
		{
			return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
		}
	}
protected ASP.global_asax ApplicationInstance
	{
		get
		{
			return ((ASP.global_asax)(this.Context.ApplicationInstance));
		}
	}
/// <summary>
/// This field and the four below are set through the ref arguments in Page_Load.
/// </summary>
public string ServerName;
    
    public string DNSDomainName;
    
    public string NetbiosName;
    
    public bool IsDomain;
    
    public string Currentuser;


    protected void Page_init(object sender, EventArgs e)
    {
        GARTATRO.User.Create();
        GARTATRO.General.CheckWebsiteAccess();
    }

    protected void Page_Load(object sender, EventArgs e)
    {  
        // The ref arguments let the helper assign the page's fields, while the six controls are
        // passed so it can read or set them directly.
        GARTATRO.WS.Wizard.Load(sender, e, ref ServerName, ref DNSDomainName, ref NetbiosName, ref IsDomain, ref Currentuser, IPstart, IPend, lblDomain, ScanIP, ScanDom);
    }
}
