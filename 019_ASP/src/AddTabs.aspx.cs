/*
 * Code-behind that checks website access, hands its text box and checkbox to
 * GARTATRO.WS.AddTabs.Load, then may reveal a global configuration panel.
 */
using System;
using GARTATRO;
using System.Web.UI.WebControls;

public class AddTabs : GARTATRO.NoViewStatePage
{
    protected TextBox txtTabs;
    protected CheckBox isGlobal;
    protected Panel globalConfig;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
        GARTATRO.WS.AddTabs.Load(sender, e, txtTabs, isGlobal);
        // The panel is only switched on here; nothing sets it false, so it otherwise keeps its
        // initial visibility.
        if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.GlobalTabs))
        {
            globalConfig.Visible = true;
        }
    }
}
