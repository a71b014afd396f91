/*
 * Renames a web tab and lets users with the global-tabs permission set whether the tab is global.
 * A first request with a tabID query value fills the form from tsysWebTabs and hides the global
 * option for helpdesk tabs. A postback reads the tab ID and new name, writes the name through
 * UpdateTab, then calls makeTabGlobal for permitted users. Both methods read the tabid field, so
 * Page_Load must set it before calling them.
 */
using System;
using System.Web;
using System.Data;

public partial class EditTab : GARTATRO.NoViewStatePage
{
    public string pageid = "0";

    protected System.Web.UI.WebControls.TextBox txtTabs;
    protected System.Web.UI.WebControls.HiddenField txtTabID;
    protected System.Web.UI.WebControls.CheckBox isGlobal;
    protected System.Web.UI.WebControls.Panel globalConfig;
    public int tabid;
    public bool helpdesk;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        HttpContext CurrentContext=HttpContext.Current;

        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);

        // Check globals
        if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.GlobalTabs))
        {
            // Shown only to users allowed to manage global tabs; the first-load branch may hide it
            // again for helpdesk tabs.
            globalConfig.Visible = true;
        }

        if (IsPostBack)
        {
            // tabid is read from the combined request collection here; UpdateTab and makeTabGlobal
            // both depend on it.
            tabid = Convert.ToInt32(Request["tabID"]);

            DataTable DT = GARTATRO.DB.ExecuteDataset("SELECT GlobalTabs, Helpdesk FROM tsysWebTabs WHERE TabID = @p1", GARTATRO.DB.NewDBParameter("@p1", tabid));
            // Users without the global-tabs permission may rename only tabs whose GlobalTabs flag
            // is false.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.GlobalTabs) || ! (bool)DT.Rows[0]["GlobalTabs"])
            {
                UpdateTab(Request.Form["txtTabs"]);
                // Helpdesk tabs are passed false, so they are stored as non-global whatever the
                // checkbox says.
                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.GlobalTabs))
                    makeTabGlobal(GARTATRO.Utils.FixDbNull<bool>(DT.Rows[0]["Helpdesk"]) ? false : isGlobal.Checked); 
            }
        }
        else if (Request.QueryString["tabID"] != null)
        {
            pageid  = GARTATRO.User.Current().PageID.ToString();
            tabid = Convert.ToInt32(Request.QueryString["tabID"]);
            pageid = "0";  

            // Keeps the ID in the hidden field so the postback can send it back.
            txtTabID.Value = tabid.ToString();

            // Helpdesk tabs cannot be made global, so the option is hidden even for permitted
            // users.
            if (GARTATRO.Utils.FixDbNull<bool>(GARTATRO.DB.ExecuteScalar("SELECT Helpdesk FROM tsysWebTabs WHERE TabID = @p1", GARTATRO.DB.NewDBParameter("@p1", tabid))))
                globalConfig.Visible = false;

            PopulateTab();
        }
    }

    /// <summary>
    /// Saves the name and echoes it HTML-encoded as the response; without the global-tabs
    /// permission it checks GlobalTabs again and does nothing for a global tab.
    /// </summary>
    private void UpdateTab(string newName)
    {
        if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.GlobalTabs))
        {
            if (!(bool)GARTATRO.DB.ExecuteScalar("SELECT GlobalTabs FROM tsysWebTabs WHERE TabID = @p1", GARTATRO.DB.NewDBParameter("@p1", tabid) ) )
            {
                string sql = "update tsysWebTabs set TabName=@p1 where TabID=@p2";
                GARTATRO.DB.ExecuteNonQuery(sql, GARTATRO.DB.NewDBParameter("@p1", newName), GARTATRO.DB.NewDBParameter("@p2", tabid));

                Response.Write(HttpUtility.HtmlEncode(newName));
            }
        }
        else
        {
            string sql = "update tsysWebTabs set TabName=@p1 where TabID=@p2";

            GARTATRO.DB.ExecuteNonQuery(sql, GARTATRO.DB.NewDBParameter("@p1", newName), GARTATRO.DB.NewDBParameter("@p2", tabid));
            Response.Write(HttpUtility.HtmlEncode(newName));
        }
    }

    private void PopulateTab()
    {
        DataTable ds;
        string query = "select * from tsysWebTabs where TabID=@p1";
        ds = GARTATRO.DB.ExecuteDataset(query, GARTATRO.DB.NewDBParameter("@p1", tabid));
        if (ds.Rows.Count > 0)
        {
            txtTabs.Text = ds.Rows[0]["TabName"].ToString();
            string s = ds.Rows[0]["Globaltabs"].ToString();
            // An empty flag value leaves the checkbox as it is; otherwise the stored text is
            // parsed as a boolean.
            if (s != null && !s.Equals(""))
                isGlobal.Checked = Convert.ToBoolean(ds.Rows[0]["Globaltabs"].ToString());
        }
    }

    /// <summary>
    /// The parameter hides the checkbox field of the same name. When the global flag changes,
    /// Sortorder is set next to the 'Main page' tab of the same page: if Main page has 5, a tab
    /// becoming global gets 4 and one becoming non-global gets 6. If the flag is unchanged, the
    /// current Sortorder is written back as it was.
    /// </summary>
    private void makeTabGlobal(bool isGlobal)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.GlobalTabs);
       
        DataTable query;
        query = GARTATRO.DB.ExecuteDataset("select GlobalTabs, Sortorder, PageID from tsysWebTabs where TabID = @tabid", GARTATRO.DB.NewDBParameter("@tabid", tabid));
        bool currentIsGlobal = bool.Parse(query.Rows[0]["GlobalTabs"].ToString());
        int currentSortorder = int.Parse(query.Rows[0]["Sortorder"].ToString());
        int pageId = int.Parse(query.Rows[0]["PageID"].ToString());

        bool isDifferent = isGlobal != currentIsGlobal;
        if (isDifferent)
        {
            //make sure the Sortorder is mapped to the correct way, if the Global setting was modified
            int mainPageSortOrder = int.Parse(GARTATRO.DB.ExecuteScalar("select Sortorder from tsysWebTabs where TabName = 'Main page' and PageID = @pageid", GARTATRO.DB.NewDBParameter("@pageid", pageId)).ToString());
            if (isGlobal)
                currentSortorder = mainPageSortOrder - 1;
            else
                currentSortorder = mainPageSortOrder + 1;
        }
        // GlobalTabs is stored as 1 or 0.
        GARTATRO.DB.ExecuteNonQuery("update tsysWebTabs set GlobalTabs=@globaltabs, Sortorder = @negasortorder where TabID=@tabid", GARTATRO.DB.NewDBParameter("@globaltabs", Convert.ToInt32(isGlobal)), GARTATRO.DB.NewDBParameter("@negasortorder", currentSortorder), GARTATRO.DB.NewDBParameter("@tabid", tabid));
    }
}
