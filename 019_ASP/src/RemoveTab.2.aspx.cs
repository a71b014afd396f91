/*
 * Gives a page with read-only session access typed views of the request's profile and application
 * instance.
 */
using System.Web.SessionState;

public partial class RemoveTab : GARTATRO.NoViewStatePage,IRequiresSessionState,IReadOnlySessionState
{
#pragma warning disable 0109
    /// <summary>
    /// Hides the base member, and the cast throws if Context.Profile is not a DefaultProfile.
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
