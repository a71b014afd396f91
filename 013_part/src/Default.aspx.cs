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
    public DataTable DsTeams = null;
    public Dictionary<int, WebRole> DsRoles;
    public DataTable DsAllTeams = null;
    public DataTable OldWebroles = null;
    public bool hasdemotickets = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before any data is loaded, so a user without ETASupport is
        // redirected before the help desk user data is read.
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);

        // DsAllTeams is not passed here and keeps its null value.
        GARTATRO.WS.HelpdeskUsers.Load(ref DsTeams, ref DsRoles, ref OldWebroles, ref hasdemotickets);
    }
}
