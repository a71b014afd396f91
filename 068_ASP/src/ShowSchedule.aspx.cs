/*
 * Code-behind for a page whose load handler only checks the current user's website access and
 * prepares no data of its own.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;


public partial class configuration_DatabaseReplication_ShowSchedule : GARTATRO.NoViewStatePage
{

    protected void Page_Load(object sender, EventArgs e)
    {
        var CurrentUser = GARTATRO.User.Current();
        CurrentUser.CheckUserWebsiteAccess();
    }
}
