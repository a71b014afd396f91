/*
 * Page load passes all work to the shared first-run loader, with no permission check here.
 */
using System;
using GARTATRO;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class firstrun : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.FirstRun.Load();
    }
}
