/*
 * Builds a user details page: on each load it checks site access, then has
 * GARTATRO.WS.Useraspx.Load fill the page's public tables and flags with the user's data. When the
 * request carries edit=1, it also checks the asset management permission, turns on editing and
 * loads the list of asset relation types.
 */
using System;
using System.Data;
using GARTATRO;
using GARTATRO.Enums;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user : NoViewStatePage
{
    public int Tel;
    /// <summary>
    /// Set to true only in Page_Load, when the request has edit=1.
    /// </summary>
    public bool editing = false;
    public bool existsInDatabase = false;
    public bool customimg = false;

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    public DataTable DsAdvanced = new DataTable();
    public DataTable DsBasic = new DataTable();
    public string actionpath = "";
    public DataTable dsuser = new DataTable();
    public DataTable logoncomputers = new DataTable();
    public DataTable DsAssetUserRelations = new DataTable();
    public DataTable RelationTypes = new DataTable();
    public DataTable DsADgroups = new DataTable();
    public DataTable manager = new DataTable();
    public DataTable underlings = new DataTable();
    public DataTable hduserdata = new DataTable();
    public DataTable tickets = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();

        // Load overwrites the out tables; the ref tables and flags go in with their initial values
        // (empty tables, false) and may be replaced.
        GARTATRO.WS.Useraspx.Load(sender, e, out DsAdvanced, out DsBasic, out actionpath,
            out dsuser, out logoncomputers, this.Page.Header,
            ref DsAssetUserRelations, ref existsInDatabase, ref DsADgroups,
            ref manager, ref underlings, ref hduserdata, ref tickets, ref customimg);

        if (Request["edit"] == "1")
        {
            // This role check runs before editing is set and relation types are queried.
            GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
            editing = true;
            // The icon column is aliased as iconType, and the rows are sorted by Name, which is
            // not selected.
            RelationTypes = DB.ExecuteDataset("SELECT RelationTypeID, ReverseName, " +
                "RelationTypeIcon16 AS iconType FROM tsysAssetRelationTypes ORDER BY Name");
        }
    }
}
