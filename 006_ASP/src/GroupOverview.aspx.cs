/*
 * Page_Load first calls CheckRoleRedirect for the AccessAssetManagement permission. Then, when the
 * request's Action value is "getdynamicgroupcount", it writes the number of rows that
 * DynamicGroup.Querybuilder returns for the requested group. Profile and ApplicationInstance cast
 * the context's objects to their typed forms.
 */
using GARTATRO;
using System.Web;
using System.Data;
using System.Data.SqlClient;

public partial class Widgets_GroupOverview : GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

        HttpContext context = HttpContext.Current;

        if (context.Request["Action"] == "getdynamicgroupcount")
        {
            GetDynamicGroupCount();
        }
    }
    /// <summary>
    /// dynamicGroupID is read through the Request indexer, which checks the query string, form,
    /// cookies and server variables. The row count is written as plain text; for example, 12 rows
    /// give the response body "12".
    /// </summary>
    private static int GetDynamicGroupCount()
    {
        HttpContext context = HttpContext.Current;
        string dynamicGroupID = context.Request["dynamicGroupID"];
        DataTable dt = DynamicGroup.Querybuilder(dynamicGroupID);
        int count = dt.Rows.Count;
        context.Response.Write(count);
        return count;
    }
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
