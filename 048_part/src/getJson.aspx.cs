/*
 * Serves asset mapping data after the EditConfiguration role check; unlike the actions page, its
 * loader takes no arguments.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;


public partial class Configuration_AssetMapping_getJson : GARTATRO.NoViewStatePage
{

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.CF.AssetMapping.Load();
    }
}
