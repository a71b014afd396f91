/*
 * Serves a location page that first checks the current user's website access and then has a shared
 * loader fill the page's asset tables and relation offset.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;

public partial class location : GARTATRO.NoViewStatePage
{
    protected DefaultProfile Profile
    {
        get { return ((DefaultProfile)(this.Context.Profile)); }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }
    public new ASP.asset_master Master
    {
        get { return ((ASP.asset_master)(base.Master)); }
    }

    /// <summary>
    /// Starts as an empty instance, so the loader receives non-null tables through its ref
    /// parameters.
    /// </summary>
    public DataTable childassets = new DataTable();
    public DataTable assetdata = new DataTable();
    public string relationoffset = "0;0";

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Runs after the access check, and the ref arguments let the loader fill or replace all
        // three fields.
        GARTATRO.WS.Asset.LoadLocation(sender, e, ref childassets, ref assetdata, ref relationoffset);
    }
}
