/// <summary>
/// User control that calls CheckRoleRedirect for the AccessAssetManagement permission and then, on
/// every load, fills the public dt table from ExecuteObject("Web50LastSeenUsers", true). Profile
/// and ApplicationInstance cast the context's objects to their typed forms.
/// </summary>
public class Lastusers : GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    public System.Data.DataTable dt;
    
    protected void Page_Load(object sender, System.EventArgs e) {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
        dt = GARTATRO.DB.ExecuteObject("Web50LastSeenUsers", true);
    }
    
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected new ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
