/*
 * On load, it abandons the current session, which ends after the request.
 */
#pragma warning disable 1591

/// <summary>
/// Session.Abandon needs the session, which this class asks for through IRequiresSessionState.
/// </summary>
public class InvalidCertificate : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected void Page_Load(object sender, System.EventArgs e) {
        Session.Abandon();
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


    public InvalidCertificate() {
    }
#pragma warning restore 1591
}
