/*
 * Sets up a news feed widget. Page_Load checks website access and sends users who have neither
 * AccessAssetManagement nor agent rights to the no-access page. It then points WidgetForm at
 * FormAction, and ShowWidget fills the public fields that the markup reads.
 */
using System;
using GARTATRO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class Controls_ralvorixnews : BaseControl
{
    protected HtmlForm WidgetForm;
    public string MyCount;
    public string MyUrl;
    public string llayout;
    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();
		// The redirect happens only when both checks fail, so either permission alone is enough.
		if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) && !GARTATRO.User.Current().IsAgent())
        {
            Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" +  WebUser.GetPermissionDescription(GARTATRO.Enums.Permission.AccessAssetManagement) + "%20or%20Agent%20Permissions");	
        }

        WidgetForm.Action = FormAction;
        ShowWidget();
    }

    private void ShowWidget()
    {
        // The feed address is URL-encoded so it can be embedded as a query value.
        MyUrl = HttpUtility.UrlEncode(GARTATRO.Widgets.Feed.Address("RalvorixNewsFeed", "App_Data/feeds/ralvorixnews.xml"));
        MyCount = "5";
        llayout = "2";
    }
}
