/*
 * Fills the public table dt for the page markup from DB.ExecuteObject("Web50LastSeenAssets",
 * true), after calling CheckRoleRedirect for AccessAssetManagement.
 */
using GARTATRO;
using GARTATRO.Enums;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

public partial class LastAssets : GARTATRO.BaseControl
{
    public DataTable dt = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
        dt = DB.ExecuteObject("Web50LastSeenAssets", true);
	}
}
