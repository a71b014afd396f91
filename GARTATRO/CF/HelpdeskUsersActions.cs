/*
 * Handles the AJAX requests and postbacks of the helpdesk configuration page for teams, clients
 * and agents. Load reads the "action" request value, checks the caller's permissions, and passes
 * control to one handler per action; some handlers run only on a postback, and a few actions fill
 * the data and userdoms tables for the page instead. Most handlers shown read their input from the
 * current request and run parameterized SQL through DB. They then refresh the matching
 * CacheController entry, write a ConfigLog entry, and write a JsReturnObject as JSON to the page
 * response. A CustomException carries a message meant for the user and is not written to the error
 * log; any other exception is logged to file, and both kinds set Error and Emsg in the JSON.
 */
using System;
using System.Data;
using System.Web;
using System.Collections.Generic;
using System.Net.Mail;
using System.Linq;
using GARTATRO;
using GARTATRO.Models;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using System.Web.UI;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
public partial class HelpdeskUsersActions
{

    /// <summary>
    /// Holds no state: every member shown is static and works on HttpContext.Current.
    /// </summary>
    public HelpdeskUsersActions()
    {
    }

    /// <summary>
    /// Method that loades all data that must show on the overview page of the Helpdesk
    /// </summary>
    /// <param name="obj">sender</param>
    /// <param name="e">System.EventArgs</param>
    public static void Load(Object obj, System.EventArgs e, ref DataTable data, ref DataTable userdoms)
    {
        // The current handler is cast to Page, so this assumes the request is served by a page;
        // its IsPostBack and Response are used to gate the handlers.
        var p = (Page)HttpContext.Current.Handler;
        HttpContext c = System.Web.HttpContext.Current;

        // Any action other than these three requires EditConfiguration through CheckRoleRedirect.
        // For the three, an agent who holds both PerformTicketActions and AlterClient passes with
        // no further check. Otherwise only addclient falls back to the EditConfiguration check,
        // and uploadhduserimage and tempuserpic get no check here.
        if (c.Request["action"] != "uploadhduserimage" && c.Request["action"] != "tempuserpic" && c.Request["action"] != "addclient")
        {
            User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        }
        else if (User.Current().IsAgent() && User.Current().IsInRole(GARTATRO.Enums.Permission.PerformTicketActions) && User.Current().IsInRole(GARTATRO.Enums.Permission.AlterClient))
        { }
        else if (c.Request["action"] == "addclient")
        {
            User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        }

        // A null or unrecognised action matches no case, so nothing is written and the page
        // renders normally.
        switch (c.Request["action"])
        {
            case "validateemailrequest": ChangeEmail(); break;
            case "deleteemailrequest": CancelEmail(); break;

            case "tblteams": LoadTeams(); break;
            case "teamcolor": LoadTeamColor(); break;
            // Handlers guarded by IsPostBack act only on a posted form; a plain GET with the same
            // action does nothing.
            case "addteam": if (p.IsPostBack) AddNewTeam(); break;
            case "delteam": RemTeam(); break;
            case "alterteamstypes": if (p.IsPostBack) AlterTeamsTypes(); break;

            case "tblclients": LoadClients(); break;
            case "addclient": if (p.IsPostBack) AddNewClient(); break;
            // A GET fills data and userdoms through writeAdusers so the page can list them. A
            // postback runs addAdUsers instead. addlocalclients below uses the overload that takes
            // only data.
            case "addadclients": if (!p.IsPostBack) writeAdusers(ref data, ref userdoms); else addAdUsers(); break;
            case "addlocalclients": if (!p.IsPostBack) writeAdusers(ref data); else addAdUsers(); break;
            case "delclient": RemClient(); break;
            case "editclientdata": if (p.IsPostBack) SaveSettings(); break;
#region "Agents"
            case "tblusers": LoadHDUsers(); break;
            case "changeteams": if (p.IsPostBack) AddTeamLeader(); break;
            case "delagent": DeleteAgent(); break;
            case "agentactivity": UpdateActive(); break;
            case "SELECTtblusers": ToAgentOrUser(); break;
            case "copyfromagent": if (p.IsPostBack) copyagentsoptions(); break;
            case "transferfromagent": if (p.IsPostBack) copyagentinfo(); break;
            case "changeuserrole": UpdateRole(); break;
            case "lastagent": RefreshUsers(); break;
            case "lastteam": RefreshTeams(); break;
            case "showadusers": searchaddAdusers(); break;
            case "addcsvusers": if (User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)) ImportUsers(); break;
            case "selectteams": if (p.IsPostBack) PromoteAgent(); break;
#endregion
#region "Users"
            case "deluser": DeleteUser(); break;
#endregion
#region "Permissions"
            // Loads every row of tsysWebRoles into data for the page to render.
            case "oldwebroles": data = DB.ExecuteDataset("SELECT * FROM tsysWebRoles"); break;
            case "addpermission": if (p.IsPostBack) AddRole(); break;
            case "delpermission": DeleteRole(); break;
            case "changepermission": if (p.IsPostBack) ChangeRoleName(); break;
            case "tblpermissions": ChangeRole(); break;
            case "defaultpermission": if (!p.IsPostBack) DefaultRuleToggle(); break;
            // On a postback the member list is saved. On a first load, data receives the MemberID
            // and Member of the role whose id is in the "id" request value, sorted by Member.
            case "changemembers": if (p.IsPostBack) ChangeMembers(); else data = DB.ExecuteDataset("SELECT MemberID, Member FROM tsysRoleMembers WHERE RoleID = @roleid ORDER BY Member", DB.NewDBParameter("@roleid", c.Request["id"])); break;
#endregion
            case "uploadhduserimage": if (p.IsPostBack) SaveFileAgents(); break;
            case "tempuserpic": WriteThumbnailResponse(); break;
        }
    }

    #region Team Management
    /// <summary>
    /// Renames a team. It reads teamid, originalvalue and value and updates teamname, then echoes
    /// the new value back. On failure it returns originalvalue so the client can restore the edited
    /// cell. A missing or non-numeric teamid fails in int.Parse inside the try, so it also ends as
    /// a JSON error.
    /// </summary>
    private static void LoadTeams()
    {
        var request = System.Web.HttpContext.Current;
        var p = (Page)HttpContext.Current.Handler;
        
        GARTATRO.WS.Exclude.JsReturnObject js = new GARTATRO.WS.Exclude.JsReturnObject();
        try
        {
            int id = int.Parse(request.Request["teamid"]);
            string originvalue = request.Request["originalvalue"];
            string newvalue = request.Request["value"];
            DB.ExecuteNonQuery("UPDATE htblteams SET teamname=@p1 WHERE teamid=@p2", DB.NewDBParameter("@p1", newvalue), DB.NewDBParameter("@p2", id));
            js.AddedRows.Add(new[] { request.Request["value"] });

            // The cached team entry is refreshed so later reads see the new name.
            CacheController.UpdateCacheItem(GARTATRO.Enums.CacheItem.Team, id);

            // The log entry records the name before and after the change.
            ConfigLog.Write((int)ChangeType.updated, "Altered teamname of helpdesk team '" + originvalue + "'. (Helpdesk teams)", originvalue, newvalue, User.Current());
        }
        catch (Exception ex)
        {
            if (ex.GetType() != typeof(CustomException))
                ErrorLogging.LogToFile(ex, "");
            js.Error = true;
            js.Emsg = ex.Message;
            js.AddedRows.Add(new[] { request.Request["originalvalue"] });
        }
        p.Response.Write(js.GetJson());
    }

    /// <summary>
    /// Changes a team's colour and returns the team name together with the new colour.
    /// </summary>
    private static void LoadTeamColor()
    {
        GARTATRO.WS.Exclude.JsReturnObject js = new GARTATRO.WS.Exclude.JsReturnObject();
        var request = System.Web.HttpContext.Current;
        var p = (Page)HttpContext.Current.Handler;

        // The id is parsed before the try, so a missing or non-numeric id throws to the caller
        // instead of producing a JSON error.
        int id = int.Parse(request.Request["id"]);
        string colorid = request.Request["color"];
        try
        {
            // The old colour is read first so that the log entry can show both values.
            string oldcolor = (string)DB.ExecuteScalar("Select color from htblteams where teamid=@p2", DB.NewDBParameter("@p2", id));
            // If no team has this id, ExecuteScalar's result gives no name and ToString throws;
            // the catch turns that into a JSON error, and the update below is skipped.
            string teamname = DB.ExecuteScalar("SELECT teamname FROM htblteams WHERE teamid = @p1", DB.NewDBParameter("@p1", id)).ToString();
            
            DB.ExecuteNonQuery("UPDATE htblteams SET color=@p1 WHERE teamid=@p2", DB.NewDBParameter("@p1", colorid), DB.NewDBParameter("@p2", id));
            js.AddedRows.Add(new[] { teamname, colorid });

            CacheController.UpdateCacheItem(GARTATRO.Enums.CacheItem.Team, id);

            ConfigLog.Write((int)ChangeType.updated, "Altered color for team: '" + teamname + "'. (Helpdesk teams)", oldcolor, colorid, User.Current());
        }
        catch (Exception ex)
        {
            if (ex.GetType() != typeof(CustomException))
                ErrorLogging.LogToFile(ex, "");
            js.Error = true;
            js.Emsg = ex.Message;
        }
        // Clearing the response drops anything already buffered, so the client receives only the
        // JSON.
        p.Response.Clear();
        p.Response.Write(js.GetJson());
    }

    /// <summary>
    /// Creates a team, optionally linked to ticket types, and returns one table row describing the
    /// new team.
    /// </summary>
    private static void AddNewTeam()
    {
        string name;
        string colorid;
        string[] typeids;
        GARTATRO.WS.Exclude.JsReturnObject js = new GARTATRO.WS.Exclude.JsReturnObject();

        var request = System.Web.HttpContext.Current;
        var p = (Page)HttpContext.Current.Handler;
        try
        {
            name = request.Request["teamname"];
            colorid = request.Request["color"];
            // typeids is a comma-separated list of ticket type ids. A missing value makes Split
            // throw, which the catch turns into a JSON error.
            typeids = request.Request["typeids"].Split(',');
            string tickets = "";

            // The team is added only when the name is non-empty and the checksum posted as "chksm"
            // matches the name. Otherwise the response is an empty JSON object with no error.
            if (name != "" && GARTATRO.General.ValidChecksum(request.Request["chksm"], name))
            {
                int id;
                // ExecuteInsert hands back the new team id through id, and the links and the
                // response row below use it.
                DB.ExecuteInsert("INSERT INTO htblteams(teamname, color) VALUES(@p1,@p2)", out id, DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", colorid));
                // An empty typeids string splits into a single empty element, so this check skips
                // linking when no types were chosen.
                if (typeids[0] != "")
                {
                    foreach (string typeid in typeids)
                    {
                        // Rows[0] throws when the type id is unknown, and the catch then reports
                        // the error.
                        string ticket = DB.ExecuteDataset("SELECT typename FROM htbltickettypes WHERE tickettypeid=@p1", DB.NewDBParameter("@p1", typeid)).Rows[0][0].ToString();
                        // Builds a display list from the type names. For example, types named A
                        // and B give "A, B".
                        if (tickets != "")
                            tickets += ", ";
                        tickets += ticket;
                        DB.ExecuteNonQuery("INSERT htbltickettypeteams (teamid,tickettypeid) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", typeid));
                        // Each linked ticket type's cache entry is refreshed, because its set of
                        // teams has changed.
                        CacheController.UpdateCacheItem(GARTATRO.Enums.CacheItem.TicketType, int.Parse(typeid));
                    }
                }

                // The row holds the values in this order: name, id, a colour picker input carrying
                // the team id and colour, the ticket type names, and a translation link for the
                // team.
                js.AddedRows.Add(new[] { name, id.ToString(), "<input type=\"text\" data-type=\"teamcolor\" data-id=\"" + id + "\" class=\"colorSelect stylish\" style=\"background-color: " + colorid + "\"/>", tickets, "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"agentteam\" data-id=\"" + id + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>" });

                CacheController.UpdateCacheItem(GARTATRO.Enums.CacheItem.Team, id);

                ConfigLog.Write((int)ChangeType.added, "Added new helpdesk team: '" + name + "'. (Helpdesk teams)", name, User.Current());
            }
        }
        catch (Exception ex)
        {
            if (ex.GetType() != typeof(CustomException))
                ErrorLogging.LogToFile(ex, "");
            js.Error = true;
            js.Emsg = ex.Message;
            js.AddedRows.Add(new[] { request.Request["originalvalue"] });
        }

        p.Response.Clear();
        p.Response.Write(js.GetJson());
    }

    /// <summary>
    /// Deletes a team, but only when nothing refers to it any more.
    /// </summary>
    private static void RemTeam()
    {

        GARTATRO.WS.Exclude.JsReturnObject js = new GARTATRO.WS.Exclude.JsReturnObject();
        
        var request = System.Web.HttpContext.Current;
        var p = (Page)HttpContext.Current.Handler;

        // The team id is parsed outside the try, so a bad id throws to the caller instead of
        // returning JSON.
        int id = int.Parse(request.Request["teamid"]);
        try
        {
            // The name is read before the checks so that it is still available for the log after
            // the delete.
            string name = (string)DB.ExecuteScalar("Select teamname from htblteams where teamid=@p1", DB.NewDBParameter("@p1", id));

            // check if the team still has agents
            if (DB.ExecuteDataset("SELECT agentid FROM htblagentteam WHERE teamid=@p1", DB.NewDBParameter("@p1", id)).Rows.Count > 0)
                throw new CustomException("This team still has some agents.");


            // check if the team still has tickettypes
            if (DB.ExecuteDataset("SELECT tickettypeid FROM htbltickettypeteams WHERE teamid = @p1", DB.NewDBParameter("@p1", id)).Rows.Count > 0)
                throw new CustomException("This team still has some linked ticket types.");


            // check if team has any tickets
            if (DB.ExecuteDataset("SELECT ticketid FROM htblticketteam WHERE teamid = @teamid", DB.NewDBParameter("@teamid", id)).Rows.Count > 0)
                throw new CustomException("This team still has some tickets.");


            // After the team row is removed, assign exclusion rows and custom ticket filter items
            // that refer to this team id are removed too.
            DB.ExecuteNonQuery("DELETE FROM htblteams WHERE teamid=@p1", DB.NewDBParameter("@p1", id));
            DB.ExecuteNonQuery("DELETE FROM htblassignexclusions WHERE typeid=@p1 AND type=2", DB.NewDBParameter("@p1", id));
            DB.ExecuteNonQuery("DELETE FROM htblcustomticketfilteritems WHERE type = 3 AND itemid = @p1", DB.NewDBParameter("@p1", id));
            
            // The single "ok" row tells the client that the delete succeeded.
            js.AddedRows.Add(new[] { "ok" });

            // The cache entry is removed rather than refreshed, because the team no longer exists.
            CacheController.DeleteCacheItem(GARTATRO.Enums.CacheItem.Team, id);

            ConfigLog.Write((int)ChangeType.deleted, "Deleted team: '" + name + "'. (Helpdesk teams)", name, User.Current());
        }
        catch (Exception ex)
        {
            if (ex.GetType() != typeof(CustomException))
                ErrorLogging.LogToFile(ex, "");
            js.Error = true;
            js.Emsg = ex.Message;
            js.AddedRows.Add(new[] { request.Request["originalvalue"] });
        }
        p.Response.Clear();
        p.Response.Write(js.GetJson());
    }

    /// <summary>
    /// Replaces the full set of ticket types linked to a team with the posted list.
    /// </summary>
    private static void AlterTeamsTypes()
    {
        GARTATRO.WS.Exclude.JsReturnObject js = new GARTATRO.WS.Exclude.JsReturnObject();

        var request = System.Web.HttpContext.Current;
        var p = (Page)HttpContext.Current.Handler;

        int id = int.Parse(request.Request["id"]);
        // Split runs before the try, so a missing typeids value throws to the caller instead of
        // returning JSON.
        string[] typeids = request.Request["typeids"].Split(',');
        string tickets = "";
        string ids = "";

        try
        {
            // All existing links are deleted first, so the posted list becomes the complete new
            // set. An empty list leaves the team with no ticket types.
            DB.ExecuteNonQuery("DELETE FROM htbltickettypeteams WHERE teamid=@p1", DB.NewDBParameter("@p1", id));

            if (typeids[0] != "")
            {
                foreach (string typeid in typeids)
                {
                    // A type id with no matching row makes Rows[0] throw. By then the old links
                    // are already deleted.
                    string ticket = DB.ExecuteDataset("SELECT typename FROM htbltickettypes WHERE tickettypeid=@p1", DB.NewDBParameter("@p1", typeid)).Rows[0][0].ToString();
                    if (tickets != "")
                        tickets += ", ";
                    if (ids != "")
                        ids += ",";
                    tickets += ticket;
                    ids += typeid;
                    
                    DB.ExecuteNonQuery("INSERT htbltickettypeteams (teamid,tickettypeid) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", typeid));
                }
            }

            // The client receives two rows: the type names joined with ", " and the ids joined
            // with ",". For example, typeids "3,5" gives the names of types 3 and 5 and the string
            // "3,5".
            js.AddedRows.Add(new[] { tickets });
            js.AddedRows.Add(new[] { ids });

            CacheController.UpdateCacheItem(GARTATRO.Enums.CacheItem.Team, id);
            
            List<GARTATRO.Enums.CacheItem> cacheItems = new List<GARTATRO.Enums.CacheItem> { GARTATRO.Enums.CacheItem.TicketType };
            // The whole TicketType cache is refilled because the delete above may have unlinked
            // types whose ids are not collected here.
            CacheController.FillCache(cacheItems);
        }
        catch (Exception ex)
        {
            if (ex.GetType() != typeof(CustomException))
                ErrorLogging.LogToFile(ex, "");
            js.Error = true;
            js.Emsg = ex.Message;
            js.AddedRows.Add(new[] { request.Request["originalvalue"] });
        }
        p.Response.Clear();
        p.Response.Write(js.GetJson());
    }
    #endregion

    #region Users Managment
    /// <summary>
    /// Method that alters the data on of an client in the overview page from the helpdesk
    /// </summary>
    private static void LoadClients()
    {
        // Updates one column of a client row and echoes the posted value back.
        var request = System.Web.HttpContext.Current;
        var p = (Page)HttpContext.Current.Handler;

        GARTATRO.WS.Exclude.JsReturnObject js = new GARTATRO.WS.Exclude.JsReturnObject();
        try
        {
            int id = int.Parse(request.Request["userid"]);
            // The column chosen is the first of name, email and img that has no request value
            // under its own key. If all three keys are present, field stays empty and the UPDATE
            // below fails and ends in the catch.
            string field = "";
            if (request.Request["name"] == null)
                field = "name";
            else if (request.Request["email"] == null)
                field = "email";
            else if (request.Request["img"] == null)
                field = "img";
            // value may still be replaced below when an empty e-mail is posted.
            string value = request.Request["value"];

            if (field == "email")
            {
                // An empty e-mail falls back to the address in tblADusers for the same username
                // and domain. When no such row exists, a plain Exception is thrown, which is also
                // written to the error log.
                if (value == "")
                {
                    var dt = DB.ExecuteDataset(@"SELECT tblADusers.Email FROM tblADusers INNER JOIN htblusers ON htblusers.username = tblADusers.Username AND htblusers.userdomain = tblADusers.Userdomain
                                                        WHERE htblusers.userid = @p1", DB.NewDBParameter("@p1", id));
                    if (dt.Rows.Count > 0)
                        value = dt.Rows[0][0].ToString();
                    else
                        throw new Exception("E-mail must be filled in.");
                }
            }

            if (field == "email" && value != "")
            {
                // The update is refused when another user already has the posted e-mail.
                if (DB.ExecuteDataset("SELECT userid FROM htblusers WHERE userid <> @p1 AND email = @p2", DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", request.Request["value"])).Rows.Count > 0)
                    throw new CustomException("This email is already in use!");
            }

            // Only the column name is concatenated into the SQL; the value and the id are passed
            // as parameters.
            DB.ExecuteNonQuery("UPDATE htblUsers SET " + field + "=@p1 WHERE userid=@p2", DB.NewDBParameter("@p1", value), DB.NewDBParameter("@p2", id));
            // The posted value is echoed, not the AD address that may have replaced it.
            js.AddedRows.Add(new[] { request.Request["value"] });

            CacheController.UpdateCacheItem(GARTATRO.Enums.CacheItem.Client, id);
        }
        catch (Exception ex)
        {
            if (ex.GetType() != typeof(CustomException))
                ErrorLogging.LogToFile(ex, "");
            js.Error = true;
            js.Emsg = ex.Message;
            js.AddedRows.Add(new[] { request.Request["originalvalue"] });
        }
        p.Response.Write(js.GetJson());
    }

    /// <summary>
    /// Method that adds a new client
    /// </summary>
    private static void AddNewClient()
    {
        // Creates a client from the posted form fields and returns a new table row for it.
        var p = (Page)HttpContext.Current.Handler;
        GARTATRO.WS.Exclude.JsReturnObject js = new GARTATRO.WS.Exclude.JsReturnObject();
        try
        {
            string[] resultarray;
            string name;
            string email;

            name = System.Web.HttpContext.Current.Request["name"];
            email = System.Web.HttpContext.Current.Request["email"];
            string description = System.Web.HttpContext.Current.Request["description"];
            string address = System.Web.HttpContext.Current.Request["address"];
            string phone = System.Web.HttpContext.Current.Request["telephone"];
            string cellphone = System.Web.HttpContext.Current.Request["mobile"];
            string fax = System.Web.HttpContext.Current.Request["fax"];
            string company = System.Web.HttpContext.Current.Request["company"];
            string department = System.Web.HttpContext.Current.Request["department"];
            string notes = System.Web.HttpContext.Current.Request["info"];
            // New clients get the default translation language.
            int language = TranslationController.GetDefaultLanguage().Id;

            // The client is added only when the name is non-empty and "chksm" matches the name and
            // e-mail joined together. Otherwise the response is an empty JSON object.
            if (name != "" && GARTATRO.General.ValidChecksum(System.Web.HttpContext.Current.Request["chksm"], name + email))
            {
                // The e-mail counts as in use when a user row or the linked AD user already has
                // it.
                if (DB.ExecuteDataset(@"SELECT * FROM htblusers LEFT JOIN tblADusers ON htblusers.userdomain = tblADusers.Userdomain AND htblusers.username = tblADusers.Username WHERE htblusers.email = @email OR tblADusers.Email = @email",
                                                               DB.NewDBParameter("@email", email)).Rows.Count != 0)
                    throw new GARTATRO.Exceptions.CustomException("This email is already in use!");

                int id;
                DB.ExecuteInsert("INSERT INTO htblUsers(name, email, description, address, telephone, mobile, fax, company, department, info, language) VALUES(@p1,@p3,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13)",
                                                                out id,
                                                                DB.NewDBParameter("@p1", name),
                                                                DB.NewDBParameter("@p3", email),
                                                                DB.NewDBParameter("@p5", description),
                                                                DB.NewDBParameter("@p6", address),
                                                                DB.NewDBParameter("@p7", phone),
                                                                DB.NewDBParameter("@p8", cellphone),
                                                                DB.NewDBParameter("@p9", fax),
                                                                DB.NewDBParameter("@p10", company),
                                                                DB.NewDBParameter("@p11", department),
                                                                DB.NewDBParameter("@p12", notes),
                                                                DB.NewDBParameter("@p13", language));

                // The row holds the id and the HTML-encoded name and e-mail, followed by ten empty
                // cells for the remaining columns, 13 cells in all.
                resultarray = new string[] { id.ToString(), HttpUtility.HtmlEncode(name), HttpUtility.HtmlEncode(email), "", "", "", "", "", "", "", "", "", "" };

                try
                {
                    // The client picture is taken from the temporary upload named after the
                    // current agent's UserID with "(temp)". It is copied to the new client's id
                    // and then deleted. If there is no temporary file, the empty catch ignores the
                    // error and the client is created without a picture.
                    string newPic = System.Web.HttpContext.Current.Server.MapPath("~/helpdesk/pictures\\" + id + ".jpg");
                    string deletePic = System.Web.HttpContext.Current.Server.MapPath("~/helpdesk/pictures\\" + User.Current().UserID + "(temp).jpg");
                    System.IO.File.Copy(deletePic, newPic, true);
                    System.IO.File.Delete(deletePic);
                }
                catch { }
                
                js.AddedRows.Add(resultarray);
                // Refreshes the cache entry for the new client.
                CacheController.UpdateCacheItem(GARTATRO.Enums.CacheItem.Client, id, false);

                ConfigLog.Write((int)ChangeType.added, "Added user: '" + name + "'. (Users)", name, User.Current());
            }
        }
        catch (Exception ex)
        {
            if (ex.GetType() != typeof(CustomException))
                ErrorLogging.LogToFile(ex, "");
            js.Error = true;
            js.Emsg = ex.Message;
            js.AddedRows.Add(new[] { System.Web.HttpContext.Current.Request["originalvalue"] });
        }
        p.Response.Clear();
        p.Response.Write(js.GetJson());
    }

    /// <summary>
    /// Method that removes a client
    /// </summary>
    private static void RemClient()
    {
        // check if user has any tickets
        int id = int.Parse(System.Web.HttpContext.Current.Request["userid"]);
        // Deletes a client. Success writes nothing, and failure answers with status 500 and the
        // plain message instead of JSON.
        var p = (Page)HttpContext.Current.Handler;
        try
        {
            // A client who still has tickets, or who appears in the ticket history, cannot be
            // deleted; the CustomException text becomes the response.
            if (int.Parse(DB.ExecuteDataset("SELECT count(ticketid) FROM htblticket WHERE fromuserid=@p1", DB.NewDBParameter("@p1", id)).Rows[0][0].ToString()) > 0)
                throw new CustomException("This client still has some tickets.");
            if (int.Parse(DB.ExecuteDataset("SELECT count(ticketid) FROM htblhistory WHERE userid=@p1", DB.NewDBParameter("@p1", id)).Rows[0][0].ToString()) > 0)
                throw new CustomException("Can't delete a client with history.");
            DB.ExecuteNonQuery("DELETE FROM htblUsers WHERE userid=@p1", DB.NewDBParameter("@p1", id));

            // Removes the cached client entry.
            CacheController.DeleteCacheItem(GARTATRO.Enums.CacheItem.Client, id);

            // Pending e-mail verification rows for the deleted client are removed as well.
            DB.ExecuteNonQuery("DELETE htblemailverification WHERE userid = @userid", DB.NewDBParameter("@userid", id));

            try
            {
                // The client's picture file is deleted if present; any error, such as a missing
                // file, is ignored.
                System.IO.File.Delete(System.Web.HttpContext.Current.Server.MapPath("~/helpdesk/pictures\\" + id.ToString() + ".jpg"));
            }
            catch { }
        }
        catch (Exception ex)
        {
            p.Response.StatusCode = 500;
            p.Response.Write(ex.Message);
        }
    }
    #endregion

    #region Agents Managment
    /// <summary>
    /// Method that alters the data on of an user in the overview page from the helpdesk
    /// </summary>
    private static void LoadHDUsers()
    {
        // Works like LoadClients but without the AD e-mail fallback, and it writes a ConfigLog
        // entry. An empty e-mail is stored as it is.
        var request = System.Web.HttpContext.Current;
        var p = (Page)HttpContext.Current.Handler;

        GARTATRO.WS.Exclude.JsReturnObject js = new GARTATRO.WS.Exclude.JsReturnObject();
        try
        {
            int id = int.Parse(request.Request["userid"]);
            string field = "";

            // The column is the first of name, email and img whose request key is absent, as in
            // LoadClients.
            if (request.Request["name"] == null)
                field = "name";
            else if (request.Request["email"] == null)
                field = "email";
            else if (request.Request["img"] == null)
                field = "img";

            // A missing "value" makes ToString throw here, and the catch turns that into a JSON
            // error.
            if (field == "email" && request.Request["value"].ToString() != "")
            {
                if (DB.ExecuteDataset("SELECT userid FROM htblusers WHERE userid <> @p1 AND email = @p2", DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", request.Request["value"])).Rows.Count > 0)
                    throw new CustomException("This email is already in use!");
            }

            // Only the column name is concatenated into the SQL; the value and the id are passed
            // as parameters.
            DB.ExecuteNonQuery("UPDATE htblUsers SET " + field + "=@p1 WHERE userid=@p2", DB.NewDBParameter("@p1", request.Request["value"]), DB.NewDBParameter("@p2", id));
            js.AddedRows.Add(new[] { request.Request["value"] });
            
            CacheController.UpdateCacheItem(GARTATRO.Enums.CacheItem.Client, id);
            
            // The log entry does not name the agent or the changed column.
            ConfigLog.Write((int)ChangeType.updated, "Altered agent. (Users)", User.Current());
        }
        catch (Exception ex)
        {
            if (ex.GetType() != typeof(CustomException))
                ErrorLogging.LogToFile(ex, "");
            js.Error = true;
            js.Emsg = ex.Message;
            js.AddedRows.Add(new[] { request.Request["originalvalue"] });
        }
        p.Response.Write(js.GetJson());
    }
    #endregion
}
}
