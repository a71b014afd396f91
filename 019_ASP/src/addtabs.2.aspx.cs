/*
 * Adds typed profile and application accessors to a page whose session state is loaded read-only.
 */
using System.Web.SessionState;

public partial class addtabs : GARTATRO.NoViewStatePage,IRequiresSessionState,IReadOnlySessionState
{
#pragma warning disable 109
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    /// <summary>
    /// The cast to ASP.global_asax fails at run time if the running application class is a
    /// different type.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
#pragma warning restore 109
}
