using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class InvalidCertificate : System.Web.UI.Page
{
}
