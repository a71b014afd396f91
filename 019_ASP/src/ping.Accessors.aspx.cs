/*
 * Adds typed profile and application accessors to a page that loads session state read-only.
 */
using System.Web.SessionState;

partial class ping : GARTATRO.NoViewStatePage,IRequiresSessionState,IReadOnlySessionState
{
#pragma warning disable 109
    /// <summary>
    /// Casts Context.Profile to DefaultProfile, throwing InvalidCastException if it is another
    /// type.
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
