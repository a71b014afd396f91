using System;

/// <summary>
/// The scanning server options actions (~/Scanning/ScanningMethods/ServerOptionsActions.aspx?action=testproxypasshash
/// &amp;server=..., CF.ServerOptionsActions.Load). No page of the repo called it; this code-behind joins it.
/// </summary>
public partial class Scanning_ScanningMethods_ServerOptionsActions : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets);
        GARTATRO.CF.ServerOptionsActions.Load(sender, e);
    }
}
