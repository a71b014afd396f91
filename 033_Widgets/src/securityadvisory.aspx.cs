using GARTATRO;
using GARTATRO.Enums;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Widgets_securityadvisory : BaseControl
{
	/// <summary>
	/// Runs on every load, so the role check is made before anything renders. MyCount is a string
	/// holding five items.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
        GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
	}


    public string MyCount = "5";

    /// <summary>The advisories' feed: a setting (appSettings SecurityAdvisoryFeed), by default the file the site ships.</summary>
    public string MyUrl = GARTATRO.Widgets.Feed.Address("SecurityAdvisoryFeed", "App_Data/feeds/securityadvisory.xml");
  
}
