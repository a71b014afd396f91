/*
 * Validates one imported ticket or comment row and turns its text fields into database IDs. Each
 * method returns a dictionary with a success flag, an accumulated error message and the resolved
 * values. Both methods read lookup data from the shared ObjectCache array, whose slots hold
 * clients (0), agents (1), ticket types (2), teams (3), states (4) and priorities (5). A requester
 * not found in the client cache is looked up in tblADusers and, where enough data exists, inserted
 * into htblusers, after which slot 0 is replaced with the result of ClientController.UpdateClient;
 * addTicket does the same for unknown CC addresses. Most failed checks only set success to false
 * and add to the message, so later checks still run, while any exception ends the checks early and
 * is logged.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Models;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Resolves type, team, state, priority, requester, agent, CC users, date and attachments
        /// for a new ticket, in that order. IDs that cannot be resolved stay 0 in the result. New
        /// users are inserted during this validation and are not removed when a later check fails,
        /// so a call that returns success false can still have added rows to htblusers.
        /// </summary>
        private static Dictionary<String, Object> addTicket(string subject, string details, string date, string displayname, string userdomain, string username, string email, string agentusername, string agentuserdomain, string priority, string state, string type, List<String> attachments, string agents, string[] ccusers, ref Object[] ObjectCache)
        {
            String message = "";
            String name = null;
            var t = new Dictionary<String, Object>();
            bool success = true;
            var ccuserIDsList = new List<Int32>();
            int typeid = 0;
            int teamid = 0;
            int stateid = 0;
            int priorityid = 0;
            int clientid = 0;
            // Stays empty when no agent is given, which the result reports as an empty agentid
            // rather than 0.
            string agentStr = "";

            try
            {
                if (!String.IsNullOrWhiteSpace(type))
                {
                    // Ticket types are matched by exact, case-sensitive TypeName; when several
                    // share a name, the first one in dictionary enumeration order is taken.
                    var typeidCandidate = ((Dictionary<Int32, TicketType>)ObjectCache[2]).Where(p => p.Value.TypeName == type).ToDictionary(p => p.Key, p => p.Value);

                    if (typeidCandidate.Count > 0)
                        typeid = typeidCandidate.First().Value.TicketTypeID;
                    else
                    {
                        // Each message ends with a ' | ' separator, and the result trims only the
                        // last one.
                        message = message + "Given type does not exist (" + type + "). | ";
                        success = false;
                    }
                }
                else
                {
                    // With no type given, the default comes from the first row of the
                    // application-wide hdsetup table; a missing row or a non-numeric value throws
                    // and is reported through the catch below.
                    typeid = int.Parse(((System.Data.DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["defaulttickettype"].ToString());
                }

                // The team is resolved only when no earlier check has failed, so an unknown type
                // leaves teamid at 0.
                if (success)
                {
                    // Picks the first team bound to the resolved type; if none is bound, it falls
                    // back to the first team in the cache, and an empty team cache makes First
                    // throw into the catch.
                    var teamidCandidate = ((Dictionary<Int32, Team>)ObjectCache[3]).Where(p => p.Value.TicketTypeID == typeid).ToDictionary(p => p.Key, p => p.Value);

                    if (teamidCandidate.Count > 0)
                        teamid = teamidCandidate.First().Value.TeamID;
                    else
                        teamid = ((Dictionary<Int32, Team>)ObjectCache[3]).First().Value.TeamID;
                }

                if (!String.IsNullOrWhiteSpace(state))
                {
                    var stateidCandidate = ((Dictionary<Int32, State>)ObjectCache[4]).Where(p => p.Value.StateName == state).ToDictionary(p => p.Key, p => p.Value);

                    if (stateidCandidate.Count > 0)
                        stateid = stateidCandidate.First().Value.StateID;
                    else
                    {
                        message = message + "Given state does not exist (" + state + "). | ";
                        success = false;
                    }
                }
                else
                {
                    // A blank state falls back to state ID 2 without consulting the state cache.
                    stateid = 2;
                }

                if (!String.IsNullOrWhiteSpace(priority))
                {
                    // Priorities use the same exact-name match as types and states.
                    var priorityidCandidate = ((Dictionary<Int32, Priority>)ObjectCache[5]).Where(p => p.Value.PriorityName == priority).ToDictionary(p => p.Key, p => p.Value);

                    if (priorityidCandidate.Count > 0)
                        priorityid = priorityidCandidate.First().Value.PriorityID;
                    else
                    {
                        message = message + "Given priority does not exist (" + priority + "). | ";
                        success = false;
                    }
                }
                else
                {
                    // A blank priority takes defaultpriority from the same hdsetup row as the
                    // default type.
                    priorityid = int.Parse(((System.Data.DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["defaultpriority"].ToString());
                }

                //User
                string insertSql = "";
                string newUserdomain = "";
                string newUsername = "";
                name = "";
                var userQuery = new Dictionary<Int32, Client>();
                // Because && binds tighter than ||, this reads as email, or displayname, or
                // username and domain together; a username without a domain counts as no user
                // given.
                if (!String.IsNullOrWhiteSpace(email) || !String.IsNullOrWhiteSpace(displayname) || !String.IsNullOrWhiteSpace(username) && !String.IsNullOrWhiteSpace(userdomain))
                {
                    // Any one of the three matches is enough, and the first match wins. Only the
                    // identifiers that were actually given take part in matching.
                    userQuery = ((Dictionary<Int32, Client>)ObjectCache[0]).Where(p => (!String.IsNullOrWhiteSpace(email) && p.Value.Email == email) || (!String.IsNullOrWhiteSpace(displayname) && p.Value.DisplayName == displayname) || (!String.IsNullOrWhiteSpace(username) && !String.IsNullOrWhiteSpace(userdomain) && p.Value.DomainName + "\\" + p.Value.UserName == userdomain + "\\" + username)).ToDictionary(p => p.Key, p => p.Value);
                }
                else
                {
                    message = message + "No user given. | ";
                    success = false;
                }

                // When no cache entry matches, including the no-user-given case, the code below
                // tries to find or create the user; with no identifiers at all it can only add a
                // second error.
                if (userQuery.Count > 0)
                {
                    clientid = userQuery.First().Value.ClientID;
                }
                else
                {
                    DataTable adUserQuery = null;
                    // Unlike the cache match, which accepts any one identifier, this query joins
                    // every given identifier with AND, so a row must agree on all of them. With
                    // only an email given, the WHERE clause is 'Email = @email'.
                    if (!String.IsNullOrWhiteSpace(email) || !String.IsNullOrWhiteSpace(displayname) || !String.IsNullOrWhiteSpace(username) && !String.IsNullOrWhiteSpace(userdomain))
                    {
                        string Condition = "";
                        if (!string.IsNullOrEmpty(email))
                        {
                            Condition += "Email = @email";
                        }
                        if (!string.IsNullOrEmpty(displayname))
                        {
                            Condition += (Condition != "" ? " AND " : "") + "Displayname = @displayname";
                        }
                        if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(userdomain))
                        {
                            Condition += (Condition != "" ? " AND " : "") + "Username = @username AND Userdomain = @userdomain";
                        }

                        string sql = "SELECT * FROM tblADusers WHERE " + Condition;
                        // All four parameters are always supplied, even when the WHERE clause
                        // references fewer of them.
                        IDbDataParameter[] parameters = new IDbDataParameter[4];
                        parameters[0] = DB.NewDBParameter("@displayname", displayname);
                        parameters[1] = DB.NewDBParameter("@email", email);
                        parameters[2] = DB.NewDBParameter("@username", username);
                        parameters[3] = DB.NewDBParameter("@userdomain", userdomain);

                        adUserQuery = DB.ExecuteDataset(sql, parameters);
                    }

                    // Only an unambiguous result is used: zero or several directory rows fall
                    // through to the email-based branches.
                    if ((adUserQuery != null) && adUserQuery.Rows.Count == 1)
                    {
                        // A missing email is filled from the directory row when that row has one,
                        // so it is stored with the new user and used by the duplicate check below.
                        if (String.IsNullOrWhiteSpace(email) && !(adUserQuery.Rows[0]["email"] == System.DBNull.Value))
                        {
                            email = adUserQuery.Rows[0]["email"].ToString();
                        }

                        newUserdomain = adUserQuery.Rows[0]["Userdomain"].ToString();
                        newUsername = adUserQuery.Rows[0]["Username"].ToString();
                        name = String.IsNullOrEmpty(displayname) ? adUserQuery.Rows[0]["Displayname"].ToString() : displayname;
                        if (String.IsNullOrEmpty(name))
                        {
                            name = newUserdomain + '\\' + newUsername;
                        }

                        insertSql = "INSERT htblusers (email,username,userdomain,name) VALUES (@email,@username,@userdomain,@name)";
                    }
                    else if (!String.IsNullOrWhiteSpace(email) && !String.IsNullOrWhiteSpace(displayname))
                    {
                        name = displayname;
                        newUsername = username;
                        newUserdomain = userdomain;
                        insertSql = "INSERT htblusers (email,name,username,userdomain) VALUES (@email,@name,@username,@userdomain)";
                    }
                    else if (!String.IsNullOrWhiteSpace(email))
                    {
                        // With only an email, the name is the text before the first '@', or the
                        // whole email when it has no '@'.
                        name = email.Split('@')[0];
                        newUsername = username;
                        newUserdomain = userdomain;
                        insertSql = "INSERT htblusers (email,name,username,userdomain) VALUES (@email,@name,@username,@userdomain)";
                    }
                    else
                    {
                        message = message + "Given user doesn't exist and can not be created because no Active Directory user is found and displayname or email are not given. | ";
                        success = false;
                    }

                    // Only the three creation branches above set insertSql, so this block runs
                    // only when a new user is to be created.
                    if (!String.IsNullOrWhiteSpace(insertSql))
                    {
                        string sql = "SELECT userid FROM htblusers WHERE email = @p1";
                        IDbDataParameter[] parameters = new IDbDataParameter[1];
                        parameters[0] = DB.NewDBParameter("@p1", email);
                        // Rejects the insert when the email already belongs to a helpdesk user;
                        // the catch adds the exception text to the message, and the agent, CC,
                        // date and attachment checks are skipped.
                        if (DB.ExecuteDataset(sql, parameters).Rows.Count > 0)
                            throw new Exception("The E-mail '" + email + "' is already assigned to a helpdesk user.");

                        // ExecuteInsert returns the new row's key through clientid, which the
                        // result reports as the requester.
                        DB.ExecuteInsert(insertSql, out clientid, DB.NewDBParameter("@email", email), DB.NewDBParameter("@username", newUsername), DB.NewDBParameter("@userdomain", newUserdomain), DB.NewDBParameter("@name", name));
                        // Slot 0 is replaced so that the CC lookups below and the caller's cache
                        // see the new user.
                        ObjectCache[0] = ClientController.UpdateClient(clientid);
                    }
                }

                //Agent
                var agentQuery = new Dictionary<Int32, Agent>();
                // An agent is looked up when both agent username and domain are given, or when
                // agents holds a value; agents is compared with the agent's Email.
                if ((!String.IsNullOrWhiteSpace(agentusername) && !String.IsNullOrWhiteSpace(agentuserdomain)) || !String.IsNullOrWhiteSpace(agents))
                {
                    agentQuery = ((Dictionary<Int32, Agent>)ObjectCache[1]).Where(p => (!String.IsNullOrWhiteSpace(agentusername) && !String.IsNullOrWhiteSpace(agentuserdomain) && p.Value.DomainName + "\\" + p.Value.UserName == agentuserdomain + "\\" + agentusername) || (!String.IsNullOrWhiteSpace(agents) && p.Value.Email == agents)).ToDictionary(p => p.Key, p => p.Value);

                    if (agentQuery.Count == 0)
                    {
                        message += "Given agent doesn't exist | ";
                        success = false;
                    }
                    else
                    {
                        // Only the first matching agent is kept, and its ID is returned as a
                        // string.
                        agentStr = agentQuery.First().Value.AgentID.ToString();
                    }
                }
                else
                {
                    agentStr = "";
                }

                // Each CC address is checked on its own, so one bad address adds an error but
                // later addresses are still resolved or created.
                foreach (string cc in ccusers)
                {
                    // The pattern needs at least one character before an '@', and after it some
                    // text, a dot and at least one more character.
                    if (!Regex.IsMatch(cc, @".+@.+\..+", RegexOptions.IgnoreCase))
                    {
                        message = message + "Incorrect email for CC user (" + cc + "). | ";
                        success = false;
                    }
                    else
                    {
                        var ccuserid = 0;

                        // CC users are matched by exact email only, against the cache as it
                        // stands, including any requester just added.
                        var ccuserQuery = ((Dictionary<Int32, Client>)ObjectCache[0]).Where(p => p.Value.Email == cc).ToDictionary(p => p.Key, p => p.Value);

                        if (ccuserQuery.Count > 0)
                            ccuserid = ccuserQuery.First().Value.ClientID;
                        else
                        {
                            // Unknown CC addresses are created at once, with the part before the
                            // first '@' as name and no username or domain.
                            string strInsert = "INSERT htblusers (name, email) VALUES (@name, @email)";
                            IDbDataParameter[] pars = new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@name", cc.Split('@')[0]),
                                DB.NewDBParameter("@email", cc)
                            };
                            DB.ExecuteInsert(strInsert, out ccuserid, pars);
                            // Refreshing slot 0 after each insert lets later CC addresses be
                            // looked up against the updated cache.
                            ObjectCache[0] = ClientController.UpdateClient(ccuserid);
                        }

                        ccuserIDsList.Add(ccuserid);
                    }
                }

                //Date
                Object datetimeobj = DBNull.Value;
                // Any exception from GetSaveDate is swallowed, so a throw and a DBNull result are
                // both reported as a bad date format.
                try { datetimeobj = General.GetSaveDate(date, true); }
                catch { }

                if (datetimeobj == DBNull.Value)
                {
                    message = message + "Incorrect date format (" + date + "). | ";
                    success = false;
                }
                else
                {
                    // A valid date is rewritten in the current user's DateFormatTime format; an
                    // invalid one is returned unchanged.
                    date = ((DateTime)datetimeobj).ToString(User.Current().DateFormatTime);
                }

                //Atachments
                foreach (String attachment in attachments)
                {
                    // Blank attachment entries are skipped rather than reported.
                    if (!String.IsNullOrWhiteSpace(attachment))
                    {
                        // Entries may name a directory as well as a single file.
                        if (File.GetAttributes(attachment) == FileAttributes.Directory)
                        {
                            if (!Directory.Exists(attachment))
                            {
                                message = message + "Directory doesn't exist (" + attachment + "). | ";
                                success = false;
                            }
                        }
                        else if (!File.Exists(attachment))
                        {
                            message = message + "File doesn't exist (" + attachment + "). | ";
                            success = false;
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // The exception text is added like any validation message, the full exception is
                // written to the error log file, and success is forced to false.
                message = message + ex.Message + " | ";
                success = false;
                ErrorLogging.LogToFile(ex, "");
            }

            t.Add("success", success);
            // TrimEnd strips the last separator: 'No user given. | ' becomes 'No user given.'.
            t.Add("message", message.TrimEnd(new char[] { '|', ' ' }));
            t.Add("typeid", typeid);
            t.Add("teamid", teamid);
            t.Add("stateid", stateid);
            t.Add("priorityid", priorityid);
            t.Add("clientid", clientid);
            t.Add("agentid", agentStr);
            t.Add("date", date);
            // CC user IDs are joined with '|'; for example, IDs 12 and 40 give '12|40', and an
            // empty list gives an empty string.
            t.Add("ccusers", String.Join("|", ccuserIDsList));

            return t;
        }

        /// <summary>
        /// Validates the author of an imported comment, its date and its attachments, using the
        /// same user lookup and creation steps as addTicket. The result carries only success,
        /// message, clientid and the date, reformatted if it was valid.
        /// </summary>
        private static Dictionary<String, Object> addComment(string ticketid, string date, string displayname, string userdomain, string username, string email, List<String> attachments, ref Object[] ObjectCache)
        {
            String message = "";
            String newUsername = null;
            var t = new Dictionary<String, Object>();
            bool success = true;
            int clientid = 0;

            try
            {
                newUsername = "";
                string insertSql = "";
                string newUserdomain = "";
                string name = "";

                //User
                var userQuery = new Dictionary<Int32, Client>();
                // As in addTicket, email, or displayname, or username and domain together must be
                // present, because && binds tighter than ||.
                if (!String.IsNullOrWhiteSpace(email) || !String.IsNullOrWhiteSpace(displayname) || !String.IsNullOrWhiteSpace(username) && !String.IsNullOrWhiteSpace(userdomain))
                {
                    // Any one given identifier matching a cached client is enough, and the first
                    // match wins.
                    userQuery = ((Dictionary<Int32, Client>)ObjectCache[0]).Where(p => (!String.IsNullOrWhiteSpace(email) && p.Value.Email == email) || (!String.IsNullOrWhiteSpace(displayname) && p.Value.DisplayName == displayname) || (!String.IsNullOrWhiteSpace(username) && !String.IsNullOrWhiteSpace(userdomain) && p.Value.DomainName + "\\" + p.Value.UserName == userdomain + "\\" + username)).ToDictionary(p => p.Key, p => p.Value);
                }
                else
                {
                    message = message + "No user given. | ";
                    success = false;
                }

                if (userQuery.Count > 0)
                {
                    clientid = userQuery.First().Value.ClientID;
                }
                else
                {
                    DataTable adUserQuery = null;
                    // As in addTicket, every given identifier must match the same tblADusers row
                    // here.
                    if (!String.IsNullOrWhiteSpace(email) || !String.IsNullOrWhiteSpace(displayname) || !String.IsNullOrWhiteSpace(username) && !String.IsNullOrWhiteSpace(userdomain))
                    {
                        string Condition = "";
                        if (!string.IsNullOrEmpty(email))
                        {
                            Condition += "Email = @email";
                        }
                        if (!string.IsNullOrEmpty(displayname))
                        {
                            Condition += (Condition != "" ? " AND " : "") + "Displayname = @displayname";
                        }
                        if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(userdomain))
                        {
                            Condition += (Condition != "" ? " AND " : "") + "Username = @username AND Userdomain = @userdomain";
                        }

                        string sql = "SELECT * FROM tblADusers WHERE " + Condition;
                        IDbDataParameter[] parameters = new IDbDataParameter[4];
                        parameters[0] = DB.NewDBParameter("@displayname", displayname);
                        parameters[1] = DB.NewDBParameter("@email", email);
                        parameters[2] = DB.NewDBParameter("@username", username);
                        parameters[3] = DB.NewDBParameter("@userdomain", userdomain);

                        adUserQuery = DB.ExecuteDataset(sql, parameters);
                    }

                    // Exactly one directory row is required; otherwise creation falls back to the
                    // given email and displayname.
                    if ((adUserQuery != null) && adUserQuery.Rows.Count == 1)
                    {
                        if (String.IsNullOrWhiteSpace(email) && !(adUserQuery.Rows[0]["email"] == System.DBNull.Value))
                        {
                            email = adUserQuery.Rows[0]["email"].ToString();
                        }

                        newUserdomain = adUserQuery.Rows[0]["Userdomain"].ToString();
                        newUsername = adUserQuery.Rows[0]["Username"].ToString();
                        // The name prefers the given displayname, then the directory's
                        // Displayname, then domain and username joined by a backslash.
                        name = String.IsNullOrEmpty(displayname) ? adUserQuery.Rows[0]["Displayname"].ToString() : displayname;
                        if (String.IsNullOrEmpty(name))
                        {
                            name = newUserdomain + '\\' + newUsername;
                        }

                        insertSql = "INSERT htblusers (email,username,userdomain,name) VALUES (@email,@username,@userdomain,@name)";
                    }
                    else if (!String.IsNullOrWhiteSpace(email) && !String.IsNullOrWhiteSpace(displayname))
                    {
                        name = displayname;
                        newUsername = username;
                        newUserdomain = userdomain;
                        insertSql = "INSERT htblusers (email,name,username,userdomain) VALUES (@email,@name,@username,@userdomain)";
                    }
                    else if (!String.IsNullOrWhiteSpace(email))
                    {
                        // With only an email, the name is the text before the first '@'.
                        name = email.Split('@')[0];
                        newUsername = username;
                        newUserdomain = userdomain;
                        insertSql = "INSERT htblusers (email,name,username,userdomain) VALUES (@email,@name,@username,@userdomain)";
                    }
                    else
                    {
                        message = message + "Given user doesn't exist and can not be created because no Active Directory user is found and displayname or email are not given. | ";
                        success = false;
                    }

                    // Runs only when one of the creation branches set insertSql.
                    if (!String.IsNullOrWhiteSpace(insertSql))
                    {
                        string sql = "SELECT userid FROM htblusers WHERE email = @p1";
                        IDbDataParameter[] parameters = new IDbDataParameter[1];
                        parameters[0] = DB.NewDBParameter("@p1", email);
                        // A duplicate email throws, so the date and attachment checks are skipped
                        // and the exception text becomes part of the message.
                        if (DB.ExecuteDataset(sql, parameters).Rows.Count > 0)
                            throw new Exception("The E-mail '" + email + "' is already assigned to a helpdesk user.");

                        DB.ExecuteInsert(insertSql, out clientid, DB.NewDBParameter("@email", email), DB.NewDBParameter("@username", newUsername), DB.NewDBParameter("@userdomain", newUserdomain), DB.NewDBParameter("@name", name));
                        // Slot 0 is refreshed so that the caller's later rows find this new user
                        // in the cache.
                        ObjectCache[0] = ClientController.UpdateClient(clientid);
                    }
                }

                //Date
                Object datetimeobj = DBNull.Value;
                // A throw from GetSaveDate is treated the same as a DBNull result.
                try { datetimeobj = General.GetSaveDate(date, true); }
                catch { }

                if (datetimeobj == DBNull.Value)
                {
                    message = message + "Incorrect date format (" + date + "). | ";
                    success = false;
                }
                else
                {
                    // A valid date is rewritten in the current user's DateFormatTime format.
                    date = ((DateTime)datetimeobj).ToString(User.Current().DateFormatTime);
                }

                //Atachments
                foreach (String attachment in attachments)
                {
                    // Blank attachment entries are skipped rather than reported.
                    if (!String.IsNullOrWhiteSpace(attachment))
                    {
                        if (File.GetAttributes(attachment) == FileAttributes.Directory)
                        {
                            if (!Directory.Exists(attachment))
                            {
                                message = message + "Directory doesn't exist (" + attachment + "). | ";
                                success = false;
                            }
                        }
                        else if (!File.Exists(attachment))
                        {
                            message = message + "File doesn't exist (" + attachment + "). | ";
                            success = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Adds the exception text to the message, forces success to false and logs the
                // full exception to the error file.
                message = message + ex.Message + " | ";
                success = false;
                ErrorLogging.LogToFile(ex, "");
            }

            t.Add("success", success);
            t.Add("message", message.TrimEnd(new char[] { '|', ' ' }));
            t.Add("clientid", clientid);
            // On failure the date is returned as given; otherwise it is in the current user's
            // format.
            t.Add("date", date);

            return t;
        }
    }
}
