/*
 * After a website-access check, turns off the role-change notice in tsysconfig and in the
 * application-wide flag.
 */
using System;
using GARTATRO.Enums;

public partial class WebrolesChanges : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();

        GARTATRO.DB.ExecuteNonQuery("UPDATE tsysconfig SET showrolechanges = 0");
        Application["showrolechange"] = false;
    }
}
