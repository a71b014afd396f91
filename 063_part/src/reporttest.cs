/// <summary>
/// Web page that checks the current user's role, then has a shared report-loading routine fill its
/// public fields with the report's address, title, name, database parameters, read-only flag,
/// change and scan-server tables and licensed asset count. It declares read-only session access.
/// </summary>
public class reporttest : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {

    public string url;

    public string title;

    public string reportname;

    public string dbparams;

    public bool isreadonly;

    public System.Data.DataTable dschanges;

    public System.Data.DataTable ScanServers;

    public int licensedAssets;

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

    protected void Page_Load(object sender, System.EventArgs e) {
        // The role check runs before any report data is loaded.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditLicenses);
        // Each field is passed by ref, so the routine assigns this page's fields directly.
        GARTATRO.WS.Reportaspx.Report_Load(sender, e, ref this.url, ref this.title, ref this.reportname, ref this.dbparams, ref this.isreadonly, ref this.dschanges, ref this.ScanServers, ref this.licensedAssets);
    }
}
