using System;
using System.Data;

/// <summary>
/// The load of ~/asset.aspx, lost in both copies of the code-behind (009 asset.aspx.cs; 029 App_Web_ptimzg5s.cs,
/// the fuller, compiled): the master (~/asset.master, WS.AssetMaster) has read the asset itself; the page reads
/// its operating system and its asset groups (WS.Asset.Load).
/// </summary>
public partial class asset
{
    public DataTable DsOS = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.Asset.Load(sender, e, ref DsOS, ref DsGroups);
    }
}
