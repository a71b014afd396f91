/*
 * Answers helpdesk client requests for custom-field values and dependent fields, template text, a
 * ticket's latest note preview, knowledge base links, the current time, marking tickets as spam
 * and updating the user's email and language. Each method reads its parameters from the current
 * HttpContext request and queries the database through DB. It then fills a JsReturnObject and
 * writes that object's JSON to the page response. Exceptions raised inside each method's try block
 * are logged and returned to the client through Error and Emsg instead of escaping. Shared state
 * comes from User.Current(), the application's hdsetup and runningSessions entries, and the
 * controller caches.
 */
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Lists the selectable values of one ticket-type custom field, sorted by value text. The
        /// request's fieldid is a tickettypecustomfieldid, not a base field id. Each JSON row is
        /// [fieldvalueid, value, linked field ids, color, color2].
        /// </summary>
        private static void GetCustomFieldValue()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsr = new JsReturnObject();
            try
            {
                string query = @"SELECT fieldvalueid, [value], color, color2 FROM htblcustomfieldvalues
                        JOIN htblcustomfields ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid 
                        JOIN htbltickettypecustomfield ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid
                        WHERE htbltickettypecustomfield.tickettypecustomfieldid = @p1 ORDER BY [value]";
                DataTable dtCFV = DB.ExecuteDataset(query, DB.NewDBParameter("@p1", context.Request["fieldid"]));

                // One extra query runs per value row to collect the field ids that value links to,
                // so a field with many values costs that many round trips.
                foreach (DataRow datarow in dtCFV.Rows)
                {
                    string fieldids = "";
                    string query2 = @"SELECT htblcustomfieldvaluelinks.fieldid FROm htblcustomfields
                                            JOIN htblcustomfieldvalues ON htblcustomfieldvalues.fieldid = htblcustomfields.fieldid
                                            JOIN htbltickettypecustomfield ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid
                                            LEFT JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldvalueid = htblcustomfieldvalues.fieldvalueid
                                            WHERE htblcustomfieldvaluelinks.fieldvalueid = @p1 AND htbltickettypecustomfield.tickettypecustomfieldid = @p2
                                            ORDER BY htblcustomfields.fieldid";
                    DataTable ddt = DB.ExecuteDataset(query2, DB.NewDBParameter("@p1", datarow["fieldvalueid"]), DB.NewDBParameter("@p2", context.Request["fieldid"]));
                    // Joins the linked ids with commas and no trailing separator; links to fields
                    // 4 and 9 give "4,9", and a value with no links gives "".
                    foreach (DataRow ddrow in ddt.Rows)
                    {
                        if (fieldids != "")
                            fieldids += ",";
                        fieldids += ddrow["fieldid"];
                    }

                    jsr.AddedRows.Add(new string[] { datarow["fieldvalueid"].ToString(), datarow["value"].ToString(), fieldids, datarow["color"].ToString(), datarow["color2"].ToString() });
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jsr.Error = true;
                jsr.Emsg = ex.Message;
            }
            page.Response.Write(jsr.GetJson());
        }

        /// <summary>
        /// Returns the custom fields that appear for a ticket type once specific values are chosen
        /// in a parent field, optionally filled with a ticket's stored data. The request carries
        /// fieldid (the parent's tickettypecustomfieldid), fvid (comma-separated selected value
        /// ids), typeid and an optional tick (ticket id).
        /// </summary>
        private static void GetCustomFieldValues()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsr = new JsReturnObject();
            string fieldid = context.Request["fieldid"] == null ? "" : context.Request["fieldid"];
            string[] fvids = context.Request["fvid"].Split(',');
            string tick = context.Request["tick"] == null ? "" : context.Request["tick"];
            try
            {
                int typeid = int.Parse(context.Request["typeid"]);

                string tnames = "(";
                List<IDbDataParameter> p = new List<IDbDataParameter>();
                int paramnum = 1;
                // Builds one OR term per non-empty value id, each with its own numbered parameter,
                // so ids never enter the SQL text; "5,,8" yields @p1 = 5 and @p2 = 8.
                foreach (string s in fvids)
                {
                    if (s != "")
                    {
                        tnames += " htblcustomfieldvaluelinks.fieldvalueid = @p" + paramnum + " OR";
                        p.Add(DB.NewDBParameter("@p" + paramnum, s));
                        paramnum++;
                    }
                }
                // TrimEnd strips trailing 'O' and 'R' characters. Each term ends in a parameter
                // number followed by " OR", so the digit stops the trim after the keyword; "( ...
                // = @p2 OR" becomes "( ... = @p2 ".
                tnames = tnames.TrimEnd('O', 'R');
                // The links table holds the parent's base field id, so the ticket-type field id
                // from the request is converted first; the @fieldid name is then reused with the
                // converted value in the main query.
                int fid = (int)DB.ExecuteScalar("SELECT fieldid FROM htbltickettypecustomfield WHERE tickettypecustomfieldid = @fieldid ",DB.NewDBParameter("@fieldid", fieldid));
                p.Add(DB.NewDBParameter("@fieldid", fid));
                p.Add(DB.NewDBParameter("@typeid", typeid));
                tnames += ") AND htblcustomfieldvaluelinks.parentfieldid = @fieldid AND tickettypeid = @typeid";

                DataTable dt = DB.ExecuteDataset(@"SELECT htbltickettypecustomfield.tickettypecustomfieldid, htblcustomfields.fieldid, htblcustomfields.name, htblcustomfields.type, htblcustomfields.labeltext, htblcustomfields.editable, htblcustomfieldvaluelinks.fieldvalueid,htbltickettypecustomfield.requiredoncreation,htbltickettypecustomfield.requiredonclosing
							FROM htblcustomfields
							JOIN htbltickettypecustomfield ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid    
                            JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid 
							WHERE " + tnames + " ORDER BY htbltickettypecustomfield.orderindex ASC", p.ToArray());
                DataTable dtData = new DataTable();
                // Both an empty tick and the literal text "undefined" skip loading stored data,
                // leaving dtData without rows so every data cell stays "".
                if (tick != "" && tick != "undefined")
                {
                    dtData = DB.ExecuteDataset(@"SELECT htbltickettypecustomfield.tickettypecustomfieldid, htblticketcustomfield.data, htblticketcustomfield.fieldid, htblcustomfields.type, htblcustomfieldvalues.color, htblcustomfieldvalues.color2, 0 AS sortorder FROM htblticketcustomfield 
						JOIN htbltickettypecustomfield ON htbltickettypecustomfield.tickettypecustomfieldid = htblticketcustomfield.tickettypefieldid 
						JOIN htblcustomfields ON htblcustomfields.fieldid = htbltickettypecustomfield.fieldid 
						LEFT OUTER JOIN htblcustomfieldvalues ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid AND htblticketcustomfield.data = htblcustomfieldvalues.value
                        WHERE (htblticketcustomfield.ticketid = @tid)",DB.NewDBParameter("@tid",tick));
                }
                foreach (DataRow datarow in dt.Rows)
                {
                    string data = "";
                    // Linear search of the ticket's stored values for the one belonging to this
                    // field; the first match wins.
                    foreach (DataRow drow in dtData.Rows)
                    {
                        if (datarow["tickettypecustomfieldid"].ToString() == drow["tickettypecustomfieldid"].ToString())
                        {
                            data = drow["data"].ToString();
                            // Stored date values are reparsed and rewritten in the current user's
                            // DateFormat; text that does not parse becomes an empty string instead
                            // of being returned raw.
                            if((int)datarow["type"] == (int)CustomFieldType.DateTime)
                            {
                                DateTime javaDate;
                                bool success = DateTime.TryParse(data,out javaDate);
                                data = success ? javaDate.ToString(User.Current().DateFormat) : "";
                            }
                            break;
                        }
                    }

                    // Row layout: [tickettypecustomfieldid, name, type, label text, editable,
                    // data, requiredoncreation, requiredonclosing, fieldid]; name and label come
                    // from the HDCustomField cache keyed by base field id, not from the query
                    // columns.
                    jsr.AddedRows.Add(new string[] { datarow["tickettypecustomfieldid"].ToString(), CacheController.GetItemFromCache(CacheItem.HDCustomField, TranslationAttribute.Name,datarow["fieldid"].ToString(),null), datarow["type"].ToString(), 
                        CacheController.GetItemFromCache(CacheItem.HDCustomField, TranslationAttribute.LabelText, datarow["fieldid"].ToString(), null), datarow["editable"].ToString(), data ,datarow["requiredoncreation"].ToString(),datarow["requiredonclosing"].ToString(),datarow["fieldid"].ToString()});
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jsr.Error = true;
                jsr.Emsg = ex.Message;
            }
            page.Response.Write(jsr.GetJson());
        }

        /// <summary>
        /// Returns a template's text in the current user's language, with embedded image references
        /// rewritten to served URLs and user and agent placeholders filled in, followed by the list
        /// of files stored for that template.
        /// </summary>
        private static void RetrieveTemplate()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsr = new JsReturnObject();
            int templateid = int.Parse(context.Request["templateid"]);
            try
            {

                string temp = TemplateController.GetCachedTemplates()[templateid].GetTextTranslation(User.Current().Lang);
                string tempdisplay = "";

                int index = 0;
                int indexOfStart = 0;
                int cidIndex = 0;
                // Scans for each src="cid:[draggedimg]@ marker from the current position; the
                // marker is 22 characters long, so the file name starts at indexOfStart + 22 and
                // ends at the next double quote.
                while ((indexOfStart = temp.Substring(index, temp.Length - index).IndexOf("src=\"cid:[draggedimg]@")) > -1)
                {
                    indexOfStart += index;
                    cidIndex = temp.Substring(indexOfStart + 15).IndexOf('"') + indexOfStart + 15;
                    // Keeps the text up to and including src=" (5 characters) and replaces the cid
                    // reference with a file path; with templateid 7,
                    // src="cid:[draggedimg]@logo.png" becomes
                    // src="{PathPrefix}helpdesk/templatefiles/_7_logo.png".
                    tempdisplay += temp.Substring(index, indexOfStart + 5 - index) + General.PathPrefix() +
                        "helpdesk/templatefiles/_" + templateid + "_" +
                        temp.Substring(indexOfStart + 22, cidIndex - (indexOfStart + 22)) + "\"";
                    // Resumes after the closing quote; the rest of the text after the last marker
                    // is appended once the loop ends.
                    index = cidIndex + 1;
                }
                tempdisplay += temp.Substring(index, temp.Length - index);

                DataTable dtUser = DB.ExecuteDataset("SELECT * FROM htblusers WHERE userid = @userid", DB.NewDBParameter("@userid", context.Request["clientid"]));
                // The client is looked up by the request's clientid; when no user matches, the
                // placeholders are replaced with empty text so none reach the reply unresolved.
                if (dtUser.Rows.Count != 0)
                {
                    // Placeholders match in any letter case, so %username% is replaced as well.
                    tempdisplay = Regex.Replace(tempdisplay, "%USERNAME%", dtUser.Rows[0]["name"].ToString(), RegexOptions.IgnoreCase);
                    tempdisplay = Regex.Replace(tempdisplay, "%USERCOMPANY%", dtUser.Rows[0]["company"].ToString(), RegexOptions.IgnoreCase);
                    tempdisplay = Regex.Replace(tempdisplay, "%USEREMAIL%", dtUser.Rows[0]["email"].ToString(), RegexOptions.IgnoreCase);
                }
                else
                {
                    tempdisplay = Regex.Replace(tempdisplay, "%USERNAME%", "", RegexOptions.IgnoreCase);
                    tempdisplay = Regex.Replace(tempdisplay, "%USERCOMPANY%", "", RegexOptions.IgnoreCase);
                    tempdisplay = Regex.Replace(tempdisplay, "%USEREMAIL%", "", RegexOptions.IgnoreCase);
                }

                // Agent placeholders come from the logged-in user's own agent record, not from any
                // ticket.
                DataTable dtAgent = DB.ExecuteDataset("SELECT * FROM htblusers JOIN htblagents ON htblagents.userid = htblusers.userid WHERE htblagents.agentid = @agentid", DB.NewDBParameter("@agentid", User.Current().AgentID));
                if (dtAgent.Rows.Count != 0)
                {
                    tempdisplay = Regex.Replace(tempdisplay, "%AGENTNAME%", dtAgent.Rows[0]["name"].ToString(), RegexOptions.IgnoreCase);
                    tempdisplay = Regex.Replace(tempdisplay, "%AGENTEMAIL%", dtAgent.Rows[0]["email"].ToString(), RegexOptions.IgnoreCase);
                }
                else
                {
                    tempdisplay = Regex.Replace(tempdisplay, "%AGENTNAME%", "", RegexOptions.IgnoreCase);
                    tempdisplay = Regex.Replace(tempdisplay, "%AGENTEMAIL%", "", RegexOptions.IgnoreCase);
                }

                jsr.AddedRows.Add(new String[] { tempdisplay });

                List<string> filenameext = new List<string>();
                List<string> fileicons = new List<string>();
                if (Directory.Exists(context.Server.MapPath("~") + "\\helpdesk\\templatefiles\\"))
                {
                    DirectoryInfo d = new DirectoryInfo(context.Server.MapPath("~") + "\\helpdesk\\templatefiles\\");
                    // Files are matched by the name pattern "{templateid}_*". The first entry of
                    // the name list is the length of the "{templateid}_" prefix ("3" for id 12),
                    // so the client can strip it. That entry is left out when no files match,
                    // which leaves both lists empty.
                    FileInfo[] Files = d.GetFiles(context.Request["templateid"] + "_*");
                    if (Files.Length > 0)
                        filenameext.Add((context.Request["templateid"].Length + 1).ToString());
                    foreach (FileInfo file in Files)
                    {
                        filenameext.Add(file.Name);
                        fileicons.Add(General.GetIcon(file.Name));
                    }
                }

                // Reply rows: [0] the processed text, [1] the prefix length and file names, [2]
                // the icons in the same order as the names.
                jsr.AddedRows.Add(filenameext.ToArray());
                jsr.AddedRows.Add(fileicons.ToArray());
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jsr.Error = true;
                jsr.Emsg = ex.Message;
            }
            page.Response.Write(jsr.GetJson());
        }

        /// <summary>
        /// Builds an HTML preview of a ticket's latest note after checking ticket access. The
        /// ticketshover value in the cached helpdesk setup decides which note type is shown, and
        /// the note type actually used is returned in Emsg.
        /// </summary>
        private static void LoadLatestNote()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsr = new JsReturnObject();
            int ticketid = int.Parse(context.Request["tid"]);
            int tempnotetype = 1;
            

            try
            {
                if (!TicketController.HasTicketAccess(ticketid, false, null, null, null))
                    throw new CustomException("No Access");

                DataTable dtNote = new DataTable();
                int notetype = int.Parse(((DataTable)context.Application["hdsetup"]).Rows[0]["ticketshover"].ToString());
                // Setting 1 shows the newest type-1 note. Setting 2 first tries the newest type-2
                // note, for agents only. Both fall back to type-3 notes when nothing is found. Any
                // other setting goes straight to type-3 notes, where all rows are fetched but only
                // the first is used.
                switch (notetype)
                {
                    case 1:
                    case 2:
                        if (notetype == 2 && User.Current().IsAgent())
                        {
                            dtNote = DB.ExecuteDataset(@"SELECT TOP 1 note, noteid, userid, date FROM htblnotes WHERE notetype = 2 AND ticketid = @tid ORDER BY date DESC", true, DB.NewDBParameter("@tid", ticketid));
                            if (dtNote.Rows.Count > 0)
                            {
                                tempnotetype = 2;
                                // break leaves the switch here and skips the type-1 and type-3
                                // queries; non-agents and tickets without type-2 notes fall
                                // through to them.
                                break;
                            }
                        }
                        dtNote = DB.ExecuteDataset(@"SELECT TOP 1 note, noteid, userid, date FROM htblnotes WHERE notetype = 1 AND ticketid = @tid ORDER BY date DESC", true, DB.NewDBParameter("@tid", ticketid));
                        if (dtNote.Rows.Count > 0)
                            break;
                        dtNote = DB.ExecuteDataset(@"SELECT note, noteid, userid, date FROM htblnotes WHERE ticketid = @tid AND notetype = 3", true, DB.NewDBParameter("@tid", ticketid));
                        break;
                    default:
                        dtNote = DB.ExecuteDataset(@"SELECT note, noteid, userid, date FROM htblnotes WHERE ticketid = @tid AND notetype = 3", true, DB.NewDBParameter("@tid", ticketid));
                        break;
                }

                // Year 1900 stands for "no note"; it suppresses the date in the header built
                // below.
                DateTime datetime = new DateTime(1900, 1, 1);
                if(dtNote.Rows.Count > 0)
                    datetime = (DateTime)dtNote.Rows[0]["date"];
                

                String s = dtNote.Rows.Count > 0 ? dtNote.Rows[0]["note"].ToString() : "";
                String returnString = "";

                int cidIndex = 0;
                int startIndextmp = 0;
                int endIndex = 0;
                // Each src="cid:..." reference (9 characters before the content id) is replaced by
                // a getattachement link built from the file uid found for that content id and the
                // note id.
                while ((cidIndex= s.Substring(startIndextmp, s.Length - startIndextmp).IndexOf("src=\"cid:")) > -1)
                {
                    cidIndex += startIndextmp;
                    endIndex = s.Substring(cidIndex + 9).IndexOf('"') + cidIndex + 9;

                    string uid = "";
                    // A content id with no matching attachment throws on Rows[0]; the empty catch
                    // leaves uid empty, so the link is still written and the rest of the note is
                    // kept.
                    try
                    {
                        uid = DB.ExecuteDataset("select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where contentid = @p1", true, DB.NewDBParameter("@p1", s.Substring(cidIndex + 9, endIndex - cidIndex - 9))).Rows[0][0].ToString();
                    }
                    catch { }
                    returnString += s.Substring(startIndextmp, cidIndex + 5 - startIndextmp) + 
                        "HelpdeskActions.aspx?action=getattachement&fileuid=" + uid + "&nid=" + (dtNote.Rows.Count > 0 ? dtNote.Rows[0]["noteid"] : 0) + "\"";
                    startIndextmp = endIndex + 1;
                }
                returnString += s.Substring(startIndextmp, s.Length - startIndextmp);

                s = returnString;
                Client client = dtNote.Rows.Count > 0 ? ClientController.GetCachedClient((int)dtNote.Rows[0]["userid"]) : null;
                string fromName = client != null ? client.Name : "";

                //Get the agent of the note that we are trying to retrieve.
                var agents = AgentController.GetClonedCachedAgents();
                // The note's userid is looked up among the cached agents; when no key matches,
                // FirstOrDefault returns a default pair whose Value is null, so the author is
                // treated as a plain user.
                var agent = dtNote.Rows.Count > 0 ? agents.Where(x => x.Key == (int)dtNote.Rows[0]["userid"]).FirstOrDefault().Value : null;

                // Picks the author icon: a non-agent gets user.png, an active agent with a running
                // session gets agent.png, an active agent without one gets inactive_agent.png and
                // an inactive agent gets agent_disabled.png.
                var runningSessions = (Dictionary<string, WebUser>)context.Application["runningSessions"];

                // The state of the agent. Default to user.png but change it as needed
                string state = agent == null ? "user.png" : agent.Active == true ?
                                    // Check if the agent is running
                                    runningSessions.Values.Any(x => x.UserID == (int)dtNote.Rows[0]["userid"]) ? "agent.png" :
                                        "inactive_agent.png" : "agent_disabled.png";

                // Emsg carries the note type (1 or 2) even on success, so the client must check
                // Error before reading it as a message.
                jsr.Emsg = tempnotetype.ToString();

                // The header with icon, author name and date is built only when an author name was
                // found; long note bodies are cut and end in "...".
                jsr.AddedRows.Add(new string[] { (fromName == "" ? "" : ("<span><img alt=\"\" src=\"" + General.PathPrefix() + "images/" + state + "\" align=\"absbottom\"/>&nbsp;<b style=\"font-size: 14px;\">" + fromName +
                    "</b>&nbsp;" + (datetime.Year == 1900 ? "" : datetime.ToString(User.Current().DateFormatTime)) + "</span><br class=\"clear\"/><hr class=\"descriptionsplitter\"/><br/>")) +
                    //Only display first 1500 characters for speed purposes
                    (s.Length > 1500 ? s.Substring(0,1499) + "..." : s) 
                });

            }
            catch (Exception ex)
            {
                jsr.Error = true;
                jsr.Emsg = ex.Message;
                ErrorLogging.LogToFile(ex, "");
            }
            page.Response.Write(jsr.GetJson());
        }

        /// <summary>
        /// Returns a knowledge base article's id and name together with the base URL the client
        /// puts in front of them to link to the article.
        /// </summary>
        private static void GetKnowledgeBaseURL()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsr = new JsReturnObject();
            int kbid = int.Parse(context.Request["kbid"]);
            try
            {
                DataRow dr = DB.ExecuteDataset("SELECT kbid, name FROM htblknowledgebase WHERE kbid = @kbid", true, DB.NewDBParameter("@kbid", kbid)).Rows[0];
                string domain = DB.ExecuteScalar("SELECT TOP 1 interfacelinkhostname FROM htblemailsetup", true).ToString();
                if (domain == "" || domain.Length < 2)
                {
                    //Get domain for proper linking
                    domain = "http" + (HttpContext.Current.Request.IsSecureConnection ? "s" : "") + "://"
                        + System.Web.HttpContext.Current.Request.Url.Host + ":" + System.Web.HttpContext.Current.Request.Url.Port + General.PathPrefix();
                }
                else if (domain.Substring(domain.Length - 1) != "/")
                {
                    domain += "/";
                }
                jsr.AddedRows.Add(new string[] { dr["kbid"].ToString(), dr["name"].ToString(),
                    domain
                });
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jsr.Error = true;
                jsr.Emsg = ex.Message;
            }
            page.Response.Write(jsr.GetJson());
        }

        /// <summary>
        /// Reads the server's local clock through DateTime.Now, not UTC, and returns it three ways:
        /// in the user's date-time format, in the user's date format and as 24-hour HH:mm.
        /// </summary>
        internal static void GetUTCDateTime()
        {
            JsReturnObject jsr = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            try
            {
                jsr.AddedRows.Add(new string[] { DateTime.Now.ToString(User.Current().DateFormatTime), DateTime.Now.ToString(User.Current().DateFormat), DateTime.Now.ToString("HH:mm") });
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jsr.Error = true;
                jsr.Emsg = ex.Message;
            }
            page.Response.Write(jsr.GetJson());
        }

        /// <summary>
        /// Marks the tickets in the pipe-separated ids list as spam, writes one history entry per
        /// ticket and drops their notifications from the current user's cache.
        /// </summary>
        private static void MarkAsSpam()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsr = new JsReturnObject();
            try
            {
                string[] ids = context.Request["ids"].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                StringBuilder noAccess = new StringBuilder();
                bool r = true;

                // Every id is checked before any update, so one ticket without edit rights stops
                // the whole batch, and the message lists all such tickets, such as "#3, #8". A
                // non-numeric id also throws here, before any change.
                foreach (string s in ids)
                {
                    var id = int.Parse(s);
                    if (!TicketController.HasEditRights(id))
                    {
                        noAccess.Append("#" + id + ", ");
                        r = false;
                    }
                }

                if (!r)
                    throw new CustomException("You have no edit rights to ticket: " + noAccess.ToString().TrimEnd(',', ' '));

                // Each ticket is flagged as spam and also moved to ticket state 1.
                foreach (string tickid in ids)
                {
                    //Mark as Spam
                    DB.ExecuteDataset("UPDATE htblticket SET spam = 1, ticketstateid = 1, updated = GETDATE() WHERE ticketid = @p1", DB.NewDBParameter("@p1", tickid));

                    // Runs after the update, so the history row records the new state; TOP 1 with
                    // the team join picks a single team when a ticket has several team rows.
                    var dt = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", tickid));

                    //Write history
                    DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)",
                        out int histid, DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", tickid), DB.NewDBParameter("@p3", (int)HistoryType.Spam),
                            DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt.Rows[0]["priority"]),
                            DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]), DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]));

                    // Stores the new history id on the ticket, linking the ticket to its latest
                    // history entry.
                    DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid", DB.NewDBParameter("@tid", tickid), DB.NewDBParameter("@p1", histid));

                    //Remove notification from cache
                    var RunningSession = User.Current().Cache;
                    // The session cache is shared, so removals happen under Cache_lock; both the
                    // ticket-bound and the unassigned notifications for the ticket are dropped.
                    lock (User.Current().Cache_lock)
                    {
                        RunningSession.RemoveNotificationByTicketid(int.Parse(tickid));
                        RunningSession.RemoveUnassignedNotification(int.Parse(tickid));
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jsr.Error = true;
                jsr.Emsg = ex.Message;
            }
            page.Response.Write(jsr.GetJson());
        }

        /// <summary>
        /// Stores a new email address for the current user when no user row already holds it, and
        /// saves the chosen language in every case that gets past parsing.
        /// </summary>
        internal static void UpdateEmail()
        {
            JsReturnObject jsr = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {                
                string val = context.Request["email"];
                int language = int.Parse(context.Request["language"]);
                DataTable dt = DB.ExecuteDataset("SELECT * FROM htblusers WHERE email = @p1", DB.NewDBParameter("@p1", val));

                // An address already present in htblusers is not stored; the reply is "-2" when
                // the matching row has a username and "-1" otherwise, each followed by the
                // address.
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["username"].ToString() != "" && dt.Rows[0]["username"].ToString() != "")
                        jsr.AddedRows.Add(new string[] { "-2", val });
                    else
                        jsr.AddedRows.Add(new string[] { "-1", val });
                }
                else
                {
                    DB.ExecuteNonQuery("UPDATE htblusers SET email = @p1 WHERE userid = @p2", DB.NewDBParameter("@p1", val), DB.NewDBParameter("@p2",User.Current().UserID));
                    jsr.AddedRows.Add(new string[] { "ok" });
                }

                // The language is saved even when the email was rejected; it is then applied to
                // the session and the cached client entry is refreshed.
                DB.ExecuteNonQuery(@"UPDATE htblusers SET language = @language WHERE userid = @userID", DB.NewDBParameter("@language", language),
                        DB.NewDBParameter("@userID", User.Current().PageID));
                User.Current().Lang = (Language)language;
                ClientController.UpdateClient(User.Current().UserID);
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jsr.Error = true;
                jsr.Emsg = ex.Message;
            }
            page.Response.Write(jsr.GetJson());
        }
    }
}
