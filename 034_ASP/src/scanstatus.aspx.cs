/*
 * Checks the asset-management permission on load, then has ScanStatus.Load fill this control's
 * public fields by reference.
 */
using System;
using System.Data;
using System.Web;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.Widgets;

public partial class Widgets_scanstatus : BaseControl
{
    public bool AssetRecommedation;

    public long Barsize;

    public String Barcolor = "diskblue";
    public DataTable DsScanqueue;
    public long Free;

    public bool Serverdown;

    public long Totalsize;
    public long Used;
    public bool ShowSizeWarning;
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
        // Every field is passed by ref, so Barcolor enters as "diskblue" and keeps that value
        // unless Load assigns another.
        ScanStatus.Load(sender, e, ref Serverdown, ref Totalsize, ref Used, ref Free, ref Barsize, ref Barcolor, ref DsScanqueue, ref AssetRecommedation, ref ShowSizeWarning);
    }
}
