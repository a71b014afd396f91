using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

/// <summary>
/// Summary description for helpdesk
/// </summary>
public partial class helpdesk_helpdesk : Ralvorix.UserPage
{

}
