/*
 * Reads the look table stored in application state under "hdlook" and the installed system font
 * families into public fields, once the edit-configuration permission check has returned.
 */
using System;
using System.Data;
using GARTATRO;


public class configuration_HelpdeskLook_Default : NoViewStatePage
{
    public DataTable look;
    public System.Drawing.FontFamily[] fontFamilies;
    
    protected void Page_Load(object sender, System.EventArgs e)
    {
        User.Current().CheckRoleRedirect(Enums.Permission.EditConfiguration);

        // The cast throws if the stored entry is not a DataTable.
        look = (DataTable)this.Application["hdlook"];
        System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();
        fontFamilies = fonts.Families;
    }
}
