/*
 * Checks the asset-management permission on load, then passes loading to Reportaspx.Report_Load.
 * That call fills all eight public fields through out parameters.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;



using GARTATRO.WS;

public partial class reporttest : GARTATRO.NoViewStatePage
{
    
    public String url, title, reportname, dbparams; 
    public Boolean isreadonly;


    public DataTable dschanges;
    public DataTable ScanServers;
    public int licensedAssets;

	protected void Page_Load(object sender, EventArgs e)
	{
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
        GARTATRO.WS.Reportaspx.Report_Load(sender, e, out url,out  title, out  reportname, out  dbparams, out  isreadonly, out  dschanges, out  ScanServers, out  licensedAssets);
	}
}
