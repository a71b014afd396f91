using System.Data;
using GARTATRO.Enums;
using System.Web;
using System;

public partial class EditTab : GARTATRO.NoViewStatePage
{
    public int tabid;
    public string pageid = "0";
    public bool helpdesk;

    protected void Page_Load(object sender, EventArgs e)
    {
        var currentContext = HttpContext.Current;

        GARTATRO.User.Current().CheckRoleRedirect(Permission.WebsiteAccess);

        if (GARTATRO.User.Current().IsInRole(Permission.EditConfiguration))
            globalConfig.Visible = true;

        // A postback renames the tab and may change its global flag. A GET with tabID only fills
        // the form.
        if (IsPostBack)
        {
            tabid = Convert.ToInt32(Request["tabID"]);

            const string sql = "SELECT GlobalTabs, Helpdesk FROM tsysWebTabs WHERE TabID = @p1";
            DataTable _dt = GARTATRO.DB.ExecuteDataset(sql, GARTATRO.DB.NewDBParameter("@p1", tabid));
            // Users without EditConfiguration may edit only tabs that are not global. Rows[0]
            // throws if the tab does not exist.
            if (GARTATRO.User.Current().IsInRole(Permission.EditConfiguration) || (bool) _dt.Rows[0]["GlobalTabs"] == false)
            {
                UpdateTab(Request.Form["txtTabs"]);
                if (GARTATRO.User.Current().IsInRole(Permission.EditConfiguration))
                    makeTabGlobal(!GARTATRO.Utils.FixDbNull<bool>(_dt.Rows[0]["Helpdesk"]) ? isGlobal.Checked: false);
            }
        }
        else if (Request.QueryString["tabID"] != null)
        {
            pageid = GARTATRO.User.Current().PageID.ToString();
            tabid = Convert.ToInt32(Request.QueryString["tabID"]);
            pageid = "0";

            txtTabID.Value = tabid.ToString();
            
            const string sql = "SELECT Helpdesk FROM tsysWebTabs WHERE TabID = @p1";
            if (GARTATRO.Utils.FixDbNull<bool>(GARTATRO.DB.ExecuteScalar(sql, GARTATRO.DB.NewDBParameter("@p1", tabid))))
                globalConfig.Visible = false;

            PopulateTab();
        }
    }

    private void UpdateTab(string newName)
    {
        // The global check is repeated here so UpdateTab keeps the rule even when it is called on
        // its own.
        if (!GARTATRO.User.Current().IsInRole(Permission.EditConfiguration))
        {
            const string sqlGlob = "SELECT GlobalTabs FROM tsysWebTabs WHERE TabID = @p1";
            if ((bool)GARTATRO.DB.ExecuteScalar(sqlGlob, GARTATRO.DB.NewDBParameter("@p1", tabid)))
                return;
        }

        const string sql = "update tsysWebTabs set TabName=@p1 where TabID=@p2";
        GARTATRO.DB.ExecuteNonQuery(sql, GARTATRO.DB.NewDBParameter("@p1", newName), GARTATRO.DB.NewDBParameter("@p2", tabid));
        Response.Write(HttpUtility.HtmlEncode(newName));
    }

    private void PopulateTab()
    {
        const string sql = "select * from tsysWebTabs where TabID=@p1";

        DataTable _dt = GARTATRO.DB.ExecuteDataset(sql, GARTATRO.DB.NewDBParameter("@p1", tabid));
        if (_dt.Rows.Count > 0)
        {
            txtTabs.Text = _dt.Rows[0]["TabName"].ToString();
            string isGlob = _dt.Rows[0]["Globaltabs"].ToString();
            // ToString on a DBNull gives "", so a null column leaves the checkbox unchanged.
            if (isGlob != null && !isGlob.Equals(""))
                isGlobal.Checked = Convert.ToBoolean(_dt.Rows[0]["Globaltabs"].ToString());
        }
        _dt = null;
    }

    private void makeTabGlobal(bool isGlobal)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);

        int sortorder, pageid;

        // get data from the current tab
        const string selectSql = "select GlobalTabs, Sortorder, PageID from tsysWebTabs where TabID = @tabid";
        DataTable _dt = GARTATRO.DB.ExecuteDataset(selectSql, GARTATRO.DB.NewDBParameter("@tabid", tabid));
        bool wasGlobal = bool.Parse(_dt.Rows[0]["GlobalTabs"].ToString());
        sortorder = int.Parse(_dt.Rows[0]["Sortorder"].ToString());
        pageid = int.Parse(_dt.Rows[0]["PageID"].ToString());

        // Sort order is recomputed only when the flag changes; otherwise the stored value is
        // written back unchanged.
        bool thisNeedsChange = (isGlobal != wasGlobal);
        if (thisNeedsChange)
        {
            // switching between global tabs and your tabs, get relevant main page and adjust sort order
            const string sortSql = "select Sortorder from tsysWebTabs where TabName = 'Main page' and PageID = @pageid";
            int mainpagesortorder =
                int.Parse(GARTATRO.DB.ExecuteScalar(sortSql, GARTATRO.DB.NewDBParameter("@pageid", pageid)).ToString());

            // A global tab goes just before the page's "Main page" tab and a personal tab just
            // after it. If Main page is at 5, that gives 4 or 6. Other tabs are not renumbered.
            if (isGlobal)
                sortorder = mainpagesortorder - 1;
            else
                sortorder = mainpagesortorder + 1;
        }

        const string sql = "update tsysWebTabs set GlobalTabs=@globaltabs, Sortorder = @negasortorder where TabID=@tabid";
        // The flag is stored as 0 or 1.
        GARTATRO.DB.ExecuteNonQuery(sql, GARTATRO.DB.NewDBParameter("@globaltabs", Convert.ToInt32(isGlobal)),
            GARTATRO.DB.NewDBParameter("@negasortorder", sortorder),
            GARTATRO.DB.NewDBParameter("@tabid", tabid));
    }
}
