/*
 * Serves the helpdesk's request-driven actions. Load reads the "action" request value, lowercases
 * it, checks the current user's agent status and permissions where a case asks for them, and calls
 * the matching handler; any name it does not know throws a CustomException. The handlers shown
 * here read their inputs from HttpContext.Current.Request, query and update the ticket tables
 * through DB, and write a JsReturnObject as JSON to the page's response, turning a failure into
 * Error and Emsg on that object. The attachment and custom field deletions check ticket access
 * first, then add a history row holding the ticket's current state and point htblticket.histid at
 * it. Shared state lives outside the class: Application entries for edit locks and setup, the
 * cache used for names and icons, and one thread-static field used while rendering linked fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using HtmlAgilityPack;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;
using Microsoft.Win32.SafeHandles;
using Math = System.Math;


namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// A const bool, so its value is compiled into each place that reads it, and changing it
        /// means rebuilding those callers as well.
        /// </summary>
        public const bool HIGHLIGHT = true;

        /// <summary>
        /// Sets nothing; the members shown are static and are used through the class, not through
        /// an instance.
        /// </summary>
        public HelpdeskActions() { }

        /// <summary>
        /// Entry point for one request. sender and e are not read here. strdata is only passed on,
        /// by reference, to getTicketContents for the non-postback form of editnote and
        /// editdescription, so every other action leaves it as the caller gave it.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref string strdata)
        {
            // The handler is cast to Page because many cases branch on IsPostBack and some end the
            // response through it; if the handler is not a Page, this cast throws before any
            // action runs.
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext c = HttpContext.Current;
            string action = c.Request["action"];
            // Matching is case-insensitive through ToLower, so "AllTickets" and "alltickets" reach
            // the same case.
            switch (action.ToLower())
            {
                case "alltickets":
                    // alltickets and fullsearch make the same call; lastupdatedtickets differs
                    // only in passing true as the first argument.
                    AllTickets(false, false, 0, false);
                    break;
                case "assigntickets":
                    // Assigning needs agent status plus either AssignOtherAgents or AssignToSelf.
                    // A user without them gets an ended, empty response, while a permitted
                    // non-postback request falls through and writes nothing.
                    if ((User.Current().IsInRole(Permission.AssignOtherAgents) || User.Current().IsInRole(Permission.AssignToSelf)) && User.Current().IsAgent())
                    {
                        if (page.IsPostBack)
                        {
                            AssignTickets();
                        }
                    }
                    else
                    {
                        HttpContext.Current.Response.End();
                    }

                    break;
                case "assignone":
                    // Same rule as assignself further down: only agents with AssignToSelf may take
                    // a ticket, and both action names call AssignTicketToSelf.
                    if (User.Current().IsInRole(Permission.AssignToSelf) && User.Current().IsAgent())
                    {
                        AssignTicketToSelf();
                    }
                    else
                    {
                        HttpContext.Current.Response.End();
                    }

                    break;
                case "unassignall":
                    // Unlike assigntickets, a refused unassignall has no else branch, so the
                    // response is left empty rather than ended.
                    if (User.Current().IsAgent() && (User.Current().IsInRole(Permission.AssignOtherAgents) || User.Current().IsInRole(Permission.AssignToSelf)))
                    {
                        UnassignTicketsAgent();
                    }

                    break;
                case "pollticket":
                    // pollticket, ticketamounts, getcustomfilter and similar cases run with no
                    // role check in this switch.
                    PollTicket();
                    break;
                case "importtickets":
                    // Importing depends on EditConfiguration alone; agent status is not tested
                    // here.
                    if (User.Current().IsInRole(Permission.EditConfiguration))
                    {
                        UploadData();
                    }

                    break;
                case "ticketamounts":
                    GetTicketCounts();
                    break;
                case "ticketstate":
                    // State changes are open to agents with AlterStates, or to any user when the
                    // clientclose setting is true. The setting is read from the first row of the
                    // Application "hdsetup" table on each call and parsed with bool.Parse, which
                    // accepts only "true" or "false" in any letter case and throws on anything
                    // else.
                    if ((User.Current().IsAgent() && User.Current().IsInRole(Permission.AlterStates)) || bool.Parse(((DataTable)c.Application["hdsetup"]).Rows[0]["clientclose"].ToString()))
                    {
                        ChangeTicketState();
                    }

                    break;
                case "getcustomfilter":
                    WriteCustomFilterResponse();
                    break;
                case "lastupdatedtickets":
                    // This handler runs only when User.Current() returns a user.
                    if (User.Current() != null)
                    {
                        AllTickets(true, false, 0, false);
                    }

                    break;
                case "maychangeteam":
                    // The maychangeteam name leads to ChangeMultipleSla, while changeteams further
                    // down leads to ChangeMultipleTeam.
                    ChangeMultipleSla();
                    break;
                case "getdescription":
                    LoadLatestNote();
                    break;
                case "getdateinfo":
                    GetUTCDateTime();
                    break;
                case "spamtickets":
                    // Marking as spam and despamify below both need SetSpam together with agent
                    // status.
                    if (User.Current().IsInRole(Permission.SetSpam) && User.Current().IsAgent())
                    {
                        MarkAsSpam();
                    }

                    break;
                case "unassign":
                    if (User.Current().IsAgent() && (User.Current().IsInRole(Permission.AssignOtherAgents) || User.Current().IsInRole(Permission.AssignToSelf)))
                    {
                        UnassignTicketAgent();
                    }

                    break;
                case "fullsearch":
                    AllTickets(false, false, 0, false);
                    break;
                case "loadimporttickets":
                    // Cases with an empty body, such as loadimporttickets, editnotehistory,
                    // userconfig and getcustfields, are accepted and write nothing, so these names
                    // never reach the Unknown action exception.
                    break;
                case "changepriorities":
                    // All three conditions are needed; && evaluates them left to right, so
                    // IsPostBack is tested first and the role checks run only on a postback.
                    if (page.IsPostBack && User.Current().IsInRole(Permission.AlterPriority) && User.Current().IsAgent())
                    {
                        ChangePriority();
                    }

                    break;
                case "editnotehistory":
                    break;
                case "editdescriptionhistory":
                    break;
                case "addmultiplesubscription":
                    // Adding subscribers in bulk requires a postback, AlterSubscribers and agent
                    // status, the same conditions as addsubscription further down.
                    if (page.IsPostBack && User.Current().IsInRole(Permission.AlterSubscribers) && User.Current().IsAgent())
                    {
                        JsAddSubscriberTask();
                    }

                    break;
                case "addmultifollowup":
                    // Flagging several tickets for follow-up needs AlterFollowUp and agent status
                    // but not a postback, while the customer follow-up variant below also needs a
                    // postback.
                    if (User.Current().IsInRole(Permission.AlterFollowUp) && User.Current().IsAgent())
                    {
                        JsMassFlagTask();
                    }

                    break;
                case "addmulticustomfollowup":
                    if (User.Current().IsInRole(Permission.AlterFollowUp) && User.Current().IsAgent() && page.IsPostBack)
                    {
                        JsMassCustomerFollowUpTask();
                    }

                    break;
                case "clientslist":
                    GetAllUsers();
                    break;
                case "renamefiler":
                    if (page.IsPostBack)
                    {
                        ChangeFilterTitle();
                    }

                    break;
                case "userconfig":
                    break;
                case "selectcustomfields":
                    if (page.IsPostBack)
                    {
                        GetSelectedCustomFields();
                    }

                    break;
                case "getcustfields":
                    break;
                case "getticketcustfields":
                    break;
                case "removesubscriptions":
                    if (User.Current().IsInRole(Permission.AlterSubscribers) && User.Current().IsAgent())
                    {
                        UnsubscribeFromTickets();
                    }

                    break;
                case "getattachement":
                    // Downloading and both attachment deletions have no role check in this switch;
                    // the deletions check ticket access themselves before changing anything.
                    DownloadAttachment();
                    break;
                case "deleteattachment":
                    DeleteAttachement();
                    break;
                case "deletesingleattachment":
                    DeleteSingleAttachement();
                    break;
                case "removetask":
                    // Deleting a scheduled event needs agent status plus both calendar
                    // permissions, AccessCalendar and AlterEvents.
                    if (User.Current().IsAgent() && User.Current().IsInRole(Permission.AccessCalendar) && User.Current().IsInRole(Permission.AlterEvents))
                    {
                        DeleteScheduledEvent();
                    }

                    break;
                case "addasset":
                    // addasset, addcustom and savefrmticket check only IsPostBack; no role is
                    // tested in this switch for them.
                    if (page.IsPostBack)
                    {
                        add_asset();
                    }

                    break;
                case "delasset":
                    removeasset();
                    break;
                case "changeuser":
                    if (User.Current().IsAgent() && User.Current().IsInRole(Permission.AlterClient))
                    {
                        assignuser();
                    }

                    break;
                case "getassets":
                    getassets();
                    break;
                case "addcustom":
                    if (page.IsPostBack)
                    {
                        addcustomfield();
                    }

                    break;
                case "removecustom":
                    RemoveCustom();
                    break;
                case "savefrmticket":
                    if (page.IsPostBack)
                    {
                        UpdateTicketProperties();
                    }

                    break;
                case "gettickethistory":
                    GetTicketHistory();
                    break;
                case "assignself":
                    if (User.Current().IsInRole(Permission.AssignToSelf) && User.Current().IsAgent())
                    {
                        AssignTicketToSelf();
                    }

                    break;
                case "selectknowledge":
                    if (User.Current().IsAgent() && page.IsPostBack)
                    {
                        GetKnowledgeBaseURL();
                    }

                    break;
                case "editnote":
                    if (page.IsPostBack)
                    {
                        // For editnote, a postback saves through EditNote(false) and any other
                        // request fills strdata with the contents. editdescription does the same
                        // with EditNote(true), but only for agents with EditTicketDescription.
                        EditNote(false);
                    }
                    else
                    {
                        getTicketContents(ref strdata);
                    }

                    break;
                case "editdescription":
                    if (User.Current().IsInRole(Permission.EditTicketDescription) && User.Current().IsAgent())
                    {
                        if (page.IsPostBack)
                        {
                            EditNote(true);
                        }
                        else
                        {
                            getTicketContents(ref strdata);
                        }
                    }

                    break;
                case "despamify":
                    if (User.Current().IsInRole(Permission.SetSpam) && User.Current().IsAgent())
                    {
                        MarkNotSpam();
                    }

                    break;
                case "addassettoticket":
                    InsertAsset();
                    break;
                case "edittickclient":
                    if (page.IsPostBack && User.Current().IsInRole(Permission.AlterClient) && User.Current().IsAgent())
                    {
                        SaveTicketUser();
                    }

                    break;
                case "addsubscription":
                    if (page.IsPostBack && User.Current().IsInRole(Permission.AlterSubscribers) && User.Current().IsAgent())
                    {
                        AddSubscribers();
                    }

                    break;
                case "altersubscription":
                    if (User.Current().IsInRole(Permission.AlterSubscribers) && User.Current().IsAgent())
                    {
                        UpdateSubscriber();
                    }

                    break;
                case "addfollowup":
                    if (User.Current().IsInRole(Permission.AlterFollowUp) && User.Current().IsAgent())
                    {
                        JsSetFlag();
                    }

                    break;
                case "addcustomfollowup":
                    if (page.IsPostBack && User.Current().IsInRole(Permission.AlterFollowUp) && User.Current().IsAgent())
                    {
                        JsSetCustomerFollowUp();
                    }

                    break;
                case "deltemplate":
                    // Deleting and editing a template accept either an agent with EditTemplates or
                    // any user with EditConfiguration, agent or not.
                    if ((User.Current().IsAgent() && User.Current().IsInRole(Permission.EditTemplates)) || (User.Current().IsInRole(Permission.EditConfiguration)))
                    {
                        DeleteTicketTemplate();
                    }

                    break;
                case "edittemplate":
                    if (page.IsPostBack)
                    {
                        if ((User.Current().IsAgent() && User.Current().IsInRole(Permission.EditTemplates)) || (User.Current().IsInRole(Permission.EditConfiguration)))
                        {
                            EditTicketTemplate();
                        }
                    }

                    break;
                case "addnewtemplate":
                    if (User.Current().IsAgent() && page.IsPostBack)
                    {
                        // Saving a new template needs only agent status and a postback; the
                        // template roles above are not tested here.
                        JsSaveManageAttachment();
                    }

                    break;
                case "savenewticket":
                    newticket();
                    break;
                case "addassetnewticket":
                    if (page.IsPostBack)
                    {
                        GetUserInfoCreationFlow();
                    }

                    break;
                case "addclient":
                    if (page.IsPostBack && User.Current().IsInRole(Permission.AlterClient) && User.Current().IsAgent())
                    {
                        AddClient();
                    }

                    break;
                case "getclients":
                    GetClients();
                    break;
                case "selectclient":
                    if (page.IsPostBack)
                    {
                        AddUserToTicketCcOrBcc();
                    }

                    break;
                case "selecttemplate":
                    if (page.IsPostBack)
                    {
                        RetrieveTemplate();
                    }

                    break;
                case "selectmergeable":
                    if (User.Current().IsInRole(Permission.MergeTickets) && User.Current().IsAgent())
                    {
                        LoadLinkableTickets();
                    }

                    break;
                case "duplicateticket":
                    // Duplicating a ticket needs a postback, the DupliclateTicket permission and
                    // agent status.
                    if (page.IsPostBack && User.Current().IsInRole(Permission.DupliclateTicket) && User.Current().IsAgent())
                    {
                        DuplicateTicket();
                    }

                    break;
                case "selectsubscriber":
                    if (page.IsPostBack && User.Current().IsInRole(Permission.AlterSubscribers) && User.Current().IsAgent())
                    {
                        LoadSubscriberAgents();
                    }

                    break;
                // assignnewticket and selectsubscribers share one body: on a postback both load
                // subscriber agents without a role check. selectsubscriber above calls the same
                // method but also needs AlterSubscribers and agent status.
                case "assignnewticket":
                case "selectsubscribers":
                    if (page.IsPostBack)
                    {
                        LoadSubscriberAgents();
                    }

                    break;
                case "notificationschecked":
                    if (User.Current().IsAgent())
                    {
                        SaveNotificationsChecked();
                    }

                    break;
                case "deleteccuser":
                    if (User.Current().IsInRole(Permission.AlterClient) && User.Current().IsAgent())
                    {
                        RemoveCcUser();
                    }

                    break;
                case "addccclient":
                    if (page.IsPostBack)
                    {
                        // Agents with AlterClient may add CC users to any ticket they post to;
                        // other users may do so only when the ticket's type has Addccusers set.
                        if (User.Current().IsInRole(Permission.AlterClient) && User.Current().IsAgent())
                        {
                            MoveAssoUsers();
                        }
                        else
                        {
                            // The type is looked up from the ticketid request value. int.Parse
                            // throws on a missing or non-numeric value, and the (int) cast needs
                            // the scalar to come back as a boxed int; nothing in Load catches
                            // either error.
                            string query = "SELECT tickettypeid FROM htblticket WHERE ticketid = @p1";
                            IDbDataParameter[] parameters =
                            {
                                DB.NewDBParameter("@p1", int.Parse(c.Request["ticketid"])),
                            };
                            int type = (int)DB.ExecuteScalar(query, parameters);
                            // The cloned cached ticket types are indexed by the type id read from
                            // the ticket, and that type's Addccusers flag alone decides.
                            if (TicketTypeController.GetClonedCachedTicketTypes()[type].Addccusers)
                            {
                                MoveAssoUsers();
                            }
                        }
                    }

                    break;
                case "removeccclient":
                    if (page.IsPostBack && User.Current().IsInRole(Permission.AlterClient) && User.Current().IsAgent())
                    {
                        RemoveUserRelation();
                    }

                    break;
                case "getmainmytickets":
                    JsReturnObject o = new JsReturnObject();
                    // GetMyTicketsHtml replaces the object passed in and, with returnOnly false,
                    // writes the JSON itself, so o is not read afterwards here;
                    // getmainrecentchanges follows the same pattern.
                    GetMyTicketsHtml(ref o, false);
                    break;
                case "getmainrecentchanges":
                    JsReturnObject o1 = new JsReturnObject();
                    GetRecentActivity(ref o1, false);
                    break;
                case "whichticketschanged":
                    GetUpdatedTickets();
                    break;
                case "addfromoutside":
                    if (page.IsPostBack && User.Current().IsInRole(Permission.AlterClient) && User.Current().IsAgent())
                    {
                        SetCCRelations();
                    }

                    break;
                case "submitemail":
                    if (page.IsPostBack)
                    {
                        UpdateEmail();
                    }

                    break;
                case "agentavailability":
                    // Agent availability, the editor image upload and the icon and footer
                    // downloads below run with no role check in this switch.
                    GetReservations();
                    break;
                case "cleditorimgupload":
                    UploadFile();
                    break;
                case "changefooter":
                    if (page.IsPostBack)
                    {
                        footertext();
                    }

                    break;
                case "tryresending":
                    SetUnviewed();
                    break;
                case "autoenddate":
                    if (User.Current().IsInRole(Permission.AlterEvents))
                    {
                        ParseDate();
                    }

                    break;
                case "geticon":
                    GetFileIcon();
                    break;
                case "getfooterattachement":
                    DownloadFooterAttachment();
                    break;
                case "settimeworked":
                    // Time worked needs agent status and access to the ticket given by "id".
                    // Without them the response is ended; with them, a non-postback request writes
                    // nothing.
                    if (User.Current().IsAgent() && TicketController.HasTicketAccess(int.Parse(c.Request["id"]), false, null, null, null))
                    {
                        if (page.IsPostBack)
                        {
                            SetTimeWorked();
                        }
                    }
                    else
                    {
                        page.Response.End();
                    }

                    break;
                case "jumptoticket":
                    if (page.IsPostBack)
                    {
                        JumpToTicket();
                    }

                    break;
                case "getcustomfieldsfortype":
                    if (User.Current().IsAgent())
                    {
                        GetCustomFieldsForType();
                    }

                    break;
                case "getcustomfieldvalues":
                    if (User.Current().IsAgent())
                    {
                        GetCustomFieldValues();
                    }

                    break;
                case "getcustomfields":
                    if (User.Current().IsAgent())
                    {
                        GetTicketCustomFields();
                    }

                    break;
                case "changesla":
                    if (page.IsPostBack && User.Current().IsAgent())
                    {
                        SetTicketSla();
                    }

                    break;
                case "customsla":
                    if (page.IsPostBack && User.Current().IsAgent())
                    {
                        AssignSlaToTickets();
                    }

                    break;
                case "removesla":
                    ResetSla();
                    break;
                case "changetypes":
                    if (page.IsPostBack && User.Current().IsAgent())
                    {
                        ChangeTicketType();
                    }

                    break;
                case "openrequiredfields":
                    // The required-field check is called with 0 and true here, and with no role
                    // check.
                    HasHelpdeskTicketRequiredCustomFields(0, true);
                    break;
                case "changeteams":
                    if (page.IsPostBack && User.Current().IsAgent())
                    {
                        ChangeMultipleTeam();
                    }

                    break;
                case "setpersonal":
                    if (User.Current().IsInRole(Permission.SetPersonal) && User.Current().IsAgent())
                    {
                        // Setting tickets personal needs SetPersonal and agent status;
                        // subscribeself and deletetickets below follow the same pattern with their
                        // own permissions.
                        SetTicketsPersonal();
                    }

                    break;
                case "checkticketagent":
                    WriteTicketOwnerJson();
                    break;
                case "subscribeself":
                    if (User.Current().IsInRole(Permission.AlterSubscribers) && User.Current().IsAgent())
                    {
                        SubscribeToTickets();
                    }

                    break;
                case "deletetickets":
                    if (User.Current().IsInRole(Permission.DeleteTickets) && User.Current().IsAgent())
                    {
                        DeleteTickets();
                    }

                    break;
                case "ticketssummary":
                    {
                        // The summary's JSON is written straight to the response, with no
                        // permission check in this case.
                        c.Response.Write(Ticketssummary().GetJson());
                    }
                    break;
                case "dismissevent":
                    if (User.Current().IsInRole(Permission.AccessCalendar) && User.Current().IsAgent())
                    {
                        HandleDismissReminder(false, 0);
                    }

                    break;
                case "mergewithaduser":
                    {
                        // Merging and copying users both need a postback and EditConfiguration,
                        // without an agent check.
                        if (page.IsPostBack && User.Current().IsInRole(Permission.EditConfiguration))
                        {
                            MergeUser();
                        }
                    }
                    break;
                case "transferfromuser":
                    if (page.IsPostBack && User.Current().IsInRole(Permission.EditConfiguration))
                    {
                        CopyUser();
                    }
                    break;
                case "geticalendar":
                    WriteIcalDetails();
                    break;
                default:
                    // Every name not listed above ends here; the exception leaves Load, since
                    // nothing in this method catches it.
                    throw new CustomException("Unknown action");
            }
        }





        /// <summary>
        /// Fills result with the current user's tickets (sent by the user or related to the user
        /// in htblticketuserrelation, spam left out), last updated first, at most "top" of them
        /// (500 when absent). Each row holds the ticket id, subject, state name, state style, type
        /// icon, type name and updated date. The JSON is written only when returnOnly is false.
        /// </summary>
        internal static void GetMyTicketsHtml(ref JsReturnObject result, bool returnOnly)
        {
            HttpContext context = HttpContext.Current;
            // The caller's object is replaced, not filled, so anything the caller put in it before
            // the call is lost.
            result = new JsReturnObject();
            try
            {
                // Without a "top" value, the list holds at most 500 tickets.
                int topCount = 500;
                if (!string.IsNullOrEmpty(context.Request["top"]))
                {
                    // A non-numeric top throws here into the catch, so the reply is an error
                    // instead of rows.
                    topCount = int.Parse(context.Request["top"]);
                }

                // topCount is joined into the SQL as an integer, so top=20 gives "SELECT TOP 20
                // ...". The user id goes in once as @p1 and is used twice: for tickets the user
                // sent and for tickets related to the user.
                DataTable tickets = DB.ExecuteDataset("SELECT TOP " + topCount + " ticketid, subject, ticketstateid, tickettypeid, updated FROM htblticket WHERE (fromuserid = @p1 OR ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1)) AND spam <> 1 ORDER BY updated DESC",
                    true, DB.NewDBParameter("@p1", User.Current().UserID));
                foreach (DataRow row in tickets.Rows)
                {
                    // The subject is HTML-encoded, so markup in a subject arrives as text. State
                    // and type names and the type icon come from the cache keyed by their ids. The
                    // (DateTime) cast needs updated to hold a date; a database null throws into
                    // the catch.
                    result.AddedRows.Add(new[] { row["ticketid"].ToString(), HttpUtility.HtmlEncode(row["subject"].ToString()),
                        CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, row["ticketstateid"].ToString()), GetTicketStateStyle(row["ticketstateid"].ToString()),
                        CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Icon, row["tickettypeid"].ToString()), CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Name, row["tickettypeid"].ToString()),
                        ((DateTime)row["updated"]).ToString(User.Current().DateFormatTime, CultureInfo.InvariantCulture) });
                }
            }
            catch (Exception ex)
            {
                // The check compares the exact type, so CustomException messages are returned
                // without being logged, while its subclasses and every other exception are logged
                // to file first.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }

                result.Error = true;
                result.Emsg = ex.Message;
            }

            // With returnOnly true nothing is written, and the caller uses result itself.
            if (!returnOnly)
            {
                ((Page)context.Handler).Response.Write(result.GetJson());
            }
        }

        /// <summary>
        /// Releases the ticket edit locks: the stamps of users editing a ticket or writing a note
        /// (Application "edittickets" and "addingnotes", read by PollTicket) are emptied.
        /// </summary>
        internal static void UnlockLockedTickets()
        {
            // Fresh dictionaries replace the old ones rather than clearing them, so code already
            // holding a reference to an old dictionary keeps seeing its stamps.
            HttpContext.Current.Application["edittickets"] = new Dictionary<int, Dictionary<int, UserStamp>>();
            HttpContext.Current.Application["addingnotes"] = new Dictionary<int, Dictionary<int, UserStamp>>();
        }

        /// <summary>
        /// Applies the knowledge base expiry at the start, as the daily cleanup of the optional
        /// index thread (RefreshData) does; a failure is logged so the start goes on.
        /// </summary>
        internal static void AutocloseKbArticles()
        {
            try
            {
                // The call sits in a try, so a failure during start-up is only logged under the
                // "Application_Start" tag.
                CF.KnowledgebaseActions.DeleteExpiredArticles();
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "Application_Start");
            }
        }

        /// <summary>
        /// Writes the custom fields of ticket type "typeid" as JSON, one row per field in the
        /// type's order: type field id, name, field type, label text, required on creation,
        /// required on closing, linked.
        /// </summary>
        private static void GetCustomFieldsForType()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsr = new JsReturnObject();
            try
            {
                // A missing or non-numeric typeid throws before the loop, so the reply carries the
                // error and no rows.
                int typeid = int.Parse(context.Request["typeid"]);
                foreach (DataRow field in HDCustomFieldController.LoadTypeCustomFields(typeid).Rows)
                {
                    // The first column is tickettypecustomfieldid, the link between type and
                    // field, while the name and label are looked up in the cache by fieldid.
                    jsr.AddedRows.Add(new string[] { field["tickettypecustomfieldid"].ToString(),
                        CacheController.GetItemFromCache(CacheItem.HDCustomField, TranslationAttribute.Name, field["fieldid"].ToString()), field["type"].ToString(),
                        CacheController.GetItemFromCache(CacheItem.HDCustomField, TranslationAttribute.LabelText, field["fieldid"].ToString()),
                        field["requiredoncreation"].ToString(), field["requiredonclosing"].ToString(), field["linked"].ToString() });
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers here, this one logs every exception, CustomException
                // included.
                ErrorLogging.LogToFile(ex, "");
                jsr.Error = true;
                jsr.Emsg = ex.Message;
            }
            // The reply is written whether or not an error occurred.
            page.Response.Write(jsr.GetJson());
        }

        /// <summary>
        /// Asks for a new check of every mailbox before the ticket list is read: as the e-mail
        /// settings do after a change (HelpdeskEmailActions.ResetMailAccountLastTried), an empty
        /// lasttried makes each account in htblemailaccounts due for its next check.
        /// </summary>
        private static void updateEmailbox()
        {
            // The statement has no WHERE clause, so every account row is reset at once.
            DB.ExecuteNonQuery("UPDATE htblemailaccounts SET lasttried = NULL");
        }

        /// <summary>
        /// The saved value of the linked field being rendered; BuildCustomFieldHtml sets it before
        /// it picks the selected option with IsSelectedLinkedValue.
        /// </summary>
        [ThreadStatic]
        private static string selectedLinkedValue;

        /// <summary>
        /// True for the option whose name is the saved value of the field being rendered.
        /// </summary>
        private static bool IsSelectedLinkedValue(KeyValuePair<int, CustomFieldValue> option)
        {
            // String == compares ordinally and case-sensitively, so "High" does not match "high".
            // Because the field is thread-static, each thread compares against the value it set
            // last.
            return option.Value.Name == selectedLinkedValue;
        }

        /// <summary>
        /// Marks every attachment of the same file on the attachment's ticket as deleted, then adds
        /// a history row and a config log entry. For example, attachmentid 12 on a note of ticket
        /// 40 with fileid 7 hides every attachment with fileid 7 on any note of ticket 40, not only
        /// row 12.
        /// </summary>
        private static void DeleteAttachement()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject o = new JsReturnObject();

            try
            {
                // Convert.ToInt32 turns a missing request value into 0, whereas the int.Parse used
                // in RemoveCustom throws.
                int attachementid = Convert.ToInt32(context.Request["attachmentid"]);
                int fileid = Convert.ToInt32(context.Request["fileid"]);

                // The file name is read before any change so it can serve as the history action
                // text and go into the config log.
                string q3 = "Select filename from htblattachements where attachmentid = @attachmentid";
                IDbDataParameter[] p3 = { DB.NewDBParameter("@attachmentid", attachementid) };
                string filename = (string)DB.ExecuteScalar(q3, p3);
                
                // The ticket is found in two steps, attachment to note and note to ticket, because
                // the access check and the delete below both need the ticket id.
                string q = "Select noteid from htblattachements where attachmentid= @attachmentid";
                IDbDataParameter[] p = { DB.NewDBParameter("@attachmentid", attachementid) };
                int noteid = Convert.ToInt32(DB.ExecuteScalar(q, p));

                string q1 = "Select ticketid from htblnotes where noteid = @noteid";
                IDbDataParameter[] p1 = { DB.NewDBParameter("@noteid", noteid) };
                int ticketid = Convert.ToInt32(DB.ExecuteScalar(q1, p1));

                // Access is checked with true as the second argument, as all three deletion
                // handlers here do before they change anything.
                bool access = TicketController.HasTicketAccess(ticketid, true, null, null, null);
                if (!access)
                {
                    // Response.End stops the request here for a user without access to the ticket.
                    page.Response.End();
                }

                // The delete is soft: rows stay with deleted = 1, matched by fileid and limited to
                // notes of this ticket.
                string deletequery = "UPDATE htblattachements SET deleted = 1 WHERE fileid = @fileid and noteid in (SELECT noteid from htblnotes where ticketid = @ticketid)";
                IDbDataParameter[] deleteparam = { DB.NewDBParameter("@fileid", fileid), DB.NewDBParameter("@ticketid", ticketid) };
                DB.ExecuteNonQuery(deletequery, deleteparam);

                // The INNER JOIN needs an htblticketteam row for the ticket. Rows[0] below takes
                // the first such row, and with none, indexing Rows[0] throws into the catch.
                string getHistData = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                IDbDataParameter[] p2 = { DB.NewDBParameter("@p1", ticketid) };
                DataTable ticketState = DB.ExecuteDataset(getHistData, p2);

                int histid = 0;
                // The history row copies the ticket's current state, type, priority, team, agent
                // and client (fromuserid as userid2), with the file name as action, history type
                // 49 and status 1.
                string insertHistory = "INSERT htblhistory (action, userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@action, @userid, @ticketid , @typeid, @ticketstateid, @tickettypeid ,@priority , @teamid, @agentid, @userid2, 1)";
                IDbDataParameter[] insParams = new IDbDataParameter[10];
                insParams[0] = DB.NewDBParameter("@action", filename);
                insParams[1] = DB.NewDBParameter("@userid", User.Current().UserID);
                insParams[2] = DB.NewDBParameter("@ticketid", ticketid);
                insParams[3] = DB.NewDBParameter("@typeid", 49);
                insParams[4] = DB.NewDBParameter("@ticketstateid", ticketState.Rows[0]["ticketstateid"]);
                insParams[5] = DB.NewDBParameter("@tickettypeid", ticketState.Rows[0]["tickettypeid"]);
                insParams[6] = DB.NewDBParameter("@priority", ticketState.Rows[0]["priority"]);
                insParams[7] = DB.NewDBParameter("@teamid", ticketState.Rows[0]["teamid"]);
                insParams[8] = DB.NewDBParameter("@agentid", ticketState.Rows[0]["agentid"]);
                insParams[9] = DB.NewDBParameter("@userid2", ticketState.Rows[0]["fromuserid"]);
                // ExecuteInsert hands back histid, which the next statement stores on the ticket.
                DB.ExecuteInsert(insertHistory, out histid, insParams);

                // Setting updated and pointing histid at the new row mark the ticket as changed
                // for lists sorted by updated, such as the one GetMyTicketsHtml builds.
                string updateHistory = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                IDbDataParameter[] updParams = { DB.NewDBParameter("@tid", ticketid), DB.NewDBParameter("@p1", histid) };
                DB.ExecuteNonQuery(updateHistory, updParams);

                // The config log entry names the file and the ticket, so the deletion is recorded
                // outside the ticket history too.
                ConfigLog.Write((int)ChangeType.deleted, "Deleted attachment '" + filename + "' from ticket " + ticketid, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }

                // The reply reports the failure through Error and Emsg, and the JSON is still
                // written after the catch.
                o.Error = true;
                o.Emsg = ex.Message;
            }

            page.Response.Write(o.GetJson());
        }

        /// <summary>
        /// Marks one attachment, chosen by attachmentid, as deleted and records the same history
        /// row and config log entry as DeleteAttachement; other attachments of the same file on the
        /// ticket stay visible.
        /// </summary>
        private static void DeleteSingleAttachement()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject o = new JsReturnObject();

            try
            {
                // As in DeleteAttachement, a missing attachmentid becomes 0 instead of throwing.
                int attachementid = Convert.ToInt32(context.Request["attachmentid"]);

                // A single query finds the ticket through the attachment's note, with a subquery
                // taking the place of the two lookups in DeleteAttachement.
                string q1 = "Select ticketid from htblnotes where noteid = (Select noteid from htblattachements where attachmentid= @attachmentid)";
                IDbDataParameter[] p1 = { DB.NewDBParameter("@attachmentid", attachementid) };
                int ticketid = Convert.ToInt32(DB.ExecuteScalar(q1, p1));

                bool access = TicketController.HasTicketAccess(ticketid, true, null, null, null);
                if (!access)
                {
                    // A user without access to the ticket gets an ended response before anything
                    // is changed.
                    page.Response.End();
                }

                // Only the row with this attachmentid is marked; no fileid is involved here.
                string deletequery = "UPDATE htblattachements SET deleted = 1 WHERE attachmentid = @attachmentid";
                IDbDataParameter[] deleteparam = { DB.NewDBParameter("@attachmentid", attachementid) };
                DB.ExecuteNonQuery(deletequery, deleteparam);

                // The name is read after the update; this works because the soft delete leaves the
                // row in place.
                string q3 = "Select filename from htblattachements where attachmentid = @attachmentid";
                IDbDataParameter[] p3 = { DB.NewDBParameter("@attachmentid", attachementid) };
                string filename = (string)DB.ExecuteScalar(q3, p3);

                string getHistData = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                IDbDataParameter[] p2 = { DB.NewDBParameter("@p1", ticketid) };
                // The same team join as in DeleteAttachement supplies the values copied into the
                // history row.
                DataTable ticketState = DB.ExecuteDataset(getHistData, p2);

                int histid = 0;
                string insertHistory = "INSERT htblhistory (action, userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@action, @userid, @ticketid , @typeid, @ticketstateid, @tickettypeid ,@priority , @teamid, @agentid, @userid2, 1)";
                IDbDataParameter[] insParams = new IDbDataParameter[10];
                // History type 49 and the file name as action match the row DeleteAttachement
                // writes.
                insParams[0] = DB.NewDBParameter("@action", filename);
                insParams[1] = DB.NewDBParameter("@userid", User.Current().UserID);
                insParams[2] = DB.NewDBParameter("@ticketid", ticketid);
                insParams[3] = DB.NewDBParameter("@typeid", 49);
                insParams[4] = DB.NewDBParameter("@ticketstateid", ticketState.Rows[0]["ticketstateid"]);
                insParams[5] = DB.NewDBParameter("@tickettypeid", ticketState.Rows[0]["tickettypeid"]);
                insParams[6] = DB.NewDBParameter("@priority", ticketState.Rows[0]["priority"]);
                insParams[7] = DB.NewDBParameter("@teamid", ticketState.Rows[0]["teamid"]);
                insParams[8] = DB.NewDBParameter("@agentid", ticketState.Rows[0]["agentid"]);
                insParams[9] = DB.NewDBParameter("@userid2", ticketState.Rows[0]["fromuserid"]);
                DB.ExecuteInsert(insertHistory, out histid, insParams);

                string updateHistory = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                IDbDataParameter[] updParams = { DB.NewDBParameter("@tid", ticketid), DB.NewDBParameter("@p1", histid) };
                // The ticket's updated time and histid move to the new history row, as in
                // DeleteAttachement.
                DB.ExecuteNonQuery(updateHistory, updParams);

                ConfigLog.Write((int)ChangeType.deleted, "Deleted attachment '" + filename + "' from ticket " + ticketid, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }

                o.Error = true;
                o.Emsg = ex.Message;
            }

            page.Response.Write(o.GetJson());
        }

        /// <summary>
        /// Deletes one custom field value from one ticket and records the removal in the ticket
        /// history; the reply is the usual JSON object.
        /// </summary>
        private static void RemoveCustom()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            
            JsReturnObject o = new JsReturnObject();
            try
            {
                // int.Parse throws on a missing or non-numeric tid or fieldid, and the catch turns
                // that into an error reply.
                int tid = int.Parse(context.Request["tid"]);
                // Access to the ticket is checked before the field id is even read, and a refusal
                // ends the response.
                bool access = TicketController.HasTicketAccess(tid, true, null, null, null);
                if (!access)
                {
                    page.Response.End();
                }

                int fieldid = int.Parse(context.Request["fieldid"]);

                // This is a hard DELETE, unlike the soft delete of attachments; every row for that
                // field on that ticket is removed.
                string deletequery = "DELETE FROM htblticketcustomfield WHERE fieldid=@fieldid AND ticketid=@tid";
                IDbDataParameter[] parameters1 =
                {
                    DB.NewDBParameter("@tid", tid),
                    DB.NewDBParameter("@fieldid", fieldid)
                };

                DB.ExecuteNonQuery(deletequery, parameters1);
                
                string getHistData = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                IDbDataParameter[] p2 = { DB.NewDBParameter("@p1", tid) };
                // The ticket's current state is read after the delete, through the same team join
                // that the attachment handlers use.
                DataTable ticketState = DB.ExecuteDataset(getHistData, p2);
                int histid = 0;

                // This history row has no action text but carries the field id, with history type
                // 17 and status 1. The ten parameters follow @p1 to @p10 in the order of the
                // VALUES list.
                string insertHistory = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, fieldid, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)";
                IDbDataParameter[] insParams = new IDbDataParameter[10];
                insParams[0] = DB.NewDBParameter("@p1", User.Current().UserID);
                insParams[1] = DB.NewDBParameter("@p2", tid);
                insParams[2] = DB.NewDBParameter("@p3", 17);
                insParams[3] = DB.NewDBParameter("@p4", ticketState.Rows[0]["ticketstateid"]);
                insParams[4] = DB.NewDBParameter("@p5", ticketState.Rows[0]["tickettypeid"]);
                insParams[5] = DB.NewDBParameter("@p6", ticketState.Rows[0]["priority"]);
                insParams[6] = DB.NewDBParameter("@p7", ticketState.Rows[0]["teamid"]);
                insParams[7] = DB.NewDBParameter("@p8", ticketState.Rows[0]["agentid"]);
                insParams[8] = DB.NewDBParameter("@p9", ticketState.Rows[0]["fromuserid"]);
                insParams[9] = DB.NewDBParameter("@p10", fieldid);
                DB.ExecuteInsert(insertHistory, out histid, insParams);

                // As in the attachment deletions, the ticket's updated time and histid are set to
                // the new history row.
                string updateHistory = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                IDbDataParameter[] updParams = { DB.NewDBParameter("@tid", tid), DB.NewDBParameter("@p1", histid) };
                DB.ExecuteNonQuery(updateHistory, updParams);

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }

                o.Error = true;
                o.Emsg = ex.Message;
            }

            // The JSON is written whether the removal succeeded or failed.
            page.Response.Write(o.GetJson());
        }
    }
}
