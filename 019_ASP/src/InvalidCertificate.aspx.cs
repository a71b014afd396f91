/*
 * Abandons the current session on every load of this page.
 */
using System;
using GARTATRO;

public partial class InvalidCertificate : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Session.Abandon();
    }
}
