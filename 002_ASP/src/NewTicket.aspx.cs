/*
 * Handles the new-ticket page load: it runs the current user's website access check and hides the
 * add-ticket control when the request URL contains "error".
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.WS;

public partial class helpdesk_NewTicket : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();

        // The check is case-sensitive and matches anywhere in the full URI, including the path and
        // query string, so "?status=error" also hides addticket.
        if (Request.Url.AbsoluteUri.Contains("error"))
            addticket.Visible = false;
    }
}
