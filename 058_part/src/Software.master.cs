/*
 * Master page class that exposes two content placeholders as public fields.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;

public partial class Software_Software : System.Web.UI.MasterPage
{
    public ContentPlaceHolder HeadContent;
    public ContentPlaceHolder MainContent;
}
