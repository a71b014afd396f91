/*
 * On each page load, runs the current user's website access check first and only then loads the
 * API keys through the argument-free loader.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;

public class configuration_Api_ApiActions : GARTATRO.NoViewStatePage
{
    protected System.Web.UI.HtmlControls.HtmlForm Form3;
    protected System.Web.UI.HtmlControls.HtmlForm Form4;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.WS.ApiKeys.Load();
    }
}
