public partial class reportdet : global::System.Web.UI.Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {

    }
#pragma warning disable 0109
    /// <summary>
    /// Typed view of Context.Profile; the cast throws if the configured profile is not a
    /// DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    /// <summary>
    /// Disables automatic binding of Page_ handlers by name.
    /// </summary>
    protected override bool SupportAutoEvents { get { return false; } }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
#pragma warning restore 0109
}
