using System;
using System.Data;

/// <summary>
/// The load of ~/history.aspx (the Windows configuration history of all assets, reclength changes from ?start), which
/// the code-behind history.aspx.cs lacks while its markup reads DsHistory, start, reclength and pos: the changes a scan
/// found (web50history: one row per change, by asset and hour), read as DB.ExecuteObject pages them.
/// </summary>
public partial class history : System.Web.SessionState.IRequiresSessionState
{
    public DataTable DsHistory = new DataTable();
    public int start;
    public int reclength = 50;
    public int pos;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
        int.TryParse(Request["start"], out start);
        if (start < 0)
            start = 0;
        DsHistory = GARTATRO.DB.ExecuteObject("web50history", start, reclength, true);
        // The markup clears dt before it reads each change's details into it.
        dt = new DataTable();
    }
}
