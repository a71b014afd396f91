using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Controls_bookmarks : GARTATRO.BaseControl
{
}
