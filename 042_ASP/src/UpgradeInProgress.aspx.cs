using ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Server;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;

public partial class UpgradeInProgress : PageBase
{
    /// <summary>
    /// The readiness poll is answered before any permission check, so it works for callers without
    /// site-admin rights while the upgrade runs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        string action = Request["action"];

        if (action != null && action == "checkReady")
        {
            // An empty body means not ready; "True" is written only when the schema is updated and
            // the backend connects.
            if (General.SchemaUpdated(true) && ReportHelper.BackendConnected() ) { Response.Write("True"); }
            Response.End();
        }
        string username = Credentials.GetUsernameFromReq(Request);
        var UP = WebSecurity.GetUserPermissions(username);
        if (!UP.GlobalPermission(GlobalPermissionType.canSeeSiteAdmin))
        {
            Response.Write("Permission denied");
            Response.End();
        }
    }

    /// <summary>
    /// Field initializer, so the schema version is read on every request, before Page_Load runs.
    /// </summary>
    protected string CurrentSchema = General.GetSchemaVersion();
}
