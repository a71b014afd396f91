public partial class configuration_TicketContent_TicketContentActions : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Holds the form built for adding fields to a value.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlForm addfieldtovaluefrm;
}
