/*
 * On load, checks the current user's website access, then has a shared loader fill the public
 * schedule and remote-database tables.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;


public partial class configuration_DatabaseReplication_RemoteDatabaseActions : GARTATRO.NoViewStatePage
{
    public DataTable timeschedules = new DataTable();
    public DataTable RemoteDatabase = new DataTable();
    protected HtmlForm Form4;
    protected void Page_Load(object sender, EventArgs e)
    {
        var CurrentUser = GARTATRO.User.Current();
        CurrentUser.CheckUserWebsiteAccess();
        // Both tables go by ref, so the loader may swap in new instances.
        GARTATRO.CF.DatabaseReplicationActions.Load(ref timeschedules, ref RemoteDatabase);
    }
}
