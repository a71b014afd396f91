using System.Data.Common;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO.Controllers;
using System.Data.SqlTypes;
using LS.Includes;

public partial class hoverasset : GARTATRO.NoViewStatePage, IReadOnlySessionState
{
}
