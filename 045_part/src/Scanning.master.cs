/*
 * Master page that runs the current user's website access check whenever a page using it loads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;

public partial class Scanning_Scanning : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // No IsPostBack guard, so the check also runs on postbacks.
        User.Current().CheckUserWebsiteAccess();
    }
}
