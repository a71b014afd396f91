/*
 * Code-behind for a page with an empty load handler; its two properties return the current
 * context's profile and application instance, each cast to a concrete type.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class helpdesk_HDFirstrun : GARTATRO.NoViewStatePage
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl master_xuaCompatibleMeta;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // Throws InvalidCastException if the configured profile is of another type.
            return (System.Web.Profile.DefaultProfile)(object)this.Context.Profile;
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
