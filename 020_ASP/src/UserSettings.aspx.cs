using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO;
using GARTATRO.Enums;

/// <summary>
/// The signed-in user's own settings (date format, language, first day of the week, sort order,
/// and for agents the ticket sort and the e-mails they get); GARTATRO.WS.Usersettings saves them.
/// </summary>
public class UserSettings : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public string dateformat = "";
    public string webusername = "";
    public Language lang;
    public DataTable agconf;
    public Dictionary<int, int> templatetypes;
    public DataTable hdSettings;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.Usersettings.Load(sender, e, out dateformat, out webusername, out lang, ref agconf, ref templatetypes, ref hdSettings);
    }
}
