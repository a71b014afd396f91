using System;
using System.Data;

/// <summary>
/// The scan server log (~/Scanning/ScanningMethods/ServerLog.aspx): the last 1000 messages the scanning service
/// wrote for one scanning server (CF.ServerLog.Load). No page of the repo called it; this code-behind joins it.
/// </summary>
public partial class Scanning_ScanningMethods_ServerLog : GARTATRO.NoViewStatePage
{
    public DataTable Servers;
    public string Scanserver;
    public DataTable Result;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets);
        GARTATRO.CF.ServerLog.Load(ref Servers, ref Scanserver, ref Result);
    }
}
