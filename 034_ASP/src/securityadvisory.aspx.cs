/*
 * Checks on page load that the current user has the asset-management permission; MyCount starts as
 * the string "5" and is not changed here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.Enums;

public partial class Widgets_securityadvisory : BaseControl
{
    public string MyCount = "5";
    protected void Page_Load(object sender, EventArgs e)
    {
        User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
    }
}
