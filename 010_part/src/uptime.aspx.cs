/*
 * Checks the current user's website access and permission, then loads the asset's Lastseen value
 * into a table kept beside public sizing fields.
 */
using System;
using System.Web;
using System.Web.UI;
using GARTATRO;

public partial class uptime : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);

        // AssetID goes in as the @p1 parameter, not into the SQL text; the result replaces the
        // empty table DsAsset starts with.
        DsAsset = DB.ExecuteDataset(@"SELECT Lastseen FROM tblAssets WHERE AssetID = @p1", true, new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", Request["AssetID"]) });
    }

    public int minutesPerPixel = 2;
    public int minutesPerPixelMonth = 2;
    public int heightCalendarrows = 23;
    public int heightCalendarrowsMonth = 23;
    public System.Data.DataTable DsAsset = new System.Data.DataTable();
}
