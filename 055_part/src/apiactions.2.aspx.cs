/*
 * On page load, runs the role check for the EditConfiguration permission, then loads the API keys
 * into the public table.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using GARTATRO;

public class configuration_Api_HelpdeskApi : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Null until Page_Load passes it by reference to the key loader.
    /// </summary>
    public DataTable apikeys;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.WS.ApiKeys.Load(ref apikeys);
    }
}
