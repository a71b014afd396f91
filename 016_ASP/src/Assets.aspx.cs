/*
 * Each load of this page runs a permission check for asset management, then fills the page's
 * public tables, flags and count in one call that receives them all by reference.
 */
using System;
using System.Data;
using GARTATRO;
using System.Web;
using GARTATRO.Enums;

public partial class Assets : GARTATRO.NoViewStatePage {
    public bool showMassEditInfo;
    public bool multipleScanservers;
    /// <summary>
    /// The empty tables are only starting values, since the load call takes them by ref and may
    /// replace them.
    /// </summary>
    public DataTable CustomTypesTable = new DataTable();
    public DataTable states = new DataTable();
    public DataTable assettypes = new DataTable();
    public DataTable scanservers = new DataTable();
    public int licensedAssets;

    protected void Page_Load(object sender, EventArgs e) {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
        // Runs after the permission check, so data is fetched only once that check has returned.
        GARTATRO.WS.Assets.Load(ref CustomTypesTable, ref states, ref showMassEditInfo, ref multipleScanservers, ref assettypes, ref scanservers, ref licensedAssets);
    }
}
