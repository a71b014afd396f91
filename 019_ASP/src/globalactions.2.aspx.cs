/*
 * Checks the current user's website access, then hands the request to the shared global-actions
 * handler, with session state loaded read-only so requests do not take the session write lock.
 */
using System;
using System.Runtime;
using System.Web.SessionState;

public partial class globalactions : GARTATRO.NoViewStatePage,IRequiresSessionState, IReadOnlySessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs first, so the handler is reached only if this call returns without throwing.
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.WS.GlobalActions.Load(sender, e);
    }
#pragma warning disable 109
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
#pragma warning restore 109
}
