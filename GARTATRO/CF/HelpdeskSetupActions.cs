/*
 * Serves the requests of the helpdesk configuration page. Load checks the EditConfiguration
 * permission, then picks a handler from the "action" request value. Each handler reads its inputs
 * from HttpContext.Current.Request, changes helpdesk setup tables through DB calls and writes a
 * reply to the page's response. Most handlers build a WS.Exclude.JsReturnObject and fill AddedRows
 * with plain values or ready-made HTML table cells; on an exception they set Error and Emsg, and
 * they log to file unless it is a CustomException. Many handlers also call ConfigLog.Write and
 * UpdateController or CacheController, and some replace shared HttpContext.Application entries
 * ("hdsetup", "businesshours", "ticketmozaiek") so those copies follow the tables.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Globalization;
using System.Linq;
using System.Web.Caching;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using HtmlAgilityPack;
using System.IO;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO;
using GARTATRO.Enums;


namespace GARTATRO.CF
{
    /// <summary>
    /// Holds only static members. Load and LoadZoneDays are public and have event-handler
    /// signatures; every other method has no access modifier, so it is private and is reached
    /// through Load's switch or used as a helper.
    /// </summary>
    public class HelpdeskSetupActions
    {
        /// <summary>
        /// Dispatches on the raw "action" value. The switch compares case-sensitively, so
        /// "SELECTtbldeadlines" and "tbldeadlines" reach different handlers. A missing or unknown
        /// action matches no case, and nothing is written to the response.
        /// </summary>
        public static void Load(Object sender, EventArgs e)
        {
            // The handler is cast to Page because IsPostBack decides below whether the guarded add
            // actions run.
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            // The permission check comes before the switch, so whatever CheckRoleRedirect does for
            // a user without EditConfiguration happens before any handler touches the tables.
            User.Current().CheckRoleRedirect(Enums.Permission.EditConfiguration);
            // The action names follow a pattern built on table names. The plain table name, a
            // SELECT prefix and a CHK prefix lead to different edits: "tblzones" renames a zone,
            // "SELECTtblzones" saves one of its dropdowns, and "CHKtblzones" moves the default
            // flag.
            switch (context.Request["action"])
            {
                case "editsetting": { EditSetting(); break; }
                case "SELECTtbldeadlines": { UpdateDeadline(); break; }
                case "tbldeadlines": { EditDeadline(); break; }
                // On a first GET, adddeadline and the other add actions guarded by IsPostBack skip
                // their handler, so the page can render without inserting anything.
                case "adddeadline": { if (page.IsPostBack) { AddDeadline(); } break; }
                case "deletedeadline": { DeleteDeadline(); break; }
                case "addshownrelations": { if (page.IsPostBack) ShowRelations(); break; }
                case "deletedisplayrelation": { DeleteDisplayRelation(); break; }
                case "hideallrelations": { HideAllRelations(); break; }
                case "deleteexclusion": { DeleteExclusion(); break; }
                case "addexclusion": { if (page.IsPostBack) { AddExclusion(); } break; }
                case "addagentexclusion": { if (page.IsPostBack) { AddAgentExclusion(); } break; }
                case "addzone": { if (page.IsPostBack) { AddZone(); } break; }
                case "deletezone": { DeleteZone(); break; }
                case "tblzones": { UpdateZoneProperty(); break; }
                case "SELECTtblzones": { GetZoneData(); break; }
                case "CHKtblzones": { UpdateDefaultZone(); break; }
                case "addscheduletype": { if (page.IsPostBack) { AddScheduleType(); } break; }
                case "deletescheduletype": { DeleteScheduleType(); break; }
                case "tblscheduletypes": { UpdateScheduleType(); break; }
                case "scheduletypecolor": { UpdateScheduleTypeColor(); break; }
                case "CHKtblscheduletypes": { UpdateScheduleAvailable(); break; }
                case "setscheduletypedefault": { SetScheduleTypeDefault(); break; }
                case "addsla": { if (page.IsPostBack) { AddSLA(); } break; }
                case "deletesla": { DeleteSla(); break; }
                case "tblslas": { UpdateSla(); break; }
                case "editslatimes": { UpdateSlaTimes(); break; }
                case "editslatypes": { UpdateTypes(); break; }
                case "editslaprios": { UpdatePrios(); break; }
                case "editslasources": { UpdateSources(); break; }
                case "delslaclient": { DeleteSlaClient(); break; }
                // addslaclient has no IsPostBack guard, so a request carrying this action inserts
                // on a GET as well.
                case "addslaclient": { AddSlaClient(); break; }
                case "editslacompanies": { UpdateSlaCompanies(); break; }
                case "editsladeps": { UpdateSlaDeps(); break; }
                case "SELECTtblslas": { GetSlaData(); break; }
                case "slasort": { SlaSort(); break; }
                case "setbusinesshours": { SaveBusinessHours(); break; }
                case "CHKtblslas": { UpdateSlaEnabled(); break; }
                case "editshortcut": { SaveShortcutCode(); break; }
                case "deletedemodatadisplay": { break; }
                case "deletedemotickets": { DeleteDemoTickets(); break; }
            }
        }

        //********************** General **********************************

        static void EditSetting()
        {
            // Saves one setting column, named by the "field" request value, into htblsetup or
            // htblemailsetup. It then logs the old and new value where a log text exists and
            // echoes the posted JSON back. The column and table names are concatenated into the
            // SQL text, which is why the field name is checked against a pattern before any query
            // is built.
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;


            var resturnObject = new WS.Exclude.JsReturnObject();

            try
            {
                var field = context.Request["field"];
                // Only letters, digits and underscores pass. A null field makes Regex.IsMatch
                // throw, and the catch block turns that into an error reply plus a file log entry.
                if (!Regex.IsMatch(field, "^[A-Za-z0-9_]+$"))
                {
                    throw new CustomException("Invalid setting.");
                }
                var javaScriptSerializer = new JavaScriptSerializer();
                // The value arrives as a JSON object keyed by field name, e.g.
                // {"maxkbarticles":"10"}. If the object has no entry for the field, the indexer
                // throws KeyNotFoundException before anything is read or written.
                var dupValues = javaScriptSerializer.Deserialize<Dictionary<string, string>>(context.Request["value"]);
                object newValue = dupValues[field];

                // Type 2 marks a checkbox. The stored value becomes a bool: "on" gives true and
                // any other text gives false.
                if (context.Request["type"] == "2") // checkbox
                {
                    newValue = dupValues[field] == "on";
                }

                var value = 0;
                // Any text that parses as an int replaces newValue, whatever the type. "10"
                // becomes the int 10. "on" does not parse, so a checkbox keeps its bool. value
                // holds the parsed number, or 0 when parsing fails, and is reused later for the
                // ticketshover log text.
                if (int.TryParse(dupValues[field], out value))
                {
                    newValue = value; //Cast to int db that columns in de htblsetup table are all int
                }

                // Three fields live in htblemailsetup and every other field is written to
                // htblsetup. The chosen table also decides at the end whether the shared "hdsetup"
                // dataset is reloaded.
                var table = "htblsetup";

                if (field == "interfacelinks" || field == "interfacelinkhostname" || field == "allowkblinks")
                {
                    table = "htblemailsetup";
                }

                var description = context.Request["description"];
                if (context.Request["type"] == "2") //checkbox
                {
                    // The old value is read before the UPDATE so the log can show both states. The
                    // (bool) cast needs the column to come back as a bool. Neither statement has a
                    // WHERE clause, so the setup table is handled as a single row.
                    var oldValue = (bool)DB.ExecuteScalar("Select " + field + " from " + table);
                    DB.ExecuteNonQuery("UPDATE " + table + " SET " + field + " = @p1", DB.NewDBParameter("@p1", newValue));
                    ConfigLog.Write((int)ChangeType.updated, "Altered '" + (description ?? field) + "' checkbox. (General)", oldValue, newValue, User.Current(),
                        "checkbox");
                }
                else if (context.Request["type"] == "1" && context.Request["field"] == "ticketshover") //radiobutton
                {

                    // ticketshover is stored as 0, 1 or 2. The old and new numbers both go through
                    // convertTicketHover, so the log shows labels rather than digits.
                    var oldTickethover = (int)DB.ExecuteScalar("Select " + field + " from " + table);
                    var oldString = convertTicketHover(oldTickethover);
                    var newString = convertTicketHover(value);

                    DB.ExecuteNonQuery("UPDATE " + table + " SET " + field + " = @p1", DB.NewDBParameter("@p1", newValue));

                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Show on ticket hover (on 'All tickets' page)' radiobutton. (General)", oldString, newString, User.Current(),
                        "radiobutton");

                }
                else
                {
                    // Left untyped because the remaining fields mix ints and strings. The switch
                    // below casts it per field where a log text needs a specific type.
                    var oldValue = DB.ExecuteScalar("Select " + field + " from " + table);

                    // The password is not written through the generic UPDATE. The form sends
                    // "*****" as a placeholder for an unchanged password; in that case nothing is
                    // written and the stored value stays.
                    if (context.Request["field"] == "attfolderpass")
                    {
                        if (newValue.ToString() != "*****")
                        {
                            // The object stored in Application["CredentialEncryption"] supplies
                            // both the encryptor for the password and the hash that is saved next
                            // to it in attfolderkeyhash.
                            var newEncryptPass = ((CredentialEncryption)context.Application["CredentialEncryption"]).Encrypt();
                            var credentialEncryptionHash = ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash;

                            var query = "UPDATE htblsetup SET attfolderpass = @p1, attfolderkeyhash = @p2";
                            // An empty password is stored as DBNull instead of being encrypted.
                            // This clears the column, while attfolderkeyhash is still updated.
                            DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", newValue.ToString() != ""
                                    ? (object)newEncryptPass.Encrypt(newValue.ToString())
                                    : DBNull.Value),
                                DB.NewDBParameter("@p2", credentialEncryptionHash));
                        }
                    }
                    else
                    {
                        DB.ExecuteNonQuery("UPDATE " + table + " SET " + field + " = @p1", DB.NewDBParameter("@p1", newValue));
                    }

                    // Only the fields named in this switch get a log entry. Any other text or
                    // radiobutton field that reaches this branch is saved without a
                    // ConfigLog.Write call.
                    switch (field)
                    {
                        case "interfacelinkhostname":
                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Hostname' text field. (General)", oldValue, newValue, User.Current());
                            break;
                        case "attachmentsfolder":
                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Attachments folder' text field. (Use custom folder for attachments, General)", oldValue,
                                newValue, User.Current());
                            break;
                        case "attfolderlogin":
                            ConfigLog.Write((int)ChangeType.updated, "Altered 'login' text field. (Use custom folder for attachments, General)", oldValue, newValue, User.Current());
                            break;
                        case "pasteventsdeletion":
                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Delete past events after x days' text field. (Events)", oldValue, newValue, User.Current());
                            break;
                        case "assigntype":
                            // ConvertAssignValues maps assigntype codes 1 to 4 to labels for the
                            // log. Both casts need an int, which newValue only is when the posted
                            // text parsed as a number.
                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Assign tickets' combobox. (Auto assign)", ConvertAssignValues((int)oldValue),
                                ConvertAssignValues((int)newValue), User.Current());
                            break;
                        case "attfolderpass":
                            ConfigLog.Write((int)ChangeType.updated, "Altered 'custom folder password'. (General)", User.Current());
                            break;
                        case "disablehelpdesk":
                            // The message chooses "disabled" or "enabled" by comparing newValue's
                            // text with "on". The old and new numbers go through
                            // ConvertAssignValues like assigntype.
                            ConfigLog.Write((int)ChangeType.updated, "Helpdesk menus " + (newValue.ToString() == "on" ? "disabled" : "enabled") + ". (General)",
                                ConvertAssignValues((int)oldValue), ConvertAssignValues((int)newValue), User.Current());
                            break;
                        case "kbattachmentstop":
                            // The old value is cast to bool and logged as 1 or 0. The new value is
                            // passed in its stored form.
                            ConfigLog.Write((int)ChangeType.updated, "Knowledgebase attachments location altered . (Knowledgebase options)",
                                (bool)oldValue ? 1 : 0, newValue, User.Current());
                            break;
                        case "maxkbarticles":
                            ConfigLog.Write((int)ChangeType.updated, "Altered max shown knowledgebase articles. (Knowledgebase options)", oldValue, newValue,
                                User.Current());
                            break;
                    }
                }

                // "hdsetup" holds the htblsetup columns plus htblemailsetup.allowkblinks. It is
                // reloaded after a change to htblsetup or to allowkblinks. The other two
                // htblemailsetup fields are not part of it and leave it unchanged.
                if (table == "htblsetup" || field == "allowkblinks")
                {
                    // The comma join pairs every htblsetup row with every htblemailsetup row, so
                    // with one row in each table the dataset holds one row.
                    context.Application["hdsetup"] = DB.ExecuteDataset("SELECT htblsetup.*, htblemailsetup.allowkblinks FROM htblsetup, htblemailsetup");
                }

                // The posted JSON text is echoed back as the only added row.
                resturnObject.AddedRows.Add(new[] { context.Request["value"] });

                // This is reached only when every step above succeeded, because an exception jumps
                // straight to the catch block.
                UpdateController.Update(Enums.UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                // A CustomException carries a message meant for the user and is not logged to
                // file. Any other exception is logged, and its message is still sent to the client
                // in Emsg.
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            // Both the success path and the error path reach this write, so the client receives a
            // JsReturnObject either way.
            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Maps assign type codes to labels: 1 Manual, 2 Default agent, 3 Round robin, 4 Load
        /// balancing. Any other code, including 0, gives an empty string. EditSetting uses it for
        /// both assigntype and disablehelpdesk log entries.
        /// </summary>
        static string ConvertAssignValues(int oldValueEnum)
        {
            switch (oldValueEnum)
            {
                case 1: return "Manual";
                case 2: return "Default agent";
                case 3: return "Round robin";
                case 4: return "Load balancing";

            }

            return "";
        }

        /// <summary>
        /// Turns the ticketshover code into its label: 0 Ticket description, 1 Last public note, 2
        /// Last internal note. Because these are separate if statements with no else, any other
        /// number leaves description as an empty string.
        /// </summary>
        static string convertTicketHover(int i)
        {
            var description = "";
            if (i == 0)
            {
                description = "Ticket description";
            }
            if (i == 1)
            {
                description = "Last public note";
            }
            if (i == 2)
            {
                description = "Last internal note";
            }
            return description;
        }

        //********************** Exclusions *******************************

        static void DeleteExclusion()
        {
            // Deletes one htblassignexclusions row by exclusionid. The row's type is read first
            // because it decides the log entry: type 1 is an agent exclusion logged with the
            // agent's user name, type 2 gets a plain message, and other types are deleted without
            // a log entry.
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            var resturnObject = new WS.Exclude.JsReturnObject();

            try
            {
                var name = "";

                // int.Parse throws on a missing or non-numeric id, which ends in an error reply
                // before anything is deleted.
                var id = int.Parse(context.Request["exclusionid"]);
                // The type has to be read before the DELETE, since the row no longer exists
                // afterwards.
                var type = (int)DB.ExecuteScalar("Select type from htblassignexclusions where assignexclusionid = @assignexclusionid", DB.NewDBParameter("@assignexclusionid", id));

                if (type == 1)
                {
                    // For type 1 rows, typeid holds an agentid. The name query goes from the agent
                    // to its htblusers row, so the log names the person rather than a number.
                    var agentId = DB.ExecuteScalar("Select typeid from htblassignexclusions where assignexclusionid = @assignexclusionid", DB.NewDBParameter("@assignexclusionid", id));

                    name = (string)DB.ExecuteScalar("Select name from htblusers join htblagents a on a.userid = htblusers.userid where a.userid = (Select userid from htblagents where agentid = @agentid)", DB.NewDBParameter("@agentId", agentId));
                }

                // The delete uses only the exclusion id, so any row type is removed the same way.
                DB.ExecuteNonQuery("DELETE FROM htblassignexclusions WHERE assignexclusionid=@p1", DB.NewDBParameter("@p1", id));

                if (type == 1)
                {
                    ConfigLog.Write((int)ChangeType.deleted, "Deleted agent exclusion '" + name + "'.", name, User.Current());
                }
                else if (type == 2)
                {
                    ConfigLog.Write((int)ChangeType.deleted, "Deleted exclusion.", User.Current());
                }

                UpdateController.Update(Enums.UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Adds an exclusion for a non-agent item. selectedtype chooses the kind and itemid the
        /// item, and both go into htblassignexclusions. The reply row is the new id, the kind label
        /// and the item name.
        /// </summary>
        static void AddExclusion()
        {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            var resturnObject = new WS.Exclude.JsReturnObject();

            try
            {
                var id = int.Parse(context.Request["itemid"]);
                var selperstype = int.Parse(context.Request["selectedtype"]);
                var name = "";
                var itemname = context.Request["itemname"];
                // Types 2 to 5 get a label. Any other number leaves the label empty but is still
                // inserted. Type 1 rows are created by AddAgentExclusion instead.
                switch (selperstype)
                {
                    case 2:
                        name = "Agent team";
                        break;
                    case 3:
                        name = "Ticket type";
                        break;
                    case 4:
                        name = "Ticket state";
                        break;
                    case 5:
                        name = "Ticket priority";
                        break;
                }

                var lastId = 0;
                // lastId is sent back as the row's first cell, which is the id DeleteExclusion
                // later expects as exclusionid.
                DB.ExecuteInsert("INSERT INTO htblassignexclusions(type, typeid) VALUES(@p1,@p2)", out lastId, DB.NewDBParameter("@p1", selperstype),
                    DB.NewDBParameter("@p2", id));

                // Three cells, in this order: the new id, the kind label, and the item name as
                // posted.
                var array = new[] { lastId.ToString(), name, itemname };
                resturnObject.AddedRows.Add(array);

                ConfigLog.Write((int)ChangeType.added, "Added new exclusion: " + itemname + ".", itemname, User.Current());

                UpdateController.Update(Enums.UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Performs the same insert as AddExclusion with the type fixed at 1, so DeleteExclusion
        /// later reads typeid as an agentid. The reply row has two cells: the new id and the posted
        /// agent name.
        /// </summary>
        static void AddAgentExclusion()
        {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            var resturnObject = new WS.Exclude.JsReturnObject();

            try
            {
                // The agent id must parse as an int; otherwise nothing is inserted and the catch
                // block reports the error.
                var id = int.Parse(context.Request["agentid"]);
                var name = context.Request["agentname"];

                var lastId = 0;
                DB.ExecuteInsert("INSERT INTO htblassignexclusions(type, typeid) VALUES(@p1,@p2)", out lastId, DB.NewDBParameter("@p1", 1),
                    DB.NewDBParameter("@p2", id));

                var array = new[] { lastId.ToString(), name };
                resturnObject.AddedRows.Add(array);

                ConfigLog.Write((int)ChangeType.added, "Added new agent exclusion: " + name + ".", name, User.Current());

                UpdateController.Update(Enums.UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        //********************** Zones **********************************

        static void AddZone()
        {
            // Inserts a zone with its name, timezone, country, date format, seven day flags with
            // two time fields per day, and the default flag. It answers with one row of HTML cells
            // whose dropdowns are preset to the saved values.
            var context = HttpContext.Current;
            var page = (Page)HttpContext.Current.Handler;

            var resturnObject = new WS.Exclude.JsReturnObject();
            // The specific cultures are sorted in place by their region's native name, so the
            // country dropdown comes out alphabetical. The outer loop repeats the adjacent swaps
            // once per culture, which gives enough passes for the sort to finish.
            CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
            for (int j = 0; j < cultures.Length; j++)
            {
                for (int i = 0; i < cultures.Length - 1; i++)
                {
                    // RegionInfo is built from the name of each specific culture. Neutral cultures
                    // are excluded by the GetCultures filter.
                    if (new RegionInfo(cultures[i].Name).NativeName.CompareTo(new RegionInfo(cultures[i + 1].Name).NativeName) > 0)
                    {
                        // Swap step: when the left name compares greater, the two cultures trade
                        // places.
                        CultureInfo temp = cultures[i + 1];
                        cultures[i + 1] = cultures[i];
                        cultures[i] = temp;
                    }
                }
            }

            try
            {
                var country = context.Request["country"];
                var dateformat = context.Request["dateformat"];
                var name = context.Request["name"];
                var timezone = context.Request["timezone"];
                // The default flag is 0 unless the checkbox posted "on".
                var defaultZone = context.Request["default"] == "on" ? 1 : 0;

                // When the table is still empty, the new zone is made the default regardless of
                // the checkbox, so the first zone is the default from the start.
                if (DB.ExecuteScalar("SELECT COUNT(zoneid) FROM htblzones").ToString() == "0")
                {
                    defaultZone = 1;
                }

                // A ticked checkbox posts "on" and maps to 1; an unticked box is absent and maps
                // to 0. The txt fields hold each day's two times and are stored as posted, without
                // parsing.
                var chMon = context.Request["chMon"] == "on" ? 1 : 0;
                var chTue = context.Request["chTue"] == "on" ? 1 : 0;
                var chWed = context.Request["chWed"] == "on" ? 1 : 0;
                var chThu = context.Request["chThu"] == "on" ? 1 : 0;
                var chFri = context.Request["chFri"] == "on" ? 1 : 0;
                var chSat = context.Request["chSat"] == "on" ? 1 : 0;
                var chSun = context.Request["chSun"] == "on" ? 1 : 0;
                var txtMon = context.Request["txtMon"];
                var txtTue = context.Request["txtTue"];
                var txtWed = context.Request["txtWed"];
                var txtThu = context.Request["txtThu"];
                var txtFri = context.Request["txtFri"];
                var txtSat = context.Request["txtSat"];
                var txtSun = context.Request["txtSun"];
                var txtMon2 = context.Request["txtMon2"];
                var txtTue2 = context.Request["txtTue2"];
                var txtWed2 = context.Request["txtWed2"];
                var txtThu2 = context.Request["txtThu2"];
                var txtFri2 = context.Request["txtFri2"];
                var txtSat2 = context.Request["txtSat2"];
                var txtSun2 = context.Request["txtSun2"];

                // The form posts 1, 2 or 3 and the matching pattern string is stored. Any other
                // value is stored unchanged and then matches none of the options in the returned
                // date-format dropdown.
                switch (dateformat)
                {
                    case "1": dateformat = "dd/MM/yyyy"; break;
                    case "2": dateformat = "MM/dd/yyyy"; break;
                    case "3": dateformat = "yyyy-MM-dd"; break;
                }

                // The column list is built in a loop. For i from 1 to 7 it appends dayi, dayitime1
                // and dayitime2, e.g. day1, day1time1, day1time2 for Monday up to day7 for Sunday.
                // That gives 4 + 21 + 1 = 26 columns for @p1 to @p26, so the parameters must
                // follow the Monday-first order.
                var query = @"INSERT INTO htblzones(name, timezone, country, dateformat";
                for (int i = 1; i < 8; i++)
                {
                    query += ", day" + i + ", day" + i + "time1, day" + i + "time2";
                }

                var lastId = 0;
                // [default] is bracketed because default is a reserved word in the SQL text.
                query += ", [default]) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18,@p19,@p20,@p21,@p22,@p23,@p24,@p25,@p26)";
                DB.ExecuteInsert(query, out lastId, DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", timezone), DB.NewDBParameter("@p3", country),
                    DB.NewDBParameter("@p4", dateformat), DB.NewDBParameter("@p5", chMon), DB.NewDBParameter("@p6", txtMon), DB.NewDBParameter("@p7", txtMon2),
                    DB.NewDBParameter("@p8", chTue), DB.NewDBParameter("@p9", txtTue), DB.NewDBParameter("@p10", txtTue2), DB.NewDBParameter("@p11", chWed),
                    DB.NewDBParameter("@p12", txtWed), DB.NewDBParameter("@p13", txtWed2), DB.NewDBParameter("@p14", chThu), DB.NewDBParameter("@p15", txtThu),
                    DB.NewDBParameter("@p16", txtThu2), DB.NewDBParameter("@p17", chFri), DB.NewDBParameter("@p18", txtFri), DB.NewDBParameter("@p19", txtFri2),
                    DB.NewDBParameter("@p20", chSat), DB.NewDBParameter("@p21", txtSat), DB.NewDBParameter("@p22", txtSat2), DB.NewDBParameter("@p23", chSun),
                    DB.NewDBParameter("@p24", txtSun), DB.NewDBParameter("@p25", txtSun2), DB.NewDBParameter("@p26", defaultZone));

                // When the new zone is the default, every other row is cleared afterwards so one
                // default remains. Comparing with lastId keeps the new row out of the reset.
                if (defaultZone == 1)
                {
                    var query1 = @"UPDATE htblzones SET [DEFAULT] = @p1 WHERE zoneid <> @p2";
                    DB.ExecuteNonQuery(query1, DB.NewDBParameter("@p1", 0), DB.NewDBParameter("@p2", lastId));
                }

                // The timezone select is built from TimeZoneInfo.GetSystemTimeZones with the
                // posted display name preselected. Names are HTML-encoded because they go into
                // markup.
                var timezones = "<select style=\"width: 220px;\" name=\"timezoneselect\" title=\"timezoneselect\">";

                ReadOnlyCollection<TimeZoneInfo> timeZones = TimeZoneInfo.GetSystemTimeZones();
                foreach (TimeZoneInfo timeZone in timeZones)
                {
                    timezones += "<option value=\"" + HttpUtility.HtmlAttributeEncode(timeZone.DisplayName) + "\" " + (timezone == timeZone.DisplayName
                                                                                         ? "selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(timeZone.DisplayName) +
                                 "</option>";
                }

                timezones += "</select>";

                var countries = "<select class=\"countryselect\" name=\"countryselect\" title=\"countryselect\" style=\"width: 220px; height: 17px;\">";

                // Options use the culture's LCID as their value, so the posted country is compared
                // with the LCID text to mark the selection. The label joins the region's native
                // name with the culture's native name cut at the first "(", so a name "X (Y)"
                // shows as "X ".
                foreach (CultureInfo culture in cultures)
                {
                    countries += "<option value=\"" + (culture.LCID) + "\" " + (culture.LCID.ToString() == country ? "selected=\"selected\"" : "") + ">" +
                                 (new RegionInfo(culture.Name).NativeName + " - " + culture.NativeName.Split('(')[0]) + "</option>";
                }

                countries += "</select>";

                var dateFormats = "<select name=\"dateformatselect\" title=\"dateformatselect\">";

                // The selection compares the converted pattern, so a posted 2 marks the MM/dd/yyyy
                // option.
                dateFormats += "<option value=\"1\" " + (dateformat == "dd/MM/yyyy" ? "selected=\"selected\"" : "") + ">dd/MM/yyyy</option>";
                dateFormats += "<option value=\"2\" " + (dateformat == "MM/dd/yyyy" ? "selected=\"selected\"" : "") + ">MM/dd/yyyy</option>";
                dateFormats += "<option value=\"3\" " + (dateformat == "yyyy-MM-dd" ? "selected=\"selected\"" : "") + ">yyyy-MM-dd</option>";

                dateFormats += "</select>";

                // Seven cells, in this order: id, name, timezone select, country select,
                // date-format select, Show days link carrying the id in data-zoneid, and the
                // default checkbox. For the default zone the checkbox is rendered checked and
                // disabled.
                string[] array =
                    {
                        lastId.ToString(),
                        name,
                        timezones,
                        countries,
                        dateFormats,
                        "<a class=\"showdetails zonedays\" href=\"#\" data-zoneid=\"" + lastId + "\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/expand.gif\" width=\"9\" height=\"9\" style=\"padding-top:1px\"/>&nbsp;Show days</a>",
                        "<input type=\"checkbox\" class=\"defaultzone\" " + (defaultZone == 1 ? "checked=\"checked\" disabled=\"disabled\"" : "") + "/>"
                    };
                resturnObject.AddedRows.Add(array);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }
            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Removes a zone unless it is the default. The [default] flag is read first; if it is set,
        /// a CustomException refuses the delete, so the message reaches the client without a file
        /// log entry.
        /// </summary>
        static void DeleteZone()
        {
            var resturnObject = new WS.Exclude.JsReturnObject();
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            try
            {
                var zoneId = int.Parse(context.Request["zoneid"]);
                var query = "SELECT [default] FROM htblzones WHERE zoneid=@p1";
                var dataTable = DB.ExecuteDataset(query, DB.NewDBParameter("@p1", zoneId));
                // bool.Parse needs the column text to be True or False. For an unknown zoneid,
                // Rows[0] throws, and nothing is deleted.
                if (bool.Parse(dataTable.Rows[0][0].ToString()))
                {
                    throw new CustomException("The default zone cannot be removed.");
                }

                query = "DELETE FROM htblzones WHERE zoneid=@p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", zoneId));
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }
            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Renames a zone from an inline edit. On success the new value is echoed back; on failure
        /// the request's originalvalue is echoed instead. No log entry is written.
        /// </summary>
        static void UpdateZoneProperty()
        {
            var context = HttpContext.Current;
            var resturnObject = new WS.Exclude.JsReturnObject();


            var page = (Page)HttpContext.Current.Handler;

            try
            {
                var zoneid = int.Parse(context.Request["zoneid"]);

                var query = "UPDATE htblzones SET name=@p1 WHERE zoneid=@p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", context.Request["value"]), DB.NewDBParameter("@p2", zoneid));
                resturnObject.AddedRows.Add(new[] { context.Request["value"] });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
                // Sending originalvalue with the error gives the client the text the cell held
                // before the edit.
                resturnObject.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Saves one dropdown change for a zone. The three request fields are tested in order
        /// (timezoneselect, then countryselect, then dateformatselect) and only the first one
        /// present is written. The reply row is "ok", or originalvalue on error.
        /// </summary>
        static void GetZoneData()
        {
            var context = HttpContext.Current;
            var resturnObject = new WS.Exclude.JsReturnObject();

            var page = (Page)HttpContext.Current.Handler;

            var timezone = context.Request["timezoneselect"];
            var country = context.Request["countryselect"];
            var dateformat = context.Request["dateformatselect"];

            try
            {
                var zoneid = int.Parse(context.Request["zoneid"]);
                // The three values are read before the try block and only checked for null here.
                // When none of the three is present, nothing is updated and "ok" is still
                // returned.
                if (timezone != null)
                {
                    var query = "UPDATE htblzones SET timezone=@p1 WHERE zoneid=@p2";
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", context.Request["timezoneselect"]), DB.NewDBParameter("@p2", zoneid));
                }
                else if (country != null)
                {
                    var query = "UPDATE htblzones SET country=@p1 WHERE zoneid=@p2";
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", context.Request["countryselect"]), DB.NewDBParameter("@p2", zoneid));
                }
                else if (dateformat != null)
                {
                    // Date format codes 1 to 3 become the same patterns AddZone stores, so both
                    // paths keep the column in one format.
                    dateformat = context.Request["dateformatselect"];
                    switch (dateformat)
                    {
                        case "1": dateformat = "dd/MM/yyyy"; break;
                        case "2": dateformat = "MM/dd/yyyy"; break;
                        case "3": dateformat = "yyyy-MM-dd"; break;
                    }
                    var query = "UPDATE htblzones SET dateformat=@p1 WHERE zoneid=@p2";
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", dateformat), DB.NewDBParameter("@p2", zoneid));
                }
                resturnObject.AddedRows.Add(new[] { "ok" });

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
                resturnObject.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Handles the zone days form. On first load it fills seven rows of controls from the
        /// htblzones row. On postback it saves all 21 day values and writes a JsReturnObject. The
        /// form control's ID gets the zoneid appended, e.g. frmEditZoneDays becomes
        /// frmEditZoneDays12 for zone 12.
        /// </summary>
        public static void LoadZoneDays(Object sender, EventArgs e)
        {
            var context = HttpContext.Current;

            var page = (Page)HttpContext.Current.Handler;
            if (!page.IsPostBack)
            {
                var zoneid = (HiddenField)page.FindControl("zoneid");
                // The hidden field carries the zoneid into the postback, where the handler reads
                // it from the request again.
                zoneid.Value = context.Request["zoneid"];
                var query = "SELECT * FROM htblzones WHERE zoneid=@p1";
                // The zoneid is passed as the raw request string rather than a parsed int. Rows[0]
                // below throws if no zone matches.
                var dataTable = DB.ExecuteDataset(query, DB.NewDBParameter("@p1", context.Request["zoneid"]));
                page.FindControl("frmEditZoneDays").ID += context.Request["zoneid"];

                var txtMon = (HtmlInputText)page.FindControl("txtMon");
                // Stored times are parsed and shown in the current culture's short time format.
                // day1 is Monday and day7 Sunday, matching AddZone's column order. An empty stored
                // time makes DateTime.Parse throw.
                txtMon.Value = DateTime.Parse(dataTable.Rows[0]["day1time1"].ToString()).ToShortTimeString();
                var txtMon2 = (HtmlInputText)page.FindControl("txtMon2");
                txtMon2.Value = DateTime.Parse(dataTable.Rows[0]["day1time2"].ToString()).ToShortTimeString();
                var chMon = (CheckBox)page.FindControl("chMon");
                // bool.Parse needs each day flag's text to be True or False.
                chMon.Checked = bool.Parse(dataTable.Rows[0]["day1"].ToString());

                var txtTue = (HtmlInputText)page.FindControl("txtTue");
                txtTue.Value = DateTime.Parse(dataTable.Rows[0]["day2time1"].ToString()).ToShortTimeString();
                var txtTue2 = (HtmlInputText)page.FindControl("txtTue2");
                txtTue2.Value = DateTime.Parse(dataTable.Rows[0]["day2time2"].ToString()).ToShortTimeString();
                var chTue = (CheckBox)page.FindControl("chTue");
                chTue.Checked = bool.Parse(dataTable.Rows[0]["day2"].ToString());

                var txtWed = (HtmlInputText)page.FindControl("txtWed");
                txtWed.Value = DateTime.Parse(dataTable.Rows[0]["day3time1"].ToString()).ToShortTimeString();
                var txtWed2 = (HtmlInputText)page.FindControl("txtWed2");
                txtWed2.Value = DateTime.Parse(dataTable.Rows[0]["day3time2"].ToString()).ToShortTimeString();
                var chWed = (CheckBox)page.FindControl("chWed");
                chWed.Checked = bool.Parse(dataTable.Rows[0]["day3"].ToString());

                var txtThu = (HtmlInputText)page.FindControl("txtThu");
                txtThu.Value = DateTime.Parse(dataTable.Rows[0]["day4time1"].ToString()).ToShortTimeString();
                var txtThu2 = (HtmlInputText)page.FindControl("txtThu2");
                txtThu2.Value = DateTime.Parse(dataTable.Rows[0]["day4time2"].ToString()).ToShortTimeString();
                var chThu = (CheckBox)page.FindControl("chThu");
                chThu.Checked = bool.Parse(dataTable.Rows[0]["day4"].ToString());

                var txtFri = (HtmlInputText)page.FindControl("txtFri");
                txtFri.Value = DateTime.Parse(dataTable.Rows[0]["day5time1"].ToString()).ToShortTimeString();
                var txtFri2 = (HtmlInputText)page.FindControl("txtFri2");
                txtFri2.Value = DateTime.Parse(dataTable.Rows[0]["day5time2"].ToString()).ToShortTimeString();
                var chFri = (CheckBox)page.FindControl("chFri");
                chFri.Checked = bool.Parse(dataTable.Rows[0]["day5"].ToString());

                var txtSat = (HtmlInputText)page.FindControl("txtSat");
                txtSat.Value = DateTime.Parse(dataTable.Rows[0]["day6time1"].ToString()).ToShortTimeString();
                var txtSat2 = (HtmlInputText)page.FindControl("txtSat2");
                txtSat2.Value = DateTime.Parse(dataTable.Rows[0]["day6time2"].ToString()).ToShortTimeString();
                var chSat = (CheckBox)page.FindControl("chSat");
                chSat.Checked = bool.Parse(dataTable.Rows[0]["day6"].ToString());

                var txtSun = (HtmlInputText)page.FindControl("txtSun");
                txtSun.Value = DateTime.Parse(dataTable.Rows[0]["day7time1"].ToString()).ToShortTimeString();
                var txtSun2 = (HtmlInputText)page.FindControl("txtSun2");
                txtSun2.Value = DateTime.Parse(dataTable.Rows[0]["day7time2"].ToString()).ToShortTimeString();
                var chSun = (CheckBox)page.FindControl("chSun");
                chSun.Checked = bool.Parse(dataTable.Rows[0]["day7"].ToString());
            }
            else
            {
                // Postback branch: the same "on" to 1 mapping and the same posted text fields as
                // AddZone.
                var resturnObject = new WS.Exclude.JsReturnObject();

                var zoneid = int.Parse(context.Request["zoneid"]);
                var chMon = context.Request["chMon"] == "on" ? 1 : 0;
                var chTue = context.Request["chTue"] == "on" ? 1 : 0;
                var chWed = context.Request["chWed"] == "on" ? 1 : 0;
                var chThu = context.Request["chThu"] == "on" ? 1 : 0;
                var chFri = context.Request["chFri"] == "on" ? 1 : 0;
                var chSat = context.Request["chSat"] == "on" ? 1 : 0;
                var chSun = context.Request["chSun"] == "on" ? 1 : 0;
                var txtMon = context.Request["txtMon"];
                var txtTue = context.Request["txtTue"];
                var txtWed = context.Request["txtWed"];
                var txtThu = context.Request["txtThu"];
                var txtFri = context.Request["txtFri"];
                var txtSat = context.Request["txtSat"];
                var txtSun = context.Request["txtSun"];
                var txtMon2 = context.Request["txtMon2"];
                var txtTue2 = context.Request["txtTue2"];
                var txtWed2 = context.Request["txtWed2"];
                var txtThu2 = context.Request["txtThu2"];
                var txtFri2 = context.Request["txtFri2"];
                var txtSat2 = context.Request["txtSat2"];
                var txtSun2 = context.Request["txtSun2"];

                try
                {
                    // Parameter names start at @p5 so the day values keep the numbering of
                    // AddZone's insert; @p26 is the zoneid.
                    var query =
                        @"UPDATE htblzones SET day1=@p5,day1time1=@p6,day1time2=@p7,day2=@p8,day2time1=@p9,day2time2=@p10,day3=@p11,day3time1=@p12,day3time2=@p13,
                    day4=@p14,day4time1=@p15,day4time2=@p16,day5=@p17,day5time1=@p18,day5time2=@p19,day6=@p20,day6time1=@p21,day6time2=@p22,day7=@p23,day7time1=@p24,day7time2=@p25 WHERE zoneid=@p26";
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p5", chMon), DB.NewDBParameter("@p6", txtMon), DB.NewDBParameter("@p7", txtMon2), DB.NewDBParameter("@p8", chTue),
                        DB.NewDBParameter("@p9", txtTue), DB.NewDBParameter("@p10", txtTue2), DB.NewDBParameter("@p11", chWed), DB.NewDBParameter("@p12", txtWed),
                        DB.NewDBParameter("@p13", txtWed2), DB.NewDBParameter("@p14", chThu), DB.NewDBParameter("@p15", txtThu), DB.NewDBParameter("@p16", txtThu2),
                        DB.NewDBParameter("@p17", chFri), DB.NewDBParameter("@p18", txtFri), DB.NewDBParameter("@p19", txtFri2), DB.NewDBParameter("@p20", chSat),
                        DB.NewDBParameter("@p21", txtSat), DB.NewDBParameter("@p22", txtSat2), DB.NewDBParameter("@p23", chSun), DB.NewDBParameter("@p24", txtSun),
                        DB.NewDBParameter("@p25", txtSun2), DB.NewDBParameter("@p26", zoneid));
                    // The reply row is "ok" on success, or originalvalue on error.
                    resturnObject.AddedRows.Add(new[] { "ok" });
                }
                catch (Exception ex)
                {
                    if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                    resturnObject.Error = true;
                    resturnObject.Emsg = ex.Message;
                    resturnObject.AddedRows.Add(new[] { context.Request["originalvalue"] });
                }

                page.Response.Write(resturnObject.GetJson());
            }
        }

        /// <summary>
        /// Moves the default flag. All zones are cleared first and then the chosen one is set, so
        /// at most one zone ends up default. If the zoneid matches no row, no zone is the default
        /// afterwards.
        /// </summary>
        static void UpdateDefaultZone()
        {
            var resturnObject = new WS.Exclude.JsReturnObject();

            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            try
            {
                var zoneid = int.Parse(context.Request["zoneid"]);
                // The clear has to come before the set; in the reverse order the chosen zone would
                // lose its flag again.
                DB.ExecuteNonQuery("UPDATE htblzones SET [default]=0");
                var query = "UPDATE htblzones SET [default]=1 WHERE zoneid=@p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", zoneid));
                resturnObject.AddedRows.Add(new[] { context.Request["ok"] });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        //********************** Business hours ***************************

        static bool regexCheck(string time)
        {
            // Accepts H:M times with hour 0 to 23 and minute 0 to 59, with optional leading zeros.
            // "9:05", "09:5" and "23:59" pass; "24:00", "9:60" and "9.30" fail. A null time makes
            // IsMatch throw.
            var regex = new Regex("^([0-9]|0[0-9]|1?[0-9]|2[0-3]):[0-5]?[0-9]$");
            return regex.IsMatch(time);
        }

        /// <summary>
        /// Saves the single business hours row: fourteen start and end times and seven
        /// not-a-workday flags. All times are validated first, each changed flag is logged, the row
        /// is overwritten, and the shared "businesshours" row is reloaded with derived flags.
        /// </summary>
        static void SaveBusinessHours()
        {
            var resturnObject = new WS.Exclude.JsReturnObject();

            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            // The posted keys use a hours[...] form, e.g. hours[businessmon] for Monday's start
            // and hours[businessmon2] for its end.
            var txtMon = context.Request["hours[businessmon]"];
            var txtMon2 = context.Request["hours[businessmon2]"];
            var txtTue = context.Request["hours[businesstue]"];
            var txtTue2 = context.Request["hours[businesstue2]"];
            var txtWed = context.Request["hours[businesswed]"];
            var txtWed2 = context.Request["hours[businesswed2]"];
            var txtThu = context.Request["hours[businessthu]"];
            var txtThu2 = context.Request["hours[businessthu2]"];
            var txtFri = context.Request["hours[businessfri]"];
            var txtFri2 = context.Request["hours[businessfri2]"];
            var txtSat = context.Request["hours[businesssat]"];
            var txtSat2 = context.Request["hours[businesssat2]"];
            var txtSun = context.Request["hours[businesssun]"];
            var txtSun2 = context.Request["hours[businesssun2]"];

            // A not-a-workday flag is true only when the posted value is exactly "1".
            var chMon = context.Request["hours[noworkmon]"] == "1";
            var chTue = context.Request["hours[noworktue]"] == "1";
            var chWed = context.Request["hours[noworkwed]"] == "1";
            var chThu = context.Request["hours[noworkthu]"] == "1";
            var chFri = context.Request["hours[noworkfri]"] == "1";
            var chSat = context.Request["hours[noworksat]"] == "1";
            var chSun = context.Request["hours[noworksun]"] == "1";

            bool updated = false;

            try
            {
                // Validation runs before any read or write, so a single bad time rejects the whole
                // save with a CustomException message and no log entry.
                if (!regexCheck(txtMon) || !regexCheck(txtMon2) || !regexCheck(txtTue) || !regexCheck(txtTue2) || !regexCheck(txtWed) || !regexCheck(txtWed2)
                    || !regexCheck(txtThu) || !regexCheck(txtThu2) || !regexCheck(txtFri) || !regexCheck(txtFri2) || !regexCheck(txtSat) || !regexCheck(txtSat2)
                    || !regexCheck(txtSun) || !regexCheck(txtSun2))
                {
                    throw new CustomException("Please enter a correct time format.");
                }

                // Each day's stored flag is compared with the posted one before the UPDATE, so
                // only changed days get a log line; updated records whether any did.
                var oldMon = (bool)DB.ExecuteScalar("Select monnot from htblbusinesshours");
                if (oldMon != chMon)
                {
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Not a workday' checkbox in Business hours table, row 'Monday'. (Business hours)",
                        oldMon, chMon, User.Current(), "checkbox");
                    updated = true;
                }

                var oldTue = (bool)DB.ExecuteScalar("Select tuenot from htblbusinesshours");
                if (oldTue != chTue)
                {
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Not a workday' checkbox in Business hours table, row 'Tuesday'. (Business hours)",
                        oldTue, chTue, User.Current(), "checkbox");
                    updated = true;
                }

                var oldWed = (bool)DB.ExecuteScalar("Select wednot from htblbusinesshours");
                if (oldWed != chWed)
                {
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Not a workday' checkbox in Business hours table, row 'Wednesday'. (Business hours)",
                        oldWed, chWed, User.Current(), "checkbox");
                    updated = true;
                }

                var oldThu = (bool)DB.ExecuteScalar("Select thunot from htblbusinesshours");
                if (oldThu != chThu)
                {
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Not a workday' checkbox in Business hours table, row 'Thursday'. (Business hours)",
                        oldThu, chThu, User.Current(), "checkbox");
                    updated = true;
                }

                var oldFri = (bool)DB.ExecuteScalar("Select frinot from htblbusinesshours");
                if (oldFri != chFri)
                {
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Not a workday' checkbox in Business hours table, row 'Friday'. (Business hours)",
                        oldFri, chFri, User.Current(), "checkbox");
                    updated = true;
                }

                var oldSat = (bool)DB.ExecuteScalar("Select satnot from htblbusinesshours");
                if (oldSat != chSat)
                {
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Not a workday' checkbox in Business hours table, row 'Saturday'. (Business hours)",
                        oldSat, chSat, User.Current(), "checkbox");
                    updated = true;
                }

                var oldSun = (bool)DB.ExecuteScalar("Select sunnot from htblbusinesshours");
                if (oldSun != chSun)
                {
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Not a workday' checkbox in Business hours table, row 'Sunday'. (Business hours)",
                        oldSun, chSun, User.Current(), "checkbox");
                    updated = true;
                }

                // No WHERE clause: the statement overwrites the whole table, which is treated as a
                // single row.
                var query =
                    @"UPDATE htblbusinesshours SET mon=@p1,mon2=@p2,tue=@p3,tue2=@p4,wed=@p5,wed2=@p6,thu=@p7,thu2=@p8,fri=@p9,fri2=@p10,sat=@p11,sat2=@p12,sun=@p13,sun2=@p14,
                                    monnot=@p15,tuenot=@p16,wednot=@p17,thunot=@p18,frinot=@p19,satnot=@p20,sunnot=@p21";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", txtMon), DB.NewDBParameter("@p2", txtMon2), DB.NewDBParameter("@p3", txtTue), DB.NewDBParameter("@p4", txtTue2),
                    DB.NewDBParameter("@p5", txtWed), DB.NewDBParameter("@p6", txtWed2), DB.NewDBParameter("@p7", txtThu), DB.NewDBParameter("@p8", txtThu2), DB.NewDBParameter("@p9", txtFri),
                    DB.NewDBParameter("@p10", txtFri2), DB.NewDBParameter("@p11", txtSat), DB.NewDBParameter("@p12", txtSat2), DB.NewDBParameter("@p13", txtSun), DB.NewDBParameter("@p14", txtSun2),
                    DB.NewDBParameter("@p15", chMon), DB.NewDBParameter("@p16", chTue), DB.NewDBParameter("@p17", chWed), DB.NewDBParameter("@p18", chThu), DB.NewDBParameter("@p19", chFri),
                    DB.NewDBParameter("@p20", chSat), DB.NewDBParameter("@p21", chSun));

                // The shared row marks a day as not a workday when its start equals its end, even
                // if the checkbox was off. For example, mon "9:00" and mon2 "9:00" give monnot
                // 'True'. Only Rows[0] is stored, so the entry holds one DataRow.
                context.Application["businesshours"] = DB.ExecuteDataset(@"SELECT [mon],[mon2],[tue],[tue2],[wed],[wed2],[thu],[thu2],[fri],[fri2],[sat],[sat2],[sun],[sun2],
                                                                    CASE WHEN [mon] = [mon2] THEN 'True' ELSE [monnot] END AS [monnot],
                                                                    CASE WHEN [tue] = [tue2] THEN 'True' ELSE [tuenot] END AS [tuenot],
                                                                    CASE WHEN [wed] = [wed2] THEN 'True' ELSE [wednot] END AS [wednot],
                                                                    CASE WHEN [thu] = [thu2] THEN 'True' ELSE [thunot] END AS [thunot],
                                                                    CASE WHEN [fri] = [fri2] THEN 'True' ELSE [frinot] END AS [frinot],
                                                                    CASE WHEN [sat] = [sat2] THEN 'True' ELSE [satnot] END AS [satnot],
                                                                    CASE WHEN [sun] = [sun2] THEN 'True' ELSE [sunnot] END AS [sunnot]
                                                                    FROM [htblbusinesshours]").Rows[0];
                // The general table message is written only when no flag changed. A save that
                // touches only times still gets a log entry, while a save with flag changes relies
                // on the per-day entries.
                if (!updated)
                {
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Business hours table'. (Business hours)", User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        //************************ Knowledgebase *******************************
        static void DeleteDisplayRelation()
        {
            // Stops showing one relation type by deleting its htblshownclientrelations rows, then
            // logs a fixed message.
            var resturnObject = new WS.Exclude.JsReturnObject();

            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            // The id is parsed before the try block, outside the error handling used for the
            // delete.
            int relationTypeId = int.Parse(context.Request["relationtypeid"].ToString());

            try
            {
                var query = @"DELETE FROM htblshownclientrelations WHERE RelationTypeID = @p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", relationTypeId));

                ConfigLog.Write((int)ChangeType.deleted, "Deleted relation in relations table. (User permissions)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Empties htblshownclientrelations, which hides every relation type at once. No log entry
        /// is written.
        /// </summary>
        static void HideAllRelations()
        {
            var page = (Page)HttpContext.Current.Handler;
            var resturnObject = new WS.Exclude.JsReturnObject();

            try
            {
                DB.ExecuteNonQuery("DELETE FROM htblshownclientrelations");
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Adds several relation types to the shown list from the semicolon-separated "showthese"
        /// value. For example, "3;7" inserts two rows and returns two rows of icon image, id and
        /// name.
        /// </summary>
        static void ShowRelations()
        {
            var context = HttpContext.Current;
            var page = (Page)HttpContext.Current.Handler;

            var resturnObject = new WS.Exclude.JsReturnObject();
            string[] newArray;

            // Splitting on ';' keeps empty pieces, so a trailing semicolon yields an empty id that
            // still goes through the loop.
            string[] shownrelations = context.Request["showthese"].Split(';');

            try
            {
                // Rows are inserted one at a time. A failure partway leaves the earlier inserts
                // stored while the reply reports the error.
                foreach (string relationId in shownrelations)
                {
                    var query = @"INSERT htblshownclientrelations (RelationTypeID) VALUES (@p1)";
                    DB.ExecuteDataset(query, DB.NewDBParameter("@p1", relationId));

                    query = @"SELECT RelationTypeID, RelationTypeIcon16 AS icon, Name FROM tsysAssetRelationTypes WHERE RelationTypeID = @p1";

                    // The inserted id is looked up in tsysAssetRelationTypes for the icon and name
                    // shown in the reply. Rows[0] throws when the id has no relation type, after
                    // the insert has already run.
                    var dataRow = DB.ExecuteDataset(query, DB.NewDBParameter("@p1", relationId)).Rows[0];

                    newArray = new string[3];
                    // Only the icon file name is attribute-encoded; the alt text is empty.
                    newArray[0] = @"<img alt=""" + "" + @""" src=""" + General.PathPrefix() + @"images/" + HttpUtility.HtmlAttributeEncode(dataRow["icon"].ToString()) + @"""/>";
                    newArray[1] = dataRow["RelationTypeID"].ToString();
                    newArray[2] = dataRow["Name"].ToString();

                    resturnObject.AddedRows.Add(newArray);
                }

                // One log entry covers the whole batch, however many ids were posted.
                ConfigLog.Write((int)ChangeType.added, "Added relation in relations table. (User permissions)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }


        /// <summary>
        /// Reached through SELECTtbldeadlines. Without an icon value it stores time × deadlinetype
        /// minutes; for example, time 2 with deadlinetype 60 stores 120. With an icon value it
        /// stores only the image name and leaves the time alone.
        /// </summary>
        static void UpdateDeadline()
        {
            var context = HttpContext.Current;

            var resturnObject = new WS.Exclude.JsReturnObject();

            var page = (Page)HttpContext.Current.Handler;
            try
            {
                if (context.Request["icon"] == null)
                {
                    string query = @"UPDATE htbldeadlines SET [time] = @p1 WHERE deadlineid = @p2";
                    // Both factors must parse as ints. The product goes into [time] and deadlineid
                    // is passed as raw text.
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", int.Parse(context.Request["time"]) * int.Parse(context.Request["deadlinetype"])), DB.NewDBParameter("@p2", context.Request["deadlineid"]));
                }
                else
                {
                    var query = @"UPDATE htbldeadlines SET image = @p1 WHERE deadlineid = @p2";
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", context.Request["icon"]), DB.NewDBParameter("@p2", context.Request["deadlineid"]));
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Inline edit of a deadline's time and description. The posted number is scaled by the
        /// unit implied by the stored minutes: divisible by 1440 means days, divisible by 60 means
        /// hours, anything else minutes. Stored 2880 with posted 3 saves 4320; stored 90 with
        /// posted 3 saves 3.
        /// </summary>
        static void EditDeadline()
        {
            var context = HttpContext.Current;

            var resturnObject = new WS.Exclude.JsReturnObject();


            var page = (Page)HttpContext.Current.Handler;

            try
            {
                var deadlineid = int.Parse(context.Request["deadlineid"]);
                // When only value is posted, it serves as both time and description, so it must be
                // numeric for int.Parse to pass.
                var time = int.Parse(context.Request["time"] ?? context.Request["value"]);
                var description = context.Request["description"] ?? context.Request["value"];

                var query = "SELECT [time] FROM htbldeadlines WHERE deadlineid = @p1";
                var modulo = int.Parse(DB.ExecuteScalar(query, DB.NewDBParameter("@p1", deadlineid)).ToString());

                // 1440 is checked before 60 because every multiple of 1440 is also a multiple of
                // 60. A stored 0 falls into the days case.
                if (modulo % 1440 == 0)
                    time = time * 1440;
                else if (modulo % 60 == 0)
                    time = time * 60;

                query = @"UPDATE htbldeadlines SET [time] = @p1, description = @p2 WHERE deadlineid = @p3";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", time), DB.NewDBParameter("@p2", description), DB.NewDBParameter("@p3", deadlineid));

                // The reply row echoes value on success, or originalvalue on error.
                resturnObject.AddedRows.Add(new[] { context.Request["value"] });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
                resturnObject.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Inserts a deadline whose [time] is time × deadlinetype minutes, where deadlinetype is 1,
        /// 60 or 1440 for the minutes, hours and days options. The reply row holds the icon image,
        /// description, new id, the unscaled time, the unit select and an icon select.
        /// </summary>
        static void AddDeadline()
        {
            var context = HttpContext.Current;

            var resturnObject = new WS.Exclude.JsReturnObject();

            var page = (Page)HttpContext.Current.Handler;

            try
            {

                var time = int.Parse(context.Request["time"]);
                // modulo keeps the unscaled number as entered, and it is sent back for display
                // next to the unit select.
                var modulo = time;
                var description = context.Request["description"];
                var deadlinetype = int.Parse(context.Request["deadlinetype"]);
                var image = context.Request["image"];

                var lastId = 0;

                var query = @"INSERT htbldeadlines (image, [time], description) VALUES (@p1,@p2,@p3)";
                DB.ExecuteInsert(query, out lastId, DB.NewDBParameter("@p1", image), DB.NewDBParameter("@p2", time * deadlinetype),
                    DB.NewDBParameter("@p3", description));

                var deadlinetypes = "<select name=\"deadlinetype\" title=\"deadlinetype\">";
                // The option matching the posted deadlinetype is preselected. A deadlinetype other
                // than 1, 60 or 1440 is still saved, but no option is selected.
                deadlinetypes += "<option value=\"1\"" + (deadlinetype == 1 ? "selected=\"selected\"" : "") + ">minutes</option>";
                deadlinetypes += "<option value=\"60\"" + (deadlinetype == 60 ? "selected=\"selected\"" : "") + ">hours</option>";
                deadlinetypes += "<option value=\"1440\"" + (deadlinetype == 1440 ? "selected=\"selected\"" : "") + ">days</option>";

                deadlinetypes += "</select>";

                // The icon list is read from ~/helpdesk/icons on every add, so it lists the files
                // present at that moment. The posted image is matched by file name only.
                var path = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/helpdesk/icons"));
                FileInfo[] imageFiles = path.GetFiles();

                var imageDropdown = "<select name=\"icon\" title=\"icon\" class=\"deadlineicon\">";
                foreach (FileInfo imageFile in imageFiles)
                {
                    imageDropdown += "<option value=\"" + HttpUtility.HtmlAttributeEncode(imageFile.Name) + "\" " + (Path.GetFileName(image) == imageFile.Name ? "selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(imageFile.Name) + "</option>";
                }
                imageDropdown += "</select>";

                // Six cells, in this order: icon image, description, new id, unscaled time, unit
                // select, icon select.
                var array = new[] { "<img alt=\"\" src=\"" + General.PathPrefix() + "helpdesk/icons/" + HttpUtility.HtmlAttributeEncode(image) + "\"/>", description, lastId.ToString(), modulo.ToString(), deadlinetypes, imageDropdown };

                resturnObject.AddedRows.Add(array);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
                resturnObject.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Deletes a deadline by the raw deadlineid string, without parsing it first. No log entry
        /// is written.
        /// </summary>
        static void DeleteDeadline()
        {
            var resturnObject = new WS.Exclude.JsReturnObject();

            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            try
            {
                var query = @"DELETE FROM htbldeadlines WHERE deadlineid = @p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", context.Request["deadlineid"]));
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        //*********************** Scheduling ********************************

        static void AddScheduleType()
        {
            // Adds an event type only when the name is non-empty and General.ValidChecksum accepts
            // the posted chksm for it. If either check fails, nothing is stored and an empty reply
            // without an error is sent.
            var resturnObject = new WS.Exclude.JsReturnObject();

            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            string name, color;
            int agentavailable;

            var lastId = 0;

            try
            {
                name = context.Request["name"];
                color = context.Request["color"];
                // agentavailable is 1 only for an "on" checkbox; an absent box or any other value
                // gives 0.
                agentavailable = context.Request["agentavailable"] == null || (context.Request["agentavailable"] != "on") ? 0 : 1;
                if (name != "" && General.ValidChecksum(context.Request["chksm"], name))
                {
                    var query = @"SELECT typeid FROM htblscheduletypes WHERE name = @p1";
                    // A duplicate name is refused before the insert, with a message shown to the
                    // user.
                    if (DB.ExecuteDataset(query, DB.NewDBParameter("@p1", name)).Rows.Count > 0)
                    {
                        throw new CustomException("This name is already used.");
                    }

                    query = @"INSERT INTO htblscheduletypes(name, color, agentavailable) VALUES(@p1,@p2,@p3)";
                    DB.ExecuteInsert(query, out lastId, DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", color), DB.NewDBParameter("@p3", agentavailable));

                    ConfigLog.Write((int)ChangeType.added, "Added new Event Type: " + name + ". (Events)", name, User.Current());

                    // Six cells, in this order: name, id, colour input with the colour as its
                    // background, agent-available checkbox, default radio carrying the id in rel,
                    // and a translate link carrying the id in data-id.
                    var array = new string[6];
                    array[0] = name;
                    array[1] = lastId.ToString();
                    array[2] = @"<input type=""text"" data-id=""" + lastId + @""" class=""schedulecolor stylish"" style=""background-color: " + HttpUtility.HtmlAttributeEncode(color) + @"""/>";
                    array[3] = @"<input title=""agentavailable"" " + (agentavailable == 1 ? "checked=\"checked\"" : "") + @"type=""checkbox""/>";
                    array[4] = @"<input name=""setscheduletypedefault"" class='setscheduletypedefault' title='default' rel='" + lastId + @"'type='radio'>";
                    array[5] = "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"scheduletype\" data-id=\"" + lastId + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>";

                    resturnObject.AddedRows.Add(array);

                    // The EventType cache item for the new id is updated after the insert and the
                    // log entry, so it never refers to a row that was not stored.
                    CacheController.UpdateCacheItem(Enums.CacheItem.EventType, lastId, true);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Refuses the delete while htblschedule still holds events of this type. Otherwise it
        /// deletes the type, drops its cache item and logs the name posted by the client.
        /// </summary>
        static void DeleteScheduleType()
        {
            var resturnObject = new WS.Exclude.JsReturnObject();


            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            int typeId;
            string name;

            try
            {
                typeId = int.Parse(context.Request["typeid"]);
                name = context.Request["name"];
                var query = @"SELECT COUNT(scheduleid) FROM htblschedule WHERE typeid=@p1";
                // COUNT is compared as text with "0", so any count above zero blocks the delete.
                if (DB.ExecuteScalar(query, DB.NewDBParameter("@p1", typeId)).ToString() != "0")
                {
                    throw new CustomException("There still exist scheduled events of this type.");
                }

                query = @"DELETE FROM htblscheduletypes WHERE typeid=@p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", typeId));

                CacheController.DeleteCacheItem(Enums.CacheItem.EventType, typeId);

                ConfigLog.Write((int)ChangeType.deleted, "Deleted Event Type: '" + name + "'. (Events)", name, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Renames an event type after checking that no other type has the name; the type's own row
        /// is excluded, so saving its current name passes. The log records originalvalue and value
        /// from the request.
        /// </summary>
        static void UpdateScheduleType()
        {
            var context = HttpContext.Current;

            var resturnObject = new WS.Exclude.JsReturnObject();

            var page = (Page)HttpContext.Current.Handler;

            int typeId;
            string name;

            try
            {
                typeId = int.Parse(context.Request["typeid"]);
                name = context.Request["value"];

                var query = @"SELECT typeid FROM htblscheduletypes WHERE name = @p1 AND typeid <> @p2";
                if (DB.ExecuteDataset(query, DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", typeId)).Rows.Count > 0)
                {
                    throw new CustomException("This name is already used.");
                }

                query = @"UPDATE htblscheduletypes SET name=@p1 WHERE typeid=@p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", typeId));

                resturnObject.AddedRows.Add(new[] { context.Request["value"] });

                CacheController.UpdateCacheItem(Enums.CacheItem.EventType, typeId, true);

                ConfigLog.Write((int)ChangeType.updated, "Altered 'Name' for a specific event type. (Events)", context.Request["originalvalue"], context.Request["value"],
                    User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
                resturnObject.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Replies with plain text rather than JSON: "ok" on success, or the exception message on
        /// failure, with no file log. Because "ok" is written before ConfigLog.Write, an error
        /// while logging appends its message after "ok".
        /// </summary>
        static void UpdateScheduleTypeColor()
        {
            var typeId = int.Parse(HttpContext.Current.Request["id"]);
            var color = HttpContext.Current.Request["color"];
            var page = (Page)HttpContext.Current.Handler;
            try
            {
                var query = "Select color from htblscheduletypes where typeid=@p2";
                // The old colour is read first so the log can show both colours.
                var oldColor = (string)DB.ExecuteScalar(query, DB.NewDBParameter("@p2", typeId));

                query = @"UPDATE htblscheduletypes SET color=@p1 WHERE typeid=@p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", color), DB.NewDBParameter("@p2", typeId));
                CacheController.UpdateCacheItem(Enums.CacheItem.EventType, typeId, true);

                page.Response.Write("ok");
                ConfigLog.Write((int)ChangeType.updated, "Altered color in Event type table. (Events)", oldColor, color, User.Current());
            }
            catch (Exception ex)
            {
                page.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Sets the agent-available flag of one event type and logs the change with the type's
        /// name. It writes no reply body and catches nothing, so any exception leaves the method.
        /// </summary>
        static void UpdateScheduleAvailable()
        {
            var context = HttpContext.Current;

            var typeId = int.Parse(context.Request["typeid"]);
            // agentavailable must be an integer. Convert.ToBoolean turns 0 into false and any
            // other number into true for the log.
            var agentavailable = int.Parse(context.Request["agentavailable"]);

            var query = @"Select agentavailable from htblscheduletypes where typeid = @typeid";
            var oldValue = (bool)DB.ExecuteScalar(query, DB.NewDBParameter("@typeid", typeId));

            query = @"Select name from htblscheduletypes where typeid = @typeid";
            var eventTypeName = (string)DB.ExecuteScalar(query, DB.NewDBParameter("@typeid", typeId));

            query = @"UPDATE htblscheduletypes SET agentavailable=@p1 WHERE typeid=@p2";
            DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", agentavailable), DB.NewDBParameter("@p2", typeId));

            ConfigLog.Write((int)ChangeType.updated, "Altered 'Agent is available' checkbox in Event Type table, row '" + eventTypeName + "'.", oldValue,
                Convert.ToBoolean(agentavailable),
                User.Current(), "checkbox");
        }

        /// <summary>
        /// Makes one event type the default. The old and new names are read first for the log, all
        /// types are cleared, and then the chosen one is set. The whole EventType cache is refilled
        /// because more than one row changed.
        /// </summary>
        static void SetScheduleTypeDefault()
        {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var resturnObject = new WS.Exclude.JsReturnObject();

            try
            {
                var typeId = int.Parse(context.Request["id"]);

                var oldValue = (string)DB.ExecuteScalar(@"Select name from htblscheduletypes where [default] = 1");

                var query = @"Select name from htblscheduletypes where typeid = @typeid";
                var newValue = (string)DB.ExecuteScalar(query, DB.NewDBParameter("@typeid", typeId));

                // The clear comes before the set, so only the chosen type keeps [default] = 1.
                DB.ExecuteNonQuery(@"UPDATE htblscheduletypes SET [default] = 0");

                query = @"UPDATE htblscheduletypes SET [default] = 1 WHERE typeid = @p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", typeId));

                var caches = new List<Enums.CacheItem> {Enums.CacheItem.EventType};
                CacheController.FillCache(caches, true);
                ConfigLog.Write((int)ChangeType.updated, "Altered 'Default' radiobutton in Event Type table.", oldValue, newValue, User.Current(), "radiobutton");

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        //***************
        static void GetSlaData()
        {
            // Reached through SELECTtblslas. It saves the SLA's hours dropdown, 0 for Calendar
            // hours or 1 for Business hours in the options AddSLA renders, and logs a fixed
            // message without the values.
            var context = HttpContext.Current;
            var page = (Page)HttpContext.Current.Handler;
            var resturnObject = new WS.Exclude.JsReturnObject();

            try
            {
                var slaid = int.Parse(context.Request["slaid"]);

                var query = @"UPDATE htblsla SET [hours] = @p1 WHERE slaid = @p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", context.Request["hours"]), DB.NewDBParameter("@p2", slaid));

                ConfigLog.Write((int)ChangeType.updated, "Altered 'hours'. (Service-level agreement)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Deletes tickets with ids 1 to 22 and tickets from users whose name contains "(DEMO)",
        /// along with their history. It then removes or detaches schedules, notes, agents and users
        /// tied to such names and resets the "ticketmozaiek" dictionary.
        /// </summary>
        static void DeleteDemoTickets()
        {
            var context = HttpContext.Current;
            var page = (Page)HttpContext.Current.Handler;
            var resturnObject = new WS.Exclude.JsReturnObject();

            try
            {
                DataTable table;
                // The role is checked again here. Without EditConfiguration nothing is deleted and
                // an empty success reply is sent.
                var deleteTicket = User.Current().IsInRole(Enums.Permission.EditConfiguration);

                if (deleteTicket)
                {
                    // Ticket ids are collected first because their history rows are deleted before
                    // the tickets, and checkTicketMozaiek is called for each id.
                    var query =
                        "SELECT ticketid FROM htblticket WHERE ticketid BETWEEN 1 AND 22 OR fromuserid IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%')";

                    table = DB.ExecuteDataset(query);
                    foreach (DataRow row in table.Rows)
                    {
                        query = "DELETE FROM htblhistory WHERE ticketid = @p1";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", row["ticketid"]));
                        TicketMozaiek.checkTicketMozaiek(row["ticketid"].ToString());
                    }

                    // Schedules are removed for agents whose user name contains "(DEMO)", and for
                    // tickets 20 and 22, before the ticket rows are deleted.
                    DB.ExecuteNonQuery(
                        @"DELETE FROM htblschedule WHERE scheduleid in (SELECT scheduleid FROM htblscheduleagents WHERE agentid in (SELECT agentid FROM htblagents JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblusers.name LIKE '%(DEMO)%')) OR scheduleid IN (SELECT scheduleid FROM htblschedule WHERE ticketid = 22 OR ticketid = 20)");

                    DB.ExecuteNonQuery(
                        "DELETE FROM htblticket WHERE ticketid BETWEEN 1 AND 22 OR fromuserid IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%')");

                    // Remaining tickets, ticket types and history rows that still point at
                    // "(DEMO)" agents or users have those columns set to NULL before the agent and
                    // user rows are deleted.
                    DB.ExecuteNonQuery(
                        "UPDATE htblticket SET agentid = NULL WHERE agentid IN (SELECT htblagents.agentid FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblusers.name LIKE '%(DEMO)%')");

                    DB.ExecuteNonQuery(
                        "UPDATE htbltickettypes SET agentid = NULL WHERE agentid IN (SELECT htblagents.agentid FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblusers.name LIKE '%(DEMO)%')");

                    DB.ExecuteNonQuery(
                        "UPDATE htblhistory SET agentid = NULL WHERE agentid IN (SELECT htblagents.agentid FROM htblagents WHERE htblagents.userid IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%'))");

                    DB.ExecuteNonQuery(
                        "UPDATE htblhistory SET agentid2 = NULL WHERE agentid2 IN (SELECT htblagents.agentid FROM htblagents WHERE htblagents.userid IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%'))");

                    DB.ExecuteNonQuery(
                        "UPDATE htblhistory SET userid = NULL WHERE userid IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%')");

                    DB.ExecuteNonQuery(
                        "UPDATE htblhistory SET userid2 = NULL WHERE userid2 IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%')");

                    DB.ExecuteNonQuery(
                        "UPDATE htblhistory SET userid3 = NULL WHERE userid3 IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%')");

                    // Notes written by "(DEMO)" users are deleted rather than detached.
                    DB.ExecuteNonQuery("DELETE FROM htblnotes WHERE userid IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%')");

                    // Agents are deleted before users because the agent lookup goes through
                    // htblusers.name, which would match nothing once the users were gone.
                    DB.ExecuteNonQuery("DELETE FROM htblagents WHERE userid IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%')");
                    DB.ExecuteNonQuery("DELETE FROM htblusers WHERE name LIKE '%(DEMO)%'");

                    // The Client, Agent and Event caches are refilled because users, agents and
                    // schedules changed.
                    var caches = new List<Enums.CacheItem> { Enums.CacheItem.Client, Enums.CacheItem.Agent, Enums.CacheItem.Event };
                    CacheController.FillCache(caches, true);

                    var lockTaken = false;
                    try
                    {
                        // The dictionary is replaced under a lock on the object stored in
                        // "lock_ticketmozaiek". lockTaken makes sure Exit is called only when
                        // Enter succeeded.
                        Monitor.Enter(context.Application["lock_ticketmozaiek"], ref lockTaken);
                        context.Application["ticketmozaiek"] = new Dictionary<int, string[]>();
                    }
                    finally
                    {
                        if (lockTaken) { Monitor.Exit(context.Application["lock_ticketmozaiek"]); }
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Creates an SLA with its initial and resolve targets, a sort order after the current
        /// last, the hours mode and the enabled flag. It then inserts the link rows for ticket
        /// types, priorities, sources, users, companies and departments, and answers with one row
        /// of HTML cells.
        /// </summary>
        static void AddSLA()
        {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var resturnObject = new WS.Exclude.JsReturnObject();

            var name = context.Request["name"];
            var hours = context.Request["hours"];
            var Days1 = int.Parse(context.Request["days1"]);
            var Days2 = int.Parse(context.Request["days2"]);
            var hours1 = int.Parse(context.Request["hours1"]);
            var hours2 = int.Parse(context.Request["hours2"]);
            var minutes1 = int.Parse(context.Request["minutes1"]);
            var minutes2 = int.Parse(context.Request["minutes2"]);
            // Each selection arrives as a comma-separated list. Empty entries, such as the single
            // "" from an empty value, are skipped below.
            var selectedslatypes = context.Request["selectedslatypes"].Split(',');
            var selectedslapriorities = context.Request["selectedslapriorities"].Split(',');
            var selectedslasources = context.Request["selectedslasources"].Split(',');
            var selectedslaclients = context.Request["selectedslaclients"].Split(',');
            var selectedslacompanies = context.Request["selectedslacompanies"].Split(',');
            var selectedsladeps = context.Request["selectedsladeps"].Split(',');

            // enabled is true only when the checkbox posted "on".
            var enabled = (context.Request["enabled"] != null && context.Request["enabled"] == "on");

            try
            {
                // Durations are stored as DateTimes offset from 1900-01-01, e.g. 1 day 2 hours 30
                // minutes becomes 1900-01-02 02:30. Equal initial and resolve times pass this
                // check.
                var initial = DateTime.Parse("1900-01-01 00:00:00.000").AddDays(Days1).AddHours(hours1).AddMinutes(minutes1);
                var resolved = DateTime.Parse("1900-01-01 00:00:00.000").AddDays(Days2).AddHours(hours2).AddMinutes(minutes2);

                if (initial > resolved)
                {
                    throw new CustomException("The initial response time needs to be smaller than the resolve time.");
                }
                var lastId = 0;

                var sortorder = 1;
                // sortorder is MAX + 1. If the MAX cannot be parsed, as when no SLA exists yet,
                // the empty catch keeps 1.
                try { sortorder = int.Parse(DB.ExecuteScalar("SELECT MAX(sortorder) FROM htblsla").ToString()) + 1; }
                catch { }

                var query = @"INSERT htblsla ([name], [initial], [resolved], [sortorder], [hours], [enabled]) VALUES (@p1,@p2,@p3,@p4,@p5,@p6)";
                DB.ExecuteInsert(query, out lastId, DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", initial), DB.NewDBParameter("@p3", resolved),
                    DB.NewDBParameter("@p4", sortorder), DB.NewDBParameter("@p5", hours), DB.NewDBParameter("@p6", enabled));

                // The log entry is written before the link rows, so it stays even if one of the
                // inserts below fails.
                ConfigLog.Write((int)ChangeType.added, "Added new SLA: '" + name + "'. (Service-level agreement)", name, User.Current());

                foreach (var ticketType in selectedslatypes)
                {
                    if (ticketType != "")
                    {
                        query = @"INSERT htblslatickettypes (slaid, tickettypeid) VALUES (@p1,@p2)";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", lastId), DB.NewDBParameter("@p2", ticketType));
                    }
                }
                foreach (var priority in selectedslapriorities)
                {
                    if (priority != "")
                    {
                        query = @"INSERT htblslapriorities (slaid, priority) VALUES (@p1,@p2)";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", lastId), DB.NewDBParameter("@p2", priority));
                    }
                }

                foreach (var source in selectedslasources)
                {
                    if (source != "")
                    {
                        query = @"INSERT htblslasource (slaid, sourceid) VALUES (@p1,@p2)";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", lastId), DB.NewDBParameter("@p2", source));
                    }
                }

                // User links take the ids straight from the list.
                foreach (var sladepartment in selectedslaclients)
                {
                    if (sladepartment != "")
                    {
                        query = @"INSERT htblslausers (slaid, userid) VALUES (@p1,@p2)";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", lastId), DB.NewDBParameter("@p2", sladepartment));
                    }
                }

                // For companies and departments the list holds indexes, and the text is read from
                // the request field slacompanies<index> or sladeps<index>; index 2, for example,
                // reads slacompanies2.
                foreach (var sladepartment in selectedslacompanies)
                {
                    if (sladepartment != "")
                    {
                        query = @"INSERT htblslacompanies (slaid, company) VALUES (@p1,@p2)";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", lastId), DB.NewDBParameter("@p2", context.Request["slacompanies" + sladepartment]));
                    }
                }

                foreach (var sladepartment in selectedsladeps)
                {
                    if (sladepartment != "")
                    {
                        query = @"INSERT htblsladepartments (slaid, department) VALUES (@p1,@p2)";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", lastId), DB.NewDBParameter("@p2", context.Request["sladeps" + sladepartment]));
                    }
                }

                // The initial-target selects offer 0 to 30 days, 0 to 23 hours and 0 to 59 minutes
                // with the posted values preselected, and each carries the new SLA id in data-id.
                var Day1selectbox = "<div style=\"width: 225px;\"><select data-id=\"" + lastId + "\" class=\"sladay1\">";
                for (var i = 0; i < 31; i++)
                {
                    Day1selectbox += "<option value=\"" + i + "\" " + (i == Days1 ? "selected=\"selected\"" : "") + ">" + i + "</option>";
                }
                Day1selectbox += "</select><span style=\"float: left;\">days </span><select data-id=\"" + lastId + "\" class=\"slahour1\">";
                for (var i = 0; i < 24; i++)
                {
                    Day1selectbox += "<option value=\"" + i + "\" " + (i == hours1 ? "selected=\"selected\"" : "") + ">" + i + "</option>";
                }
                Day1selectbox += "</select><span style=\"float: left;\">hours </span><select data-id=\"" + lastId + "\" class=\"slaminute1\">";
                for (var i = 0; i < 60; i++)
                {
                    Day1selectbox += "<option value=\"" + i + "\" " + (i == minutes1 ? "selected=\"selected\"" : "") + ">" + i + "</option>";
                }
                Day1selectbox += "</select><span style=\"float: left;\">minutes</span></div>";

                // The resolve-target selects use the same ranges as the initial-target selects,
                // with the second set of values preselected.
                var Day2selectbox = "<div style=\"width: 225px;\"><select data-id=\"" + lastId + "\" class=\"sladay2\">";
                for (var i = 0; i < 31; i++)
                {
                    Day2selectbox += "<option value=\"" + i + "\" " + (i == Days2 ? "selected=\"selected\"" : "") + ">" + i + "</option>";
                }
                Day2selectbox += "</select><span style=\"float: left;\">days </span><select data-id=\"" + lastId + "\" class=\"slahour2\">";
                for (var i = 0; i < 24; i++)
                {
                    Day2selectbox += "<option value=\"" + i + "\" " + (i == hours2 ? "selected=\"selected\"" : "") + ">" + i + "</option>";
                }
                Day2selectbox += "</select><span style=\"float: left;\">hours </span><select data-id=\"" + lastId + "\" class=\"slaminute2\">";
                for (var i = 0; i < 60; i++)
                {
                    Day2selectbox += "<option value=\"" + i + "\" " + (i == minutes2 ? "selected=\"selected\"" : "") + ">" + i + "</option>";
                }
                Day2selectbox += "</select><span style=\"float: left;\">minutes</span></div>";

                // Hours mode select: 0 is Calendar hours and 1 is Business hours, preselected by
                // the posted text.
                string hoursselect = "<select name=\"hours\" title=\"hours\">";
                hoursselect += "<option value=\"0\" " + (hours == "0" ? "selected=\"selected\"" : "") + ">Calendar hours</option>";
                hoursselect += "<option value=\"1\" " + (hours == "1" ? "selected=\"selected\"" : "") + ">Business hours</option></select>";

                // Eight cells, in this order: name, id, hours select, initial target, resolve
                // target, Show targets link, down and up sort arrows, enabled checkbox.
                var array = new[]
                {
                    name, lastId.ToString(), hoursselect, Day1selectbox, Day2selectbox, "<a href=\"#\" data-id=\"" + lastId.ToString() +
                                                                                        "\" class=\"slatargets btn\" style=\"height: 13px; font-size: 11px; padding: 2px 4px;\"><img width=\"9\" height=\"9\" src=\"" +
                                                                                        General.PathPrefix() +
                                                                                        "images/expand.gif\" style=\"padding-top:2px;\"/>&nbsp;Show targets</a><div class=\"slatargetslist\" style=\"display: none;\"></div>",
                    "<a href=\"#\" class=\"down\" style=\"float: left;\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_down.png\" /></a><a href=\"#\" class=\"up\" style=\"float: left;\"><img src=\"" +
                    General.PathPrefix() + "img/ContextMenu/arrow_up.png\" /></a>", "<input type=\"checkbox\" name=\"slaenable\" title=\"slaenable\" " + (enabled ? "checked=\"checked\"" : "") + "/>"
                };

                resturnObject.AddedRows.Add(array);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Reads the SLA's name first for the log, then deletes the htblsla row. The link rows in
        /// the other htblsla* tables are not touched here.
        /// </summary>
        static void DeleteSla()
        {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var resturnObject = new WS.Exclude.JsReturnObject();

            try
            {
                var name = DB.ExecuteScalar("Select name from htblsla where slaid = @p1", DB.NewDBParameter("@p1", context.Request["slaid"]));

                var query = @"DELETE FROM htblsla WHERE slaid = @p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", context.Request["slaid"]));

                ConfigLog.Write((int)ChangeType.deleted, "Deleted SLA: '" + name + "'.", name, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Renames an SLA from an inline edit. It echoes value on success and originalvalue on
        /// failure, and writes no log entry.
        /// </summary>
        static void UpdateSla()
        {
            var context = HttpContext.Current;

            var resturnObject = new WS.Exclude.JsReturnObject();


            var page = (Page)HttpContext.Current.Handler;

            try
            {
                var slaid = int.Parse(context.Request["slaid"]);

                var query = "UPDATE htblsla SET name=@p1 WHERE slaid=@p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", context.Request["value"]), DB.NewDBParameter("@p2", slaid));

                resturnObject.AddedRows.Add(new[] { context.Request["value"] });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
                resturnObject.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Saves new initial and resolve targets only when initial is strictly earlier than
        /// resolve. Otherwise the stored targets are turned back into days, hours and minutes and
        /// returned with the error.
        /// </summary>
        static void UpdateSlaTimes()
        {
            var context = HttpContext.Current;
            var page = (Page)HttpContext.Current.Handler;

            var resturnObject = new WS.Exclude.JsReturnObject();
            try
            {
                var slaId = int.Parse(context.Request["id"]);
                var Day1 = int.Parse(context.Request["day1"]);
                var Day2 = int.Parse(context.Request["day2"]);
                var Hour1 = int.Parse(context.Request["hour1"]);
                var Hour2 = int.Parse(context.Request["hour2"]);
                var Minute1 = int.Parse(context.Request["minute1"]);
                var Minute2 = int.Parse(context.Request["minute2"]);

                var initial = DateTime.Parse("1900-01-01 00:00:00.000").AddDays(Day1).AddHours(Hour1).AddMinutes(Minute1);
                var resolved = DateTime.Parse("1900-01-01 00:00:00.000").AddDays(Day2).AddHours(Hour2).AddMinutes(Minute2);

                // Compare returns 0 or more when initial is equal to or later than resolved, so
                // equal targets are rejected here.
                if (DateTime.Compare(initial, resolved) >= 0)
                {
                    var query = "SELECT * FROM htblsla where slaid = @slaid";
                    var dataRow = DB.ExecuteDataset(query, DB.NewDBParameter("@slaid", slaId)).Rows[0];

                    // Subtracting the 1900-01-01 base gives a TimeSpan. A stored 1900-01-03 04:15
                    // gives Days 2, Hours 4 and Minutes 15.
                    Day1 = ((DateTime)dataRow["initial"] - DateTime.Parse("1900-01-01 00:00:00.000")).Days;
                    Hour1 = ((DateTime)dataRow["initial"] - DateTime.Parse("1900-01-01 00:00:00.000")).Hours;
                    Minute1 = ((DateTime)dataRow["initial"] - DateTime.Parse("1900-01-01 00:00:00.000")).Minutes;
                    Day2 = ((DateTime)dataRow["resolved"] - DateTime.Parse("1900-01-01 00:00:00.000")).Days;
                    Hour2 = ((DateTime)dataRow["resolved"] - DateTime.Parse("1900-01-01 00:00:00.000")).Hours;
                    Minute2 = ((DateTime)dataRow["resolved"] - DateTime.Parse("1900-01-01 00:00:00.000")).Minutes;

                    resturnObject.AddedRows.Add(new[]
                    {
                        Day1.ToString(), Hour1.ToString(), Minute1.ToString(), Day2.ToString(), Hour2.ToString(),
                        Minute2.ToString()
                    });

                    // The row is added before the throw, so the error reply carries the stored
                    // values in AddedRows.
                    throw new CustomException("The initial response time needs to be smaller than the resolve time.");
                }

                // The name is read only to label the log entry, which is written after the UPDATE.
                var slaname = (string)DB.ExecuteScalar("Select name from htblsla where slaid = @slaid", DB.NewDBParameter("@slaid", slaId));

                var query1 = "UPDATE htblsla SET [initial]=@p1, [resolved]=@p2 WHERE slaid=@p3";
                DB.ExecuteNonQuery(query1, DB.NewDBParameter("@p1", initial), DB.NewDBParameter("@p2", resolved), DB.NewDBParameter("@p3", slaId));

                ConfigLog.Write((int)ChangeType.updated, "Altered SLA '" + slaname + "'. (Service-level agreement)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Replaces an SLA's ticket types. All its links are deleted, then one row is inserted per
        /// id in "types", skipping "" and "0". An empty list leaves the SLA with no ticket types.
        /// </summary>
        static void UpdateTypes()
        {
            var resturnObject = new WS.Exclude.JsReturnObject();
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            try
            {
                var slaId = int.Parse(context.Request["id"]);
                var types = context.Request["types"].Split(',');

                // Delete-then-insert means a failure partway leaves only the types inserted before
                // it.
                var query = @"DELETE FROM htblslatickettypes WHERE slaid = @p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", slaId));
                foreach (var type in types)
                {
                    if (type != "" && type != "0")
                    {
                        query = @"INSERT htblslatickettypes (tickettypeid, slaid) VALUES (@p1,@p2)";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", type), DB.NewDBParameter("@p2", slaId));
                    }
                }

                ConfigLog.Write((int)ChangeType.updated, "Altered 'SLA ticket types'  in 'SLA-table'. (Service-level agreement)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Replaces an SLA's priorities the same way: delete all, then insert each entry of "prios"
        /// except "" and "0".
        /// </summary>
        static void UpdatePrios()
        {
            var resturnObject = new WS.Exclude.JsReturnObject();
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            try
            {

                var slaId = int.Parse(context.Request["id"]);
                var prios = context.Request["prios"].Split(',');

                var query = @"DELETE FROM htblslapriorities WHERE slaid = @p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", slaId));
                foreach (var prio in prios)
                {
                    if (prio != "" && prio != "0")
                    {
                        query = @"INSERT htblslapriorities (priority, slaid) VALUES (@p1,@p2)";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", prio), DB.NewDBParameter("@p2", slaId));
                    }
                }

                ConfigLog.Write((int)ChangeType.updated, "Altered 'SLA ticket priorities' in 'SLA-table'. (Service-level agreement)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Replaces an SLA's ticket sources from the comma-separated "srcs" value, skipping "" and
        /// "0" after deleting the old links.
        /// </summary>
        static void UpdateSources()
        {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            var resturnObject = new WS.Exclude.JsReturnObject();


            try
            {

                var slaId = int.Parse(context.Request["id"]);
                var srcs = context.Request["srcs"].Split(',');

                var query = @"DELETE FROM htblslasource WHERE slaid = @p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", slaId));
                foreach (var src in srcs)
                {
                    if (src != "" && src != "0")
                    {
                        query = @"INSERT htblslasource (sourceid, slaid) VALUES (@p1,@p2)";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", src), DB.NewDBParameter("@p2", slaId));
                    }
                }

                ConfigLog.Write((int)ChangeType.updated, "Altered 'SLA Ticket sources' in 'SLA-table' (Service-level agreement).", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Removes the link between one SLA and one user. Both ids must parse as ints before
        /// anything is deleted.
        /// </summary>
        static void DeleteSlaClient()
        {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var resturnObject = new WS.Exclude.JsReturnObject();

            try
            {
                var slaid = int.Parse(context.Request["id"]);
                var userid = int.Parse(context.Request["uid"]);

                var query = @"DELETE FROM htblslausers WHERE slaid = @p1 AND userid = @p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", slaid), DB.NewDBParameter("@p2", userid));

                ConfigLog.Write((int)ChangeType.deleted, "Deleted SLA-user.", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Inserts one SLA-user link without first checking whether it already exists.
        /// </summary>
        static void AddSlaClient()
        {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var resturnObject = new WS.Exclude.JsReturnObject();

            try
            {
                var slaid = int.Parse(context.Request["id"]);
                var userid = int.Parse(context.Request["uid"]);

                var query = @"INSERT htblslausers (userid, slaid) VALUES (@p1,@p2)";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", userid), DB.NewDBParameter("@p2", slaid));

                ConfigLog.Write((int)ChangeType.added, "Added new SLA-user.", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Replaces an SLA's companies with the values posted as companies[1] up to
        /// companies[teller], skipping null or empty entries. With teller 3 it reads companies[1],
        /// companies[2] and companies[3].
        /// </summary>
        static void UpdateSlaCompanies()
        {
            var context = HttpContext.Current;
            var resturnObject = new WS.Exclude.JsReturnObject();


            var page = (Page)HttpContext.Current.Handler;

            try
            {

                var slaid = int.Parse(context.Request["id"]);

                var teller = int.Parse(context.Request["teller"]);
                var query = @"DELETE FROM htblslacompanies WHERE slaid = @p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", slaid));
                // The loop starts at 1, so a teller of 0 inserts nothing and only the delete takes
                // effect.
                for (var i = 1; i < teller + 1; i++)
                {
                    if (context.Request["companies[" + i + "]"] != null && context.Request["companies[" + i + "]"] != "")
                    {
                        query = "INSERT htblslacompanies (company, slaid) VALUES (@p1,@p2)";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", context.Request["companies[" + i + "]"]), DB.NewDBParameter("@p2", slaid));
                    }
                }

                ConfigLog.Write((int)ChangeType.updated, "Altered 'SLA-company' (Service-level agreement).", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Replaces an SLA's departments with the values posted as deps[1] up to deps[teller], in
        /// the same way as UpdateSlaCompanies.
        /// </summary>
        static void UpdateSlaDeps()
        {
            var context = HttpContext.Current;
            var resturnObject = new WS.Exclude.JsReturnObject();


            var page = (Page)HttpContext.Current.Handler;

            try
            {

                var slaid = int.Parse(context.Request["id"]);

                var teller = int.Parse(context.Request["teller"]);
                var query = @"DELETE FROM htblsladepartments WHERE slaid = @p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", slaid));
                for (var i = 1; i < teller + 1; i++)
                {
                    if (context.Request["deps[" + i + "]"] != null && context.Request["deps[" + i + "]"] != "")
                    {
                        query = @"INSERT htblsladepartments (department, slaid) VALUES (@p1,@p2)";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", context.Request["deps[" + i + "]"]), DB.NewDBParameter("@p2", slaid));
                    }
                }

                ConfigLog.Write((int)ChangeType.updated, "Altered 'SLA-department' (Service-level agreement).", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Rewrites sortorder from the order of the posted "ids", numbering from 1: ids "5,2,9"
        /// give 5 → 1, 2 → 2, 9 → 3. Each entry uses up a number even when it matches no SLA.
        /// </summary>
        static void SlaSort()
        {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var resturnObject = new WS.Exclude.JsReturnObject();

            try
            {
                var Sort = 1;
                string[] Slas = context.Request["ids"].Split(',');

                foreach (var sla in Slas)
                {
                    var query = @"UPDATE htblsla SET sortorder = @p1 WHERE slaid = @p2";
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", Sort), DB.NewDBParameter("@p2", sla));
                    Sort++;
                }

                ConfigLog.Write((int)ChangeType.updated, "Altered SLA position. (Service-level agreement)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Sets the enabled flag from slaenable, an integer where 0 disables and any other number
        /// enables. Old and new values are logged as booleans together with the SLA name.
        /// </summary>
        static void UpdateSlaEnabled()
        {
            var context = HttpContext.Current;

            var resturnObject = new WS.Exclude.JsReturnObject();


            var page = (Page)HttpContext.Current.Handler;

            try
            {
                var query = "Select enabled from htblsla where slaid = @slaid";
                // The (bool) cast expects the enabled column to come back as a bool.
                var oldvalue = (bool)DB.ExecuteScalar(query, DB.NewDBParameter("@slaid", context.Request["slaid"]));

                query = "Select name from htblsla where slaid = @slaid";
                var slaName = (string)DB.ExecuteScalar(query, DB.NewDBParameter("@slaid", context.Request["slaid"]));

                query = @"UPDATE htblsla SET [enabled] = @p1 WHERE slaid = @p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", int.Parse(context.Request["slaenable"])), DB.NewDBParameter("@p2", context.Request["slaid"]));

                ConfigLog.Write((int)ChangeType.updated, "Altered 'Enabled' checkbox in SLA-table, row '" + slaName + "'. (Service level agreement)", oldvalue,
                    Convert.ToBoolean(int.Parse(context.Request["slaenable"])), User.Current(), "checkbox");
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }

        /// <summary>
        /// Changes a shortcut's key code and key text by keyid. The old key and the effect text are
        /// read first so the log names the shortcut and shows the key change, and then the
        /// HDShortcut cache item for this id is updated.
        /// </summary>
        static void SaveShortcutCode()
        {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var resturnObject = new WS.Exclude.JsReturnObject();

            try
            {
                var id = int.Parse(context.Request["id"]);
                // code must parse as an int, while key is stored as the posted text.
                var code = int.Parse(context.Request["code"]);
                var key = context.Request["key"];

                var query = "Select [key] from htblshortcuts where [keyid] = @keyid";
                var oldValue = (string)DB.ExecuteScalar(query, DB.NewDBParameter("@keyid", id));

                query = "Select effect from htblshortcuts where [keyid] = @keyid";
                var description = (string)DB.ExecuteScalar(query, DB.NewDBParameter("@keyid", id));

                query = "UPDATE htblshortcuts SET [code] = @p1, [key] = @p2 WHERE [keyid] = @p3";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", code), DB.NewDBParameter("@p2", key), DB.NewDBParameter("@p3", id));

                CacheController.UpdateCacheItem(Enums.CacheItem.HDShortcut, id, true);
                ConfigLog.Write((int)ChangeType.updated, "Altered '" + description + "' shortcut in shortcuts table. (General)", oldValue, key, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                resturnObject.Error = true;
                resturnObject.Emsg = ex.Message;
            }

            page.Response.Write(resturnObject.GetJson());
        }
    }
}
