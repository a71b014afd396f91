/*
 * On load, it checks the current user with permission value 1. It then passes the same sender and
 * event arguments to GARTATRO.WS.RemoveTab.Load.
 */
#pragma warning disable 1591

public class RemoveTab : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    /// The role check runs first, so any redirect it causes happens before RemoveTab.Load runs.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        GARTATRO.User.Current().CheckRoleRedirect((GARTATRO.Enums.Permission)1);
        GARTATRO.WS.RemoveTab.Load(sender, e);
    }

    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }


    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }


    public RemoveTab() {
    }
#pragma warning restore 1591
}
