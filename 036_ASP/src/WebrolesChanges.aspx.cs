/*
 * Clears the role-change flag after the website access check, setting the showrolechanges column
 * of tsysconfig to 0 for every row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;

public partial class WebrolesChanges : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.DB.ExecuteNonQuery("UPDATE tsysconfig SET showrolechanges = 0");
        // The flag is also reset in application state, which all sessions share.
        Application["showrolechange"] = false;
    }
}
