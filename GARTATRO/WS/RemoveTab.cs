using System;
using System.Data;
using System.Web;

namespace GARTATRO.WS
{
    /// <summary>
    /// ~/RemoveTab.aspx?tabID: removes a tab of the user's page with its widgets (a global tab only for users who may
    /// alter global tabs), then writes the tab to show next, the first one left, as WidgetHandler.DeleteTabs does.
    /// </summary>
    public static class RemoveTab
    {
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            WebUser user = User.Current();
            int tabId = Convert.ToInt32(context.Request["tabID"]);

            DataTable tab = DB.ExecuteDataset("SELECT PageID, GlobalTabs FROM tsysWebTabs WHERE TabID = @tabid", DB.NewDBParameter("@tabid", tabId));
            if (tab.Rows.Count == 0)
            {
                context.Response.Write("The tab you requested does not exist.");
                return;
            }
            bool global = Utils.FixDbNull<bool>(tab.Rows[0]["GlobalTabs"]);
            if (global ? !user.IsInRole(Enums.Permission.GlobalTabs) : Convert.ToInt32(tab.Rows[0]["PageID"]) != user.PageID)
            {
                context.Response.Write("This user is not allowed to see this tab (" + tabId + ").");
                return;
            }

            DB.ExecuteNonQuery("DELETE FROM tsysWebTabControls WHERE TabID = @tabid", DB.NewDBParameter("@tabid", tabId));
            DB.ExecuteNonQuery("DELETE FROM tsysWebUsersGlobalTabs WHERE TabID = @tabid", DB.NewDBParameter("@tabid", tabId));
            DB.ExecuteNonQuery("DELETE FROM tsysWebTabs WHERE TabID = @tabid", DB.NewDBParameter("@tabid", tabId));

            DataTable tabs = DB.ExecuteDataset("SELECT TabID FROM tsysWebTabs WHERE PageID = @pageid OR GlobalTabs = 1 ORDER BY Sortorder", DB.NewDBParameter("@pageid", user.PageID));
            context.Response.Write(tabs.Rows.Count > 0 ? tabs.Rows[0]["TabID"].ToString() : "0");
        }
    }
}
