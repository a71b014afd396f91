using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.SessionState;

public partial class BrowserUpgrade : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.General.CheckWebsiteAccess();

        // This is set only after the access check; the session's browser marker becomes "2".
        this.Session["browser"] = "2";
    }
}
