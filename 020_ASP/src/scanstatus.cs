public partial class scanstatus : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
	
	public bool Inprogress;
	
	/// <summary>
	/// Queue position; any non-zero value is rendered as queued.
	/// </summary>
	public int Placeinqueue;
	
	public bool Serverdown;
	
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
	
	/// <summary>
	/// With no current user, ends the request with an empty body before the permission check.
	/// Otherwise it fills the three status fields by reference for rendering.
	/// </summary>
	protected void Page_Load(object sender, System.EventArgs e) {
        if (GARTATRO.User.Current() == null) {
            Response.Clear();
            Response.End();
            return;
        }

        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

        GARTATRO.WS.Scanstatus.Load(sender, e, ref Inprogress, ref Placeinqueue, ref Serverdown);
	}
}
