using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.Data;
using LS.Helpers;
using GARTATRO.Models;
using Model = GARTATRO.Models;

public partial class Calendar_CalendarActions : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding expressions in the page head render only after this explicit DataBind.
        Page.Header.DataBind();
    }
}
