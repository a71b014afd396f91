/* ------------------------------------------------------------------
    uptime.aspx    [Page Class]
------------------------------------------------------------------ */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.Enums;

public partial class uptime : GARTATRO.NoViewStatePage {
    public int minutesPerPixel = 2;
    public int minutesPerPixelMonth = 2;
    public int heightCalendarrows = 23;
    public int heightCalendarrowsMonth = 23;
    /// <summary>
    /// Starts as an empty table, so it is never null before Page_Load replaces it with the query
    /// result.
    /// </summary>
    public DataTable DsAsset = new DataTable();

    protected void Page_Load(object sender, EventArgs e) {

        // Both user checks run before the asset query is issued.
        User.Current().CheckUserWebsiteAccess();
        User.Current().CheckRoleRedirect(Permission.AccessUptimeInformation);
        // The AssetID request value, which is null when absent, is bound as the @p1 parameter
        // rather than spliced into the SQL text.
        DsAsset = DB.ExecuteDataset(
            "SELECT Lastseen FROM tblAssets WHERE AssetID = @p1",
            true, DB.NewDBParameter("@p1", Request["AssetID"])
        );
    }
}
