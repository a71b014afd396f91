/*
 * Each page load calls CheckRoleRedirect on the current user with the EditConfiguration
 * permission; the page does nothing else here.
 */
using System;
using GARTATRO;

public class configuration_TicketTransfer_TicketTransfer : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
    }
}
