/*
 * Checks that the current user may use the website and view uptime information, then loads the
 * Lastseen value of the asset named by the AssetID request value into DsAsset.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using GARTATRO;
using GARTATRO.Enums;
using System.Data.OleDb;


public class uptime : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    public int minutesPerPixel = 2;
    public int minutesPerPixelMonth = 2;
    public int heightCalendarrows = 23;
    public int heightCalendarrowsMonth = 23;
    /// <summary>
    /// Starts as an empty table, so it is never null before Page_Load replaces it with the query
    /// result.
    /// </summary>
    public DataTable DsAsset = new DataTable();

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }    
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }   
    protected void Page_Load(object sender, EventArgs e)
    {
        // These checks run before the query, so the access checks always come ahead of the
        // database read.
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessUptimeInformation);

        // AssetID is passed as the @p1 parameter, not written into the SQL text; an id that
        // matches no asset gives a table with no rows.
        DsAsset = DB.ExecuteDataset("SELECT Lastseen FROM tblAssets WHERE AssetID = @p1", true, DB.NewDBParameter("@p1", Request["AssetID"]));
    }
}
