using System.Data;

/// <summary>
/// The base of the asset tabs of 026 (AssetTickets, editasset's older copy), which exists nowhere: a page of the
/// site (GARTATRO.NoViewStatePage) holding the asset's tickets that the tab lists.
/// </summary>
public class AssetWeb : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public DataTable DsTickets = new DataTable();
}
