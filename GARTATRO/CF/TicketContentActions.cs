/*
 * Serves the AJAX actions of the ticket configuration pages. Load checks the EditConfiguration
 * permission, collects the PNG icon names, then switches on the request's "action" value and calls
 * one private handler for teams, ticket types, states, priorities, custom fields and their values,
 * templates and categories, or sources. Each handler reads its inputs from
 * HttpContext.Current.Request, writes to the database, refreshes or clears the related cache
 * entries, and mostly records a ConfigLog entry. Most handlers answer with a JsReturnObject
 * serialized to JSON: Error and Emsg carry failures, and AddedRows carries cell values or
 * ready-made HTML for the client table. A few answer with plain "ok" or the bare exception message
 * instead. Nothing is kept between calls except the "hdsetup" application table, which some
 * handlers read for defaults and two rewrite after changing setup columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;
using Newtonsoft.Json;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    /// <summary>
    /// All members are static and take their inputs from HttpContext.Current. A handler can only
    /// run inside a request whose handler is a Page, because each one writes its answer through
    /// page.Response.
    /// </summary>
    public static class TicketContentActions
    {
        /// <summary>
        /// Called by the configuration page on every request. icons is always replaced with a fresh
        /// list. DsCustomFields and CustomFieldTypes are assigned only for the getCustomFields
        /// action and otherwise keep whatever the caller passed in.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref List<string> icons, ref DataTable DsCustomFields, ref DataTable CustomFieldTypes)
        {
            // This page reference is used here only for the IsPostBack tests. Every handler looks
            // up its own Page again through HttpContext.Current.Handler.
            Page page = HttpContext.Current.Handler as Page;
            HttpContext current = HttpContext.Current; 
            // Check to see if this user has the rights to do this
            User.Current().CheckRoleRedirect(Permission.EditConfiguration);
            // The icon list is rebuilt for every action, not only for those that need it.
            // addtickettype and addticketsource render their icon dropdowns from it.
            icons = new List<string>();
            // Load available icons for ticket types
            DirectoryInfo di = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/helpdesk/icons"));
            FileInfo[] rgFiles = di.GetFiles();
            foreach (FileInfo fi in rgFiles)
            {
                // FileInfo.Extension keeps the case of the file name, and == compares exactly. A
                // file named "bug.PNG" is therefore not listed; only a lower-case ".png" passes.
                if (fi.Extension == ".png")
                {
                    // Only the bare file name is kept, e.g. "bug.png". The dropdown builders later
                    // put "helpdesk/icons/" in front of it to form the image URL.
                    icons.Add(fi.Name);
                }
            }

            // Each action value maps to exactly one case. A missing or unknown action reaches
            // default, so no handler runs and nothing is written to the response from here.
            switch (current.Request["action"])
            {
                #region Teams Content
                // Team actions are grouped here: rename, color, add, delete and relinking of
                // ticket types. Add and relink are limited to postbacks.
                case "tblteams":
                    #region tblteams
                    teamUpdate();
                    #endregion    
                    break;

                case "teamcolor":
                    #region teamcolor
                    teamcolor();
                    #endregion
                    break;

                case "addteam":
                    // The add handler runs only when the page reports a postback. A plain request
                    // with action=addteam does nothing.
                    if (page.IsPostBack)
                    {
                        #region addteam
                        addteam();
                        #endregion
                    }
                    break;

                case "delteam":
                    #region delteam
                    delteam();
                    #endregion
                    break;

                case "alterteamstypes":
                    // Relinking replaces every type link of the team, so like the other
                    // form-driven writes it runs only on postback.
                    if (current.Request["action"] != null && page.IsPostBack)
                    {
                        #region alterteamtype
                        altertheamtypes();
                        #endregion
                    }
                    break;
                #endregion
                #region Ticket Type Dep.
                // Ticket type actions. The SELECT variant below packs several dropdown changes
                // under one action name and tells them apart by which request keys are present.
                case "tbltickettypes":
                    #region tbltickettypes
                    loadtypes();
                    #endregion
                    break;

                case "SELECTtbltickettypes":
                    // A posted icon marks an icon change. The break inside this block skips every
                    // other ticket type setting below.
                    if (current.Request["icon"] != null)
                    {
                        #region SELECTtickettypeicon
                        updatetypeicon();
                        #endregion
                        break;
                    }
                    #region SELECTtickettypes
                    // The first key found wins, in this order: defagent, showdifferenttype,
                    // agentteam, initialdescription, extraticketoptions. A request carrying both
                    // defagent and agentteam therefore only changes the default agent.
                    if (current.Request["defagent"] != null)
                    {
                        defagent();
                    }
                    else if (current.Request["showdifferenttype"] != null)
                    {
                        showdifferenttype();
                    }
                    else if (current.Request["agentteam"] != null)
                    {
                        agentteam();
                    }
                    else if (current.Request["initialdescription"] != null)
                    {
                        initialdescription();
                    }
                    else if (current.Request["extraticketoptions"] != null)
                    {
                        extraticketoptions();
                    }
                    else
                    {
                        // Reached only when none of the keys above is present.
                        // SELECTticketsettings then requires tickettypeid and defnotetype in the
                        // request.
                        SELECTticketsettings();
                    }
                    #endregion
                    break;

                case "addtickettype":
                    if (page.IsPostBack)
                    {
                        #region addtickettype
                        // The icon list built above is handed over so the returned row can render
                        // its icon dropdown without listing the folder again.
                        addtickettype(icons);
                        #endregion
                    }
                    break;

                case "deltickettype":
                    // Without a postback the case breaks before deltickettype is called, so
                    // nothing is moved or deleted.
                    if (!page.IsPostBack)
                        break;
                    #region deltickettype
                    deltickettype();
                    #endregion
                    break;

                case "altertypecustomfields":
                    if (page.IsPostBack)
                    {
                        #region altertypecustomfields
                        altertypecustomfields();
                        #endregion                                                            
                    }
                    break;

                // Checkbox toggles for ticket types. CHKtbltickettypes chooses the column from
                // whichever flag key the request carries.
                case "CHKtbltickettypes":
                    #region CHKtbltickettypes
                    CHKtbltickettypes();
                    #endregion
                    break;
                #endregion
                #region typeteamchange
                // Returns, for every team, the comma-joined names of its ticket types. It is used
                // to refresh the team table after type links change.
                case "typeteamchange":
                    #region typeteamchange
                    typeteamchange();
                    #endregion
                    break;
                #endregion
                #region Ticket State Dep.
                // Ticket state actions. Only addticketstate requires a postback; the others run on
                // any request.
                case "tblticketstates":
                    #region tblticketstates
                    loadstates();
                    #endregion
                    break;

                case "statecolor":
                    #region statecolor
                    statecolor();
                    #endregion
                    break;

                case "addticketstate":
                    if (page.IsPostBack)
                    {
                        #region addticketstate
                        addticketstate();
                        #endregion
                    }
                    break;

                case "delticketstate":
                    #region delticketstate
                    delticketstate();
                    #endregion
                    break;

                case "CHKtblticketstates":
                    #region CHKtblticketstates
                    CHKtblticketstates();
                    #endregion
                    break;

                case "statesortchange":
                    #region statesortchange
                    statesortchange();
                    #endregion
                    break;
                case "SELECTtblticketstates":
                    #region SELECTtblticketstates
                    SELECTtblticketstates();
                    #endregion
                    break;
                #endregion
                #region Ticket Priority Dep.
                // Priority actions. Only addpriority requires a postback.
                case "tblpriorities":
                    #region tblpriorities
                    loadpriorities();
                    #endregion
                    break;

                case "prioritycolor":
                    #region prioritycolor
                    prioritycolor();
                    #endregion
                    break;

                case "addpriority":
                    if (page.IsPostBack)
                    {
                        #region addpriority
                        addpriority();
                        #endregion
                    }
                    break;

                // Priority deletion has no postback check, unlike deltickettype and delsource.
                case "delpriority":

                    #region delpriority
                    delpriority();
                    #endregion
                    break;
                case "prioritysortchange":
                    #region prioritysortchange
                    prioritysortchange();
                    #endregion
                    break;
                #endregion
                #region Ticket Custom Fields Dep.
                case "getCustomFields":
                    #region getCustomFields
                    // Only this action assigns the two ref tables. The handler writes no response
                    // itself, so the caller uses the tables to render the page.
                    getCustomFields(ref DsCustomFields, ref CustomFieldTypes);
                    #endregion
                    break;

                case "tblcustomfields":
                    #region tblcustomfields
                    tblcustomfields();
                    // After the name or label edit, the whole custom field value cache on this
                    // server is cleared, in addition to the per-field clear the handler already
                    // did.
                    HDCustomFieldController.ClearCachedCustomFieldValues();
                    #endregion
                    break;

                case "SELECTtblcustomfields":
                    #region SELECTCUSTOMFIELD
                    SELECTCUSTOMFIELD();
                    // The whole value cache is cleared after the handler has already written its
                    // "ok" or error text.
                    HDCustomFieldController.ClearCachedCustomFieldValues();
                    #endregion       
                    break;

                case "addcustomfield":
                    if (!page.IsPostBack)
                        break;
                    #region addcustomfield
                    // Runs only on postback. The new field, its values and its returned row are
                    // all produced inside addcustomfield.
                    addcustomfield();
                    #endregion
                    break;

                case "delcustomfield":
                    #region delcustomfield
                    delCustomField();
                    HDCustomFieldController.ClearCachedCustomFieldValues(); // Clear local cache on this web server.
                    #endregion
                    break;

                case "addfieldtovalue":
                    if (!page.IsPostBack)
                        break;
                    #region addfieldtovalue
                    // Runs only on postback, like addvalues below.
                    addfieldtovalue();
                    #endregion
                    break;

                case "addvalues":
                    if (!page.IsPostBack)
                        break;
                    #region addvalues
                    addvalues();
                    #endregion
                    break;

                case "removevalue":
                    #region rmvalues
                    removevalue();
                    HDCustomFieldController.ClearCachedCustomFieldValues(); // Clear local cache on this web server.
                    #endregion
                    break;

                case "removefieldlink":
                    #region removelink
                    rmfieldlink();
                    #endregion
                    break;

                case "fieldlinkdown":
                    #region updatelinksort down
                    // updatefieldlink receives 1 for "down" and 0 for "up". The sort values it
                    // writes come from the request in both cases.
                    updatefieldlink(1);
                    #endregion
                    break;

                case "fieldlinkup":
                    #region updatelinksort up
                    updatefieldlink(0);
                    #endregion
                    break;

                case "reordervaluelinks":
                    // Bulk reorder. The request lists link ids, and each new sort order arrives
                    // under a key named by that id.
                    reorderfieldlinks();
                    break;

                case "setcustomfieldcolor":
                    #region setcustomfieldcolor
                    setcustomfieldcolor();
                    // Colors are part of the cached value data, so the whole value cache is
                    // cleared after the color change.
                    HDCustomFieldController.ClearCachedCustomFieldValues();
                    #endregion
                    break;

                case "CHKtblcustomfields":
                    #region CHKtblcustomfields
                    // Toggles the overview or summary flag of a custom field.
                    CHKtblcustomfields();
                    #endregion
                    break;

                case "editcustomfieldvaluetxt":
                    #region editcustomfieldvaluetxt
                    editcustomfieldvaluetxt();
                    // A renamed value must not remain in the value cache, so the cache is cleared
                    // after the edit.
                    HDCustomFieldController.ClearCachedCustomFieldValues();
                    #endregion
                    break;

                case "testcustomfieldusage":
                    #region testcustomfieldusage
                    // Returns usage counts only; nothing is changed by this action.
                    testcustomfieldusage();
                    #endregion
                    break;

                case "savetypecustomfields":
                    // This action reaches the same handler as altertypecustomfields, but without
                    // the postback check.
                    altertypecustomfields();
                    break;
                #endregion
                #region Ticket Templates Dep.
                case "tbltemplates":
                    #region tbltemplates
                    // Inline rename of a template.
                    loadtemplates();
                    #endregion
                    break;

                case "changetemplatetext":
                    if (page.IsPostBack)
                    {
                        #region changetemplatetext
                        // Saving an edited template runs only on postback, since it carries
                        // uploaded files.
                        changetemplatetext();
                        #endregion
                    }
                    break;

                case "addtemplate":
                    if (page.IsPostBack)
                    {
                        #region addtemplate
                        // Creating a template runs only on postback, like editing one.
                        addtemplate();
                        #endregion
                    }
                    break;

                case "deltemplate":
                    #region deltemplate
                    deltemplate();
                    #endregion        
                    break;

                case "addtemplatecategory":
                    if (page.IsPostBack)
                    {
                        // Adding a category needs a postback; renaming (editcategories) and
                        // deleting (delCat) do not.
                        addtemplatecategory();
                    }
                    break;

                case "editcategories":
                    #region editcategories
                    editcategories();
                    #endregion
                    break;

                case "delCat": // Delete category
                    #region delCat
                    delCat();
                    #endregion
                    break;
                #endregion
                #region Sources Dep.

                case "addticketsource":
                    if (page.IsPostBack)
                    {
                        #region addticketsource
                        // The same icon list feeds the source icon dropdown in the returned row.
                        addticketsource(icons);
                        #endregion
                    }
                    break;

                case "delsource":
                    // Deleting a source moves its tickets to a replacement source, so it runs only
                    // on postback.
                    if (page.IsPostBack)
                    {
                        #region delsource
                        delsource();
                        #endregion
                    }
                    break;

                case "tblticketsources":
                    #region tblticketsources
                    tblticketsources();
                    #endregion
                    break;

                case "SELECTtblticketsources":
                    #region SELECTtblticketsources
                    SELECTtblticketsources();
                    #endregion
                    break;
                #endregion
                #region Set sources
                case "setdefsource":
                    #region setdefsource
                    // SetDefSource is public, so code outside this dispatcher can also call it.
                    SetDefSource();
                    #endregion
                    break;
                #endregion
                #region Setup defaults
                case "selectchange":
                    // Writes one column of the setup table, chosen by the request's type value,
                    // e.g. defaulttickettype or defaultpriority.
                    SELECTTickettypes();
                    break;
                #endregion

                default:
                    break;
            }
        }

        /// <summary>
        /// Fills the two tables the caller passed by reference: custom fields with counts and the
        /// list of field types. No response is written here.
        /// </summary>
        private static void getCustomFields(ref DataTable DsCustomFields, ref DataTable CustomFieldTypes)
        {
            DsCustomFields = HDCustomFieldController.LoadCustomfieldsCount();

            CustomFieldTypes = HDCustomFieldController.LoadCustomFieldTypes();
        }

        /// <summary>
        /// Renames a team inline. On success the new text is echoed as the only cell. On failure
        /// the original text is echoed along with the error, so the client can restore the cell.
        /// </summary>
        private static void teamUpdate()
        {
            Page page = HttpContext.Current.Handler as Page;
            HttpContext current = HttpContext.Current;

            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                #region Update team
                // Parsing happens inside the try. A missing or non-numeric teamid therefore comes
                // back as an error response rather than an unhandled exception.
                int id = int.Parse(current.Request["teamid"]);
                string value = current.Request["value"];

                const string update = "UPDATE htblteams SET teamname=@p1 WHERE teamid=@p2";
                // The new name is stored exactly as sent. Unlike addteam, this handler does not
                // refuse an empty name.
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", value),
                                         DB.NewDBParameter("@p2", id));
                // The echoed cell is the raw request text, not a value read back from the
                // database.
                returnObj.AddedRows.Add(new[] { current.Request["value"] });

                // Update cache
                CacheController.UpdateCacheItem(CacheItem.Team, id, true);
                #endregion

                // The old and new values for the log come from the request's originalvalue and
                // value, so the log shows what the client reported.
                ConfigLog.Write((int)ChangeType.updated, "Altered helpdesk team: " + current.Request["originalvalue"] + ". (Helpdesk teams)", current.Request["originalvalue"], value, User.Current());
            }
            catch (Exception ex)
            {
                // The type test is exact. A CustomException carries a message meant for the user
                // and is not logged. Every other exception, a subclass of CustomException
                // included, goes to the error log file. The handlers below repeat this pattern.
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                // With Error set the client receives Emsg as the message; the row added below
                // gives it the value to restore.
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            // Unlike the add and delete handlers, this one does not clear the response before
            // writing the JSON.
            page.Response.Write(returnObj.GetJson());

        }

        /// <summary>
        /// Changes a team's color. It reads the previous color and the team name, stores the new
        /// color, and returns the name and color as one row.
        /// </summary>
        private static void teamcolor()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();
            //get channelid       
            int id = int.Parse(current.Request["id"]);
            //get channelname
            string color = current.Request["color"];

            try
            {
                const string select = "Select color from htblteams where teamid=@p2";
                // The old color is read before the update so that the log can record the change
                // from old to new.
                string oldColor = (string)DB.ExecuteScalar(select,
                                                 DB.NewDBParameter("@p2", id));

                const string selectName = "SELECT teamname FROM htblteams WHERE teamid = @p1";
                // The team name is needed both for the returned row and for the log message.
                string teamName = DB.ExecuteScalar(selectName, DB.NewDBParameter("@p1", id)).ToString();

                const string update = "UPDATE htblteams SET color=@p1 WHERE teamid=@p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", color),
                                         DB.NewDBParameter("@p2", id));
                // The row layout is [team name, new color].
                returnObj.AddedRows.Add(new[] { teamName, color });

                // Update cache
                CacheController.UpdateCacheItem(CacheItem.Team, id, true);

                // The log records the old color read above and the new color from the request.
                ConfigLog.Write((int)ChangeType.updated, "Altered color of helpdesk team : " + teamName + ". (Helpdesk teams)", oldColor, color, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            // Clear discards any buffered output, so the response body holds only the JSON written
            // next.
            page.Response.Clear();
            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Creates a team once the checksum matches, links the ticket types chosen in the form, and
        /// returns a ready-made table row for the new team.
        /// </summary>
        private static void addteam()
        {
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            HttpContext current = HttpContext.Current;

            JsReturnObject returnObj = new JsReturnObject();

            string types = "";
            try
            {
                //info voor team
                string teamname = current.Request["teamname"];
                string color = current.Request["color"];
                #region Types selected?
                // typeids is a comma list such as "3,7". An empty value splits to [""], which the
                // check below reads as "no types". A missing key throws inside the try and comes
                // back as an error.
                string[] typeIDs = current.Request["typeids"].Split(',');
                types = "";                 
                #endregion

                // When the name is empty or the checksum does not match, nothing is inserted. The
                // reply is then JSON with no rows and no error.
                if (teamname != "" && General.ValidChecksum(current.Request["chksm"], teamname))
                {
                    const string insert = "INSERT INTO htblteams(teamname, color) VALUES(@p1,@p2)";
                    int id;
                    // The id that ExecuteInsert writes out is the key used for the type links, the
                    // cache update and the returned row.
                    DB.ExecuteInsert(insert, out id,
                                                   DB.NewDBParameter("@p1", teamname),
                                                   DB.NewDBParameter("@p2", color));

                    #region Linked ticket types
                    // [""] from an empty typeids fails this test, so no lookup or link insert is
                    // attempted.
                    if (typeIDs[0] != "")
                    {
                        foreach (string tID in typeIDs)
                        {
                            const string typeName = "SELECT typename FROM htbltickettypes WHERE tickettypeid=@p1";
                            // Each type name is looked up one at a time. If an id matches no type,
                            // there is no row and the indexing throws. The team inserted above
                            // stays, and the remaining links are not written.
                            string typeNme = DB.ExecuteDataset(typeName,
                                                                     DB.NewDBParameter("@p1", tID)).
                                Rows[0][0].ToString();
                            // Names are joined with ", ". For example, types named Hardware and
                            // Software give "Hardware, Software".
                            if (types != "")
                                types += ", ";
                            types += typeNme;
                            // One link row per posted type id, keyed by the new team id.
                            const string insert2 = "INSERT htbltickettypeteams (teamid,tickettypeid) VALUES (@p1,@p2)";
                            DB.ExecuteNonQuery(insert2,
                                                     DB.NewDBParameter("@p1", id),
                                                     DB.NewDBParameter("@p2", tID));
                        }
                    }
                    #endregion
                    // Cell order is: name, id, color picker, linked type names, translate link.
                    // The posted color is placed into the style attribute as sent.
                    string[] data =
                        new[]
                            {
                                teamname, id.ToString(),
                                "<input type=\"text\" data-type=\"teamcolor\" data-id=\"" + id +
                                "\" class=\"colorSelect stylish\" style=\"background-color: " + color + "\"/>", types,
                                "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"agentteam\" data-id=\"" + id +
                                "\"><img alt=\"lang\" src=\"" + General.PathPrefix() +
                                "images/translate.png\" /></a>"
                            };
                    // Exactly one row is added on success; a skipped insert adds none.
                    returnObj.AddedRows.Add(data);

                    // Update cache
                    CacheController.UpdateCacheItem(CacheItem.Team, id, true);

                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                // On failure the row holds only the request's originalvalue.
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            page.Response.Clear();
            page.Response.Write(returnObj.GetJson());

        }

        /// <summary>
        /// Deletes a team only when no agents, linked ticket types or tickets refer to it and it is
        /// not the last team. The first check that fails throws a CustomException, and its message
        /// is returned.
        /// </summary>
        private static void delteam()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            // teamid is parsed before the try, so a bad value is not turned into JSON.
            int type = int.Parse(current.Request["teamid"]);
            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                #region Checks
                // The checks run in this order: agents, last team, linked types, tickets. A team
                // that fails several of them reports only the first.
                const string select = "SELECT agentid FROM htblagentteam WHERE teamid=@p1";
                if (DB.ExecuteDataset(select, DB.NewDBParameter("@p1", type)).Rows.Count > 0)
                {
                    throw new CustomException("This team still has some agents.");
                }

                const string count = "SELECT teamid FROM  htblteams";
                // This counts every team. With exactly one team left the delete is refused even if
                // that team is otherwise unused; with two teams this check passes.
                if (DB.ExecuteDataset(count).Rows.Count == 1)
                {
                    throw new CustomException("Unable to delete the last agent team");
                }

                const string select3 = "SELECT tickettypeid FROM htbltickettypeteams WHERE teamid = @p1";
                if (DB.ExecuteDataset(select3, DB.NewDBParameter("@p1", type)).Rows.Count > 0)
                {
                    throw new CustomException("This team still has some linked ticket types.");
                }

                const string select2 = "SELECT ticketid FROM htblticketteam WHERE teamid = @teamid";
                if (DB.ExecuteDataset(select2, DB.NewDBParameter("@teamid", type)).Rows.Count > 0)
                {
                    throw new CustomException("This team still has some tickets.");
                }
                #endregion

                // The team row is removed first. Then the rows that refer to it by id are removed:
                // assignment exclusions with type 2 and ticket filter items with type 3.
                const string delete = "DELETE FROM htblteams WHERE teamid=@p1";
                DB.ExecuteNonQuery(delete,
                                         DB.NewDBParameter("@p1", type));

                const string delExclusion = "DELETE FROM htblassignexclusions WHERE typeid=@p1 AND type=2";
                DB.ExecuteNonQuery(delExclusion,
                                         DB.NewDBParameter("@p1", type));

                const string deleteCF = "DELETE FROM htblcustomticketfilteritems WHERE type = 3 AND itemid = @p1";
                DB.ExecuteNonQuery(deleteCF,
                                         DB.NewDBParameter("@p1", type));

                // A single "ok" cell tells the client the delete succeeded.
                returnObj.AddedRows.Add(new[] { "ok" });

                // Update cache
                CacheController.DeleteCacheItem(CacheItem.Team, type); //remove deleted object from the cache

                // The team name for the log comes from the request, since the row is already gone
                // at this point.
                ConfigLog.Write((int)ChangeType.deleted, "Deleted helpdesk team: '" + current.Request["teamname"] + "'. (Helpdesk teams)", current.Request["teamname"], User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                // On failure the originalvalue is echoed along with the error message.
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            page.Response.Clear();
            page.Response.Write(returnObj.GetJson());
        }
        /// <summary>
        /// Replaces the whole set of ticket types linked to a team with the posted list, then
        /// returns the joined names of the new set.
        /// </summary>
        private static void altertheamtypes()
        {
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            HttpContext current = HttpContext.Current;

            JsReturnObject returnObj = new JsReturnObject();

            //info voor type
            int id = int.Parse(current.Request["id"]);
            //only information that needs to be added to database is linked types:
            //sort them out here.
            List<CacheItem> clear;
            string types = "";
            try
            {
                #region Types code
                // As in addteam, an empty typeids splits to [""] and means "no types".
                string[] typeIDs = current.Request["typeids"].Split(',');
                types = "";
                #region Delete old selections code
                // All existing links of the team are deleted before the posted ones are inserted.
                // The posted list therefore replaces the old one entirely, and an empty list
                // leaves the team with no linked types.
                const string delete = "DELETE FROM htbltickettypeteams WHERE teamid=@p1";
                DB.ExecuteNonQuery(delete,
                                               DB.NewDBParameter("@p1", id));
                #endregion
                if (typeIDs[0] != "")
                {
                    foreach (string tID in typeIDs)
                    {
                        const string typeName = "SELECT typename FROM htbltickettypes WHERE tickettypeid=@p1";
                        // An id without a type row makes this indexing throw after the old links
                        // were already deleted. Only the links inserted before that point remain.
                        string typeNme = DB.ExecuteDataset(typeName,
                                                           DB.NewDBParameter("@p1", tID)).Rows[0][0].ToString();
                        if (types != "")
                            types += ", ";
                        types += typeNme;
                        const string insert = "INSERT htbltickettypeteams (teamid,tickettypeid) VALUES (@p1,@p2)";
                        DB.ExecuteNonQuery(insert,
                                                       DB.NewDBParameter("@p1", id),
                                                       DB.NewDBParameter("@p2", tID));
                    }
                }
                #endregion

                {

                    // Only the joined names are returned, e.g. "Hardware, Software", or an empty
                    // string when no types were posted.
                    returnObj.AddedRows.Add(new[] { types });

                    #region Cache
                    // Both the TicketType and Team cache entries are refilled, because the link
                    // table joins the two.
                    clear = new List<CacheItem>();
                    clear.Add(CacheItem.TicketType);
                    clear.Add(CacheItem.Team);
                    CacheController.FillCache(clear, true);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            page.Response.Clear();
            page.Response.Write(returnObj.GetJson());

        }

        #region Ticket type addons
        /// <summary>
        /// Renames a ticket type inline. The reply pattern matches teamUpdate: the new value is
        /// echoed on success, the original on failure.
        /// </summary>
        private static void loadtypes()
        {
            Page page = HttpContext.Current.Handler as Page; 
            HttpContext current = HttpContext.Current;

            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                int id = int.Parse(current.Request["tickettypeid"]);
                string value = current.Request["value"];

                // The name is stored exactly as sent; no empty or duplicate check is made.
                const string update = "UPDATE htbltickettypes SET typename=@p1 WHERE tickettypeid=@p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", value),
                                         DB.NewDBParameter("@p2", id));
                returnObj.AddedRows.Add(new[] { current.Request["value"] });

                // Update cache
                CacheController.UpdateCacheItem(CacheItem.TicketType, id, true);

                // The old and new names for the log are taken from the request.
                ConfigLog.Write((int)ChangeType.updated, "Altered ticket type name '" + current.Request["originalvalue"] + "'. (Ticket types)", current.Request["originalvalue"], current.Request["value"], User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Creates a ticket type whose id is the current maximum plus one and links it to the
        /// posted default team. It returns a full table row whose dropdowns and checkboxes are
        /// preset to the saved settings.
        /// </summary>
        private static void addtickettype(List<string> icons)
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                //info voor type
                string typename = current.Request["typename"];
                string icon = current.Request["icon"];
                // These parses are inside the try. A missing defagent, defnotetype, defteam,
                // initialdescription or extraticketoptions value ends in an error response before
                // anything is written.
                int defagent = int.Parse(current.Request["defagent"]);
                int notetype = int.Parse(current.Request["defnotetype"]);
                int defteam = int.Parse(current.Request["defteam"]);
                int typedescription = int.Parse(current.Request["initialdescription"]);
                // Checkbox fields are posted only when ticked. Presence maps to 1 and absence to
                // 0, whatever text is posted.
                int ignoredefault = current.Request["ignoredefaultstate"] == null ? 0 : 1;
                int extra = int.Parse(current.Request["extraticketoptions"]);
                int alterTimeWorked = current.Request["timeworked"] == null ? 0 : 1;
                int addUsers = current.Request["addccusers"] == null ? 0 : 1;
                int initialPriority = current.Request["initialpriority"] == null ? 0 : 1;

                // When the name is empty or the checksum fails, nothing is written and the reply
                // is JSON with no rows and no error.
                if (typename != "" && General.ValidChecksum(current.Request["chksm"], typename))
                {
                    #region maxid
                    int maxid;
                    // The id is computed here rather than generated by the database.
                    DataTable ds =
                                        DB.ExecuteDataset(
                                            "SELECT Max(tickettypeid) FROM htbltickettypes");
                    // On an empty table, Max returns NULL, ToString gives "", TryParse leaves
                    // maxid at 0, and the increment below makes the first id 1. With a current
                    // maximum of 12 the new id is 13.
                    int.TryParse(ds.Rows[0][0].ToString(), out maxid);
                    #endregion
                    maxid++;
                    const string insert = @"INSERT htbltickettypes(tickettypeid, typename, icon, agentid, notetype, initialdescription, ignoredefaultstate, extraticketoptions, timeworked,
                                        addccusers, initialpriority) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)";
                    // A default agent of 0 means "none" and is stored as NULL.
                    DB.ExecuteNonQuery(insert,
                                             DB.NewDBParameter("@p1", maxid),
                                             DB.NewDBParameter("@p2", typename),
                                             DB.NewDBParameter("@p3", icon),
                                             DB.NewDBParameter("@p4", defagent != 0 ? (object)defagent : DBNull.Value),
                                             DB.NewDBParameter("@p5", notetype),
                                             DB.NewDBParameter("@p6", typedescription),
                                             DB.NewDBParameter("@p7", ignoredefault),
                                             DB.NewDBParameter("@p8", extra),
                                             DB.NewDBParameter("@p9", alterTimeWorked),
                                             DB.NewDBParameter("@p10", addUsers),
                                             DB.NewDBParameter("@p11", initialPriority));



                    // Every new type starts linked to exactly one team, the posted default team.
                    const string insert2 = "INSERT htbltickettypeteams (teamid, tickettypeid) VALUES (@p1,@p2)";
                    DB.ExecuteNonQuery(insert2,
                                             DB.NewDBParameter("@p1", defteam),
                                             DB.NewDBParameter("@p2", maxid));

                    // Option value 0 stands for "None". Each icon option shows its image through
                    // an inline background style.
                    string icondropdown = "<select name=\"icon\" title=\"icon\" class=\"typeicon\"><option value=\"0\">None</option>";

                    foreach (string icon2 in icons)
                    {
                        // getIconName strips any path from the posted icon, so a value like
                        // "helpdesk/icons/bug.png" still selects the "bug.png" option.
                        icondropdown += "<option style=\"background: url('" + General.PathPrefix() + "helpdesk/icons/" + icon2 + "') left no-repeat; padding-left: 18px; padding-top: 1px; padding-bottom: 1px;\" value=\"" + icon2 + "\" " + (getIconName(icon) == icon2 ? "selected=\"selected\"" : "") + ">" + icon2 + "</option>";
                    }
                    icondropdown += "</select>";


                    string defagentdropdown = "";
                    #region getda agents
                    // The agents listed are those joined to a user with userid above 0 and active
                    // = 1, sorted by name.
                    DataTable ds2 =
                        DB.ExecuteDataset(
                            "SELECT htblagents.agentid, htblusers.name FROM htblagents INNER JOIN\r\n" +
                            "                                                    htblusers ON htblagents.userid = htblusers.userid WHERE htblusers.userid > 0 AND active = 1 ORDER BY name");
                    defagentdropdown = "<select name=\"defagent\" title=\"defagent\" style=\"width: auto;\"><option value=\"0\">" + Tr.Do("None selected...") + "</option>";

                    foreach (DataRow row in ds2.Rows)
                    {
                        // Ids are compared as strings, so an agent id of 7 matches a defagent of
                        // 7. A defagent of 0 selects no agent and leaves "None selected..." shown
                        // first.
                        defagentdropdown += "<option value=\"" + row["agentid"] + "\" " + (row["agentid"].ToString() == defagent.ToString() ? "selected=\"selected\"" : "") + ">" + row["name"] + "</option>";
                    }
                    defagentdropdown += "</select>";
                    #endregion
                    // Note type 1 is labeled "Public reply" and 2 "Internal note". The posted
                    // notetype preselects one of them.
                    string notetypedropdown = "<select name=\"defnotetype\" title=\"defnotetype\"><option value=\"1\" " + (notetype == 1 ? "selected=\"selected\"" : "") + ">Public reply</option><option value=\"2\" " + (notetype == 2 ? "selected=\"selected\"" : "") + ">Internal note</option></select>";

                    string showdifferent = "<select title=\"showdifferenttype\" name=\"showdifferenttype\" style='width: 170px;'><option value=\"0\">None selected...</option>";
                    #region Get other types
                    DataTable dsres =
                        DB.ExecuteDataset(
                            "SELECT * FROM htbltickettypes ORDER BY typename");

                    // The new type is left out of its own "show different type" list, so a type is
                    // never offered itself as replacement.
                    foreach (DataRow row in dsres.Rows)
                    {
                        if (row["tickettypeid"].ToString() != maxid.ToString())
                        {
                            showdifferent += "<option value=\"" + row["tickettypeid"] + "\" style=\"background: url('" + General.PathPrefix() + "helpdesk/icons/" + row["icon"] + "') left no-repeat; padding-left: 18px; padding-top: 1px; padding-bottom: 1px;\">" + row["typename"] + "</option>";
                        }
                    }
                    showdifferent += "</select>";
                    #endregion
                    string deftheam = "<select title=\"agentteam\" name=\"agentteam\" class=\"typeat\" style=\"width: auto;\">";
                    #region geda teams
                    DataTable dsres2 =
                        DB.ExecuteDataset(
                            "SELECT * FROM htblteams ORDER BY teamname ");
                    foreach (DataRow row in dsres2.Rows)
                    {
                        // teamid is parsed from each row and compared with defteam, so the posted
                        // default team is preselected.
                        deftheam += "<option value=\"" + row["teamid"] + "\" style=\"color: " + row["color"] + "\" " + (int.Parse(row["teamid"].ToString()) == defteam ? "selected=\"selected\"" : "") + ">" + row["teamname"] + "</option>";
                    }
                    deftheam += "</select>";
                    #endregion
                    // Values 1, 2 and 3 are shown as Required, Optional and Not needed. The extra
                    // options dropdown on the next line uses the same 1 to 3 scale with its own
                    // labels.
                    string descriptiondropdown = "<select title=\"initialdescription\" name=\"initialdescription\"><option value=\"1\" " + (typedescription == 1 ? "selected=\"selected\"" : "") + ">" + Tr.Do("Required") + "</option><option value=\"2\" " + (typedescription == 2 ? "selected=\"selected\"" : "") + ">" + Tr.Do("Optional") + "</option><option value=\"3\" " + (typedescription == 3 ? "selected=\"selected\"" : "") + ">" + Tr.Do("Not needed") + "</option></select>";
                    string extratickedropdown = "<select title=\"extraticketoptions\" name=\"extraticketoptions\"><option value=\"1\" " + (extra == 1 ? "selected=\"selected\"" : "") + ">" + Tr.Do("Visible") + "</option><option value=\"2\" " + (extra == 2 ? "selected=\"selected\"" : "") + ">" + Tr.Do("Only for agents") + "</option><option value=\"3\" " + (extra == 3 ? "selected=\"selected\"" : "") + ">" + Tr.Do("Not visible") + "</option></select>";



                    // Cell order is: icon, name, id, default agent, icon select, team, note type,
                    // custom fields button, description, extra options, CC users box, initial
                    // priority box, ignore default state box, time worked box, enabled box,
                    // replacement type, translate link. The Enabled box is always rendered
                    // checked.
                    string[] data =
                        new[]
                            {
                                "<img alt=\"\" src=\"../../helpdesk/icons/"+icon+"\" width=\"16\" height=\"16\"/>", typename, maxid.ToString(),
                                defagentdropdown, icondropdown, deftheam, notetypedropdown,
                                "<a title='Alter Custom Fields' href='#' class='btn typefields' style='margin: 0px 3px;  padding: 2px 8px; width: 129px'><img src='/images/customfields.png' style='margin-right: 5px;'>Alter Custom Fields</a>", descriptiondropdown, extratickedropdown, "<input type=\"checkbox\" name=\"addccusers\" title=\"addccusers\" "+ (addUsers == 1?"checked=\"checked\"":"")+"/>", "<input type=\"checkbox\" name=\"initialpriority\" title=\"initialpriority\" " + (initialPriority == 1?"checked=\"checked\"":"")+"/>", "<input type=\"checkbox\" name=\"ignoredefaultstate\" title=\"ignoredefaultstate\" "+ (ignoredefault == 1?"checked=\"checked\"":"")+"/>","<input type=\"checkbox\" name=\"timeworked\" title=\"timeworked\" "+ (alterTimeWorked == 1?"checked=\"checked\"":"")+"/>", 
                                "<input class=\"TypeEnable\" type=\"checkbox\" name=\"enabled\" title=\"enabled\" checked=\"checked\" checked=\"checked\"/>",
                                showdifferent, "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"tickettype\" data-id=\"" + maxid + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>"
                            };
                    returnObj.AddedRows.Add(data);
                    // Update cache
                    CacheController.UpdateCacheItem(CacheItem.TicketType, maxid, true);

                    // The log records only the new name, under the "added" change type.
                    ConfigLog.Write((int)ChangeType.added, "Added new ticket type: " + typename + ". (Ticket types)",  typename, User.Current());
                }


            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            page.Response.Clear();
            page.Response.Write(returnObj.GetJson());

        }

        /// <summary>
        /// Stores a new icon for a ticket type. The answer is plain text: "ok" on success or the
        /// exception message on failure, with no JSON and no error status.
        /// </summary>
        private static void updatetypeicon()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            // Both values are read before the try. A bad tickettypeid is therefore not turned into
            // a text reply.
            int id = int.Parse(current.Request["tickettypeid"]);
            string icon = current.Request["icon"];
            try
            {
                const string update = "UPDATE htbltickettypes SET icon=@p1 WHERE tickettypeid=@p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", icon),
                                         DB.NewDBParameter("@p2", id));

                // Update cache
                CacheController.UpdateCacheItem(CacheItem.TicketType, id, true);

                // "ok" is written before the log call. If logging throws, the catch appends the
                // message after "ok".
                page.Response.Write("ok");
                ConfigLog.Write((int)ChangeType.updated, "Altered 'Icon' in ticket types table. (Ticket types)", User.Current());
            }
            catch (Exception ex)
            {
                page.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Deletes a ticket type. Its tickets, type history rows and special rule actions move to
        /// the replacement type newid, and rows that depend on the deleted type are removed.
        /// </summary>
        private static void deltickettype()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();
            // Both ids are parsed before the try. newid is the type that receives this type's
            // tickets, history rows and rule actions.
            int typeID = int.Parse(current.Request["id"]);
            int newID = int.Parse(current.Request["newid"]);
            try
            {
                #region Checks
                const string select = "Select typename from htbltickettypes where tickettypeid =@tickettypeid";
                // The name is read first, because the row is deleted further down and the log
                // needs it.
                string tname = (string)DB.ExecuteScalar(select,
                                                 DB.NewDBParameter("@tickettypeid", typeID));

                // The default ticket type comes from row 0 of the cached "hdsetup" application
                // table, and the ids are compared as strings.
                if (((DataTable)current.Application["hdsetup"]).Rows[0]["defaulttickettype"].ToString() ==
                    typeID.ToString())
                {
                    throw new CustomException("Cannot delete the default ticket type.");
                }

                // A type that other types show to users in their place cannot be deleted. Their
                // replacementid would otherwise name a type that no longer exists.
                const string select2 = "SELECT tickettypeid FROM htbltickettypes WHERE replacementid =  @p1";
                if (DB.ExecuteDataset(select2, DB.NewDBParameter("@p1", typeID)).Rows.Count > 0)
                {
                    throw new CustomException("This ticket type is shown to users as a replacement for other ticket types. Change these settings first.");
                }

                // Tickets are moved before the type row is deleted, so no ticket is left with the
                // removed id.
                const string update = "UPDATE htblticket SET tickettypeid = @p1 WHERE tickettypeid = @p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", newID),
                                         DB.NewDBParameter("@p2", typeID));

                #region update history
                // Only history rows with typeid 2 are retargeted; history rows of other kinds keep
                // the old type id.
                const string update3 = "UPDATE htblhistory SET tickettypeid = @p1 WHERE tickettypeid = @p2 AND typeid = 2";
                DB.ExecuteNonQuery(update3,
                                         DB.NewDBParameter("@p1", newID),
                                         DB.NewDBParameter("@p2", typeID));
                #endregion
                #region del customfield code
                // The custom field links of this type are deleted before the type row itself.
                const string deletecf = "DELETE FROM htbltickettypecustomfield WHERE tickettypeid=@p1";
                DB.ExecuteNonQuery(deletecf,
                                         DB.NewDBParameter("@p1", typeID));
                #endregion
                const string delete = "DELETE FROM htbltickettypes WHERE tickettypeid=@p1";
                DB.ExecuteNonQuery(delete,
                                         DB.NewDBParameter("@p1", typeID));

                // Filter items with type 1 that name this type id are removed; assignment
                // exclusions with type 3 follow.
                const string deleteCF = "DELETE FROM htblcustomticketfilteritems WHERE type = 1 AND itemid = @p1";
                DB.ExecuteNonQuery(deleteCF,
                                         DB.NewDBParameter("@p1", typeID));

                const string delExclusion = "DELETE FROM htblassignexclusions WHERE typeid=@p1 AND type=3";
                DB.ExecuteNonQuery(delExclusion,
                                         DB.NewDBParameter("@p1", typeID));

                // Special rule actions with type 1 that set this type are pointed at newid instead
                // of being deleted.
                const string updateRule = "UPDATE htblspecialrulesactions SET typeid = @p1 WHERE type = 1 AND typeid = @p2";
                DB.ExecuteNonQuery(updateRule,
                                         DB.NewDBParameter("@p1", newID),
                                         DB.NewDBParameter("@p2", typeID));
                #endregion
                
                // The deleted type's cache entry is removed rather than refilled.
                CacheController.DeleteCacheItem(CacheItem.TicketType, typeID);

                ConfigLog.Write((int)ChangeType.deleted, "Deleted ticket type: " + tname + ". (Ticket types)", tname, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            // On success the JSON has no rows and no error. Unlike most delete handlers, the
            // response is not cleared first.
            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Brings the custom field links of one ticket type in line with the posted fieldsJSON.
        /// Links whose entries are gone or unselected are deleted. Selected entries without a
        /// typefieldid are inserted, and entries with one are updated, with their parent value
        /// links rebuilt.
        /// </summary>
        private static void altertypecustomfields()
        {
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            HttpContext current = HttpContext.Current;            
            try
            {
                #region fetch some information from the front
                // Parsing is inside the try, so a bad id comes back as the plain exception
                // message.
                int id = int.Parse(current.Request["id"]);
                string fieldsJSON = current.Request["fieldsJSON"];
                // fieldsJSON is an object of objects keyed by a client-chosen key. Each inner
                // object carries selected, id, order, agentsOnly, required, requiredOnClosing,
                // linked and collapsed, and may also carry typefieldid, parentvalueid and
                // parentid. A missing required key throws, and the catch writes its message.
                Dictionary<string, Dictionary<string, object>> fields = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, object>>>(fieldsJSON);
                #endregion
                
                #region fetch linked post fields
                DataTable allTicketTypeCustomFields;
                string postFieldQuery = "SELECT * FROM htbltickettypecustomfield WHERE tickettypeid = @typeid";
                allTicketTypeCustomFields = DB.ExecuteDataset(postFieldQuery, DB.NewDBParameter("@typeid", id)); // Get all custom fields linked to this ticket type.
                foreach (DataRow dataRow in allTicketTypeCustomFields.Rows) // Go over all custom fields.
                {
                    // The candidates are entries that have a typefieldid key and are selected.
                    // selected must deserialize as a JSON boolean for the cast to succeed.
                    var newData = fields.Where(x => x.Value.Keys.Contains("typefieldid") && (bool)x.Value["selected"]);
                    // For the current row, e.g. link 45, this picks the single entry whose
                    // typefieldid parses to 45; a null typefieldid never matches. SingleOrDefault
                    // throws if two entries claim the same link.
                    KeyValuePair<string, Dictionary<string, object>> value = newData.SingleOrDefault(f => f.Value["typefieldid"] == null ? false : int.Parse(f.Value["typefieldid"].ToString()) == (int)dataRow["tickettypecustomfieldid"]); // Get the corresponding value from fieldsJSON.
                    if (value.Equals(new KeyValuePair<string, Dictionary<string, object>>())) // If it doesn't exist anymore, it has been unchecked. Delete it.
                    {
                        // The delete is keyed on the link id alone, so only this type's row is
                        // affected.
                        string deletePostField = "DELETE FROM htbltickettypecustomfield WHERE tickettypecustomfieldid=@fieldid";
                        DB.ExecuteNonQuery(deletePostField, DB.NewDBParameter("@fieldid",dataRow["tickettypecustomfieldid"]));
                    }
                }
                #endregion

                #region manage selected custom fields
                // Iterating over the copied key list keeps the loop over a fixed list while
                // entries of fields are read inside it.
                var allKeys = new List<string>(fields.Keys); // Create new list (not reference) with all custom field ids.
                foreach (string fieldid in allKeys) // Go over all custom fields.
                {
                    // Unselected entries are skipped here; any link they had was deleted in the
                    // loop above.
                    if ((bool)fields[fieldid]["selected"])
                    {
                        if (!fields[fieldid].Keys.Contains("typefieldid") || fields[fieldid]["typefieldid"] == null) // If typefieldid is known it will be an update, else insert.
                        {                                                                                                                                         // Insert.
                            // The posted flags are stored as sent; only id and order are parsed as
                            // integers.
                            const string insertTicketTypeField = "INSERT INTO htbltickettypecustomfield (tickettypeid,fieldid,orderindex,agentonly,requiredoncreation,requiredonclosing,linked, collapsed) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7, @p8)";
                            int newFieldid;
                            // newFieldid receives the id of the new link. The value link below
                            // stores it in its fieldid column, so that column refers to a ticket
                            // type field link, which is also how testcustomfieldusage and
                            // delTicketTypeField join it.
                            DB.ExecuteInsert(insertTicketTypeField, out newFieldid,
                                                DB.NewDBParameter("@p1", id),
                                                DB.NewDBParameter("@p2", int.Parse(fields[fieldid]["id"].ToString()))
                                                , DB.NewDBParameter("@p3", int.Parse(fields[fieldid]["order"].ToString()))
                                                , DB.NewDBParameter("@p4", fields[fieldid]["agentsOnly"])
                                                , DB.NewDBParameter("@p5", fields[fieldid]["required"])
                                                , DB.NewDBParameter("@p6", fields[fieldid]["requiredOnClosing"])
                                                , DB.NewDBParameter("@p7", fields[fieldid]["linked"])
                                                , DB.NewDBParameter("@p8", fields[fieldid]["collapsed"])
                                                );

                            if(fields[fieldid]["parentvalueid"] != null) // this field is the child of a field with a specific value
                            {
                                const string insertCustomFieldValueLink = "INSERT INTO [htblcustomfieldvaluelinks] (fieldid, fieldvalueid, sortorder, parentfieldid) VALUES (@fieldid, @fieldvalueid, @sortorder,@parentfieldid)";
                                int linkid;
                                // parentvalueid and parentid are split on '_' and the second part
                                // is stored, e.g. "v_17" stores 17. A value without '_' throws
                                // IndexOutOfRangeException, which ends the whole save in the
                                // catch.
                                DB.ExecuteInsert(insertCustomFieldValueLink, out linkid,
                                                                           DB.NewDBParameter("@fieldid", newFieldid),
                                                                           DB.NewDBParameter("@fieldvalueid", fields[fieldid]["parentvalueid"].ToString().Split('_')[1]),
                                                                           DB.NewDBParameter("@sortorder", fields[fieldid]["order"]),
                                                                           DB.NewDBParameter("@parentfieldid", fields[fieldid]["parentid"].ToString().Split('_')[1])
                                                    );
                            }
                        }
                        else // the typecustomfield id is known -> this won't be inserted, but the row will be updated.
                        {                        
                            // Looks up the posted typefieldid among this type's links loaded above
                            // before the existing link is rewritten.
                            bool hasExistingLink = !allTicketTypeCustomFields.AsEnumerable().SingleOrDefault(f => fields[fieldid]["typefieldid"].ToString() == f["tickettypecustomfieldid"].ToString()).Equals(new KeyValuePair<string, Dictionary<string, object>>());
                            if (hasExistingLink)
                            {
                                #region delete old links
                                // All value links of this link are removed first. The insert below
                                // re-creates one only when parentvalueid is posted, so clearing
                                // parentvalueid un-nests the field.
                                const string deleteOldLink = "DELETE FROM htblcustomfieldvaluelinks WHERE fieldid = @fieldid";
                                DB.ExecuteNonQuery(deleteOldLink, DB.NewDBParameter("@fieldid", fields[fieldid]["typefieldid"]));
                                #endregion

                                // Every column is rewritten from the posted entry, tickettypeid
                                // included.
                                const string insertTicketTypeField = "UPDATE htbltickettypecustomfield SET tickettypeid = @p1,fieldid=@p2,orderindex=@p3,agentonly=@p4,requiredoncreation=@p5,requiredonclosing=@p6,linked=@p7,collapsed=@p8 WHERE tickettypecustomfieldid = @fieldid";
                                DB.ExecuteNonQuery(insertTicketTypeField,
                                                    DB.NewDBParameter("@p1", id),
                                                    DB.NewDBParameter("@p2", int.Parse(fields[fieldid]["id"].ToString()))
                                                    , DB.NewDBParameter("@p3", int.Parse(fields[fieldid]["order"].ToString()))
                                                    , DB.NewDBParameter("@p4", fields[fieldid]["agentsOnly"])
                                                    , DB.NewDBParameter("@p5", fields[fieldid]["required"])
                                                    , DB.NewDBParameter("@p6", fields[fieldid]["requiredOnClosing"])
                                                    , DB.NewDBParameter("@p7", fields[fieldid]["linked"])
                                                    , DB.NewDBParameter("@p8", fields[fieldid]["collapsed"])
                                                    , DB.NewDBParameter("@fieldid", fields[fieldid]["typefieldid"].ToString())
                                                    );

                                if (fields[fieldid]["parentvalueid"] != null)
                                {
                                    const string insertCustomFieldValueLink = "INSERT INTO [htblcustomfieldvaluelinks] (fieldid, fieldvalueid, sortorder, parentfieldid) VALUES (@fieldid, @fieldvalueid, @sortorder,@parentfieldid)";
                                    int linkid;
                                    // The re-created value link uses the existing typefieldid as
                                    // its fieldid, just as the insert path uses the new link id.
                                    DB.ExecuteInsert(insertCustomFieldValueLink, out linkid,
                                                                               DB.NewDBParameter("@fieldid", fields[fieldid]["typefieldid"]),
                                                                               DB.NewDBParameter("@fieldvalueid", fields[fieldid]["parentvalueid"].ToString().Split('_')[1]),
                                                                               DB.NewDBParameter("@sortorder", fields[fieldid]["order"]),
                                                                               DB.NewDBParameter("@parentfieldid", fields[fieldid]["parentid"].ToString().Split('_')[1])
                                                        );
                                }
                            }
                        }
                    }
                }
                #endregion
                #region logging
                const string selectName = "Select typename from htbltickettypes where tickettypeid = @tickettypeid";
                // The type name is read after all changes, only for the log message.
                string typeName = (string)DB.ExecuteScalar(selectName, DB.NewDBParameter("@tickettypeid", id));

                ConfigLog.Write((int)ChangeType.updated, "Altered custom fields of ticket type: " + typeName + ". (Ticket types)", User.Current());
                #endregion

                // The reply is the HTML of the "Alter Custom Fields" button rather than JSON. On
                // failure only the bare exception message is written, and nothing is written to
                // the error log file.
                page.Response.Write("<a title='Alter Custom Fields' href='#' class='btn typefields' style='margin: 0px 3px;  padding: 2px 8px;width: 129px'><img src='/images/customfields.png' style='margin-right: 5px;'>Alter Custom Fields</a>");
                #region CacheController
                TicketTypeController.UpdateTicketType(id); // Fill cache for faster usage in coming requests
                #endregion
            }
            catch (Exception ex)
            {
                page.Response.Write(ex.Message);
            }

        }

        /// <summary>
        /// Toggles one checkbox column of a ticket type. The first key found among
        /// ignoredefaultstate, timeworked, initialpriority and addccusers decides; with none of
        /// them, the enabled column changes.
        /// </summary>
        private static void CHKtbltickettypes()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; 

            JsReturnObject returnObj = new JsReturnObject();
            // tickettypeid is parsed before the try, so a bad value is not returned as JSON.
            int id = int.Parse(current.Request["tickettypeid"]);
            try 
            {
                #region Logging
                #region SELECT
                const string select = "Select typename from htbltickettypes where tickettypeid = @tickettypeid";
                // The type name is fetched before any update for the log line, whichever column
                // changes.
                string typeName = (string)DB.ExecuteScalar(select,
                                                 DB.NewDBParameter("@tickettypeid", id));
                #endregion
                #endregion

                #region update check
                if (current.Request["ignoredefaultstate"] != null)
                {
                    // The posted value is expected to be 0 or 1. Convert.ToBoolean maps it to
                    // false or true for the log.
                    int change = int.Parse(current.Request["ignoredefaultstate"]);

                    const string select2 = "Select ignoredefaultstate from htbltickettypes where tickettypeid = @tickettypeid";
                    // The old value is read before the update and cast straight to bool, so a NULL
                    // in the column would make the cast throw.
                    bool oldvalue = (bool)DB.ExecuteScalar(select2,
                                                     DB.NewDBParameter("@tickettypeid", id));

                    const string update = "UPDATE htbltickettypes SET ignoredefaultstate = @p1 WHERE tickettypeid = @p2";
                    DB.ExecuteNonQuery(update,
                                             DB.NewDBParameter("@p1", change),
                                             DB.NewDBParameter("@p2", id));
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Ignore default state' checkbox in ticket types table, row '" + typeName + "'.", oldvalue, Convert.ToBoolean(change), User.Current(), "checkbox");
                }
                else if (current.Request["timeworked"] != null)
                {
                    int change = int.Parse(current.Request["timeworked"]);

                    const string select2 = "Select timeworked from htbltickettypes where tickettypeid = @tickettypeid";
                    // As above, the previous flag is read first so the log can show old and new.
                    bool oldvalue = (bool)DB.ExecuteScalar(select2,
                                                     DB.NewDBParameter("@tickettypeid", id));

                    const string update = "UPDATE htbltickettypes SET timeworked = @p1 WHERE tickettypeid = @p2";
                    
                    DB.ExecuteNonQuery(update,
                                             DB.NewDBParameter("@p1", change),
                                             DB.NewDBParameter("@p2", id));
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Input worktime' checkbox in ticket types table, row '" + typeName + "'.", oldvalue, Convert.ToBoolean(change), User.Current(), "checkbox");
                }
                else if (current.Request["initialpriority"] != null)
                {
                    int change = int.Parse(current.Request["initialpriority"]);

                    const string select2 = "Select initialpriority from htbltickettypes where tickettypeid = @tickettypeid";
                    // Same pattern for the initial priority flag.
                    bool oldvalue = (bool)DB.ExecuteScalar(select2,
                                                     DB.NewDBParameter("@tickettypeid", id));

                    const string update = "UPDATE htbltickettypes SET initialpriority = @p1 WHERE tickettypeid = @p2";
                    DB.ExecuteNonQuery(update,
                                             DB.NewDBParameter("@p1", change),
                                             DB.NewDBParameter("@p2", id));
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'User sets initial priority' checkbox in ticket types table, row '" + typeName + "'.", oldvalue, Convert.ToBoolean(change), User.Current(), "checkbox");

                }
                else if (current.Request["addccusers"] != null)
                {
                    int change = int.Parse(current.Request["addccusers"]);

                    const string select2 = "Select addccusers from htbltickettypes where tickettypeid = @tickettypeid";
                    // Same pattern for the CC users flag.
                    bool oldvalue = (bool)DB.ExecuteScalar(select2,
                                                     DB.NewDBParameter("@tickettypeid", id));

                    const string update = "UPDATE htbltickettypes SET addccusers = @p1 WHERE tickettypeid = @p2";
                    DB.ExecuteNonQuery(update,
                                             DB.NewDBParameter("@p1", change),
                                             DB.NewDBParameter("@p2", id));
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'User may add CC users' checkbox in ticket types table, row '" + typeName + "'.", oldvalue, Convert.ToBoolean(change), User.Current(), "checkbox");
                }
                else
                {
                    // The fallback branch needs enabled in the request. If it is missing,
                    // int.Parse throws and the error is returned as JSON.
                    int change = int.Parse(current.Request["enabled"]);

                    const string select2 = "Select enabled from htbltickettypes where tickettypeid = @tickettypeid";
                    bool oldvalue = (bool)DB.ExecuteScalar(select2,
                                                     DB.NewDBParameter("@tickettypeid", id));

                    const string update = "UPDATE htbltickettypes SET enabled = @p1 WHERE tickettypeid = @p2";
                    DB.ExecuteNonQuery(update,
                                             DB.NewDBParameter("@p1", change),
                                             DB.NewDBParameter("@p2", id));
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Enabled' checkbox in ticket types table, row '" + typeName + "'.", oldvalue, Convert.ToBoolean(change), User.Current(), "checkbox");
                }

                // The whole TicketType cache is refilled here, rather than the single changed
                // entry.
                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.TicketType);
                CacheController.FillCache(clear, true);             
                #endregion
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Writes one numeric setting of the setup table, with the column named by the request's
        /// type. It then reloads the "hdsetup" application table so later requests read the new
        /// value.
        /// </summary>
        private static void SELECTTickettypes()
        {            
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; 

            string type = current.Request["type"];
            // val is parsed before the try, so a bad value is not turned into a JSON error.
            int change = int.Parse(current.Request["val"]);

            JsReturnObject returnObj = new JsReturnObject();
            try
            {
                #region update
                // A column name cannot be sent as a parameter, so type is limited to letters,
                // digits and underscore. "defaultpriority" passes; a value containing a space or a
                // dot is refused with "Invalid setting.".
                if (type == null || !Regex.IsMatch(type, "^[A-Za-z0-9_]+$"))
                    throw new CustomException("Invalid setting.");

                // There is no WHERE clause, so every row of htblsetup receives the value.
                string update = "UPDATE htblsetup SET " + type + "=@p1";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", change));

                // SetDefSource uses the same query. deltickettype, delpriority and delsource read
                // their defaults from this cached table.
                current.Application["hdsetup"] = DB.ExecuteDataset("SELECT htblsetup.*, htblemailsetup.allowkblinks FROM htblsetup, htblemailsetup");

                #region Logging
                // Only the default type and default priority produce a log entry; other setting
                // names are written without one.
                switch (type)
                {
                    case "defaulttickettype":
                        ConfigLog.Write((int)ChangeType.updated, "Altered 'Default ticket type'. (Ticket types)" , User.Current());
                        break;
                    case "defaultpriority":
                        ConfigLog.Write((int)ChangeType.updated, "Altered 'Default priority'. (Ticket priorities)" , User.Current());
                        break;
                }
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Nests the selected custom fields under one custom field value by adding link rows with
        /// increasing sort order. It returns one row per new link.
        /// </summary>
        private static void addfieldtovalue()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            JsReturnObject returnObj = new JsReturnObject();

            // Both inputs are read before the try; a missing selectedfields key throws here.
            string[] selectedFields = current.Request["selectedfields"].Split(',');
            int id = int.Parse(current.Request["id"]);

            try
            {
                #region Current highest sort order
                // Numbering continues after the value's highest existing sortorder. With no links,
                // MAX is NULL, TryParse leaves sort at 0, and the first link gets 1. With a
                // maximum of 4 and selectedfields "9,11", the links get 5 and 6.
                int sort = 0;
                const string select = "SELECT MAX(sortorder) FROM htblcustomfieldvaluelinks WHERE fieldvalueid = @p1";
                DataTable dt = DB.ExecuteDataset(select, DB.NewDBParameter("@p1", id));
                if (dt.Rows.Count > 0)
                    int.TryParse(dt.Rows[0][0].ToString(), out sort);
                #endregion

                foreach (string fieldid in selectedFields)
                {
                    // These link rows leave parentfieldid unset, unlike the ones written by
                    // altertypecustomfields.
                    const string insert = "INSERT htblcustomfieldvaluelinks (fieldvalueid, fieldid, sortorder) VALUES(@p1,@p2,@p3)";
                    int linkid;
                    // sort is incremented before it is used, so each link gets the next free
                    // position.
                    DB.ExecuteInsert(insert, out linkid,
                                                   DB.NewDBParameter("@p1", id),
                                                   DB.NewDBParameter("@p2", fieldid),
                                                   DB.NewDBParameter("@p3", ++sort));

                    const string selectName = "SELECT name FROM htblcustomfields WHERE fieldid = @p1";
                    // The custom field name is read once per link, for the returned row.
                    string fieldName = DB.ExecuteScalar(selectName, DB.NewDBParameter("@p1", fieldid)).ToString();

                    // The row layout is [fieldid, field name, value id, link id, sort order].
                    returnObj.AddedRows.Add(new[] { fieldid, fieldName, id.ToString(), linkid.ToString(), sort.ToString() });
                }

                // The TicketType cache is refilled once, after all links are written.
                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.TicketType);
                CacheController.FillCache(clear, true);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Adds values to a custom field, either from one comma-separated text or from numbered
        /// inputs val1..valN with colors. All checks finish before the first insert, so a duplicate
        /// anywhere means nothing is added.
        /// </summary>
        private static void addvalues()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            JsReturnObject returnObj = new JsReturnObject();

            // nroffields is the number of numbered inputs the form sent. The comma-delimited
            // branch overwrites it with its own count.
            int nrOfFields = int.Parse(current.Request["nroffields"]);
            int id = int.Parse(current.Request["id"]);
            // A ticked checkbox posts "on"; anything else means the numbered inputs are used.
            bool commadelimited = (current.Request["commadelimited"] == "on");

            // These lookups run before the try, so an exception they raise, such as for an unknown
            // field id, is not turned into an error response.
            var customFields = HDCustomFieldController.GetClonedCachedCustomFields(); // Get fresh data from DB
            // Get all custom field values already known in cache.
            var allchildvalues = customFields[id].Values;

            try
            {
                #region Delimited?
                if (commadelimited)
                {
                    #region Values check
                    // Splitting on ',' removes the commas, so "Red,,Blue" gives "Red", "" and
                    // "Blue". Empty parts are skipped, and the count is recomputed from the
                    // non-empty ones.
                    string[] fieldValues = current.Request["delimitedfieldinput"].Split(',');
                    var chkdin = new List<string>();
                    nrOfFields = 0;
                    foreach (string value in fieldValues)
                    {
                        if (value != "")
                        {
                            nrOfFields++;
                            #region Local check
                            // Duplicate checks ignore case. "Red,red" is refused, and so is "red"
                            // when the field already holds "Red".
                            foreach (string value2 in chkdin)
                                if (value2.ToLowerInvariant() == value.ToLowerInvariant())
                                    throw new CustomException("A duplicate value was filled in.");

                            chkdin.Add(value);
                            #endregion
                            #region Cache check
                            foreach (CustomFieldValue childvalue in allchildvalues.Values)
                                if (childvalue.Name.ToLowerInvariant() == value.ToLowerInvariant())
                                    throw new CustomException("A duplicate value was filled in.");
                            #endregion
                        }
                    }
                    foreach (string value in fieldValues)
                    {
                        if (value != "")
                        {
                            if (value.Contains(",")) throw new CustomException("Values cannot contain commas.");
                        }
                    }
                    #endregion
                    #region Insert commands
                    // Inserts start only after both check loops have finished, so a duplicate
                    // leaves the field unchanged.
                    foreach (string value in fieldValues)
                    {
                        if (value != "")
                        {
                            // Values from the delimited text are stored without colors.
                            const string insert = "INSERT htblcustomfieldvalues (fieldid, value) VALUES(@p1,@p2)";
                            int oid;
                            DB.ExecuteInsert(insert, out oid,
                                                           DB.NewDBParameter("@p1", id),
                                                           DB.NewDBParameter("@p2", value));

                            // Delimited values are returned as sent, without HTML encoding.
                            returnObj.AddedRows.Add(new[] { oid.ToString(), value });
                        }
                    }
                    #endregion
                    // If every part was empty, nothing was inserted, and this throws so that the
                    // reply carries an error.
                    if (nrOfFields == 0)
                    {
                        throw new CustomException("There were no values to add to the custom field");
                    }
                    
                }
                #endregion
                #region regular values
                else
                {
                    int nr = 0;
                    var chkdin = new List<string>();
                    // Inputs are numbered from 1 to nrOfFields inclusive, so nroffields 3 reads
                    // val1, val2 and val3.
                    for (int i = 1; i < nrOfFields+1; i++)
                    {
                        if (current.Request["val" + i] != "")
                        {
                            nr++;
                            #region Local check
                            // This branch compares case-sensitively, so "Red" and "red" are both
                            // accepted.
                            foreach (string value2 in chkdin)
                                if (value2 == current.Request["val" + i])
                                    throw new CustomException("A duplicate value was filled in.");
                            chkdin.Add(current.Request["val" + i]);
                            #endregion
                            #region Cache check
                            foreach (CustomFieldValue childvalue in allchildvalues.Values)
                                if (childvalue.Name == current.Request["val" + i])
                                    throw new CustomException("A duplicate value was filled in.");
                            #endregion
                        }
                    }
                    for (int i = 1; i < nrOfFields + 1; i++)
                    {
                        if (current.Request["val" + i] != "")
                        {
                            // Each value is stored with colorN and color2N exactly as posted.
                            const string insert = "INSERT htblcustomfieldvalues (fieldid, value, color,color2) VALUES(@p1,@p2,@p3,@p4)";
                            int oid;
                            DB.ExecuteInsert(insert, out oid,
                                                           DB.NewDBParameter("@p1", id),
                                                           DB.NewDBParameter("@p2", current.Request["val" + i]),
                                                           DB.NewDBParameter("@p3", current.Request["color" + i]),
                                                           DB.NewDBParameter("@p4", current.Request["color2"+i]));


                            // The returned cells are HTML-encoded, unlike in the delimited branch.
                            returnObj.AddedRows.Add(new[]
                                              {
                                                  oid.ToString(),
                                                  HttpUtility.HtmlEncode(current.Request["val" + i]),
                                                  HttpUtility.HtmlEncode(current.Request["color" + i]),
                                                  HttpUtility.HtmlEncode(current.Request["color2" + i])
                                              });
                        }
                    }
                    // Empty inputs are not counted, so a form of blank inputs ends in this error
                    // after nothing was inserted.
                    if (nr == 0)
                    {
                        throw new CustomException("There were no values to add to the customfield");
                    }
                }
                #endregion

                // This field's value cache is cleared first, then the TicketType cache is
                // refilled.
                HDCustomFieldController.ClearCachedCustomFieldValues(id);

                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.TicketType);
                CacheController.FillCache(clear, true);

                const string select = "select name from htblcustomfields where fieldid=@id";
                // The field name for the log is looked up with the raw id text from the request.
                string fieldName = (string)DB.ExecuteScalar(select,
                                                 DB.NewDBParameter("@id", current.Request["id"]));                
                ConfigLog.Write((int)ChangeType.added, "Added values for custom field: " + fieldName + ". (Ticket custom fields)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Deletes one custom field value, unless the value is used to nest fields; those links
        /// must be removed first.
        /// </summary>
        private static void removevalue()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();
            // id is parsed before the try, so a bad id is not returned as JSON.
            int id = int.Parse(current.Request["id"]);            
            try
            {
                // Any link row with this fieldvalueid blocks the delete, and its message is
                // returned to the user.
                if(0<DB.ExecuteDataset("SELECT fieldvalueid FROM htblcustomfieldvaluelinks WHERE fieldvalueid = @p1",DB.NewDBParameter("@p1",id)).Rows.Count)
                {
                    throw new CustomException("This value is being used to nest custom fields for one or more ticket types.");
                }
                const string delete = "DELETE FROM htblcustomfieldvalues WHERE fieldvalueid = @p1";
                DB.ExecuteNonQuery(delete,
                                         DB.NewDBParameter("@p1", id));

                #region Cache
                // Both the HDCustomField and TicketType cache entries are refilled after the
                // delete.
                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.HDCustomField);
                clear.Add(CacheItem.TicketType);
                CacheController.FillCache(clear, true);
                #endregion
                ConfigLog.Write((int)ChangeType.deleted, "Deleted a custom field value. (Ticket custom fields)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());

        }

        /// <summary>
        /// Removes a single nesting link by its linkid. Links nested below it are not touched, and
        /// no log entry is written.
        /// </summary>
        private static void rmfieldlink()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();
            int id = int.Parse(current.Request["id"]);
            try
            {
                const string delete = "DELETE FROM htblcustomfieldvaluelinks WHERE linkid = @p1";
                DB.ExecuteNonQuery(delete,
                                         DB.NewDBParameter("@p1", id));

                // The TicketType cache is refilled after the link is gone.
                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.TicketType);
                CacheController.FillCache(clear, true);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());

        }

        /// <summary>
        /// Writes two given sort orders to two links: link oid gets sort and link id gets sort2.
        /// With id 8, oid 9, sort 3 and sort2 4, link 9 ends at 3 and link 8 at 4.
        /// </summary>
        private static void updatefieldlink(int way)
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();
            // All four values are parsed before the try, so a missing one is not turned into JSON.
            int id = int.Parse(current.Request["id"]);
            int oid = int.Parse(current.Request["oid"]);
            int sort = int.Parse(current.Request["sort"]);
            int sort2 = int.Parse(current.Request["sort2"]);

            try
            {
                // Both branches issue the same two updates, so way 1 and way 0 give the same
                // result for the same request values.
                if (way == 1)
                {
                    const string update = "UPDATE htblcustomfieldvaluelinks SET sortorder = @p1 WHERE linkid = @p2";
                    DB.ExecuteNonQuery(update,
                                             DB.NewDBParameter("@p1", sort),
                                             DB.NewDBParameter("@p2", oid));

                    const string update2 = "UPDATE htblcustomfieldvaluelinks SET sortorder = @p1 WHERE linkid = @p2";
                    DB.ExecuteNonQuery(update2,
                                             DB.NewDBParameter("@p1", sort2),
                                             DB.NewDBParameter("@p2", id));

                }
                else
                {
                    const string update = "UPDATE htblcustomfieldvaluelinks SET sortorder = @p1 WHERE linkid = @p2";
                    DB.ExecuteNonQuery(update,
                                             DB.NewDBParameter("@p1", sort),
                                             DB.NewDBParameter("@p2", oid));

                    const string update2 = "UPDATE htblcustomfieldvaluelinks SET sortorder = @p1 WHERE linkid = @p2";
                    DB.ExecuteNonQuery(update2,
                                             DB.NewDBParameter("@p1", sort2),
                                             DB.NewDBParameter("@p2", id));
                }

                #region Cache
                // The TicketType cache is refilled once both orders are written.
                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.TicketType);
                CacheController.FillCache(clear, true);
                #endregion

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());

        }

        /// <summary>
        /// Writes a new sortorder for each link in ids, reading each order from a request key equal
        /// to the link id. For example, ids "5,9" with 5=1 and 9=2 sets link 5 to 1 and link 9 to
        /// 2.
        /// </summary>
        private static void reorderfieldlinks()
        {
            JsReturnObject returnObj = new JsReturnObject();
            #region Fetch data
            HttpContext current = HttpContext.Current;
            char[] seperator = { ',' };
            // ids is read before the try, so a missing ids key throws before any JSON is built.
            string[] ids = current.Request["ids"].Split(seperator);            
            #endregion

            #region Proceed
            try
            {
                // Links are updated one at a time. A failure partway leaves the earlier links
                // already changed.
                foreach (string id in ids)
                {
                    const string update = "UPDATE htblcustomfieldvaluelinks SET sortorder = @p1 WHERE linkid = @p2";
                    DB.ExecuteNonQuery(update,
                                             DB.NewDBParameter("@p1", current.Request[id]),
                                             DB.NewDBParameter("@p2", id));
                }

                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.TicketType);
                CacheController.FillCache(clear, true);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }
            #endregion

            // The page is looked up only here, because nothing before needs it.
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Sets both colors of one custom field value and refills the HDCustomField and TicketType
        /// caches. The reply is JSON, empty or carrying the error.
        /// </summary>
        private static void setcustomfieldcolor()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();
            try
            {
                // Parsing is inside the try, so a bad id comes back as a JSON error.
                int id = int.Parse(current.Request["id"]);
                string color = current.Request["color"];
                string color2 = current.Request["color2"];
                const string update = "UPDATE htblcustomfieldvalues SET color = @p1, color2 = @p3 WHERE fieldvalueid = @p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", color),
                                         DB.NewDBParameter("@p2", id),
                                         DB.NewDBParameter("@p3", color2));

                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.HDCustomField);
                clear.Add(CacheItem.TicketType);
                CacheController.FillCache(clear, true);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Toggles a custom field display flag. show sets showinoverview and writes a log entry;
        /// show2 sets showinsummary without one. With neither key, only the caches are refreshed.
        /// </summary>
        private static void CHKtblcustomfields()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; 

            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                
                if (current.Request["show"] != null)
                {
                    #region Logging
                    #region SELECT
                    const string select = "Select showinoverview from htblcustomfields where fieldid = @fieldid";
                    // The old value and the field name are read before the update, for the log.
                    bool oldvalue = (bool)DB.ExecuteScalar(select,
                                                     DB.NewDBParameter("@fieldid", current.Request["fieldid"]));

                    const string select2 = "Select name from htblcustomfields  where fieldid = @fieldid";
                    string fieldName = (string)DB.ExecuteScalar(select2,
                                                     DB.NewDBParameter("@fieldid", current.Request["fieldid"]));

                    #endregion
                    #endregion

                    #region update
                    const string update = "UPDATE htblcustomfields SET showinoverview = @p1 WHERE fieldid = @p2";
                    // The flag arrives as 0 or 1 and is parsed to an integer before it is stored.
                    DB.ExecuteNonQuery(update,
                                             DB.NewDBParameter("@p1", int.Parse(current.Request["show"])),
                                             DB.NewDBParameter("@p2", current.Request["fieldid"]));
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Show in overview' checkbox in Ticket custom fields table, row '" + fieldName + "'.", oldvalue, Convert.ToBoolean(int.Parse(current.Request["show"])), User.Current(), "checkbox");
                }
                else if (current.Request["show2"] != null)
                {
                    const string update = "UPDATE htblcustomfields SET showinsummary = @p1 WHERE fieldid = @p2";
                    DB.ExecuteNonQuery(update,
                                             DB.NewDBParameter("@p1", int.Parse(current.Request["show2"])),
                                             DB.NewDBParameter("@p2", current.Request["fieldid"]));
                }

                // fieldid is parsed as an integer only here. The statements above pass it as the
                // raw request text.
                HDCustomFieldController.ClearCachedCustomFieldValues(int.Parse(current.Request["fieldid"]));

                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.TicketType);
                CacheController.FillCache(clear, true);
                
                #endregion
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Sets a state flag. default, clientreplies and taskstate act as radio buttons held by at
        /// most one state, while trackaswork is an independent checkbox. The first key found among
        /// statedefault, statework and clientreplies decides; otherwise taskstate is set.
        /// </summary>
        private static void CHKtblticketstates()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page;

            // ticketstateid is parsed before the try.
            int id = int.Parse(current.Request["ticketstateid"]);
            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                #region update availability
                if (current.Request["statedefault"] != null)
                {
                    #region Logging

                    // The name of the current holder is read before clearing, for the log.
                    string oldValue = (string)DB.ExecuteScalar("Select statename from htblticketstates where [default] = 1");

                    // Clearing every row first keeps at most one default. If state 2 is the
                    // default and state 5 is chosen, all rows are set to 0, then state 5 gets the
                    // posted value.
                    DB.ExecuteNonQuery("UPDATE htblticketstates SET [default]=0");

                    const string update = "UPDATE htblticketstates SET [default]=@p1 WHERE ticketstateid=@p2";
                    // If the posted value is 0, no state remains the default after this update.
                    DB.ExecuteNonQuery(update,
                                             DB.NewDBParameter("@p1", int.Parse(current.Request["statedefault"])),
                                             DB.NewDBParameter("@p2", id));

                    // The holder's name is read again after the change, so the log shows the old
                    // and new holder.
                    string newValue = (string)DB.ExecuteScalar("Select statename from htblticketstates where [default] = 1");
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Default' radiobutton in Ticket state table.", oldValue, newValue, User.Current(), "radiobutton");
                    #endregion
                }
                else if (current.Request["statework"] != null)
                {

                    #region Logging
                    const string select = "Select trackaswork from htblticketstates where ticketstateid = @ticketstateid";
                    // trackaswork is read before the update and cast to bool for the log.
                    bool oldvalue = (bool)DB.ExecuteScalar(select,
                                                    DB.NewDBParameter("@ticketstateid", id));

                    const string select2 = "Select statename from htblticketstates  where ticketstateid = @ticketstateid";
                    string stateName = (string)DB.ExecuteScalar(select2,
                                                    DB.NewDBParameter("@ticketstateid", id));

                    const string update = "UPDATE htblticketstates SET [trackaswork]=@p1 WHERE ticketstateid=@p2";
                    DB.ExecuteNonQuery(update,
                                             DB.NewDBParameter("@p1", int.Parse(current.Request["statework"])),
                                             DB.NewDBParameter("@p2", id));
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Track as work' checkbox in Ticket state table, row '" + stateName + "'.", oldvalue, Convert.ToBoolean(int.Parse(current.Request["statework"])), User.Current(), "checkbox");
                    #endregion
                }
                else if (current.Request["clientreplies"] != null)
                {
                    #region Logging
                    // The reply state uses the same clear-then-set pattern as the default state.
                    string oldValue = (string)DB.ExecuteScalar("Select statename from htblticketstates where [clientreplies] = 1");

                    DB.ExecuteNonQuery("UPDATE htblticketstates SET [clientreplies]=0");

                    const string update = "UPDATE htblticketstates SET [clientreplies]=@p1 WHERE ticketstateid=@p2";
                    DB.ExecuteNonQuery(update,
                                             DB.NewDBParameter("@p1", int.Parse(current.Request["clientreplies"])),
                                             DB.NewDBParameter("@p2", id));

                    string newValue = (string)DB.ExecuteScalar("Select statename from htblticketstates where [clientreplies] = 1");
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Set state when user replies' radiobutton in Ticket state table.", oldValue, newValue, User.Current(), "radiobutton");
                    #endregion
                }
                else
                {
                    #region Logging
                    // Fallback branch: the request must carry taskstate, or int.Parse throws and
                    // the error is returned.
                    string oldValue = (string)DB.ExecuteScalar("Select statename from htblticketstates where [taskstate] = 1");

                    DB.ExecuteNonQuery("UPDATE htblticketstates SET [taskstate]=0");

                    const string update = "UPDATE htblticketstates SET [taskstate]=@p1 WHERE ticketstateid=@p2";
                    DB.ExecuteNonQuery(update,
                                             DB.NewDBParameter("@p1", int.Parse(current.Request["taskstate"])),
                                             DB.NewDBParameter("@p2", id));

                    string newValue = (string)DB.ExecuteScalar("Select statename from htblticketstates where [taskstate] = 1");
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Default event state' radiobutton in Ticket state table.", oldValue, newValue, User.Current(), "radiobutton");
                    #endregion
                }
                // The whole TicketState cache is refilled, whichever flag changed.
                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.TicketState);
                CacheController.FillCache(clear, true);
                #endregion
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            page.Response.Write(returnObj.GetJson());

        }

        /// <summary>
        /// Swaps the sort positions of two states: state id gets sort2 and state oid gets sort.
        /// With id 4, oid 6, sort 2 and sort2 3, state 4 ends at 3 and state 6 at 2.
        /// </summary>
        private static void statesortchange()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page;

            JsReturnObject returnObj = new JsReturnObject();

            #region getsort data and update data
            // All four values are parsed before the try.
            int id = int.Parse(current.Request["id"]);
            int oid = int.Parse(current.Request["oid"]);
            int sort = int.Parse(current.Request["sort"]);
            int sort2 = int.Parse(current.Request["sort2"]);
            try
            {
                const string update = "UPDATE htblticketstates SET sortorder = @p1 WHERE ticketstateid = @p2";
                DB.ExecuteNonQuery(update,
                                                 DB.NewDBParameter("@p1", sort2),
                                                 DB.NewDBParameter("@p2", id));

                const string update2 = "UPDATE htblticketstates SET sortorder = @p1 WHERE ticketstateid = @p2";
                DB.ExecuteNonQuery(update2,
                                                 DB.NewDBParameter("@p1", sort),
                                                 DB.NewDBParameter("@p2", oid));
                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.TicketState);
                CacheController.FillCache(clear, true);
                // One generic log line covers every reorder, without the state names.
                ConfigLog.Write((int)ChangeType.updated, "Altered positions of ticket states table elements. (Ticket states)" , User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;

            }
            #endregion
            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Sets or clears the state shown to users in place of this one. Chains are refused: the
        /// chosen state may not itself show another state, and this state may not already stand in
        /// for another.
        /// </summary>
        private static void SELECTtblticketstates()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page;
            // Both ids are parsed before the try. A differentstate of 0 means "none" and is stored
            // as NULL.
            int changeid = int.Parse(current.Request["ticketstateid"]);
            int posstateid = int.Parse(current.Request["differentstate"]);
            
            try
            {
                // Choosing the state itself skips both checks and stores its own id as the
                // replacement.
                if (changeid != posstateid)
                {
                    #region Match validations
                    if (posstateid != 0)
                    {
                        // A chosen state that shows yet another state to users would form a chain,
                        // so it is refused.
                        const string select2 = "SELECT replacementid FROM htblticketstates WHERE ticketstateid = @p1 AND replacementid IS NOT NULL AND replacementid <> 0";
                        if (DB.ExecuteDataset(select2, DB.NewDBParameter("@p1", posstateid)).Rows.Count > 0)
                        {
                            // The message embeds bold HTML tags and the state name taken from the
                            // cache.
                            throw new CustomException("<b>" + StateController.GetCachedState(posstateid).Name + "</b> shows a different state to users.");
                        }
                    }
                    if (posstateid != 0)
                    {
                        // If any other state already shows this one in its place, this state may
                        // not get a replacement of its own.
                        const string select2 = "SELECT ticketstateid FROM htblticketstates WHERE replacementid = @p1 AND ticketstateid <> @p1";
                        if (DB.ExecuteDataset(select2, DB.NewDBParameter("@p1", changeid)).Rows.Count > 0)
                        {
                            throw new CustomException("<b>" + StateController.GetCachedState(changeid).Name + "</b> is used to show to users instead of a different state.");
                        }
                    }
                    #endregion
                }
                const string update = "UPDATE htblticketstates SET replacementid=@p1 WHERE ticketstateid=@p2";
                DB.ExecuteNonQuery(update,  
                                         DB.NewDBParameter("@p1", posstateid == 0 ? DBNull.Value : (object)posstateid),
                                         DB.NewDBParameter("@p2", changeid));
                // Only this state's cache entry is updated.
                CacheController.UpdateCacheItem(CacheItem.TicketState, changeid, true);

                ConfigLog.Write((int)ChangeType.updated, "Altered 'Show different state to users' in ticket states table. (Ticket states)", User.Current());
               
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                // Errors go back as plain text with status 500, and TrySkipIisCustomErrors keeps
                // IIS from replacing the body with its own error page. Success writes nothing.
                page.Response.TrySkipIisCustomErrors = true;
                page.Response.StatusCode = 500;
                page.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Stores the default note type of a ticket type. It is reached when the SELECT ticket type
        /// action carries none of the other keys.
        /// </summary>
        private static void SELECTticketsettings()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; 

            JsReturnObject returnObj = new JsReturnObject();

            // Both values are parsed before the try.
            int id = int.Parse(current.Request["tickettypeid"]);
            int notetype = int.Parse(current.Request["defnotetype"]);

            try
            {
                const string update = "UPDATE htbltickettypes SET notetype = @p1 WHERE tickettypeid = @p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", notetype),
                                         DB.NewDBParameter("@p2", id));
                CacheController.UpdateCacheItem(CacheItem.TicketType, id, true);

                ConfigLog.Write((int)ChangeType.updated, "Altered 'Default note type' in ticket types table. (Ticket types)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Renames one value of a custom field. An empty text is refused, as is one that matches
        /// another value of the same field regardless of case.
        /// </summary>
        private static void editcustomfieldvaluetxt()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; 
            JsReturnObject returnObj = new JsReturnObject();
            try
            {
                // Check if this value is already by name in this field
                int fieldValueID = int.Parse(current.Request["fvid"]);
                // fid selects the field whose values are compared. The edited value is excluded by
                // its own id, so changing only the case of its text, e.g. "red" to "Red", is
                // allowed.
                var allFields = HDCustomFieldController.GetClonedCachedCustomFields();
                var allchildvalues = allFields[int.Parse(current.Request["fid"])].Values;
                foreach (CustomFieldValue childvalue in allchildvalues.Values)
                    if (childvalue.CustomFieldValueID != fieldValueID && childvalue.Name.ToLowerInvariant() == current.Request["text"].ToLowerInvariant())
                        throw new CustomException("A duplicate value was filled in.");

                string val = current.Request["text"];
                // Whitespace-only text is refused, but the stored text is not trimmed. The
                // duplicate check above runs first, so a missing text throws there.
                if (val.Trim() == "") throw new CustomException("There was no value filled in");
                #region update
                const string update = "UPDATE htblcustomfieldvalues SET [value] = @p1 WHERE fieldvalueid = @p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p2", fieldValueID),
                                         DB.NewDBParameter("@p1", val));
                #endregion
                // Both the HDCustomField and TicketType entries are refilled, and Load clears the
                // value cache afterwards.
                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.HDCustomField);              
                clear.Add(CacheItem.TicketType);
                CacheController.FillCache(clear, true);

                ConfigLog.Write((int)ChangeType.updated, "Altered a custom field value: " + val + ". (Ticket custom fields)", User.Current());
            }
            catch(Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }
            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Reports how many nested links hang under this field's values and how many tickets hold a
        /// value for it. The counts go into ReturnValues under relatedFieldsCount and
        /// relatedTicketCount.
        /// </summary>
        private static void testcustomfieldusage()
        {
            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                HttpContext current = HttpContext.Current;
                // Parsing is inside the try, so a bad cfid comes back as a JSON error.
                int id = int.Parse(current.Request["cfid"]);

                // The joins run from ticket type field links through value links and values to
                // this field. Each link under any of its values is counted once.
                const string select = @"SELECT htbltickettypecustomfield.tickettypecustomfieldid FROM htbltickettypecustomfield
                                    JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid
                                    JOIN htblcustomfieldvalues oN htblcustomfieldvalues.fieldvalueid = htblcustomfieldvaluelinks.fieldvalueid
                                    JOIN htblcustomfields ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid
                                    WHERE htblcustomfields.fieldid = @fieldid";
                int nObjects = DB.ExecuteDataset(select, DB.NewDBParameter("@fieldid", id)).Rows.Count;
                #region statistics
                const string select2 = "SELECT COUNT(ticketid) FROM htblticketcustomfield WHERE fieldid = @p1";
                // COUNT yields an integer scalar, which is cast directly to int.
                int nTickets = (int)DB.ExecuteScalar(select2,
                                                 DB.NewDBParameter("@p1", id));
                #endregion
                returnObj.ReturnValues.Add("relatedFieldsCount", nObjects.ToString());
                returnObj.ReturnValues.Add("relatedTicketCount", nTickets.ToString());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            // The page is fetched only to write the reply, after the counts are gathered.
            Page page = HttpContext.Current.Handler as Page; 
            page.Response.Write(returnObj.GetJson());
        }
        #endregion
        #region Type diff. addons
        /// <summary>
        /// Sets or clears the default agent of a ticket type. The answer is "ok" as plain text, or
        /// status 500 with the message. TrySkipIisCustomErrors is not set here, unlike in
        /// showdifferenttype.
        /// </summary>
        private static void defagent()
        {
            Page page = HttpContext.Current.Handler as Page;
            HttpContext current = HttpContext.Current;


            // Both values are parsed before the try.
            int id = int.Parse(current.Request["tickettypeid"]);
            int defagent = int.Parse(current.Request["defagent"]);

            try
            {
                // An agent id of 0 clears the default agent by storing NULL.
                const string update = "UPDATE htbltickettypes SET agentid = @p1 WHERE tickettypeid = @p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", defagent != 0 ? (object)defagent : DBNull.Value),
                                         DB.NewDBParameter("@p2", id));

                // "ok" is written before logging and the cache update. A failure in either appends
                // the message after "ok" and sets status 500.
                page.Response.Write("ok");
                ConfigLog.Write((int)ChangeType.updated, "Altered 'Default agent' in ticket types table. (Ticket types)", User.Current());

                // Update cache
                TicketTypeController.UpdateTicketType(id);
            }
            catch (Exception ex)
            {
                page.Response.StatusCode = 500;
                page.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Sets or clears the ticket type shown to users in place of this one, with the same chain
        /// rules as SELECTtblticketstates.
        /// </summary>
        private static void showdifferenttype()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page;
            // Both ids are parsed before the try. A showdifferenttype of 0 means "none".
            int id = int.Parse(current.Request["tickettypeid"]);
            int posid = int.Parse(current.Request["showdifferenttype"]);
            try
            {
                if (id != posid)
                {
                    #region Match validations
                    if (posid != 0)
                    {
                        // The extra replacementid <> @p1 means a type whose replacement is itself
                        // does not count as showing another type.
                        const string select2 = "SELECT replacementid FROM htbltickettypes WHERE tickettypeid = @p1 AND replacementid IS NOT NULL AND replacementid <> 0 AND replacementid <> @p1";
                        if (DB.ExecuteDataset(select2,
                                                         DB.NewDBParameter("@p1", posid)).Rows.Count > 0)
                        {
                            throw new CustomException("<b>" + TicketTypeController.GetCachedTicketType(posid).Name + "</b> shows a different type to users.");
                        }
                    }

                    if (posid != 0)
                    {
                        // If any other type already shows this one in its place, this type may not
                        // get a replacement of its own.
                        const string select2 = "SELECT tickettypeid FROM htbltickettypes WHERE replacementid = @p1 AND tickettypeid <> @p1";
                        if (DB.ExecuteDataset(select2,
                                                          DB.NewDBParameter("@p1", id)).Rows.Count > 0)
                        {
                            throw new CustomException("<b>" + TicketTypeController.GetCachedTicketType(id).Name + "</b> is used to show to users instead of a different state.");
                        }
                    }
                    #endregion
                }
                const string update = "UPDATE htbltickettypes SET replacementid=@p1 WHERE tickettypeid=@p2";

                // 0 is stored as NULL, which clears the replacement.
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", posid == 0 ? DBNull.Value : (object)posid),
                                         DB.NewDBParameter("@p2", id));
                


                CacheController.UpdateCacheItem(CacheItem.TicketType, id, true);

                ConfigLog.Write((int)ChangeType.updated, "Altered 'Show different type to users' in ticket types table. (Ticket types)", User.Current());
                
            }
            catch(Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                // Errors are returned as plain text with status 500, as in SELECTtblticketstates.
                page.Response.TrySkipIisCustomErrors = true;
                page.Response.StatusCode = 500;
                page.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Replaces all team links of a ticket type with a single link to the posted team.
        /// </summary>
        private static void agentteam()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();
            // Both ids are parsed before the try.
            int id = int.Parse(current.Request["tickettypeid"]);
            int teamid = int.Parse(current.Request["agentteam"]);

            try
            {
                #region teamid
                // Deleting first ensures the type ends with exactly one team, whatever it had
                // before.
                const string delete = "DELETE FROM htbltickettypeteams WHERE tickettypeid = @p1";
                DB.ExecuteNonQuery(delete,
                                         DB.NewDBParameter("@p1", id));

                const string insert = "INSERT htbltickettypeteams (tickettypeid, teamid) VALUES (@p1,@p2)";
                DB.ExecuteNonQuery(insert,
                                         DB.NewDBParameter("@p1", id),
                                         DB.NewDBParameter("@p2", teamid));

                // Only this type's cache entry is updated, although the team side of the link also
                // changed.
                CacheController.UpdateCacheItem(CacheItem.TicketType, id, true);

                ConfigLog.Write((int)ChangeType.updated, "Altered 'Agent team' in ticket types table. (Ticket types)", User.Current());
                #endregion
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Builds one row per team holding the comma-joined names of its ticket types, for
        /// refreshing the team table.
        /// </summary>
        private static void typeteamchange()
        {
            Page page = HttpContext.Current.Handler as Page; 

            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                #region LOAD select
                // The LEFT OUTER JOINs keep teams without types, with a NULL type name.
                DataTable ds = DB.ExecuteDataset("SELECT htblteams.teamid, htbltickettypes.typename FROM htblteams LEFT OUTER JOIN\r\n" +
                                          "                                          htbltickettypeteams ON htblteams.teamid = htbltickettypeteams.teamid LEFT OUTER JOIN\r\n" +
                                          "                                          htbltickettypes ON htbltickettypeteams.tickettypeid = htbltickettypes.tickettypeid ORDER BY htblteams.teamname, htbltickettypes.typename");



                // Rows are grouped by adjacency, which the ORDER BY on team name provides as long
                // as each team's rows come together. For example, rows (1, Hardware), (1,
                // Software), (2, NULL) yield ["1", "Hardware, Software"] and ["2", ""].
                int curid = 0;
                string oTypes = "";
                foreach (DataRow row in ds.Rows)
                {
                    // curid 0 marks the start, so the first row never flushes an empty group.
                    if (curid != 0 && curid != int.Parse(row["teamid"].ToString()))
                    {
                        returnObj.AddedRows.Add(new[] { curid.ToString(), oTypes });
                        oTypes = "";
                    }
                    curid = int.Parse(row["teamid"].ToString());
                    if (oTypes != "")
                        oTypes += ", ";
                    // A NULL type name becomes an empty string here.
                    oTypes += row["typename"].ToString();
                }
                // The last group is flushed after the loop. With no teams at all, this adds ["0",
                // ""].
                returnObj.AddedRows.Add(new[] { curid.ToString(), oTypes });
                #endregion
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }
            page.Response.Write(returnObj.GetJson());
        }
        #endregion

        #region Ticket state addons
        /// <summary>
        /// Edits the name or the description of a state inline, then echoes value on success or
        /// originalvalue on failure.
        /// </summary>
        private static void loadstates()
        {
            Page page = HttpContext.Current.Handler as Page;
            HttpContext current = HttpContext.Current;

            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                int id = int.Parse(current.Request["ticketstateid"]);
                // Whichever of description and statename is missing is taken from value. With
                // statename "Open" and value "Waiting for us", the name stays "Open" and the
                // description becomes "Waiting for us".
                string description = current.Request["description"] ?? current.Request["value"];
                string statename = current.Request["statename"] ?? current.Request["value"];

                const string update = "UPDATE htblticketstates SET statename=@p1, description=@p3 WHERE ticketstateid=@p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", statename),
                                         DB.NewDBParameter("@p2", id),
                                         DB.NewDBParameter("@p3", description));
                // The echoed cell is always value, whichever column it went into.
                returnObj.AddedRows.Add(new[] { current.Request["value"] });

                CacheController.UpdateCacheItem(CacheItem.TicketState, id, true);

                // The log label uses originalvalue when no statename was sent, and the posted
                // statename otherwise.
                if (current.Request["statename"] == null)
                    ConfigLog.Write((int)ChangeType.updated, "Altered ticket state: '" + current.Request["originalvalue"] + "'. (Ticket states)", current.Request["originalvalue"], current.Request["value"], User.Current());
                else
                    ConfigLog.Write((int)ChangeType.updated, "Altered ticket state: '" + current.Request["statename"] + "'. (Ticket states)", current.Request["originalvalue"], current.Request["value"], User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Changes a state color. The answer is plain text, "ok" or the exception message, as in
        /// prioritycolor.
        /// </summary>
        private static void statecolor()
        {
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            HttpContext current = HttpContext.Current;
            // Both values are read before the try.
            int id = int.Parse(current.Request["id"]);
            string color = current.Request["color"];
            try
            {
                #region SELECT
                const string select = "Select color from htblticketstates WHERE ticketstateid=@p2";
                // The old color is read first so the log can show the change.
                string oldColor = (string)DB.ExecuteScalar(select,
                                                 DB.NewDBParameter("@p2", id));
                #endregion
                #region update
                const string update = "UPDATE htblticketstates SET color=@p1 WHERE ticketstateid=@p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", color),
                                         DB.NewDBParameter("@p2", id));
                #endregion
                page.Response.Write("ok");

                CacheController.UpdateCacheItem(CacheItem.TicketState, id, true);

                ConfigLog.Write((int)ChangeType.updated, "Altered state color. (Ticket states)", oldColor, color, User.Current());

            }
            catch (Exception ex)
            {
                page.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Adds a state whose id and sort order are each one above the current maximum, and returns
        /// a full table row with its controls.
        /// </summary>
        private static void addticketstate()
        {
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            HttpContext current = HttpContext.Current;

            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                //info voor statusses
                string typename = current.Request["statename"];
                string color = current.Request["color"];
                string description = current.Request["description"];
                // The checkbox posts "on" when ticked; anything else stores 0.
                int trackaswork = (current.Request["trackaswork"] == "on" ? 1 : 0);

                // The checksum covers name and description joined. "Open" with "New tickets" is
                // checked against "OpenNew tickets".
                if (typename != "" && General.ValidChecksum(current.Request["chksm"], typename + description))
                {
                    #region maxid
                    // Existing states are read before the insert, so the new state's "different
                    // state" dropdown lists only the others.
                    DataTable ds2 = DB.ExecuteDataset("SELECT * FROM htblticketstates ORDER BY sortorder ASC");
                    int maxid = 0;

                    // On an empty table, MAX is NULL, TryParse leaves 0, and the new id becomes 1.
                    int.TryParse(DB.ExecuteDataset("SELECT Max(ticketstateid) FROM htblticketstates").Rows[0][0].ToString(), out maxid);                    
                    
                    #endregion
                    maxid++;

                    const string insert = "INSERT INTO htblticketstates(ticketstateid, statename, color, description, trackaswork, sortorder) VALUES(@p1,@p2,@p3,@p4,@p5,@p6)";
                    int sort = 0;
                    // Any failure reading the highest sortorder, including a NULL on an empty
                    // table, leaves sort at 0, so the new state sorts at 1.
                    try
                    {
                        sort = int.Parse(DB.ExecuteScalar("SELECT MAX(sortorder) FROM htblticketstates").ToString());
                    }
                    catch
                    {
                    }
                    sort++;

                    DB.ExecuteNonQuery(insert,
                                             DB.NewDBParameter("@p1", maxid),
                                             DB.NewDBParameter("@p2", typename),
                                             DB.NewDBParameter("@p3", color),
                                             DB.NewDBParameter("@p4", description),
                                             DB.NewDBParameter("@p5", trackaswork),
                                             DB.NewDBParameter("@p6", sort));

                    // Option value 0 stands for "none", matching what SELECTtblticketstates stores
                    // as NULL.
                    string differentdropdown = "<select autocomplete=\"off\" name=\"differentstate\" title=\"differentstate\" style=\"width: 100%;\"><option value=\"0\">None selected...</option>";

                    foreach (DataRow row in ds2.Rows)
                    {
                        differentdropdown += "<option value=\"" + row["ticketstateid"] + "\">" + row["statename"] + "</option>";
                    }
                    differentdropdown += "</select>";
                    #region addstatus
                    // Cell order is: id, icon, name, color picker, description, default radio,
                    // client reply radio, track as work box, different state select, move arrows,
                    // translate link, sort order.
                    string[] data =
                        new[]
                            {
                                maxid.ToString(),
                                "<img alt=\"\" src=\"" + General.PathPrefix() + "images/Performanceinfo.png\"/>", typename,
                                "<input type=\"text\" data-type=\"statecolor\" data-id=\"" + maxid + "\" class=\"colorSelect stylish\" style=\"background-color: " + color + "\"/>", description, "<input type=\"radio\" name=\"statedefault\" class=\"statedefault\" title=\"statedefault\"/>", "<input type=\"radio\" name=\"clientreplies\" class=\"clientreplies\" title=\"clientreplies\"/>",
                                "<input type=\"checkbox\" name=\"statework\" title=\"statework\" " + (trackaswork == 1 ? "checked=\"checked\"" : "") + "/>",differentdropdown,
                                "<a href=\"#\" class=\"down\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_down.png\" /></a><a href=\"#\" class=\"up\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_up.png\" /></a>",
                                "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"ticketstate\" data-id=\"" + maxid + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>",
                                sort.ToString()
                            };
                    returnObj.AddedRows.Add(data);
                    #endregion

                    // Only the new state's cache entry is filled.
                    CacheController.UpdateCacheItem(CacheItem.TicketState, maxid, true);
                    ConfigLog.Write((int)ChangeType.added, "Added ticket state: " + typename + ". (Ticket states)", typename, User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            page.Response.Clear();
            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Deletes a state that no ticket uses and that is neither the default state nor the state
        /// set when a user replies.
        /// </summary>
        private static void delticketstate()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            // ticketstateid is parsed before the try.
            int type = int.Parse(current.Request["ticketstateid"]);
            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                #region Validation
                // The count is read from the first cell and parsed; any ticket still in this state
                // blocks the delete.
                const string select = "SELECT count(ticketid) FROM htblticket WHERE ticketstateid=@p1";
                if (int.Parse(DB.ExecuteDataset(select,
                                                         DB.NewDBParameter("@p1", type)).Rows[0][0].ToString()) > 0)
                {
                    throw new CustomException("There are still some tickets with this state.");
                }

                const string select2 = "SELECT ticketstateid FROM htblticketstates WHERE ticketstateid = @p1 AND [default] = 1";
                if (DB.ExecuteDataset(select2,
                                                DB.NewDBParameter("@p1", type)).Rows.Count > 0)
                {
                    throw new CustomException("Cannot delete the default state.");
                }

                const string select3 = "SELECT ticketstateid FROM htblticketstates WHERE ticketstateid = @p1 AND [clientreplies] = 1";
                if (DB.ExecuteDataset(select3,
                                                DB.NewDBParameter("@p1", type)).Rows.Count > 0)
                {
                    throw new CustomException("Cannot delete the state which is set when a user replies.");
                }
                #endregion

                // After the state row, assignment exclusions with type 4 and filter items with
                // type 0 that name it are removed.
                const string delete = "DELETE FROM htblticketstates WHERE ticketstateid=@p1";
                DB.ExecuteNonQuery(delete,
                                         DB.NewDBParameter("@p1", type));

                const string delExclusion = "DELETE FROM htblassignexclusions WHERE typeid=@p1 AND type=4";
                DB.ExecuteNonQuery(delExclusion,
                                         DB.NewDBParameter("@p1", type));

                const string deleteCF = "DELETE FROM htblcustomticketfilteritems WHERE type = 0 AND itemid = @p1";
                DB.ExecuteNonQuery(deleteCF,
                                         DB.NewDBParameter("@p1", type));
                #region Write response.
                // This "ok" is discarded by the Response.Clear below, so only the JSON reaches the
                // client.
                page.Response.Write("ok");
                #endregion

                CacheController.DeleteCacheItem(CacheItem.TicketState, type); //remove deleted object from the cache

                // The state name for the log comes from the request.
                ConfigLog.Write((int)ChangeType.deleted, "Deleted ticket state: '" + current.Request["statename"] + "'. (Ticket states)", current.Request["statename"], User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Clear();
            page.Response.Write(returnObj.GetJson());
        }
        #endregion

        #region Ticket priority addons
        /// <summary>
        /// Renames a priority inline, taking the name from name when that key is sent, and from
        /// value otherwise.
        /// </summary>
        private static void loadpriorities()
        {
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            HttpContext current = HttpContext.Current;

            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                // The priority number itself is the row key.
                int id = int.Parse(current.Request["priority"]);
                string name = current.Request["name"] ?? current.Request["value"];

                const string update = "UPDATE htblpriorities SET name=@p1 WHERE priority=@p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", name),
                                         DB.NewDBParameter("@p2", id));
                // The echoed cell is value, even when name supplied the stored text.
                returnObj.AddedRows.Add(new[] { current.Request["value"] });

                CacheController.UpdateCacheItem(CacheItem.Priority, id, true);

                ConfigLog.Write((int)ChangeType.updated, "Altered ticket priority: '" + current.Request["originalvalue"] + "'. (Ticket priorities)", current.Request["originalvalue"], current.Request["value"], User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Changes a priority color, with a plain text reply as in statecolor.
        /// </summary>
        private static void prioritycolor()
        {
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            HttpContext current = HttpContext.Current;
            int id = int.Parse(current.Request["id"]);
            string color = current.Request["color"];
            try
            {
                #region SELECT
                const string select = "select color from htblpriorities where priority=@p2";
                // The old color is read before the update, for the log.
                string oldColor = (string)DB.ExecuteScalar(select,
                                                 DB.NewDBParameter("@p2", id));
                #endregion
                #region update
                const string update = "UPDATE htblpriorities SET color=@p1 WHERE priority=@p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", color),
                                         DB.NewDBParameter("@p2", id));
                #endregion
                page.Response.Write("ok");

                CacheController.UpdateCacheItem(CacheItem.Priority, id, true);
                ConfigLog.Write((int)ChangeType.updated, "Altered ticket priority color. (Ticket priorities)", oldColor, color, User.Current());
            }
            catch (Exception ex)
            {
                page.Response.Write(ex.Message);

            }
        }

        /// <summary>
        /// Adds a priority once the checksum matches, refusing a name already in use. Its priority
        /// number and sort order are each one above the current maximum.
        /// </summary>
        private static void addpriority()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                //info voor type
                string name = current.Request["priority"];
                string color = current.Request["color"];
                // The name arrives under the key "priority". An empty name or a failed checksum
                // adds nothing and returns JSON without rows.
                if (name != "" && General.ValidChecksum(current.Request["chksm"], name))
                {
                    #region maxid
                    // The priority value is the key, computed as the maximum plus one; an empty
                    // table gives 1.
                    DataTable ds3 = DB.ExecuteDataset("SELECT Max(priority) FROM htblpriorities");
                    int maxid = 0;
                    int.TryParse(ds3.Rows[0][0].ToString(), out maxid);
                    #endregion
                    maxid++;

                    const string validateName = "select name from htblpriorities where name=@name";
                    // An exact name match refuses a second priority with the same name, and the
                    // message quotes the name.
                    DataTable dtRes = DB.ExecuteDataset(validateName, DB.NewDBParameter("name", name));
                    if (dtRes.Rows.Count > 0) throw new CustomException("There is already a value with name '" + name + "'");

                    const string insert = "INSERT INTO htblpriorities(priority, name, color, sortorder) VALUES(@p1,@p2,@p3,@p4)";
                    int sort = 0;
                    // As in addticketstate, a failed read of the highest sortorder falls back to
                    // 0, so the first priority sorts at 1.
                    try
                    {
                        sort = int.Parse(DB.ExecuteScalar("SELECT MAX(sortorder) FROM htblpriorities").ToString());
                    }
                    catch
                    {
                    }
                    sort++;

                    DB.ExecuteNonQuery(insert,
                                             DB.NewDBParameter("@p1", maxid),
                                             DB.NewDBParameter("@p2", name),
                                             DB.NewDBParameter("@p3", color),
                                             DB.NewDBParameter("@p4", sort));

                    // Cell order is: id, icon, name, color picker, move arrows, translate link,
                    // sort order.
                    string[] data = new[] { maxid.ToString(), "<img alt=\"\" src=\"" + General.PathPrefix() + "images/bar.png\"/>", name, "<input type=\"text\" data-type=\"prioritycolor\" data-id=\"" + maxid + "\" class=\"colorSelect stylish\" style=\"background-color: " + color + "\"/>", "<a href=\"#\" class=\"down\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_down.png\" /></a><a href=\"#\" class=\"up\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_up.png\" /></a>", "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"priority\" data-id=\"" + maxid + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>", sort.ToString() };
                    returnObj.AddedRows.Add(data);

                    // Only the new priority's cache entry is filled.
                    CacheController.UpdateCacheItem(CacheItem.Priority, maxid, true);

                    ConfigLog.Write((int)ChangeType.added, "Added ticket priority: '" + name + "'. (Ticket priorities)", name, User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            page.Response.Clear();
            page.Response.Write(returnObj.GetJson());

        }

        /// <summary>
        /// Deletes a priority unless it is the default in "hdsetup" or tickets still use it.
        /// Afterwards, assignment exclusions with type 5 and filter items with type 2 that name it
        /// are removed.
        /// </summary>
        private static void delpriority()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            // priority is parsed before the try.
            int type = int.Parse(current.Request["priority"]);
            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                #region Validation
                // The default priority is compared as a string against row 0 of the cached setup
                // table.
                if (((DataTable)current.Application["hdsetup"]).Rows[0]["defaultpriority"].ToString() == type.ToString())
                {
                    throw new CustomException("Cannot delete the default priority.");
                }

                const string select = "SELECT count(ticketid) FROM htblticket WHERE priority=@p1";

                if (int.Parse(DB.ExecuteDataset(select,
                                                         DB.NewDBParameter("@p1", type)).Rows[0][0].ToString()) > 0)
                {
                    throw new CustomException("There are still some tickets with this priority.");
                }
                #endregion
                const string delete = "DELETE FROM htblpriorities WHERE priority=@p1";
                DB.ExecuteNonQuery(delete,
                                         DB.NewDBParameter("@p1", type));

                const string delExclusion = "DELETE FROM htblassignexclusions WHERE typeid=@p1 AND type=5";
                DB.ExecuteNonQuery(delExclusion,
                                         DB.NewDBParameter("@p1", type));

                const string deleteCF = "DELETE FROM htblcustomticketfilteritems WHERE type = 2 AND itemid = @p1";
                DB.ExecuteNonQuery(deleteCF,
                                         DB.NewDBParameter("@p1", type));

                #region Write response.
                // This "ok" is discarded by the Clear below, as in delticketstate.
                page.Response.Write("ok");
                #endregion

                CacheController.DeleteCacheItem(CacheItem.Priority, type); //remove deleted object from the cache

                // The priority name for the log comes from the request.
                ConfigLog.Write((int)ChangeType.deleted, "Deleted ticket priority: '" + current.Request["name"] + "'. (Ticket priorities)", current.Request["name"], User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Clear();
            page.Response.Write(returnObj.GetJson());

        }

        /// <summary>
        /// Performs the same swap as statesortchange, for priorities: priority id gets sort2 and
        /// oid gets sort.
        /// </summary>
        private static void prioritysortchange()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page;

            JsReturnObject returnObj = new JsReturnObject();

            #region getsort data and update data
            // All four values are parsed before the try.
            int id = int.Parse(current.Request["id"]);
            int oid = int.Parse(current.Request["oid"]);
            int sort = int.Parse(current.Request["sort"]);
            int sort2 = int.Parse(current.Request["sort2"]);
            try
            {
                const string update = "UPDATE htblpriorities SET sortorder = @p1 WHERE priority = @p2";
                DB.ExecuteNonQuery(update,
                                                 DB.NewDBParameter("@p1", sort2),
                                                 DB.NewDBParameter("@p2", id));

                const string update2 = "UPDATE htblpriorities SET sortorder = @p1 WHERE priority = @p2";
                DB.ExecuteNonQuery(update2,
                                                 DB.NewDBParameter("@p1", sort),
                                                 DB.NewDBParameter("@p2", oid));
                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.Priority);
                CacheController.FillCache(clear, true);
                ConfigLog.Write((int)ChangeType.updated, "Altered position of Ticket priorities table elements. (Ticket priorities)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }
            #endregion
            page.Response.Write(returnObj.GetJson());
        }
        #endregion

        #region Ticket Custom Field Addons
        /// <summary>
        /// Edits the name or the label text of a custom field inline; the new text arrives as
        /// value.
        /// </summary>
        private static void tblcustomfields()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; 
            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                int id = int.Parse(current.Request["fieldid"]);
                string column = "";

                // The edited column is the one whose key is missing from the request: without name
                // the name column changes, otherwise, without labeltext, the label text. Only
                // these two column names can enter the statement.
                if (current.Request["name"] == null) column = "name";
                else if (current.Request["labeltext"] == null) column = "labeltext";

                string update = "UPDATE htblcustomfields SET " + column + "=@p1 WHERE fieldid=@p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", current.Request["value"]),
                                         DB.NewDBParameter("@p2", id));

                // This field's value cache is cleared and the TicketType cache refilled before the
                // reply row is added.
                HDCustomFieldController.ClearCachedCustomFieldValues(id);

                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.TicketType);
                CacheController.FillCache(clear, true);
                returnObj.AddedRows.Add(new[] { current.Request["value"] });

                // The log label uses originalvalue when the name was edited, and the posted name
                // otherwise.
                if (current.Request["name"] == null)
                    ConfigLog.Write((int)ChangeType.updated, "Altered custom field: '" + current.Request["originalvalue"] + "'. (Ticket custom fields)", User.Current());
                else
                    ConfigLog.Write((int)ChangeType.updated, "Altered custom field: '" + current.Request["name"] + "'. (Ticket custom fields)", User.Current());

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            page.Response.Write(returnObj.GetJson());

        }

        /// <summary>
        /// Changes a custom field's type and answers "ok" or the exception message as plain text.
        /// </summary>
        private static void SELECTCUSTOMFIELD()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            // Both values are read before the try.
            int id = int.Parse(current.Request["fieldid"]);
            string Ordering = current.Request["type"];
            try
            {
                const string update = "UPDATE htblcustomfields SET type=@p1 WHERE fieldid=@p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", Ordering),
                                         DB.NewDBParameter("@p2", id));
                // This field's value cache is cleared, then the TicketType cache is refilled. Load
                // clears the whole value cache again afterwards.
                HDCustomFieldController.ClearCachedCustomFieldValues(id);

                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.TicketType);
                CacheController.FillCache(clear, true);
                page.Response.Write("ok");

                ConfigLog.Write((int)ChangeType.updated, "Altered 'Type' in ticket custom fields table. (Ticket custom fields)", User.Current());
            }
            catch (Exception ex)
            {
                page.Response.Write(ex.Message);

            }
        }

        /// <summary>
        /// Adds a custom field with its initial values and returns its table row. All input checks
        /// run before anything is inserted.
        /// </summary>
        private static void addcustomfield()
        {
            //info voor type
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();
           
            try
            {
                string name = current.Request["name"];
                int type = int.Parse(current.Request["type"]);
                string labeltext = current.Request["labeltext"];
                
                // nroffields is how many numbered val inputs the form sent.
                int count = int.Parse(current.Request["nroffields"]);                
                // A posted show key means "show in overview"; its text is not read.
                int overview = current.Request["show"] == null ? 0 : 1;

                #region Values check
                var chkdin = new List<string>();
                int added = 0;
                string checksum = "";
                // Non-empty values are checked for case-insensitive duplicates and appended to the
                // checksum input in order. With name "Color" and values "Red", "", "Blue", the
                // checksum is checked against "ColorRedBlue".
                for (int i = 1; i < count + 1; i++)
                {
                    if (current.Request["val" + i] != "")
                    {
                        added++;
                        foreach (string value2 in chkdin)
                            if (value2.ToLowerInvariant() == current.Request["val" + i].ToLowerInvariant())
                                throw new CustomException("A duplicate value was filled in.");

                        chkdin.Add(current.Request["val" + i]);
                        checksum += current.Request["val" + i];
                    }
                }
                if ((type == 4 || type == 5 || type == 10 || type == 12))// A choice must be available for this type of field.
                {
                    // Types outside that set may be created with no values at all.
                    if (added == 0) throw new CustomException("There were no values to add to the custom field");
                }
                // Commas are refused in values. This check runs after the duplicate check, so a
                // duplicate is reported first.
                for (int i = 1; i < count + 1; i++)
                {
                    if (current.Request["val" + i] != "" && current.Request["val" + i].Contains(","))
                        throw new CustomException("Values cannot contain commas.");
                }
                #endregion
                #region Add values
                // When the name is empty or the checksum fails, no field is inserted and no row is
                // returned.
                if (name != "" && General.ValidChecksum(current.Request["chksm"], name + checksum))
                {
                    #region addrows
                    // editable and showinsummary are always 1 for a new field; only showinoverview
                    // comes from the form.
                    const string insert = "INSERT INTO htblcustomfields(name, type, labeltext, editable, showinoverview, showinsummary) VALUES(@p2,@p3,@p4,1,@p5,@p6)";
                    int id;
                    // id receives the new field's id, which is used for its values, the cache
                    // clear and the returned row.
                    DB.ExecuteInsert(insert, out id,
                                                   DB.NewDBParameter("@p2", name),
                                                   DB.NewDBParameter("@p3", type),
                                                   DB.NewDBParameter("@p4", labeltext),
                                                   DB.NewDBParameter("@p5", overview),
                                                   DB.NewDBParameter("@p6", 1));

                    #endregion
                    #region Options button
                    // For any type other than 4, 5, 10 and 12, the "Show values" link is hidden
                    // and "No values needed." is shown. This is the same set of types that must
                    // have values.
                    string valuesbutton = "<a href=\"#\" class=\"showdetails\" " + (type != 4 && type != 5 && type != 10 && type != 12 ? "style=\"display: none;\"" : "") + "><img src=\"" + General.PathPrefix() + "images/expand.gif\" width=\"9\" height=\"9\" style=\"padding-top:1px\"/>&nbsp;Show values</a>";                               
                    valuesbutton += "<span class=\"shownovalues\" style=\"color: lightgrey; "+(type == 4 || type == 5 || type == 10 || type == 12?"display: none;":"")+"\">No values needed.</span>";
                    #endregion
                    #region Plus button
                    valuesbutton += "<div style=\"display: none;\"><a href=\"#\" class=\"btn addvalues\" data-fid=\"" + id + "\" style=\"margin-left: 5px; margin-top: 10px; margin-bottom: 5px;\"><img src=\"" + General.PathPrefix() + "images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px;\"/>&nbsp;Values</a>";                    
                    #endregion
                    #region Checkboxes - radios - rating
                    // Every new field first gets a value "Filled In" with white colors, whatever
                    // its type.
                    const string insertChkValue = "INSERT htblcustomfieldvalues (fieldid, value, color,color2) VALUES(@p1,@p2,@p3,@p4)";
                    int oid;
                    DB.ExecuteInsert(insertChkValue, out oid,
                                                       DB.NewDBParameter("@p1", id),
                                                       DB.NewDBParameter("@p2", "Filled In"),
                                                       DB.NewDBParameter("@p3", "#ffffff"),
                                                       DB.NewDBParameter("@p4", "#ffffff"));
                    if (type == 3) // yesno
                    {                        
                        // These two extra values are stored after "Filled In", so a yes/no field
                        // starts with three values.
                        DB.ExecuteInsert(insertChkValue, out oid,
                                                           DB.NewDBParameter("@p1", id),
                                                           DB.NewDBParameter("@p2", "1"),
                                                           DB.NewDBParameter("@p3", "#ffffff"),
                                                           DB.NewDBParameter("@p4", "#ffffff"));

                        DB.ExecuteInsert(insertChkValue, out oid,
                                                           DB.NewDBParameter("@p1", id),
                                                           DB.NewDBParameter("@p2", "0"),
                                                           DB.NewDBParameter("@p3", "#ffffff"),
                                                           DB.NewDBParameter("@p4", "#ffffff"));
                    }
                    #endregion
                    #region Values to rows adding.
                    for (int i = 1; i < count + 1; i++)
                    {
                        if (current.Request["val" + i] != "")
                        {
                            // Both colors fall back to white only when colorN is blank. When
                            // colorN is set, color2N is stored as posted, even if blank.
                            string color = !string.IsNullOrWhiteSpace(current.Request["color" + i]) ? current.Request["color" + i] : "#ffffff";
                            string color2 = !string.IsNullOrWhiteSpace(current.Request["color" + i]) ? current.Request["color2" + i] : "#ffffff";

                            const string insert2 = "INSERT htblcustomfieldvalues (fieldid, value, color,color2) VALUES(@p1,@p2,@p3,@p4)";
                            DB.ExecuteInsert(insert2, out oid,
                                                           DB.NewDBParameter("@p1", id),
                                                           DB.NewDBParameter("@p2", current.Request["val" + i]),
                                                           DB.NewDBParameter("@p3", color),
                                                           DB.NewDBParameter("@p4", color2));
                            // Each value gets a block holding its color swatch, its text and an
                            // empty links table. The swatch is visible only for type 10.
                            valuesbutton += "<div style=\"width: 100%;\" data-fvid=\"" + oid + "\"><div class=\"lijntje\">";
                            // The HTML shows the raw posted colors, while the stored colors may be
                            // the white fallbacks.
                            valuesbutton += "<div class=\"customfieldcolorselect\" style=\"background-color:" + HttpUtility.HtmlEncode(current.Request["color" + i]) + "; " + (type != 10 ? "display: none;" : "") + "\"><div style=\"background-color: " + HttpUtility.HtmlEncode(current.Request["color2" + i]) + ";\"></div></div>";
                            valuesbutton += "<span class=\"grr editcustomvalue\" style=\"float: left;\">" + HttpUtility.HtmlEncode(current.Request["val" + i]) + "</span><a href=\"#\" style=\"float: right; margin-right: 10px; margin-top: 5px;\" class=\"removevalue\"><img src=\"" + General.PathPrefix() + "images/delete16.png\" /></a>";
                            valuesbutton += "<table style=\"float: left; margin: 0px 0px 0px 25px; padding: 0px;\" class=\"fieldvaluelinks\"><tbody></tbody></table></div></div>";
                        }
                    }
                    valuesbutton += "</div>";
                    #endregion
                    #region SELECT Systemdisplaytypes
                    // The type options come from tsysCustomFieldTypes, and the (int) cast needs
                    // typeid to be read as an int.
                    DataTable ds = DB.ExecuteDataset("SELECT * FROM tsysCustomFieldTypes ORDER BY typename ASC");

                    string selectdropdown = "<select class=\"customtypeselect\" title=\"type\" name=\"type\" style=\"font-size:11px;\"><optgroup>";
                    foreach (DataRow row in ds.Rows)
                    {
                        selectdropdown += "<option value=\"" + row["typeid"] + "\"" + (type == (int)row["typeid"] ? "selected=\"selected\"" : "") + ">" + row["typename"] + "</option>";
                    }
                    selectdropdown += "</select>";
                    #endregion

                    HDCustomFieldController.ClearCachedCustomFieldValues(id);

                    List<CacheItem> clear = new List<CacheItem>();
                    clear.Add(CacheItem.TicketType);
                    CacheController.FillCache(clear, true);

                    // Eight cells: id, name, label text, type select, "No", values block,
                    // translate link, delete link.
                    string[] newrow = new string[8];
            
                    newrow[0] = id.ToString();
                    newrow[1] = name;              
                    newrow[2] = labeltext;
                    newrow[3] = selectdropdown;
                    newrow[4] = "No";
                    newrow[5] = valuesbutton;
                    newrow[6] = "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"customfield\" data-id=\"" + id + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>";
                    newrow[7] = "<a href=\"#\" class=\"delcustomfield\"><img src=\"../../images/delete16.png\" /></a>";
                    returnObj.AddedRows.Add(newrow);
                }

                // This line is outside the if, so it runs even when the name was empty or the
                // checksum failed and nothing was added.
                ConfigLog.Write((int)ChangeType.added, "Added custom field: '" + name + "'. (Ticket custom fields)", name, User.Current());

                #endregion
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            page.Response.Clear();
            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Deletes a custom field. First, depth first, every ticket type link nested under its
        /// values is removed; then the field row and the filter items of type 7 or 8 that name it.
        /// </summary>
        private static void delCustomField()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            // fieldid is parsed before the try.
            int type = int.Parse(current.Request["fieldid"]);
            JsReturnObject returnObj = new JsReturnObject();
            try
            {
                // Get name for log
                const string updateTC = "select name from htblcustomfields where fieldid = @fieldid";
                // The name is read first, since the row is deleted below.
                string cfName = (string)DB.ExecuteScalar(updateTC,
                                                 DB.NewDBParameter("@fieldid", type));

                // Get all ticket type field ids of tickets where this value might be in.
                const string select = @"SELECT htbltickettypecustomfield.tickettypecustomfieldid FROM htbltickettypecustomfield
                                    JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid
                                    JOIN htblcustomfieldvalues oN htblcustomfieldvalues.fieldvalueid = htblcustomfieldvaluelinks.fieldvalueid
                                    JOIN htblcustomfields ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid
                                    WHERE htblcustomfields.fieldid = @fieldid";
                // The query returns one row per ticket type link nested under any value of this
                // field.
                DataTable dt = DB.ExecuteDataset(select, DB.NewDBParameter("@fieldid", type));
                foreach (DataRow row in dt.Rows)
                {
                    // Yes we will actually recursively delete all value links for all this custom fields nested fields.
                    delTicketTypeField((int)row["tickettypecustomfieldid"]);
                }

                // The field row is deleted only after its nested links are gone.
                const string delete = "DELETE FROM htblcustomfields WHERE fieldid=@p1";
                DB.ExecuteNonQuery(delete,
                                         DB.NewDBParameter("@p1", type));

                
                const string deleteCF = "DELETE FROM htblcustomticketfilteritems WHERE (type = 7 OR type = 8) AND itemid = @p1";
                DB.ExecuteNonQuery(deleteCF,
                                         DB.NewDBParameter("@p1", type));

                // The field's own cache entry is deleted and the TicketType cache is refilled.
                CacheController.DeleteCacheItem(CacheItem.HDCustomField, type); //remove deleted object from the cache
                List<CacheItem> items = new List<CacheItem>();
                items.Add(CacheItem.TicketType);
                CacheController.FillCache(items, true);

                ConfigLog.Write((int)ChangeType.deleted, "Deleted custom field: " + cfName+ ". (Ticket custom fields)", cfName, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Clear();
            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Deletes one ticket type field link. It first recurses into every link nested under the
        /// values of the custom field behind it, so the deepest links are deleted first.
        /// </summary>
        private static void delTicketTypeField(int typeFieldid)
        {
            // The chain runs from the link to its custom field, then to that field's values, their
            // value links, and the child links. Because values belong to the field, children are
            // found under any ticket type's link to that field.
            const string select = @"SELECT childfield.tickettypecustomfieldid FROM htbltickettypecustomfield
                            JOIN htblcustomfields ON htblcustomfields.fieldid = htbltickettypecustomfield.fieldid
                            JOIN htblcustomfieldvalues oN htblcustomfieldvalues.fieldid = htblcustomfields.fieldid
                            JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldvalueid = htblcustomfieldvalues.fieldvalueid
                            JOIN htbltickettypecustomfield childfield ON childfield.tickettypecustomfieldid = htblcustomfieldvaluelinks.fieldid
                            WHERE htbltickettypecustomfield.tickettypecustomfieldid = @typeFieldid";

            DataTable dt = DB.ExecuteDataset(select,DB.NewDBParameter("@typeFieldid",typeFieldid));
            // The recursion ends at links that have no nested children.
            foreach (DataRow row in dt.Rows)
            {
                // Go depper..
                delTicketTypeField((int)row["tickettypecustomfieldid"]);
            }

            // The link itself is removed only after all of its children.
            const string deletettcf = "DELETE FROM htbltickettypecustomfield WHERE tickettypecustomfieldid=@typeFieldid";
            DB.ExecuteNonQuery(deletettcf, DB.NewDBParameter("@typeFieldid", typeFieldid));
        }

        /// <summary>
        /// Returns the part after the last '/', so "helpdesk/icons/bug.png" gives "bug.png". A name
        /// without '/' comes back unchanged, and null throws.
        /// </summary>
        internal static string getIconName(string icon)
        {
            return icon.Split('/').Last();
        }
        #endregion

        #region Template addons
        /// <summary>
        /// Tests whether a path lies inside the helpdesk/templatefiles folder once both are made
        /// absolute, so ".." segments are resolved before the comparison.
        /// </summary>
        private static bool IsInTemplateFolder(string file)
        {
            // Ending the folder with a separator stops a sibling such as "templatefiles2" from
            // passing the prefix test.
            string folder = Path.GetFullPath(Path.Combine(HttpContext.Current.Server.MapPath("~"), "helpdesk", "templatefiles"))
                                .TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The match ignores case. A path like "...\templatefiles\..\x.txt" resolves outside
            // the folder and returns false.
            return Path.GetFullPath(file).StartsWith(folder, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Renames a template inline and updates its cache entry, with the reply pattern of
        /// teamUpdate.
        /// </summary>
        private static void loadtemplates()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();

            // Both values are read before the try.
            int templateid = int.Parse(current.Request["templateid"]);
            string text = current.Request["value"];

            try
            {
                #region update
                const string update = "UPDATE htbltemplates SET name=@p1 WHERE templateid=@p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", text),
                                         DB.NewDBParameter("@p2", templateid));

                returnObj.AddedRows.Add(new[] { current.Request["value"] });
                ConfigLog.Write((int)ChangeType.updated, "Altered ticket template: " + current.Request["originalvalue"] + ". (Ticket templates)", current.Request["originalvalue"], text, User.Current());
                // The template cache entry is updated after the log is written.
                TemplateController.UpdateTemplate(templateid);
                #endregion
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Saves an edited template. It checks attachment extensions; stores text, name and
        /// category; deletes listed files; and saves new uploads and inline attachments. Last, it
        /// rewrites embedded and previously saved images in the body as cid references and stores
        /// that body.
        /// </summary>
        private static void changetemplatetext()
        {
            int id, categoryid;
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            string body, name;
            HttpFileCollection uploads;
            int i; int c; int n;
            string[] filestodelete;
            int s;
            string path;

            JsReturnObject returnObj = new JsReturnObject();

            // These four values are parsed or read before the try.
            id = int.Parse(current.Request["id"]);
            body = current.Request["templatetext"];
            name = current.Request["name"];
            categoryid = int.Parse(current.Request["templatecategory"]);

            bool filesadded = false;

            uploads = current.Request.Files;

            try
            {
                #region Upload file extension check
                // Uploaded file extensions are lower-cased before the AllowedExtensions test, so
                // ".PDF" is tested as ".pdf".
                for (s = 0; s < uploads.Count; s++)
                {
                    if (uploads[s].FileName != "")
                    {
                        string ext = Path.GetExtension(uploads[s].FileName).ToLower();
                        if (!General.AllowedExtensions.Contains(ext)) throw new CustomException("Extension '" + ext + "' is not allowed as attachment.");
                    }
                }
                // Inline attachment names are tested with their extension as written, and a name
                // without an extension passes. The count is parsed again on each loop pass.
                for (c = 1; c <= int.Parse(current.Request["inlineattachments"]); c++)
                {
                    string ext = Path.GetExtension(current.Request["inlineattachmentname" + c]);
                    if (!string.IsNullOrWhiteSpace(ext) && !General.AllowedExtensions.Contains(ext)) throw new CustomException("Extension '" + ext + "' is not allowed as attachment.");
                }             
                #endregion

                // An empty name skips the whole save and returns JSON with no rows.
                if (name != "")
                {
                    // The raw body is stored now and replaced by the cleaned body near the end.
                    const string update = "UPDATE htbltemplates SET text=@p1, name=@p2, categoryid=@p4 WHERE templateid=@p3";
                    DB.ExecuteNonQuery(update,
                                             DB.NewDBParameter("@p1", body),
                                             DB.NewDBParameter("@p2", name),
                                             DB.NewDBParameter("@p3", id),
                                             DB.NewDBParameter("@p4", categoryid));
                  
                    #region per file delete (using ajax)

                    // Names are separated by "|||", e.g. "12_a.pdf|||12_b.png"; empty parts are
                    // skipped. A missing filestodelete key throws here.
                    filestodelete = current.Request["filestodelete"].Split(new[] { "|||" }, StringSplitOptions.None);

                    foreach (string file in filestodelete)
                    {
                        if (file != "")
                        {
                            // Each file is deleted only if it resolves inside the template folder.
                            // Any error is swallowed, so one failed delete does not stop the save.
                            try
                            {
                                string target = current.Server.MapPath("~/") + General.CombinePath("helpdesk", "templatefiles", file);
                                if (IsInTemplateFolder(target))
                                    File.Delete(target);
                            }
                            catch
                            {
                            }
                        }

                    }
                    #endregion

                    #region upload files
                    // The folder is created on first use.
                    path = current.Server.MapPath("~") + "\\helpdesk\\templatefiles\\";
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }


                    for (i = 0; i < uploads.Count; i++)
                    {
                        if (uploads[i].FileName != "")
                        {
                            // Some clients send a full path, so only the text after the last
                            // backslash is kept: a client path ending in a backslash and "a.pdf"
                            // becomes "a.pdf".
                            string filename = (uploads[i].FileName.IndexOf('\\') > -1 ? uploads[i].FileName.Substring(uploads[i].FileName.LastIndexOf('\\') + 1) : uploads[i].FileName);
                            // Attachments are named "<id>_<name>", the pattern deltemplate uses to
                            // find them.
                            string newFileName = id + "_" + filename;
                            string target = current.Server.MapPath("~/helpdesk/") + General.CombinePath("templatefiles", newFileName);
                            // A target outside the folder is skipped without an error.
                            if (IsInTemplateFolder(target))
                            {
                                uploads[i].SaveAs(target);
                                filesadded = true;
                            }
                        }
                    }
                    #endregion

                    #region upload inline images (using dragdrop)
                    for (n = 1; n <= int.Parse(current.Request["inlineattachments"]); n++)
                    {
                        // The inline attachment is a data URL. The base64 text starts 7 characters
                        // after "base64", past "base64,". headerloc must be above 0, so text that
                        // starts with "base64" is skipped.
                        int headerloc = (current.Request["inlineattachment" + n] ?? "").IndexOf("base64");
                        if (current.Request["inlineattachment" + n] != null && headerloc > 0)
                        {
                            byte[] buffer = Convert.FromBase64String(current.Request["inlineattachment" + n].Substring(headerloc + 7));
                            // The inline name gets the same "<id>_" prefix as uploaded files.
                            string newFileName = id + "_" + current.Request["inlineattachmentname" + n];

                            try
                            {
                                if (!IsInTemplateFolder(path + newFileName)) throw new CustomException("Invalid file name.");
                                // CreateNew fails when the file already exists. The catch ignores
                                // that, so the existing file is kept.
                                using (var sourceStream = new FileStream(path + newFileName, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                                {
                                    sourceStream.Write(buffer, 0, buffer.Length);
                                    filesadded = true;
                                }
                            }
                            catch
                            {
                                // Ignore file upload problems                                                                
                            }
                        }
                    }
                    #endregion

                    #region dragdropimages to save
                    // Scans the body for each src="data:image/...". Each image is decoded and
                    // saved as "_<id>_<name>", and its src is replaced with
                    // cid:[draggedimg]@<name>.
                    string newbody = "";
                    int start = 0;
                    int s2;

                    // Offsets below count from s2, the start of src=: 5 is just after the opening
                    // quote, 15 is the '/' after "image", and 16 is the start of the subtype.
                    while ((s2 = body.Substring(start, body.Length - start).IndexOf("src=\"data:image/")) > -1)
                    {
                        s2 = s2 + start;
                        try
                        {
                            // The subtype runs up to the next ';', e.g. "png" in
                            // src="data:image/png;base64,...".
                            string extension = body.Substring(s2 + 16, body.Substring(s2 + 16).IndexOf(';'));
                            // If the next ';' lies beyond another src=", the match is not a
                            // complete data URL, and it is skipped through the catch.
                            if (extension.Contains("src=\""))
                            {
                                throw new Exception("Possible other image tag");
                            }

                            // endlocbase is the quote that closes the attribute; s3 is the end of
                            // the tag.
                            int endlocbase = body.Substring(s2 + 15).IndexOf('"') + s2 + 15;
                            int s3 = body.Substring(s2 + 15).IndexOf(">") + s2 + 15;
                            // The alt text, if one is found before the tag end, becomes the file
                            // name.
                            int altstart = body.Substring(0, s3).LastIndexOf("alt=\"");
                            string attachmentname = (altstart == -1 ? "" : body.Substring(altstart + 5, body.Substring(altstart + 5).IndexOf('"')));

                            // Without alt text, a GUID name is used, with "jpeg" shortened to
                            // "jpg".
                            if (attachmentname == "") attachmentname = Guid.NewGuid() + "." + (extension == "jpeg" ? "jpg" : extension);

                            // The base64 data starts 8 characters after the ';', past ";base64,",
                            // and runs up to the closing quote.
                            using (var stream2 = new MemoryStream(Convert.FromBase64String(body.Substring(body.Substring(s2).IndexOf(';') + s2 + 8, endlocbase - (body.Substring(s2).IndexOf(';') + s2 + 8)))))
                            {
                                try
                                {
                                    // Loading through Image checks that the data is an image
                                    // before it is saved. A decode or load failure lands in the
                                    // outer catch.
                                    using (var img = System.Drawing.Image.FromStream(stream2))
                                    {
                                        string imagePath = current.Server.MapPath("~/helpdesk/") + General.CombinePath("templatefiles", "_" + id + "_" + attachmentname);
                                        if (!IsInTemplateFolder(imagePath)) throw new Exception("Invalid file name.");
                                        img.Save(imagePath);
                                    }
                                }
                                finally
                                {
                                    if (stream2 != null)
                                        stream2.Dispose();
                                }

                            }
                            // Everything through src=" is kept, followed by the cid reference and
                            // a closing quote. src="data:image/png;base64,AAAA" alt="x.png"
                            // becomes src="cid:[draggedimg]@x.png" alt="x.png".
                            newbody += body.Substring(start, s2 + 5 - start) + "cid:[draggedimg]@" + attachmentname + "\"";
                            start = endlocbase + 1;
                        }
                        catch
                        {
                            // On any failure the text up to the subtype is copied through
                            // unchanged and the scan resumes after it, so the loop always moves
                            // forward.
                            newbody += body.Substring(start, s2 + 16 - start);
                            start = s2 + 16;
                        }
                    }
                    // The tail after the last match is appended unchanged.
                    newbody += body.Substring(start, body.Length - start);
                    #endregion

                    #region pre-existing drag drop images which might need to be cleaned
                    // Second pass: images that already point at this template folder's URL are
                    // turned back into cid references, so the stored body uses the cid form for
                    // them too.
                    string newbody2 = "";
                    int start2 = 0;
                    int s4;

                    while ((s4 = newbody.Substring(start2, newbody.Length - start2).IndexOf("src=\"" + General.PathPrefix() + "helpdesk/" + "templatefiles" + "/")) > -1)
                    {
                        s4 = s4 + start2;
                        int endlocbase2 = newbody.Substring(s4 + 15).IndexOf('"') + s4 + 15;
                        int s5 = newbody.Substring(s4 + 15).IndexOf(">") + s4 + 15;
                        int altstart2 = newbody.Substring(0, s5).LastIndexOf("alt=\"");
                        string src2 = newbody.Substring(s4 + 5, endlocbase2 - (s4 + 5));
                        string pre2 = General.PathPrefix() + "helpdesk/templatefiles/_" + id + "_";
                        // When the src starts with PathPrefix plus
                        // "helpdesk/templatefiles/_<id>_", the rest is the name, so "_12_x.png"
                        // gives "x.png". Otherwise the alt text is used.
                        string attachmentname2 = src2.StartsWith(pre2, StringComparison.Ordinal) ? src2.Substring(pre2.Length) : (altstart2 == -1 ? "" : newbody.Substring(altstart2 + 5, newbody.Substring(altstart2 + 5).IndexOf('"')));

                        newbody2 += newbody.Substring(start2, s4 + 5 - start2) + "cid:[draggedimg]@" + attachmentname2 + "\"";
                        start2 = endlocbase2 + 1;
                    }
                    newbody2 += newbody.Substring(start2, newbody.Length - start2);
                    #endregion

                    #region Log
                    const string select = "select name from htbltemplates where templateid = @p2";
                    // The name is read after the first update, for the log entry.
                    string templateName = (string)DB.ExecuteScalar(select,
                                                     DB.NewDBParameter("@p2", id));
                    #endregion
                    #region update cleaned version
                    const string update2 = "UPDATE htbltemplates SET text = @p1 WHERE templateid = @p2";
                    // The cleaned body from both passes replaces the raw body stored earlier.
                    DB.ExecuteNonQuery(update2,
                                             DB.NewDBParameter("@p1", newbody2),
                                             DB.NewDBParameter("@p2", id));
                    #endregion

                    ConfigLog.Write((int)ChangeType.updated, "Altered ticket template: " + templateName + ". (Ticket templates)", templateName, name, User.Current());
                    // The row holds the name, the category id, and "True" or "False" for whether
                    // any file was written.
                    returnObj.AddedRows.Add(new[] { name, categoryid.ToString(), filesadded.ToString() });

                    // The template cache entry is updated last, after the cleaned body is stored.
                    TemplateController.UpdateTemplate(id);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());

        }

        /// <summary>
        /// Creates a template and saves its attachments and inline images under the new id. It then
        /// rewrites embedded data images in the body to cid references and stores that body.
        /// </summary>
        private static void addtemplate()
        {
            string body;
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            int categoryid;
            HttpFileCollection uploads;
            string name;
            int i; int n;
            string path;
            JsReturnObject returnObj = new JsReturnObject();
            body = current.Request["templatetext"];
            name = current.Request["name"];
            // cid is parsed before the try, so a bad category id is not turned into JSON.
            categoryid = int.Parse(current.Request["cid"]);

            bool filesadded = false;

            try
            {
                // Nothing happens unless the name is non-empty and the checksum matches; the reply
                // is then JSON without rows.
                if (name != "" && General.ValidChecksum(current.Request["chksm"], name))
                {
                    uploads = current.Request.Files;

                    #region Upload file extension check
                    // The extension checks run before the insert, so a refused extension creates
                    // no template.
                    for (int i1 = 0; i1 < uploads.Count; i1++)
                    {
                        if (uploads[i1].FileName != "")
                        {
                            string ext = Path.GetExtension(uploads[i1].FileName).ToLower();

                            if (!General.AllowedExtensions.Contains(ext)) throw new CustomException("Extension '" + ext + "' is not allowed as attachment.");
                            
                        }
                    }
                    for (int i1 = 1; i1 <= int.Parse(current.Request["inlineattachments"]); i1++)
                    {
                        string ext = Path.GetExtension(current.Request["inlineattachmentname" + i1]);
                        if (!string.IsNullOrWhiteSpace(ext) && !General.AllowedExtensions.Contains(ext)) throw new CustomException("Extension '" + ext + "' is not allowed as attachment.");
                    }     
                    #endregion

                    #region addrows
                    const string insert = "INSERT htbltemplates (name,text,categoryid) VALUES(@p1,@p2,@p3)";
                    int id;
                    // The template is inserted with the raw body first, because the file names
                    // need the new id.
                    DB.ExecuteInsert(insert, out id,
                                                   DB.NewDBParameter("@p1", name),
                                                   DB.NewDBParameter("@p2", body),
                                                   DB.NewDBParameter("@p3", categoryid));
                    #endregion


                    #region perfile save in separate files
                    path = current.Server.MapPath("~") + "\\helpdesk\\templatefiles\\";
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    

                    for (i = 0; i < uploads.Count; i++)
                    {
                        if (uploads[i].FileName != "")
                        {
                            string filename = (uploads[i].FileName.IndexOf('\\') > -1 ? uploads[i].FileName.Substring(uploads[i].FileName.LastIndexOf('\\') + 1) : uploads[i].FileName);
                            // Files are named "<id>_<name>" as in changetemplatetext.
                            string newFileName = id + "_" + filename;
                            string target = current.Server.MapPath("~/helpdesk/") + General.CombinePath("templatefiles", newFileName);
                            if (IsInTemplateFolder(target))
                            {
                                uploads[i].SaveAs(target);
                                filesadded = true;
                            }
                        }
                    }
                    #endregion
                    #region upload inline images (using dragdrop)
                    for (n = 1; n <= int.Parse(current.Request["inlineattachments"]); n++)
                    {
                        // Same data URL handling as in changetemplatetext: the base64 text follows
                        // "base64,".
                        int headerloc = (current.Request["inlineattachment" + n] ?? "").IndexOf("base64");
                        if (current.Request["inlineattachment" + n] != null && headerloc > 0)
                        {
                            byte[] buffer = Convert.FromBase64String(current.Request["inlineattachment" + n].Substring(headerloc + 7));
                            string newFileName = id + "_" + current.Request["inlineattachmentname" + n];

                            try { 
                            if (!IsInTemplateFolder(path + newFileName)) throw new CustomException("Invalid file name.");
                            using (var sourceStream = new FileStream(path + newFileName, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                            {
                                sourceStream.Write(buffer, 0, buffer.Length);
                                filesadded = true;
                            }
                        } catch {
                            // Ignore file upload problems
                        }
                            
                        }
                    }
                    #endregion

                    #region dragdropimages to save
                    string newbody = "";
                    int start = 0;
                    int s2;

                    // Same data image rewriting as in changetemplatetext. There is no second pass
                    // here over saved folder URLs.
                    while ((s2 = body.Substring(start, body.Length - start).IndexOf("src=\"data:image/")) > -1)
                    {
                        s2 = s2 + start;
                        try
                        {
                            string extension = body.Substring(s2 + 16, body.Substring(s2 + 16).IndexOf(';'));
                            if (extension.Contains("src=\""))
                            {
                                throw new Exception("Possible other image tag");
                            }

                            int endlocbase = body.Substring(s2 + 15).IndexOf('"') + s2 + 15;
                            int s3 = body.Substring(s2 + 15).IndexOf(">") + s2 + 15;
                            int altstart = body.Substring(0, s3).LastIndexOf("alt=\"");
                            string attachmentname = (altstart == -1 ? "" : body.Substring(altstart + 5, body.Substring(altstart + 5).IndexOf('"')));

                            if (attachmentname == "") attachmentname = Guid.NewGuid() + "." + (extension == "jpeg" ? "jpg" : extension);

                            using (var stream2 = new MemoryStream(Convert.FromBase64String(body.Substring(body.Substring(s2).IndexOf(';') + s2 + 8, endlocbase - (body.Substring(s2).IndexOf(';') + s2 + 8)))))
                            {
                                try { 
                                using (var img = System.Drawing.Image.FromStream(stream2))
                                {
                                    string imagePath = current.Server.MapPath("~/helpdesk/") + General.CombinePath("templatefiles", "_" + id + "_" + attachmentname);
                                    if (!IsInTemplateFolder(imagePath)) throw new Exception("Invalid file name.");
                                    img.Save(imagePath);
                                }
                                }
                                finally
                                {
                                    if (stream2 != null)
                                        stream2.Dispose();
                                }

                            }
                            newbody += body.Substring(start, s2 + 5 - start) + "cid:[draggedimg]@" + attachmentname + "\"";
                            start = endlocbase + 1;
                        }
                        catch
                        {
                            newbody += body.Substring(start, s2 + 16 - start);
                            start = s2 + 16;
                        }
                    }
                    newbody += body.Substring(start, body.Length - start);
                    #endregion

                    #region update content body

                    // The cleaned body replaces the raw body inserted above.
                    const string update2 = "UPDATE htbltemplates SET text = @p1 WHERE templateid = @p2";
                    DB.ExecuteNonQuery(update2,
                                             DB.NewDBParameter("@p1", newbody),
                                             DB.NewDBParameter("@p2", id));
                    #endregion

                    #region Write responses.
                    ConfigLog.Write((int)ChangeType.added, "Added new ticket template: '" + name + "'. (Ticket templates)", name, User.Current());

                    TemplateController.UpdateTemplate(id);

                    // The row holds the id, the name, "1" or "0" for whether files were written,
                    // and two empty cells.
                    returnObj.AddedRows.Add(new[] { id.ToString(), name, filesadded ? "1" : "0", "", "" });
                    #endregion
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Deletes a template row, its files in the template folder, and its cache entry.
        /// </summary>
        private static void deltemplate()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            // templateid is parsed before the try.
            int id = int.Parse(current.Request["templateid"]);
            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                #region Get name.
                const string select = "select name from htbltemplates where templateid=@p1";
                // The name is read before the delete, for the log.
                string templateName = (string)DB.ExecuteScalar(select,
                                                 DB.NewDBParameter("@p1", id));
                #endregion
                #region delete
                const string delete = "DELETE FROM htbltemplates WHERE templateid=@p1";
                DB.ExecuteDataset(delete,
                                         DB.NewDBParameter("@p1", id));

                if (Directory.Exists(current.Server.MapPath("~") + "\\helpdesk\\templatefiles\\"))
                {
                    DirectoryInfo dinfo = new DirectoryInfo(current.Server.MapPath("~") + "\\helpdesk\\templatefiles\\");

                    // A template's attachments are saved as "<id>_<name>", its images as "_<id>_<name>".
                    FileInfo[] fi = dinfo.GetFiles(id + "_*").Concat(dinfo.GetFiles("_" + id + "_*")).ToArray();

                    // Template 1 matches "1_a.pdf" and "_1_b.png" but not "11_a.pdf", since both
                    // patterns need the id followed by '_'.
                    foreach (FileInfo info in fi)
                    {
                        info.Delete();
                    }
                }


                TemplateController.DeleteTemplate(id);
                #endregion
                // This "ok" is discarded by the Clear below, so only the JSON is sent.
                page.Response.Write("ok");
                ConfigLog.Write((int)ChangeType.deleted, "Deleted ticket template: '" + templateName + "'. (Ticket templates)", templateName, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Clear();
            page.Response.Write(returnObj.GetJson());

        }

        /// <summary>
        /// Adds a template category without checking for an empty or duplicate name, and returns
        /// [name, new id].
        /// </summary>
        private static void addtemplatecategory()
        {
            //info voor type
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                string name = current.Request["name"];
                int oid = 0;

                const string insert = "INSERT htbltemplatecategories (name) VALUES (@p1)";
                DB.ExecuteInsert(insert, out oid,
                                               DB.NewDBParameter("@p1", name));

                returnObj.AddedRows.Add(new[] { name, oid.ToString() });
                // The new category's cache entry is filled from its id.
                TemplateCategoryController.UpdateTemplateCaegory(oid);

                ConfigLog.Write((int)ChangeType.added, "Added new ticket category: " + name + ". (Ticket templates)", name, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Renames a category inline, with the reply pattern of teamUpdate.
        /// </summary>
        private static void editcategories()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                int id = int.Parse(current.Request["categoryid"]);
                string value = current.Request["value"];

                const string update = "UPDATE htbltemplatecategories SET name=@p1 WHERE categoryid=@p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", value),
                                         DB.NewDBParameter("@p2", id));
                returnObj.AddedRows.Add(new[] { current.Request["value"] });

                // The renamed category's cache entry is refreshed.
                TemplateCategoryController.UpdateTemplateCaegory(id);

                ConfigLog.Write((int)ChangeType.updated, "Altered ticket category: '" + current.Request["originalvalue"] + "'. (Ticket templates)", current.Request["originalvalue"], value, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Deletes a category that holds no templates and is not the last one.
        /// </summary>
        private static void delCat()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            // categoryid is parsed before the try.
            int id = int.Parse(current.Request["categoryid"]);
            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                #region Get name.
                const string select = "Select name from htbltemplatecategories where categoryid = @p1";
                string categoryName = (string)DB.ExecuteScalar(select,
                                                 DB.NewDBParameter("@p1", id));
                #endregion
                #region Checks
                const string select2 = "SELECT templateid FROM htbltemplates WHERE categoryid = @p1";
                // Any template in the category blocks the delete.
                if (DB.ExecuteDataset(select2, DB.NewDBParameter("@p1", id)).Rows.Count > 0)
                {
                    throw new CustomException("This category still has some templates.");
                }

                // With one category left the delete is refused, even if that category is empty.
                if (DB.ExecuteDataset("SELECT categoryid FROM htbltemplatecategories").Rows.Count == 1)
                {
                    throw new CustomException("The last category cannot be deleted.");
                }
                #endregion

                const string delete = "DELETE FROM htbltemplatecategories WHERE categoryid = @p1";
                DB.ExecuteNonQuery(delete,
                                         DB.NewDBParameter("@p1", id));

                TemplateCategoryController.DeleteTemplateCategory(id);

                ConfigLog.Write((int)ChangeType.deleted, "Deleted ticket category: '" + categoryName + "'. (Ticket templates)", categoryName, User.Current());
                // This "ok" is discarded by the Clear below.
                page.Response.Write("ok");
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Clear();
            page.Response.Write(returnObj.GetJson());
        }
        #endregion

        #region Source addons
        /// <summary>
        /// Adds a ticket source when both name and icon are given, and returns a table row for it.
        /// </summary>
        private static void addticketsource(List<string> icons)
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                string name = current.Request["name"];
                string icon = current.Request["icon"];
                string description = current.Request["description"];
                int sourceid = 0;

                // When either value is empty nothing is inserted, yet the row below is still built
                // with sourceid 0 and the log entry is still written.
                if (name != "" && icon != "")
                {
                    #region maxid
                    // The next id is the highest existing one plus one, raised to at least 51. A
                    // highest id of 7 gives 51; a highest id of 60 gives 61.
                    sourceid = int.Parse(DB.ExecuteScalar("SELECT TOP 1 sourceid FROM htblsource ORDER BY sourceid DESC").ToString()) + 1;
                    if(sourceid < 51) sourceid = 51;
                    #endregion

                    const string insert = "INSERT htblsource (sourceid, name, icon, description) VALUES (@p1,@p2,@p3,@p4)";
                    DB.ExecuteNonQuery(insert,
                                             DB.NewDBParameter("@p1", sourceid),
                                             DB.NewDBParameter("@p2", name),
                                             DB.NewDBParameter("@p3", icon),
                                             DB.NewDBParameter("@p4", description));

                }

                #region GET ICONS
                string sourceicondropdown = "<select name=\"sourceicon\" class=\"sourceicon\" title=\"sourceicon\"><option value=\"0\">None selected...</option>";

                foreach (string icon2 in icons)
                {
                    // The raw posted icon is compared here, so it must equal the file name exactly
                    // to be preselected.
                    sourceicondropdown += "<option value=\"" + icon2 + "\" " + (icon == icon2 ? "selected=\"selected\"" : "") + " style=\"background: url('" + General.PathPrefix() + "helpdesk/icons/" + icon2 + "') left no-repeat; padding-left: 18px; padding-top: 1px; padding-bottom: 1px;\">" + icon2 + "</option>";
                }

                sourceicondropdown += "</select>";
                #endregion

                string iconimg = "<img alt=\"\" src=\"" + General.PathPrefix() + "helpdesk/icons/" + icon + "\" width=\"16\" height=\"16\"/>";
                // The translate link carries the new sourceid as its data-id.
                string languagebutton = "<a href='#' class='alteritemlanguages' data-type='source' data-id='" + sourceid + "'><img alt='lang' src='" + General.PathPrefix() + "images/translate.png' width='16' height='16'/></a>";
                #region Write response
                string[] newrow =
                    new[]
                        {
                            iconimg, sourceid.ToString(), name, sourceicondropdown,
                            description, languagebutton
                        };

                returnObj.AddedRows.Add(newrow);

                // The whole HDSource cache is refilled.
                List<CacheItem> clear = new List<CacheItem>();
                clear.Add(CacheItem.HDSource);
                CacheController.FillCache(clear, true);

                ConfigLog.Write((int)ChangeType.added, "Added ticket source: '" + name + "'. (Ticket sources)", name, User.Current());
                #endregion
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Deletes a source after moving its tickets to a replacement source.
        /// </summary>
        private static void delsource()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                int type = int.Parse(current.Request["sid"]);
                int repl = int.Parse(current.Request["repl"]);
                // The Website and API sources may not serve as the replacement.
                if (repl == (int)TicketSource.Website || repl == (int)TicketSource.API) throw new CustomException("Invalid replacement source.");
                // The default source from "hdsetup" cannot be deleted; the ids are compared as
                // strings.
                if (((DataTable)current.Application["hdsetup"]).Rows[0]["defaultsourceid"].ToString() == type.ToString())
                {
                    throw new CustomException("Can't delete the default source.");
                }

                // The name is read from the cache before the row is deleted.
                string name = HDSourceController.GetCachedSource(type).Name;

                #region delete
                // Tickets are moved first, so none refer to the deleted source.
                const string update = "UPDATE htblticket SET sourceid = @p1 WHERE sourceid = @p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", repl),
                                         DB.NewDBParameter("@p2", type));

                // Filter items with type 6 that name the source are removed.
                const string deleteCF = "DELETE FROM htblcustomticketfilteritems WHERE type = 6 AND itemid = @p1";
                DB.ExecuteDataset(deleteCF,
                                         DB.NewDBParameter("@p1", type));

                const string delete = "DELETE FROM htblsource WHERE sourceid = @p1";
                DB.ExecuteNonQuery(delete,
                                         DB.NewDBParameter("@p1", type));
                #endregion

                // The deleted source's cache entry is removed.
                CacheController.DeleteCacheItem(CacheItem.HDSource, type); //remove deleted object from the cache

                ConfigLog.Write((int)ChangeType.deleted, "Deleted ticket source: '" + name + "'. (Ticket sources)", name, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }
            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Edits a source's name or description inline. Whichever of name and description is
        /// missing is taken from value, as in loadstates.
        /// </summary>
        private static void tblticketsources()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();

            try
            {
                int sourceid = int.Parse(current.Request["sourceid"]);
                string value = current.Request["name"] ?? current.Request["value"];
                string description = current.Request["description"] ?? current.Request["value"];

                const string update = "UPDATE htblsource SET name=@p1, description = @p4 WHERE sourceid=@p3";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", value),
                                         DB.NewDBParameter("@p3", sourceid),
                                         DB.NewDBParameter("@p4", description));
                // The echoed cell is value on success and originalvalue on failure.
                returnObj.AddedRows.Add(new[] { current.Request["value"] });

                // Update cache
                CacheController.UpdateCacheItem(CacheItem.HDSource, sourceid, true);

                ConfigLog.Write((int)ChangeType.updated, "Altered "+(current.Request["name"] == null ? "description":"name")+" of ticket source: '" + current.Request["originalvalue"] + "'. (Ticket sources)", current.Request["originalvalue"], current.Request["value"], User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
                returnObj.AddedRows.Add(new[] { current.Request["originalvalue"] });
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Stores the initial description setting of a ticket type, on the 1 to 3 scale used by
        /// addtickettype's dropdown.
        /// </summary>
        private static void initialdescription()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();
            // Both values are parsed before the try.
            int id = int.Parse(current.Request["tickettypeid"]);
            int change = int.Parse(current.Request["initialdescription"]);
            try
            {
                const string update = "UPDATE htbltickettypes SET initialdescription = @p1 WHERE tickettypeid = @p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", change),
                                         DB.NewDBParameter("@p2", id));
                // Update cache
                CacheController.UpdateCacheItem(CacheItem.TicketType, id, true);

                ConfigLog.Write((int)ChangeType.updated, "Altered 'Ticket description' in ticket types table. (Ticket types)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Stores the extra ticket options setting of a ticket type, on the 1 to 3 scale used by
        /// addtickettype's dropdown.
        /// </summary>
        private static void extraticketoptions()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();
            // Both values are parsed before the try.
            int id = int.Parse(current.Request["tickettypeid"]);
            int change = int.Parse(current.Request["extraticketoptions"]);
            try
            {
                const string update = "UPDATE htbltickettypes SET extraticketoptions = @p1 WHERE tickettypeid = @p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", change),
                                         DB.NewDBParameter("@p2", id));
                // Update cache
                CacheController.UpdateCacheItem(CacheItem.TicketType, id, true);

                ConfigLog.Write((int)ChangeType.updated, "Altered 'Extra new ticket options' in ticket types table. (Ticket types)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());
        }

        /// <summary>
        /// Stores the icon of a ticket source, as posted under sourceicon.
        /// </summary>
        private static void SELECTtblticketsources()
        {
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)

            JsReturnObject returnObj = new JsReturnObject();

            // sourceid is parsed before the try.
            int sourceid = int.Parse(current.Request["sourceid"]);
            string icon = current.Request["sourceicon"];
            try
            {
                const string update = "UPDATE htblsource SET icon = @p1 WHERE sourceid = @p2";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@p1", icon),
                                         DB.NewDBParameter("@p2", sourceid));

                // Update cache
                CacheController.UpdateCacheItem(CacheItem.HDSource, sourceid, true);

                // The source name for the log comes from the request.
                ConfigLog.Write((int)ChangeType.updated, "Altered 'Icon' in ticket sources table, row '" + current.Request["name"] + "'. (Ticket sources)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;
            }

            page.Response.Write(returnObj.GetJson());
        }
        #endregion

        /// <summary>
        /// Public. Sets the default source in the setup table and reloads "hdsetup", so that
        /// delsource sees the new default.
        /// </summary>
        public static void SetDefSource()
        {
            JsReturnObject returnObj = new JsReturnObject();
            HttpContext current = HttpContext.Current;
            Page page = HttpContext.Current.Handler as Page; // cast ""HttpContext.Current.Handler"" to a page because you know its a page :)
            // sid is parsed before the try.
            int type = int.Parse(current.Request["sid"]);

            try
            {
                // There is no WHERE clause, so every setup row gets the new default source.
                const string update = "UPDATE htblsetup SET defaultsourceid = @sourceid";
                DB.ExecuteNonQuery(update,
                                         DB.NewDBParameter("@sourceid",type));
                // Same reload query as in SELECTTickettypes, keeping the cached setup table in
                // step with the database.
                current.Application["hdsetup"] = DB.ExecuteDataset("SELECT htblsetup.*, htblemailsetup.allowkblinks FROM htblsetup, htblemailsetup");
                ConfigLog.Write((int)ChangeType.updated, "Altered default source'. Set to " + type + ". (Ticket sources)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                returnObj.Error = true;
                returnObj.Emsg = ex.Message;

            }

            page.Response.Write(returnObj.GetJson());
        }
    }
}
