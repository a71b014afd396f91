/// <summary>
/// Runs an access check for the current user on each load, then has a loader fill the page's public
/// fields by reference.
/// </summary>
public class helpdesk_TicketNotes : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public System.Data.DataTable notes;

    public System.Data.DataTable ticketdata;

    public int subtype;

    /// <summary>
    /// Starts at 50, but the loader receives it by reference and may change it.
    /// </summary>
    public int maxnotesperpage = 50;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.WS.TicketNotes.Load(sender, e, ref notes, ref ticketdata, ref subtype, ref maxnotesperpage);
    }
}
