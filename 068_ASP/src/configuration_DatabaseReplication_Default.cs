/// <summary>
/// Checks the current user's website access, then loads the remote server and schedule tables into
/// public fields, and turns boolean strings into a checkbox checked attribute.
/// </summary>
public class configuration_DatabaseReplication_Default : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    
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
    
    public System.Data.DataTable RemoteServers = new System.Data.DataTable();
    
    public System.Data.DataTable Schedules = new System.Data.DataTable();
    
    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Both tables are passed by ref, so the callee may replace the empty instances made by the
        // field initializers.
        GARTATRO.CF.DatabaseReplication.Load(ref RemoteServers, ref Schedules);
    }
    
    public string ConvertChecked(string s)
    {
        // Boolean.Parse accepts "True" or "false" in any case and throws on null or other text.
        // "True" yields checked='checked' and "False" yields an empty string.
        bool enabled = System.Convert.ToBoolean(System.Boolean.Parse(s));
        if (enabled == true)
        {
            return "checked='checked'";
        }
        return "";
    }
}
