/*
 * Page with automatic event binding turned off, an empty load handler and typed profile and
 * application accessors.
 */
using System;

public partial class incfreeware : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
#pragma warning disable 0109
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    /// <summary>
    /// Returning false stops the framework from hooking Page_ methods to events by their names for
    /// this page.
    /// </summary>
    protected override bool SupportAutoEvents { get { return false; } }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
#pragma warning restore 0109
}
