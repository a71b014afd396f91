using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ASP
{
    public partial class helpdesk_printpreview_aspx: Ralvorix.UserPage {
        
    }
}
