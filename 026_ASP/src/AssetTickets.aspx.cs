/*
 * On every page load, stores the tickets from SelectTickets on GARTATRO.Asset.Current() in
 * DsTickets.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlTypes;
using Ralvorix;

public partial class AssetTickets : AssetWeb
{
	protected void Page_Load(object sender, EventArgs e)
	{
        // Runs on postbacks too, because no IsPostBack check guards the call.
        DsTickets = GARTATRO.Asset.Current().SelectTickets();
	}
}
