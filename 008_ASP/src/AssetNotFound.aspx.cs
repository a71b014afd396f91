/*
 * Checks that the current user holds the EditData permission when the page loads, and redirects
 * otherwise.
 */
using System;
using System.Data.SqlClient;
using GARTATRO;

public class AssetNotFound : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
    }
}
