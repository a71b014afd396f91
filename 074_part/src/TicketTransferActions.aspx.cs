/*
 * Each page load calls CheckRoleRedirect on the current user with EditConfiguration, the same
 * check as the TicketTransfer page.
 */
using System;
using GARTATRO;

public class configuration_TicketTransfer_TicketTransferActions : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
    }
}
