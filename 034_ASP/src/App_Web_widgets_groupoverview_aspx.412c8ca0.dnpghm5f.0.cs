/*
 * After a role check, an Action of getdynamicgroupcount runs the query built for the given
 * dynamicGroupID and writes its row count as the response body; any other action writes nothing.
 */
using System;
using System.Web;


public class Widgets_GroupOverview : GARTATRO.NoViewStatePage
{
    #region Methods

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
        var context = HttpContext.Current;

        // The comparison is case-sensitive, so an Action of GetDynamicGroupCount does nothing.
        if (context.Request["Action"] == "getdynamicgroupcount")
        {
            GetDynamicGroupCount();
        }
    }

   private static int GetDynamicGroupCount()
    {
        var context = HttpContext.Current;

        string dynamicGroup = context.Request["dynamicGroupID"];
        var table = GARTATRO.DynamicGroup.Querybuilder(dynamicGroup);
        int count = table.Rows.Count;

        context.Response.Write(count);

        return count;
    }
    #endregion Methods
}
