/// <summary>
/// Code-behind base for the schedules page; on load, CheckRoleRedirect checks the current user's
/// Deployment permission.
/// </summary>
public class deployment_DeploymentSchedules : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {

    protected void Page_Load(object sender, System.EventArgs e) {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Deployment);
    }
}
