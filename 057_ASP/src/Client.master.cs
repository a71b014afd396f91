using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;

/// <summary>
/// The code-behind of ~/helpdesk/Client.master, the end-user helpdesk master that takes the place of
/// main.master for users without asset management access (HelpdeskActions2.HdPagePreInit). Its markup
/// reads the helpdesk look and setup, the user's row, the shortcuts, the logo and the user's helpdesk
/// cache, loaded here as WS.MainMaster.Init loads them for main.master.
/// </summary>
public class helpdesk_Client : System.Web.UI.MasterPage
{
    public JsHelpdeskCache hdcache;
    public DataTable hdheader;
    public DataTable hdSettings;
    public DataTable user;
    public Dictionary<int, HDShortcut> hdshortcuts = new Dictionary<int, HDShortcut>();
    public string hdlogo = "";
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.ContentPlaceHolder HeadContent;
    protected System.Web.UI.WebControls.ContentPlaceHolder MainContent;
    object stringResource;

    // The master's static text, served from PageText as for GARTATRO.NoViewStatePage.
    public new object ReadStringResource() { return PageText.Read(GetType()); }

    protected new void SetStringResourcePointer(object stringResourcePointer, int maxResourceOffset) { stringResource = stringResourcePointer; }

    protected new void WriteUTF8ResourceString(System.Web.UI.HtmlTextWriter output, int offset, int size, bool fAsciiOnly) { PageText.Write(stringResource, output, offset); }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        hdheader = (DataTable)Application["hdlook"];
        hdSettings = (DataTable)Application["hdsetup"];
        user = DB.ExecuteDataset("SELECT userid, username, userdomain, name, email FROM htblusers WHERE userid = @p1", true, DB.NewDBParameter("@p1", GARTATRO.User.Current().UserID));
        hdshortcuts = HDShortcutController.GetClonedCachedShortcuts();
        try
        {
            // The logo is the first file of helpdesk/logo, as on the header example page; none leaves it empty.
            hdlogo = new DirectoryInfo(Server.MapPath("~") + "\\helpdesk\\logo\\").GetFiles()[0].Name;
        }
        catch { }
        hdcache = GARTATRO.User.Current().Cache;
        lock (GARTATRO.User.Current().Cache_lock)
        {
            hdcache.BuildingIndex = (bool?)Application["BuildingIndex"] ?? false;
            hdcache.SetMailservers((List<string[]>)Application["mailservererrors"] ?? new List<string[]>());
        }
    }
}
