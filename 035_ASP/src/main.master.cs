/*
 * Gates every page using this master: an unauthenticated request is sent to login.aspx unless the
 * session holds a custom-auth web user, and a user without WebsiteAccess is sent back to the
 * helpdesk. Then MainMaster.Init fills the public fields, such as tabs, devices, report counts and
 * the cache, for the master markup and content pages to read. Static text bypasses the normal
 * resource path: SetStringResourcePointer stores a pointer that WriteUTF8ResourceString later
 * hands to PageText.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using GARTATRO;
using GARTATRO.WS;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;

public class HelpdeskMaster : System.Web.UI.MasterPage {
    public bool Updatecheck;
    public bool browsercheck;
    public DataTable dsTabs;
    public DataTable dsassetgroups;
    public DataTable dsdevices;
    public DataTable dsdomains;
    public string webversion;
    public List<Dictionary<string, string>> serviceversions;
    public DataTable dsstates;
    public DataTable dsreports;
    public bool kbenabled;
    public string banner;
    public DataTable dsassetgroupsDynamic;
    public DataTable ScanServers;
    public DataTable dsiplocation;
    public OrderedDictionary lasttickets;
    public int[] reportamounts;
    public DataTable hdSettings;
    /// <summary>
    /// Initialised here because it is passed by ref to MainMaster.Init, which receives this
    /// existing dictionary.
    /// </summary>
    public Dictionary<int, HDShortcut> hdshortcuts = new Dictionary<int, HDShortcut>();
    public JsHelpdeskCache hdcache;
    public bool showrolechanges;
    public int assetCount;
    public bool sendData;
    object stringResource;

    // The master's static text, served from PageText as for GARTATRO.NoViewStatePage.
    public new object ReadStringResource() { return PageText.Read(GetType()); }

    /// <summary>
    /// Keeps the pointer for WriteUTF8ResourceString; if it is never set, stringResource stays null
    /// when text is written.
    /// </summary>
    protected new void SetStringResourcePointer(object stringResourcePointer, int maxResourceOffset) { stringResource = stringResourcePointer; }

    /// <summary>
    /// Writes from the stored pointer at the given offset through PageText.Write.
    /// </summary>
    protected new void WriteUTF8ResourceString(System.Web.UI.HtmlTextWriter output, int offset, int size, bool fAsciiOnly) { PageText.Write(stringResource, output, offset); }

    protected void Page_Init(object sender, EventArgs e) {
        HttpContext context = HttpContext.Current;
        if (!context.User.Identity.IsAuthenticated) {
            // An unauthenticated request passes only with a session Webuser whose account uses
            // custom auth; otherwise the current URL is saved so login can return to it.
            if (Session["Webuser"] == null || !User.Current().CustomAuth) {
                HelpdeskActions.SetLoginReturn(context.Request.Url.AbsoluteUri);
                HttpContext.Current.Response.Redirect(General.PathPrefix() + "login.aspx");
            }
        }
        if (!User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess)) {
            Response.Redirect(General.PathPrefix() + "helpdesk");
        }
        // ScriptTimeout is in seconds, so this allows ten minutes per request.
        Server.ScriptTimeout = 600;
        // Out fields are always replaced; ref fields pass their current values in first.
        MainMaster.Init(sender, e, out dsTabs, out dsdomains, out dsdevices, out dsassetgroups, ref browsercheck, out Updatecheck, out webversion, out serviceversions, ref dsstates, ref dsreports, ref kbenabled, ref banner, ref dsassetgroupsDynamic, ref ScanServers, ref lasttickets, ref reportamounts, ref hdshortcuts, ref hdSettings, ref hdcache, ref showrolechanges, ref dsiplocation, ref assetCount, ref sendData);
    }

    /// <summary>
    /// PreInit runs before Init, so this login check is the first one a request meets.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e) {
        HttpContext context = HttpContext.Current;
        if (!HttpContext.Current.User.Identity.IsAuthenticated) {
            if (Session["Webuser"] == null || !User.Current().CustomAuth) {
                HelpdeskActions.SetLoginReturn(context.Request.Url.AbsoluteUri);
                context.Response.Redirect(General.PathPrefix() + "login.aspx");
            }
        }
        User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
    }
}
