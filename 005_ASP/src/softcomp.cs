/*
 * Shows software details for an asset after a permission check, by handing six empty tables to one
 * Softcomp.Load call that fills them on page load.
 */
using GARTATRO.Enums;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;

public partial class softcomp : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Created empty so Load always receives a non-null table; the ref arguments let Load replace
    /// any of them.
    /// </summary>
    public DataTable DsSoftware = new DataTable();
    public DataTable DsSerials = new DataTable();
    public DataTable DsAntivirus = new DataTable();
    public DataTable DsAntivirusSoftware = new DataTable();
    public DataTable DsFeatures = new DataTable();
    public DataTable DsSqlServer = new DataTable();

    new public ASP.asset_master Master { get { return (ASP.asset_master)base.Master; } }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The access check comes before Load, so no data is fetched unless the check returns
        // normally.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

        GARTATRO.WS.Softcomp.Load(ref DsSoftware,
                            ref DsSerials,
                            ref DsAntivirus,
                            ref DsAntivirusSoftware,
                            ref DsFeatures,
                            ref DsSqlServer);
    }
}
