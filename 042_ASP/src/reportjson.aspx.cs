/*
 * Lets configuration editors or agents reach the JSON report loader and redirects anyone else to
 * the no-access page, naming both accepted permissions.
 */
using System;

public partial class Reportjson : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration) && !GARTATRO.User.Current().IsAgent())
        {
            Response.Redirect(GARTATRO.General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + GARTATRO.WebUser.GetPermissionDescription(GARTATRO.Enums.Permission.EditConfiguration) + "%20or%20Agent%20Permissions");
        }

        // Response.Redirect ends the response for denied users, so only permitted callers get
        // here.
        GARTATRO.WS.Reportaspx.JSON_Load(sender, e);

    }
}
