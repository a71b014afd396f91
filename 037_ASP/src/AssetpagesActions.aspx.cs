using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;

/// <summary>
/// Code-behind of ~/configuration/AssetPages/AssetpagesActions.aspx (lost; written from its generated page, 037, and
/// its sibling UserpagesActions, 067): the popup forms' controls and the hand-over to CF.AssetpagesActions.
/// </summary>
public partial class Configuration_AssetPages_AssetpagesActions : GARTATRO.NoViewStatePage
{
    protected TextBox vendor;
    protected TextBox assetlink;
    protected TextBox description;
    protected TextBox action;
    protected TextBox sortorder;
    protected CheckBox enabled;
    protected CheckBox Confirmation;
    protected CheckBox advanced;
    protected CheckBox ishyperlink;
    protected TextBox statename;
    protected HtmlForm frmAddAssetState;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.CF.AssetpagesActions.Load(sender, e);
    }
}
