/*
 * Acts as the helpdesk master page, holding the state that its content pages read through public
 * fields. Page_Load fills every field in one call by passing all of them by ref to
 * GARTATRO.WS.HelpdeskMaster.Load. Static text goes through GARTATRO.PageText: the pointer saved
 * by SetStringResourcePointer is later given to PageText.Write with each offset.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

/// <summary>
/// Summary description for helpdesk
/// </summary>
public partial class helpdesk_helpdesk : System.Web.UI.MasterPage
{
    /// <summary>
    /// Fields are public so content pages and markup can read them, and they hold values only for
    /// this page instance.
    /// </summary>
    public bool websiteaccess;
    public Dictionary<int, string> opentabs;
    public int tabid;
    public Dictionary<int, GARTATRO.Models.Agent> agents;
    public Dictionary<int, GARTATRO.Models.Team> teams;
    public Dictionary<int, GARTATRO.Models.Priority> priorities;
    public Dictionary<int, GARTATRO.Models.State> ticketstates;
    public Dictionary<int, GARTATRO.Models.TicketType> filteredtickettypes;
    public Dictionary<int, GARTATRO.Models.TicketType> tickettypes;
    public Dictionary<int, GARTATRO.Models.EventType> eventtypes;
    public Dictionary<int, GARTATRO.Models.KBCategory> kbcategories;
    public DataTable customticketfilters;
    public DataRow hdlook;
    public DataRow hdSettings;
    /// <summary>
    /// Starts as an empty string, so it stays non-null if Load leaves it unassigned.
    /// </summary>
    public string usercomputer = "";
    public DateTime whenloaded;
    public Dictionary<int, GARTATRO.Models.News> news;
    public Dictionary<int, GARTATRO.Models.HDCustomField> hdcustomfields;
    public bool askforemail;
    public Dictionary<int, DataRow> filtertabs;
    public int filterid;
    public bool isleader;
    public bool[] filteritems;
    public DataTable ticketssummary;
    public string[] singleticket;
    public Dictionary<int, GARTATRO.Models.HDSource> hdsource;
    public bool ticketExists;
    public Dictionary<string, int> filtercache;
    public OrderedDictionary lasttickets;
    public bool hasdemotickets;
    /// <summary>
    /// Null until SetStringResourcePointer runs, which FrameworkInitialize does before building the
    /// control tree.
    /// </summary>
    object stringResource;

    // The master's static text, served from PageText as for GARTATRO.NoViewStatePage.
    public new object ReadStringResource() { return GARTATRO.PageText.Read(GetType()); }

    /// <summary>
    /// Because this uses new rather than override, only calls made through helpdesk_helpdesk or a
    /// derived type reach it, and maxResourceOffset is discarded.
    /// </summary>
    protected new void SetStringResourcePointer(object stringResourcePointer, int maxResourceOffset) { stringResource = stringResourcePointer; }

    /// <summary>
    /// Only the stored pointer and offset go to PageText.Write, and size and fAsciiOnly are not
    /// passed on.
    /// </summary>
    protected new void WriteUTF8ResourceString(HtmlTextWriter output, int offset, int size, bool fAsciiOnly) { GARTATRO.PageText.Write(stringResource, output, offset); }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Arguments are positional, so their order must match Load's parameter list, and ref lets
        // Load assign each field.
        GARTATRO.WS.HelpdeskMaster.Load(sender, e, ref websiteaccess, ref opentabs, ref tabid, ref agents, ref teams, ref priorities, ref ticketstates,
            ref filteredtickettypes, ref tickettypes, ref eventtypes, ref kbcategories, ref customticketfilters, ref hdlook, ref hdSettings,
            ref usercomputer, ref whenloaded, ref news, ref hdcustomfields, ref askforemail, ref filtertabs, ref filterid, ref isleader,
            ref filteritems, ref ticketssummary, ref singleticket, ref hdsource, ref ticketExists, ref filtercache, ref lasttickets, ref hasdemotickets);
    }
}
