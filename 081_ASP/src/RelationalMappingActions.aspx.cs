/*
 * On load, runs an EditConfiguration permission check for the current user, then passes the page's
 * sender and event arguments unchanged to a separate actions handler.
 */
using System;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.Enums;

public partial class configuration_RelationalMapping_RelationalMappingActions : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Placed before the handler call so the check precedes any action.
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);
        GARTATRO.CF.RelationalMappingActions.Load(sender, e);
    }
}
