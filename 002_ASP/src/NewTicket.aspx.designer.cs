// The members of helpdesk_NewTicket that its markup declared (lost): the server control holding the
// form, which Page_Load hides on an error URL, and whether the helpdesk look has a custom header (read
// as WS.Ticket.Load reads it for the ticket page), and the user and asset the new ticket is for: no caller
// in the repo fills them, so the form is for the signed-in user and no asset, as the markup falls back.
public partial class helpdesk_NewTicket : System.Web.SessionState.IRequiresSessionState
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl addticket;

    public System.Data.DataTable foruser = new System.Data.DataTable();

    public System.Data.DataTable asset = new System.Data.DataTable();

    public bool rendercustomheader
    {
        get { return (bool)((System.Data.DataTable)Application["hdlook"]).Rows[0]["customheader"]; }
    }
}
