/*
 * Loads the software license rows for the compliance page once the current user passes the
 * EditLicenses permission check, then sets the page title.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using GARTATRO;

public partial class licensecalc : GARTATRO.NoViewStatePage
{
	public DataTable dscomputers;
	protected void Page_Load(object sender, EventArgs e)
	{
        // This check runs before the query, so license data is only loaded after it.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditLicenses);

		dscomputers = GARTATRO.DB.ExecuteObject("web50softwarelicenses",true);
		
        Page.Header.Title = "Software license compliance | Software";
    }
}
