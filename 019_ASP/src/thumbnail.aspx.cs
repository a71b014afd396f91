/*
 * Forwards each page load to the shared thumbnail handler and exposes typed profile and
 * application accessors, with session state loaded read-only.
 */
using System;
using System.Web.SessionState;

public partial class Thumbnail : GARTATRO.NoViewStatePage, IRequiresSessionState, IReadOnlySessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Passes the page's own sender and event arguments through unchanged.
        GARTATRO.WS.Thumbnailaspx.Load(sender, e);
    }
#pragma warning disable 109
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
#pragma warning restore 109
}
