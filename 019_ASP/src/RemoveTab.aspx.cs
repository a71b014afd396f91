/*
 * Page that requires WebsiteAccess through CheckRoleRedirect, then passes its load to
 * GARTATRO.WS.RemoveTab.Load.
 */
using System;
using GARTATRO;

public class RemoveTab : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Enums.Permission.WebsiteAccess);
        GARTATRO.WS.RemoveTab.Load(sender, e);
    }
}
