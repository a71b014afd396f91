/*
 * Page that hands its load straight to GARTATRO.WS.Ping.Load, with no permission check here.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;

public partial class ping : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.Ping.Load(sender, e);
    }
}
