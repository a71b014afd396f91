/*
 * On load, verifies the current user's website access and then fills two public tables, remote
 * servers and schedules, through CF.DatabaseReplication.Load; ConvertChecked turns "true"/"false"
 * text into an HTML checked attribute.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;

public partial class configuration_DatabaseReplication_Default : GARTATRO.NoViewStatePage
{
    public DataTable RemoteServers = new DataTable();
    public DataTable Schedules = new DataTable();
    protected void Page_Load(Object sender, EventArgs e)
    {
       // The access check runs before any replication data is loaded.
       GARTATRO.User.Current().CheckUserWebsiteAccess();
       CF.DatabaseReplication.Load(ref RemoteServers, ref Schedules);
    }

    public string ConvertChecked(string s)
    {
        // Boolean.Parse ignores case but throws on null or on any text other than true/false.
        Boolean b = Boolean.Parse(s);

        if (b)
        {
            return "checked='checked'";
        }
        else
        {
            return "";
        }
    }
}
