public partial class Configuration_Emailalerts_Default : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Runs the EditConfiguration role check before the configuration data loads.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        // Each field is passed by ref, so Load can replace the tables and the Scanserver string.
        GARTATRO.CF.EmailAlerts.Load(ref this.TsysEventAlerts, ref this.Reports, ref this.Mailgroups, ref this.Servers, ref this.Scanserver, ref this.ReportSchedules, ref this.MailConfig);
    }
    public string ConvertChecked(string b)
    {
        bool flag;
        // TryParse leaves flag false on null or unparseable text, so "yes" yields an empty string
        // instead of an exception.
        bool.TryParse(b, out flag);
        if (flag)
            return "checked='checked'";
        else
            return "";
    }
    public string GetImgRep(string b)
    {
        // Unlike ConvertChecked, bool.Parse throws on null or on text such as "1".
        if (bool.Parse(b))
            return "<img src='../../images/rep.png' />";
        else
            return "";
    }
    public string GetImgAl(string b)
    {
        if (bool.Parse(b))
            return "<img src='../../images/event.png' />";
        else
            return "";
    }
    /// <summary>
    /// Starts empty rather than null, unlike the tables below.
    /// </summary>
    public string Scanserver = "";
    public System.Data.DataTable Mailgroups;
    public System.Data.DataTable Reports;
    public System.Data.DataTable Servers;
    public System.Data.DataTable TsysEventAlerts;
    public System.Data.DataTable ReportSchedules;
    public System.Data.DataTable MailConfig;
}
