/*
 * Page load checks that the current user has configuration edit permission, then hands the load
 * event to shared helpdesk setup code that loads zone days.
 */
using System;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.CF;
using LS.Web;
using LS.Web.UI;
using System.Data.SqlClient;

public partial class configuration_HelpdeskSetup_ShowDays : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check comes first, so it is made before any zone day loading starts.
        User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        // Passes the page's own sender and event arguments through unchanged.
        HelpdeskSetupActions.LoadZoneDays(sender, e);        
    }
}
