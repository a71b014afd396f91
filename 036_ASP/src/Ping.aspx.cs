/*
 * Ping page that passes its whole load step, sender and event arguments unchanged, to
 * GARTATRO.WS.Ping.Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class ping : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.Ping.Load(sender, e);

    }
}
