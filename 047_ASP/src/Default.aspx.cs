using System;
using System.Data;
using GARTATRO;

/// <summary>
/// Code-behind of ~/configuration/Default.aspx, the licence overview (lost; written from its generated page, 047):
/// the licence's status and dates, the agent licences and active agents (WS.HelpdeskLicenses), the versions of
/// the web console and of the scanning services, and the update check setting.
/// </summary>
public partial class Configuration_Default : GARTATRO.NoViewStatePage
{
    public LicenseStatus LicenseStatus;
    public bool FreeOrTrial;
    public bool agenttrial;
    public bool Updates;
    public string Validuntil;
    public string agenttrialvalidto;
    public string Webversion;
    public string Serviceversion;
    public int activeagents;
    public DataTable agentlicenses;
    public DataTable Dsservices;

    protected void Page_Load(object sender, EventArgs e)
    {
        WebUser user = GARTATRO.User.Current();
        user.CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        License license = user.License;
        LicenseStatus = license.Status;
        FreeOrTrial = license.FreeOrTrial;
        agenttrial = license.AgentTrial;
        Validuntil = license.Validto.ToString(user.DateFormat);
        agenttrialvalidto = license.AgentTrialValidTo.ToString(user.DateFormat);

        DataTable standardlicense = null, apikeys = null;
        bool standardused = false;
        GARTATRO.WS.HelpdeskLicenses.Load(sender, e, ref agentlicenses, ref standardlicense, ref standardused, ref apikeys, ref activeagents);

        Webversion = General.GetWebversion(true);
        Dsservices = DB.ExecuteDataset("SELECT servername, version FROM tsysASServers ORDER BY servername");
        Serviceversion = Dsservices.Rows.Count > 0 ? Dsservices.Rows[0]["version"].ToString() : "";
        Updates = Convert.ToBoolean(DB.ExecuteScalar("SELECT UpdateCheck FROM tsysconfig"));
    }
}
