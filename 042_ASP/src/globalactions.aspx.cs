/*
 * ASP.NET page whose load event is handled entirely by GARTATRO.WS.GlobalActions.Load, which
 * receives the original sender and event arguments.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ralvorix;

public class GlobalActions : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.GlobalActions.Load(sender, e);
    }
}
