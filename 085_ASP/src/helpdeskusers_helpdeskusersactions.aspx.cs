using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Ralvorix;

public partial class configuration_HelpdeskUsers_HelpdeskUsersActions : System.Web.UI.Page
{}
