using System;
using System.Data;
using System.Web.UI.HtmlControls;

/// <summary>
/// Code-behind of ~/configuration/Emailalerts/Mailreports.aspx, lost: the popup that lists the reports to
/// pick for a mail report (the generated page writes Results' Reportquery and Reporttitle).
/// </summary>
public class Configuration_Emailalerts_Mailreports : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm Form1;
    public DataTable Results;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        Results = GARTATRO.DB.ExecuteDataset("SELECT Reportquery, Reporttitle FROM tsysreports ORDER BY Reporttitle");
    }
}
