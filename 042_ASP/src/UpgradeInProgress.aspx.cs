using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;

public partial class UpgradeInProgress : GARTATRO.NoViewStatePage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>The scanning server that applies the database scripts, when one has reported it.</summary>
    protected string ServerCurrentlyUpdating;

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
            int schema;
            if (General.SchemaVersionUpToDate(out schema) && General.ScanServerAvailable() ) { Response.Write("True"); }
            Response.End();
        }
        // The user the request names (the custauth cookie of the login page); the session user is
        // not there while the start waits for the upgrade.
        HttpCookie username = Request.Cookies["custauth"];
        var UP = username == null ? null : new WebUser(username.Values["username"], username.Values["userdomain"], null);
        if (UP == null || !UP.IsAdmin())
        {
            Response.Write("Permission denied");
            Response.End();
        }
    }

    /// <summary>
    /// Field initializer, so the schema version is read on every request, before Page_Load runs.
    /// </summary>
    protected string CurrentSchema = GetSchemaVersion();

    private static string GetSchemaVersion()
    {
        int version;
        General.SchemaVersionUpToDate(out version);
        return version.ToString();
    }
}
