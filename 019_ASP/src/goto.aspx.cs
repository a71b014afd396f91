/*
 * Checks the current user's website access, then passes the whole page load to the shared Goto
 * handler, with session state available read-only.
 */
using System;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web;
using System.Web.SessionState;

public partial class Gotopage : GARTATRO.NoViewStatePage,IRequiresSessionState,IReadOnlySessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Gets the page's own sender and event arguments, so all load logic lives in the handler
        // rather than in this page.
        GARTATRO.WS.Goto.Load(sender, e);
    }

#pragma warning disable 0109
    /// <summary>
    /// Typed profile view; the cast throws if the configured profile is another type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
#pragma warning restore 0109

}
