/*
 * Checks the current user's website access before handing page loading to a shared GetIcons
 * routine.
 */
using System;
using System.Web;
using GARTATRO;

public partial class Configuration_GetIcons : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.CF.GetIcons.Load();
    }
}
