/*
 * Page code-behind that, on each load, calls CheckRoleRedirect for EditConfiguration, then hands
 * Result and AlertID by reference to Emailactions.Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Configuration_Emailalerts_Emailactions : GARTATRO.NoViewStatePage
{
	public int AlertID = default(int);
	public DataTable Result = new DataTable();
	public DataTable dt = new DataTable();
	protected void Page_Load(object sender, EventArgs e)
	{
		GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
		// Both fields go by ref, so this call may replace them, and it runs only after the role
		// check.
		GARTATRO.CF.Emailactions.Load(ref Result, ref AlertID);
	}
}
