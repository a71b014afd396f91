/*
 * Code-behind for the ticket view page, which fills its public fields for the page markup to read.
 * PreInit and Load each run the current user's website access check, and Load hands every state
 * field to Ticket.Load by reference so that call can assign them. LoadComplete runs after Load in
 * the ASP.NET page lifecycle, so it works on whatever Ticket.Load left in ticketdetails and
 * subtype. It then narrows the note and add permissions from the first ticket row.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.WS;
using GARTATRO.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



public partial class helpdesk_ticket : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public DataTable userdetails;
    public DataTable customfields;
    public int independantCFCount = 0;

    /// <summary>
    /// Starts as an empty table rather than null, so LoadComplete sees zero rows and leaves both
    /// permission flags true unless a table with rows is assigned.
    /// </summary>
    public DataTable ticketdetails = new DataTable();
    public DataTable schedule;
    public DataTable users;
    public DataTable assets;
    public DataTable files;
    public DataTable notes;

    public int lastnoteid = 0;
    public int lastfile = 0;
    public int lastschedule = 0;
    public int historycnt = 0;

    public DataTable asset;
    public DataTable ticketsFromUser;
    public bool spam = false;

    public int sendstatus = 1;
    /// <summary>
    /// Both default to true and are only ever turned off, in LoadComplete.
    /// </summary>
    public bool mayaddnote = true, abletoadd = true;
    public string deadlineimg;

    public DataTable ccusers;

    public int maxnotesperpage = 50;
    public bool interfacelinks = false;
    public bool isleader = false;

    public DataTable subscribed;
    public int subtype;
    public bool showpriority;

    public DataTable agents;

    public bool requiredFields = true;

    public bool rendercustomheader = false;
    public bool systemnotes = false;
    public bool descriptionaltered = false;
    public string timeworkedon = "";
    public bool HasEditRights = false;

    public string descriptionedit = "";
    public string agentimg = "";
    public bool ticketDeleted = false;

    protected void Page_PreInit(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        HelpdeskActions2.HdPagePreInit(this);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();

        // Passing the fields by ref lets Ticket.Load replace the page's own fields directly, so
        // the markup reads the values it sets.
        Ticket.Load(sender, e, ref userdetails, ref ticketdetails, ref customfields, ref independantCFCount, ref schedule, ref users, ref assets, ref files, ref notes, ref lastnoteid,
        ref lastfile, ref lastschedule, ref historycnt, ref asset, ref ticketsFromUser, ref spam, ref sendstatus, ref deadlineimg, ref ccusers, ref interfacelinks, ref isleader,
        ref subscribed, ref subtype, ref showpriority, ref agents, ref requiredFields, ref rendercustomheader, ref systemnotes, ref descriptionaltered, ref timeworkedon,
        ref HasEditRights, ref descriptionedit, ref agentimg, ref ticketDeleted);
    }

    protected void Page_LoadComplete(object sender, EventArgs e)
    {
        // Only the first row is used; with no rows, mayaddnote and abletoadd stay true.
        if (ticketdetails.Rows.Count > 0)
        {
            // A read-only manager subscription blocks both actions and returns early, skipping the
            // state check. Otherwise an agent who did not open the ticket and has neither
            // AccessAllTickets nor PerformTicketActions is also blocked. int.Parse throws if
            // fromuserid is not integer text.
            if (subtype == (int)HelpdeskActions2.SubscriptionType.manager_readonly)
            {
                mayaddnote = false;
                abletoadd = false;
                return;
            }
            else if(GARTATRO.User.Current().UserID != 
                int.Parse(ticketdetails.Rows[0]["fromuserid"].ToString()) && 
                GARTATRO.User.Current().IsAgent() && 
                !GARTATRO.User.Current().IsInRole(Permission.AccessAllTickets) &&
                !GARTATRO.User.Current().IsInRole(Permission.PerformTicketActions))
            {
                    mayaddnote = false;
                    abletoadd = false;
            }
            // A ticket whose state id is 1 blocks only notes, so abletoadd keeps its earlier
            // value.
            if (ticketdetails.Rows[0]["ticketstateid"].ToString() == "1")
            {
                mayaddnote = false;
            }
        }
        

    }
        
}
