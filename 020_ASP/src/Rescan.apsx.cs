/*
 * Checks the current user's Rescan permission and only then passes the request to a shared loader.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;

public class Rescan : GARTATRO.NoViewStatePage
{
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    /// <summary>
    /// Applicationstate wrapper class
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Must run before the loader call so the permission check precedes any work.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Rescan);
        GARTATRO.WS.Rescan.Load(sender,e);        
    }
}
