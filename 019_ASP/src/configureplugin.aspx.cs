/*
 * Page class with an empty load handler plus typed profile and application accessors.
 */
using System;

public partial class configureplugin : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
#pragma warning disable 0109
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
#pragma warning restore 0109
}
