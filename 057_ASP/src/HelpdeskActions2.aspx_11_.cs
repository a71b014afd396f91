/*
 * On page load, runs the current user's website access check, then hands the same sender and event
 * arguments to a separate load routine.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class helpdesk_HelpdeskActions2 : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Runs after the access check has returned.
        GARTATRO.WS.HelpdeskActions2.Load(sender, e);
    }
}
