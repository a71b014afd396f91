/*
 * Page whose load is passed entirely to GARTATRO.WS.GlobalActions.Load, with no permission check
 * here.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;

public class GlobalActions : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.GlobalActions.Load(sender, e);
    }
}
