/*
 * Only checks the configuration-edit permission on load through CheckRoleRedirect; otherwise the
 * page does no server-side work, and its constructor turns off view state and event validation.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class configurecustomactions : System.Web.UI.Page
{
    public configurecustomactions()
    {
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

    }
    
}
