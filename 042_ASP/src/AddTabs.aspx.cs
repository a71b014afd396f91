/*
 * Page load checks website access, hands the tab controls to a shared loader, then may reveal the
 * global settings.
 */
using System;
using GARTATRO;
using LS.Ralvorix;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class AddTabs : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);

        GARTATRO.WS.AddTabs.Load(sender, e, txtTabs, isGlobal);

        // Only users in the global-tabs role get the global settings panel made visible here.
        if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.GlobalTabs))
        {
            globalConfig.Visible = true;
        }             
     
    }
}
