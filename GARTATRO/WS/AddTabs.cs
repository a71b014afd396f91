using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GARTATRO.WS
{
    /// <summary>
    /// ~/AddTabs.aspx: the form posts a new tab's name (txtTabs) and, for users who may alter global tabs, whether it
    /// is global (isGlobal). The tab goes to the user's page after its other tabs, with the layout a new tab gets
    /// (template 6, as WidgetHandler.AddTabs); the new tab's ID is written back.
    /// </summary>
    public static class AddTabs
    {
        public static void Load(object sender, EventArgs e, TextBox txtTabs, CheckBox isGlobal)
        {
            var page = (Page)sender;
            if (!page.IsPostBack)
                return;

            HttpContext context = HttpContext.Current;
            WebUser user = User.Current();
            bool global = isGlobal.Checked && user.IsInRole(Enums.Permission.GlobalTabs);
            object sortorder = DB.ExecuteScalar("SELECT MAX(Sortorder) FROM tsysWebTabs WHERE PageID = @pageid", DB.NewDBParameter("@pageid", user.PageID));

            int newTabId;
            DB.ExecuteInsert("INSERT INTO tsysWebTabs (TabName, PageID, TemplateID, Sortorder, GlobalTabs, Helpdesk) VALUES (@tabName, @pageid, 6, @sortorder, @global, 0)",
                out newTabId,
                DB.NewDBParameter("@tabName", txtTabs.Text),
                DB.NewDBParameter("@pageid", user.PageID),
                DB.NewDBParameter("@sortorder", (sortorder == null || sortorder == DBNull.Value ? 0 : Convert.ToInt32(sortorder)) + 1),
                DB.NewDBParameter("@global", global ? 1 : 0));

            context.Response.Write(newTabId);
        }
    }
}
