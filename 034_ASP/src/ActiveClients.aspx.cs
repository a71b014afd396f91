/*
 * On each page load, loads active users into a protected table the page markup can read, then
 * calls GetOut on the connection.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using LsTypes;
using LS.Data;
using System.Web.UI.HtmlControls;
using GARTATRO.WS;

public partial class Widgets_ActiveClients : LSWidgets
{
    protected DataTable ActiveClients;

    protected void Page_Load(object sender, EventArgs e)
    {
        dbHelpDeskNet db = ConnectionProvider.GetConnection();
        ActiveClients = db.Get_ActiveUsers();
        // Skipped if Get_ActiveUsers throws, since no try/finally wraps these calls.
        db.GetOut();
    }

}
