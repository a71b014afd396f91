using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Ralvorix;

public partial class configuration_HelpdeskUsers_HelpdeskUsersActions : GARTATRO.NoViewStatePage
{
    // Filled by the GET steps of addadclients / addlocalclients / oldwebroles / changemembers.
    public System.Data.DataTable data = null;
    public System.Data.DataTable userdoms = null;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // CF.HelpdeskUsersActions.Load starts with the role check (EditConfiguration, or an agent
        // allowed to alter clients for the picture actions) before it runs the action.
        GARTATRO.CF.HelpdeskUsersActions.Load(sender, e, ref data, ref userdoms);
    }
}
