/*
 * On load, the page binds its header expressions, then passes the load event to a shared handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO.Models;
using Model = GARTATRO.Models;

public partial class Calendar_CalendarActions : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Evaluates the head's data-binding expressions.
        Page.Header.DataBind();
        GARTATRO.WS.CalendarActions.Load(sender, e);
    }
}
