/*
 * Checks that the current user may edit configuration, then exposes the application-wide "hdlook"
 * table and the server's installed font families as public fields.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;

public partial class configuration_HelpdeskLook_Default : GARTATRO.NoViewStatePage
{
    public DataTable look;
    public FontFamily[] fontFamilies;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        // Application state is shared by all sessions; a missing key yields null, and a value of
        // another type throws InvalidCastException.
        look = (DataTable)Application["hdlook"];

        System.Drawing.Text.InstalledFontCollection installedFontCollection = new System.Drawing.Text.InstalledFontCollection();
        // These are fonts installed on the web server, not the client.
        fontFamilies = installedFontCollection.Families;
    }
}
