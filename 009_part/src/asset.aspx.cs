/*
 * Holds the page's state as public fields: a flag, an integer, a number style and twelve
 * DataTables that are created empty when the page object is built.
 */
using System.Data;
using System.Globalization;
using System.Web;

public partial class asset : GARTATRO.NoViewStatePage
{
    public bool AssetDashboard;
    public int Tel;
    /// <summary>
    /// Until it is assigned, this holds the enum default, NumberStyles.None.
    /// </summary>
    public NumberStyles numberStyle;
    /// <summary>
    /// Each table starts empty, not null, so code that reads Rows before any fill sees zero rows.
    /// </summary>
    public DataTable DsEvents = new DataTable();
    public DataTable DsEvents1comp = new DataTable();
    public DataTable DsGroups = new DataTable();
    public DataTable DsHyperVGuest = new DataTable();
    public DataTable DsMacPartition = new DataTable();
    public DataTable DsSSHvolumes = new DataTable();
    public DataTable DsWhichHyperVHost = new DataTable();
    public DataTable DsWhichVmwareHost = new DataTable();
    public DataTable DsWarranty = new DataTable();
    public DataTable DsUps = new DataTable();
    public DataTable DsAntivirus = new DataTable();
    public DataTable DsAntivirusSoftware = new DataTable();
}
