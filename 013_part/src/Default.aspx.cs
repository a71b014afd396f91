/*
 * Checks the EditConfiguration permission on page load, then fills the page's public fields
 * through two loaders that take them by reference: Load fills teams, roles and old web roles, then
 * Users fills users, counts and licence figures.
 */
using GARTATRO.Models;
using GARTATRO.Enums;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections.Generic;

public partial class configuration_HelpdeskUsers_Default : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Each field starts null, false, zero or empty and is set only by the loaders in Page_Load.
    /// </summary>
    public DataTable DsTeams = null;
    public Dictionary<int, WebRole> DsRoles;
    public DataTable DsAllTeams = null;
    public DataTable OldWebroles = null;
    public bool hasdemotickets = false;
    public DataTable DsUser = null;
    public int count = 0;
    public int agentlicenses = 0;
    public int agentlicensesused = 0;
    public bool agenttrial = false;
    public string awaitingapproval = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);

        GARTATRO.WS.HelpdeskUsers.Load(ref DsTeams, ref DsRoles, ref OldWebroles, ref hasdemotickets);

        // The agents and clients (helpdesk users), 100 a page (?page=, from 0); Users gives its own team list (the team
        // leaders), which the page does not show.
        DataTable teamleaders = null;
        // DsRoles, already filled by Load, is passed again, so Users sees Load's roles and may
        // replace them.
        GARTATRO.WS.HelpdeskUsers.Users(ref DsUser, ref teamleaders, ref count, ref DsRoles, ref agentlicenses, ref agentlicensesused, ref agenttrial, ref DsAllTeams, ref awaitingapproval);
    }
}
