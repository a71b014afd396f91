using System;
using System.Data;
using System.Web.UI;
using GARTATRO;

/// <summary>
/// Code-behind of ~/asset.master (lost; written from its generated class ASP.asset_master and the
/// pages that read it through Master): the asset that the detail page shows, its location, the
/// positions of the assets on a location's map, and the licence's asset count. The master loads
/// them at Init, before the content page's own Load reads them.
/// </summary>
public class assetmaster : System.Web.UI.MasterPage {
    public DataTable DsAsset = new DataTable();
    public DataTable location = new DataTable();
    public DataTable coordinates = new DataTable();
    public string Currentpage = "";
    public string assetimage = "";
    public bool Editing;
    public int licensedAssets;
    object stringResource;

    // The master's static text, served from PageText as for GARTATRO.NoViewStatePage.
    public new object ReadStringResource() { return PageText.Read(GetType()); }

    protected new void SetStringResourcePointer(object stringResourcePointer, int maxResourceOffset) { stringResource = stringResourcePointer; }

    protected new void WriteUTF8ResourceString(HtmlTextWriter output, int offset, int size, bool fAsciiOnly) { PageText.Write(stringResource, output, offset); }

    protected void Page_Init(object sender, EventArgs e) {
        GARTATRO.WS.AssetMaster.Load(sender, e, ref DsAsset, ref location, ref coordinates, ref Currentpage, ref assetimage, ref Editing, ref licensedAssets);
    }
}
