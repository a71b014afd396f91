/*
 * Answers one poll from an open ticket view with a JSON snapshot of that ticket. Each poll records
 * in application-wide dictionaries who is editing or writing a note, and reports the other users
 * with a stamp from the last ten seconds. Then it reads the ticket row and runs a series of
 * queries, building a JsPollTicket that is written once at the end. Notes, attachments and
 * schedules are incremental: only rows above the lastnoteid and lastscheduleid the client sends
 * are returned. Status, SLA, flag, client data and recently edited notes are recomputed on every
 * call. Cache reads of ticket types, teams, priorities and states each take that cache's lock
 * object.
 */
using HtmlAgilityPack;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Web.UI;
using System.Globalization;
using ICSharpCode.SharpZipLib.Zip;
using System.Web;
using System.Xml.Linq;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Takes no arguments and returns nothing: every input comes from
        /// HttpContext.Current.Request and the only output is the JSON written to the response. A
        /// missing or non-numeric tid, lastnoteid, lastscheduleid or editmode makes int.Parse throw
        /// before anything is written.
        /// </summary>
        private static void PollTicket()
        {
            // Collects every part of the reply. Sections that no branch fills keep whatever
            // JsPollTicket starts them with, and the client receives them that way.
            JsPollTicket jsPollTicket = new JsPollTicket();
            System.Web.HttpContext current = System.Web.HttpContext.Current;
            // Required. It keys the presence dictionaries below and is the @p1/@tid parameter of
            // nearly every query.
            int ticketId = int.Parse(current.Request["tid"]);
            // Notes with an id above this value count as new. Notes at or below it are only sent
            // again if they were edited within the last 15 seconds.
            int lastNoteId = int.Parse(current.Request["lastnoteid"]);
            // Only schedules with an id above this value are returned, so the client can pass its
            // highest known schedule id.
            int lastScheduleId = int.Parse(current.Request["lastscheduleid"]);
            // Optional and treated as 0 when absent. Any value other than 1 removes the caller's
            // note-writing stamp further down.
            int addingNote = int.Parse((current.Request["addingnote"] ?? "0"));
            // True only when addingnote and isinternal are both present and isinternal parses as
            // true. bool.Parse throws on anything other than "true" or "false", in any letter
            // case.
            bool isInternalNote = current.Request["addingnote"] != null && current.Request["isinternal"] != null && bool.Parse(current.Request["isinternal"]);

            // Checked before any shared state is touched or any data is read. Without access the
            // reply carries only Redirect = true, and the method returns at once.
            if (!TicketController.HasTicketAccess(ticketId))
            {
                jsPollTicket.Redirect = true;
                current.Response.Write(jsPollTicket.GetJson());
                return;
            }

            // Read only after the access check, so a denied caller never needs to send it. A value
            // of 1 marks the caller as editing the ticket.
            int editMode = int.Parse(current.Request["editmode"]);
            // Starts at 0, meaning no restriction. It is raised below only when another user holds
            // a fresh edit stamp.
            jsPollTicket.EditRestriction = 0;
            // Setting taken from the first row of the hdsetup table kept in application state. Its
            // values 1, 2 and 3 are mapped to a restriction level after the lock below is
            // released.
            int editWarning = int.Parse((current.Application["hdsetup"] as DataTable).Rows[0]["editwarning"].ToString());
            // Set inside the lock and read after it, so the restriction is decided without holding
            // the dictionary lock.
            bool isBeingEdited = false;

            // Created lazily on the first poll after the application starts. Layout: ticket id,
            // then user id, then UserStamp.
            if (current.Application["edittickets"] == null)
            {
                current.Application["edittickets"] = new Dictionary<int, Dictionary<int, UserStamp>>();
            }

            // Locking the dictionary object itself serialises every request's reads and writes of
            // edit presence. The same object is also the enumeration source, so no request can
            // change it mid-scan.
            lock (current.Application["edittickets"])
            {
                // Makes sure the inner dictionary for this ticket exists, so the indexers below
                // never meet a missing key.
                if (!(current.Application["edittickets"] as Dictionary<int, Dictionary<int, UserStamp>>).ContainsKey(ticketId))
                {
                    (current.Application["edittickets"] as Dictionary<int, Dictionary<int, UserStamp>>).Add(ticketId, new Dictionary<int, UserStamp>());
                }

                // Any exception during the scan is ignored. isBeingEdited and EditingUsers keep
                // whatever they held when it was thrown.
                try
                {
                    foreach (KeyValuePair<int, UserStamp> keyValuePair in (current.Application["edittickets"] as Dictionary<int, Dictionary<int, UserStamp>>)[ticketId])
                    {
                        int key = keyValuePair.Key;
                        // Ids are compared as strings. The caller's own stamp is skipped, so users
                        // are never warned about their own editing.
                        if (key.ToString() != User.Current().UserID.ToString())
                        {
                            DateTime time = keyValuePair.Value.time;
                            // A stamp counts only if it is younger than ten seconds. Example: a
                            // stamp from 12:00:00 is counted by a poll at 12:00:09 but not by one
                            // at 12:00:11. Old entries stay in the dictionary here; they simply
                            // stop counting.
                            if (time > DateTime.Now.AddSeconds(-10.0))
                            {
                                isBeingEdited = true;
                                // Builds a comma-separated list. The first name goes in without a
                                // separator, so two editors give "Ann, Bob".
                                if (jsPollTicket.EditingUsers != "")
                                {
                                    jsPollTicket.EditingUsers += ", ";
                                }
                                jsPollTicket.EditingUsers += keyValuePair.Value.name;
                            }
                        }
                    }
                }
                catch { }

                // Inserts or refreshes the caller's stamp with the current time. The caller stays
                // visible to others only while it keeps polling in editmode 1 at intervals under
                // ten seconds.
                if (editMode == 1)
                {
                    // The indexer assignment replaces an existing stamp; Add is used only when the
                    // caller has none yet. UserID is converted to a string and parsed back to an
                    // int for the key.
                    if ((current.Application["edittickets"] as Dictionary<int, Dictionary<int, UserStamp>>)[ticketId].ContainsKey(int.Parse(User.Current().UserID.ToString())))
                    {
                        (current.Application["edittickets"] as Dictionary<int, Dictionary<int, UserStamp>>)[ticketId][int.Parse(User.Current().UserID.ToString())] = new UserStamp(User.Current().Displayname, DateTime.Now, null);
                    }
                    else
                    {
                        (current.Application["edittickets"] as Dictionary<int, Dictionary<int, UserStamp>>)[ticketId].Add(int.Parse(User.Current().UserID.ToString()), new UserStamp(User.Current().Displayname, DateTime.Now, null));
                    }
                }
            }

            // Mapping from the setting to the reply: 1 never restricts, 2 gives EditRestriction 1,
            // 3 gives 2. Any other value leaves 0, and there is no restriction at all unless
            // someone else is editing.
            if (editWarning != 1)
            {
                if (isBeingEdited)
                {
                    if (editWarning == 2)
                    {
                        jsPollTicket.EditRestriction = 1;
                    }
                    if (editWarning == 3)
                    {
                        jsPollTicket.EditRestriction = 2;
                    }
                }
            }

            // Uses the addingnotes dictionary from application state, which is not created in this
            // method. The ticket's inner entry is not created here either; when it is absent, the
            // accesses below fail inside their try blocks and are skipped.
            lock (current.Application["addingnotes"])
            {
                // With addingnote 1 the caller's stamp is written with the current time and the
                // isinternal flag. Any other value removes the caller's entry, so presence clears
                // on the first poll without the flag.
                if (addingNote == 1)
                {
                    try
                    {
                        (current.Application["addingnotes"] as Dictionary<int, Dictionary<int, UserStamp>>)[ticketId][int.Parse(User.Current().UserID.ToString())] = new UserStamp(User.Current().Displayname, DateTime.Now, isInternalNote);
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        (current.Application["addingnotes"] as Dictionary<int, Dictionary<int, UserStamp>>)[ticketId].Remove(int.Parse(User.Current().UserID.ToString()));
                    }
                    catch { }
                }

                // Recounted from zero on every poll; nothing from earlier polls carries over.
                jsPollTicket.AddingNotes = 0;
                // Keys to delete are gathered during enumeration and removed afterwards. Removing
                // from a Dictionary while a foreach walks it throws InvalidOperationException.
                List<int> expiredNoteUsers = new List<int>();

                try
                {
                    // Evaluated once per poll. It decides whether other users' internal note
                    // stamps are shown to this viewer.
                    bool hasEditRights = TicketController.HasEditRights(ticketId);
                    foreach (KeyValuePair<int, UserStamp> addingNoteEntry in (current.Application["addingnotes"] as Dictionary<int, Dictionary<int, UserStamp>>)[ticketId])
                    {
                        int noteUserId = addingNoteEntry.Key;
                        // The caller's own entry is neither counted nor removed.
                        if (noteUserId.ToString() != User.Current().UserID.ToString())
                        {
                            DateTime noteTime = addingNoteEntry.Value.time;
                            if (noteTime > DateTime.Now.AddSeconds(-10.0))
                            {
                                // An entry is shown when it is not internal, or when it is
                                // internal and the viewer has edit rights. The continue skips the
                                // removal step, so only counted entries survive.
                                if ((addingNoteEntry.Value.isinternal && hasEditRights) || !addingNoteEntry.Value.isinternal)
                                {
                                    jsPollTicket.AddingNotes++;
                                    if (jsPollTicket.NoteUsers != "")
                                    {
                                        jsPollTicket.NoteUsers += ", ";
                                    }
                                    jsPollTicket.NoteUsers += addingNoteEntry.Value.name;
                                    continue;
                                }
                            }

                            // Reached by every foreign entry that was not counted: those older
                            // than ten seconds and those the viewer may not see.
                            expiredNoteUsers.Add(addingNoteEntry.Key);
                        }
                    }
                }
                catch { }

                // Runs after the enumeration has finished, so deleting keys is allowed. It is
                // still inside the lock, so other requests never see a half-cleaned dictionary.
                foreach (int expiredUserId in expiredNoteUsers)
                {
                    (current.Application["addingnotes"] as Dictionary<int, Dictionary<int, UserStamp>>)[ticketId].Remove(expiredUserId);
                }
            }

            // Returns one row for the ticket, joined to its requester and assigned agent. slatime
            // is the SLA target minus GETDATE(): slainitial when resolvecalc is 0, otherwise
            // slaresolved. fld is the day count until flaggeddate, or '' when flaggeddate holds
            // the 1900-01-01 value. flagcolor comes from that count: below 3 red, below 8 orange,
            // below 31 yellow, else purple; for example 5 days gives orange.
            string selectQuery = "SELECT  htblticket.ticketid, htblticket.ticketstateid, htblticket.sourceid, htblticket.priority, htblticket.fromuserid, htblticket.tickettypeid, \r\n                                                        htblticket.date, htblagents.userid AS agentuserid, htblticket.ispersonal, htblticket.updated, htblticket.subject, htblusers.userdomain AS fromuserdomain, htblusers.username AS fromusername,\r\n                                                        htblticket.agentid, htblusers.department, htblusers.company, GETDATE() AS datenow, CASE WHEN htblticket.resolvecalc = 0 THEN htblticket.slainitial - GETDATE() \r\n                                                        ELSE htblticket.slaresolved - GETDATE() END AS slatime, htblticket.resolvecalc AS slatype, htblticket.slaname, CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN '' ELSE DATEDIFF(day,GETDATE(),htblticket.flaggeddate) END AS fld, htblticket.flagged,\r\n                                                        CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN 'blue' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 3 THEN 'red' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 8 THEN 'orange' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 31 THEN 'yellow' ELSE 'purple' END AS flagcolor\r\n                                                        FROM htblticket LEFT JOIN htblusers ON htblusers.userid = htblticket.fromuserid LEFT JOIN htblagents ON htblagents.agentid = htblticket.agentid\r\n                                                        WHERE (htblticket.ticketid = @p1)";
            // Rows[0] of this table is read all through the method without a row-count check, so
            // the ticket row is expected to exist once access is granted.
            DataTable ticketTable = DB.ExecuteDataset(selectQuery, true, new IDbDataParameter[]
            {
                DB.NewDBParameter("@p1", ticketId)
            });

            // A NULL agentid becomes "" through ToString, so unassigned tickets skip the agent
            // image.
            if (ticketTable.Rows[0]["agentid"].ToString() != "")
            {
                int agentid = int.Parse(ticketTable.Rows[0]["agentid"].ToString());
                // Searches a cloned copy of the agent cache by Agentid. With no match,
                // FirstOrDefault returns a default KeyValuePair whose Value is null, which selects
                // "user.png" below.
                Agent agent = AgentController.GetClonedCachedAgents().Where(kvp => kvp.Value.Agentid == agentid).FirstOrDefault().Value;
                Dictionary<string, WebUser> onlineSessions = (Dictionary<string, WebUser>)current.Application["runningSessions"];

                // Image choice: no cached agent gives user.png, an inactive agent gives
                // agent_disabled.png, an active agent with any running session gives agent.png,
                // and an active agent without one gives inactive_agent.png.
                jsPollTicket.AgentImg = agent == null ? "user.png" : agent.Active ?
                    (onlineSessions.Values.Any(x => x.AgentID == agentid) ? "agent.png" : "inactive_agent.png") : "agent_disabled.png";
            }
            // True for anyone lacking AlterClient and for every non-agent. Agents holding
            // AlterClient never have AddCCClient set here.
            if (!User.Current().IsInRole(Permission.AlterClient) || !User.Current().IsAgent())
            {
                // The indexer throws if the ticket's type id is missing from the cached ticket
                // types.
                if (TicketTypeController.GetClonedCachedTicketTypes()[int.Parse(ticketTable.Rows[0]["tickettypeid"].ToString())].Addccusers)
                {
                    jsPollTicket.AddCCClient = true;
                }
            }

            // Subject and description are filled in only when the ticket has at least one
            // htbloldticketdata row; otherwise both keep their initial values.
            DataTable oldTicketData = DB.ExecuteDataset("SELECT oldid FROM htbloldticketdata WHERE ticketid = @p1", true, new IDbDataParameter[]
            {
                DB.NewDBParameter("@p1", ticketId)
            });

            if (oldTicketData.Rows.Count > 0)
            {
                // The description is the ticket's note with notetype 3. Only the first such row is
                // used, and Rows[0] assumes one exists.
                DataTable descriptionNote = DB.ExecuteDataset("SELECT note, noteid FROM htblnotes WHERE notetype = 3 AND ticketid = @p1", true, new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", ticketId)
                });
                // The subject is HTML-encoded; the description keeps its HTML because it is
                // rendered as markup.
                jsPollTicket.Subject = HttpUtility.HtmlEncode(ticketTable.Rows[0]["subject"].ToString());
                string descriptionHtml = descriptionNote.Rows[0]["note"].ToString();
                string description = "";

                // position marks the first character of descriptionHtml not yet copied into
                // description.
                int position = 0;
                int cidIndex;

                // Rewrites each inline image reference src="cid:…" into a link to the attachment.
                // Example: in a<img src="cid:x1">b the match is at 6, the content id starts at 15
                // and its closing quote is at 17. The content id is therefore "x1", output gets
                // a<img src=" plus the URL and a quote, and scanning resumes at 18 with >b.
                while ((cidIndex = descriptionHtml.Substring(position, descriptionHtml.Length - position).IndexOf("src=\"cid:")) > -1)
                {
                    // IndexOf ran on the substring starting at position, so the index is shifted
                    // back into whole-string terms.
                    cidIndex += position;

                    string fileUid = "";
                    // The first double quote after the 9-character marker src="cid: ends the
                    // content id.
                    int cidEnd = descriptionHtml.Substring(cidIndex + 9).IndexOf('"') + cidIndex + 9;

                    // When no attachment matches (Rows[0] of an empty result throws) or the lookup
                    // fails, fileUid stays "" and the link is still written with an empty fileuid.
                    try
                    {
                        // Matches the content id against attachments of this same note only, so
                        // equal content ids on other notes do not interfere.
                        fileUid = DB.ExecuteDataset("select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", true, new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", descriptionHtml.Substring(cidIndex + 9, cidEnd - cidIndex - 9)),
                            DB.NewDBParameter("@p2", descriptionNote.Rows[0]["noteid"])
                        }).Rows[0][0].ToString();
                    }
                    catch { }

                    // Keeps the text up to and including src=" (cidIndex + 5), then writes the
                    // getattachement URL with the file uid and note id, and closes the attribute
                    // with a quote.
                    description = description + descriptionHtml.Substring(position, cidIndex + 5 - position) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + fileUid + "&nid=" + descriptionNote.Rows[0]["noteid"] + "\"";
                    position = cidEnd + 1;
                }

                // Appends everything after the last rewritten reference. With no cid references
                // the whole note is copied unchanged.
                description += descriptionHtml.Substring(position, descriptionHtml.Length - position);
                jsPollTicket.Description = description;

                // Finds the .ics attachments of the description note so their events can be shown
                // above the description.
                DataTable calendarNotes = DB.ExecuteDataset(@"
                    SELECT DISTINCT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblfiles.bithash, htblattachements.mediatype FROM htblnotes
                    INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid
                    WHERE (htblnotes.ticketid = @tid) AND htblnotes.noteid = @nid AND htblattachements.filename LIKE '%.ics'", true, new IDbDataParameter[] { DB.NewDBParameter("@tid", ticketId), DB.NewDBParameter("@nid", descriptionNote.Rows[0]["noteid"]) });

                // Keeps one row per file name. The guard is needed because CopyToDataTable throws
                // InvalidOperationException on an empty sequence.
                if (calendarNotes.Rows.Count != 0)
                {
                    calendarNotes = (from a in calendarNotes.AsEnumerable()
                                     group a by a["filename"].ToString() into g
                                     select g.First()).CopyToDataTable();
                }
                string attachmentExtracts = "";

                foreach (DataRow calendarFile in calendarNotes.Rows)
                {
                    // Each AddedRows entry is a string array read by position. Index 0 goes under
                    // When, 1 under End, 2 is the bold title, 3 goes under Description and 4 under
                    // Where. An Error result skips the file silently.
                    JsReturnObject attachmentCalendarEvents = getIcalDetails(int.Parse(calendarFile["fileid"].ToString()));

                    if (!attachmentCalendarEvents.Error)
                    {
                        foreach (string[] calendarEvent in attachmentCalendarEvents.AddedRows)
                        {
                            // The start string is parsed back with the user's DateFormatTime
                            // pattern, so getIcalDetails must format it with exactly that pattern
                            // or ParseExact throws.
                            DateTime eventDate = DateTime.ParseExact(calendarEvent[0], User.Current().DateFormatTime, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                            // Month and weekday abbreviations come from the current culture and
                            // then pass through Tr.Do.
                            string abbreviatedMonthName = Tr.Do(CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(eventDate.Month));
                            string abbreviatedDayName = Tr.Do(CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(eventDate.DayOfWeek));

                            // One card per event: a grey left column with month, day number and
                            // weekday, then a right column with title, start, optional end,
                            // location and description.
                            attachmentExtracts += "<table class=\"icalendartable\"><tbody><tr><td style=\"background-color: #eee;\" valign=\"top\"><table class=\"icalendartabledisplay\" cellpadding=\"3\"><tbody><tr><td><b>" + abbreviatedMonthName + "</b></td></tr><tr><td style=\"font-size: 20px; border-bottom: solid 1px #eee;\"><b>" + eventDate.Day + "</b></td></tr><tr><td><b>" + abbreviatedDayName + "</b></td></tr></tbody></table></td>";
                            attachmentExtracts += "<td><table style=\"border-left: solid 1px #C1D4FF; padding: 5px;\"><tr><td><b style=\"font-size: 16px;\">" + HttpUtility.HtmlEncode(calendarEvent[2]) + "</b></td></tr>";
                            attachmentExtracts += "<tr><td><table><tbody><tr><td valign=\"top\"><b>" + Tr.Do("When") + ":</b> </td><td valign=\"top\">" + calendarEvent[0] + "</td></tr>";
                            // The End row is added only when the end string differs from the start
                            // string.
                            if (calendarEvent[0] != calendarEvent[1])
                            {
                                attachmentExtracts += "<tr><td valign=\"top\"><b>" + Tr.Do("End") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(calendarEvent[1]) + "</td></tr>";
                            }
                            attachmentExtracts += "<tr><td valign=\"top\"><b>" + Tr.Do("Where") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(calendarEvent[4]) + "</td></tr>";
                            attachmentExtracts += "<tr><td valign=\"top\"><b>" + Tr.Do("Description") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(calendarEvent[3]) + "</td></tr></tbody></table></td></tr></tbody></table></td></tr></tbody></table><br/>";
                        }
                    }
                }
                // Calendar cards are placed before the rewritten description, not after it.
                jsPollTicket.Description = attachmentExtracts + jsPollTicket.Description;
            }

            // lockObject and lockTaken are reused by the cache sections further down.
            // Monitor.Enter with ref lockTaken lets the finally release the lock only when it was
            // actually acquired.
            object lockObject = null;
            bool lockTaken = false;

            try
            {
                Monitor.Enter(lockObject = CacheController.GetFromCache(CacheItem.TicketTypes_lock), ref lockTaken);
                // TimeWorked is 1 when the ticket's type has time tracking enabled, else 0; it
                // gates the time-worked queries.
                jsPollTicket.TimeWorked = TicketTypeController.GetClonedCachedTicketTypes()[int.Parse(ticketTable.Rows[0]["tickettypeid"].ToString())].TimeWorked ? 1 : 0;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }

            if (jsPollTicket.TimeWorked == 1)
            {
                // Only notes with a non-empty timeworked value are read, joined to the user who
                // logged the time.
                DataTable timeWorkedNotes = DB.ExecuteDataset("SELECT noteid, timeworked, timeworkeddate, htblusers.name FROM htblnotes INNER JOIN htblusers ON htblusers.userid = htblnotes.timeworkeduserid\r\n                                                            WHERE ticketid = @p1 AND timeworked IS NOT NULL AND timeworked <> ''", true, new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", ticketId)
                });
                double totalMinutes = 0.0;

                foreach (DataRow timeWorkedNote in timeWorkedNotes.Rows)
                {
                    // timeworked holds whole minutes as text; int.Parse throws on anything
                    // non-numeric.
                    double minutes = int.Parse(timeWorkedNote["timeworked"].ToString());
                    // Splits minutes into days, hours and minutes. Example: 1565 gives days
                    // floor(1565/1440) = 1, hours floor(1565/60) − 24 = 2 and minutes 1565 − 120 −
                    // 1440 = 5.
                    int days = (int)Math.Floor(minutes / 60.0 / 24.0);
                    int hours = (int)Math.Floor(minutes / 60.0) - days * 24;
                    int remainingMinutes = (int)(minutes - (double)(hours * 60) - (double)(days * 24 * 60));
                    // The ticket-wide total is kept as raw minutes and split the same way after
                    // the loop.
                    totalMinutes += minutes;

                    string workedText = "<b>&nbsp;" + Tr.Do("Worked on") + ":&nbsp;</b><span>";
                    // Zero parts are left out, so 60 minutes shows only "1 hours". An all-zero
                    // value leaves the span empty.
                    if (days != 0)
                    {
                        workedText = string.Concat(new object[] {
                                workedText,
                                days,
                                "&nbsp;",
                                Tr.Do("days"),
                                "&nbsp;"
                            });
                    }
                    if (hours != 0)
                    {
                        workedText = string.Concat(new object[] {
                                workedText,
                                hours,
                                "&nbsp;",
                                Tr.Do("hours"),
                                "&nbsp;"
                            });
                    }
                    if (remainingMinutes != 0)
                    {
                        workedText = string.Concat(new object[] {
                                workedText,
                                remainingMinutes,
                                "&nbsp;",
                                Tr.Do("minutes"),
                                "&nbsp;"
                            });
                    }
                    // Appends, in grey, the name of the user who logged the time and the logging
                    // date in the viewer's DateFormatTime.
                    workedText = string.Concat(new object[] {
                            workedText,
                            "</span><span style=\"color: #888;\">(",
                            timeWorkedNote["name"],
                            "&nbsp;-&nbsp;",
                            ((DateTime)timeWorkedNote["timeworkeddate"]).ToString(User.Current().DateFormatTime),
                            ")</span>"
                        });

                    // Stored as "noteid|html"; the client has to split on the first '|' to
                    // separate the id from the markup.
                    jsPollTicket.NotesTimeWorked.Add(timeWorkedNote["noteid"] + "|" + workedText);
                }

                // A zero total sends an empty string, so no total is shown.
                if (totalMinutes == 0.0)
                {
                    jsPollTicket.TimeWorkedOn = "";
                }
                else
                {
                    // Same split as for single notes. Example: a total of 90 minutes gives 0 days,
                    // 1 hour and 30 minutes, shown as "1 hours 30 minutes".
                    int totalDays = (int)Math.Floor(totalMinutes / 60.0 / 24.0);
                    int totalHours = (int)Math.Floor(totalMinutes / 60.0) - totalDays * 24;
                    int totalRemainingMinutes = (int)(totalMinutes - (double)(totalHours * 60) - (double)(totalDays * 24 * 60));

                    jsPollTicket.TimeWorkedOn = ((totalDays != 0) ? (totalDays + "&nbsp;" + Tr.Do("days") + "&nbsp;") : "") + ((totalHours != 0) ? (totalHours + "&nbsp;" + Tr.Do("hours") + "&nbsp;") : "") + ((totalRemainingMinutes != 0) ? (totalRemainingMinutes + "&nbsp;" + Tr.Do("minutes") + "&nbsp;") : "");
                }
            }

            // CC users are relation rows of type 1. The requester is excluded even when also
            // linked as a CC user.
            DataTable ccUsers = DB.ExecuteDataset(@"SELECT DISTINCT htblusers.name, htblusers.username, htblusers.userdomain, htblusers.email, htblusers.userid, htblusers.address,
                                                        htblusers.company, htblusers.telephone, htblusers.mobile, htblusers.department FROM htblticketuserrelation 
                                                        JOIN htblusers ON htblticketuserrelation.userid = htblusers.userid
                                                        WHERE (htblticketuserrelation.type = 1) AND (htblticketuserrelation.ticketid = @p1) AND htblusers.userid <> @userid", true, new IDbDataParameter[]
            {
                DB.NewDBParameter("@p1", ticketId),
                DB.NewDBParameter("@userid", ticketTable.Rows[0]["fromuserid"])
            });

            foreach (DataRow ccUser in ccUsers.Rows)
            {
                // The client reads this array by position. Text fields are HTML-encoded, the id is
                // not, and the last entry is the user's image version.
                jsPollTicket.CCusers.Add(new string[]
                {
                        ccUser["userid"].ToString(),
                        HttpUtility.HtmlEncode(ccUser["name"].ToString()),
                        HttpUtility.HtmlEncode(ccUser["username"].ToString()),
                        HttpUtility.HtmlEncode(ccUser["userdomain"].ToString()),
                        HttpUtility.HtmlEncode(ccUser["email"].ToString()),
                        HttpUtility.HtmlEncode(ccUser["address"].ToString()),
                        HttpUtility.HtmlEncode(ccUser["company"].ToString()),
                        HttpUtility.HtmlEncode(ccUser["department"].ToString()),
                        HttpUtility.HtmlEncode(ccUser["telephone"].ToString()),
                        HttpUtility.HtmlEncode(ccUser["mobile"].ToString()),
                        GetUserImageVersion(ccUser["userid"].ToString(), ccUser["userdomain"].ToString(), ccUser["username"].ToString())
                });
            }

            jsPollTicket.Ispersonal = ((bool)ticketTable.Rows[0]["ispersonal"] ? 1 : 0);
            bool showAgentNotes;
            // TryParse leaves showAgentNotes false for any stored value other than "True" or
            // "False" in any letter case.
            bool.TryParse((current.Application["hdsetup"] as DataTable).Rows[0]["showagentnotes"].ToString(), out showAgentNotes);

            // The agent assigned to the ticket always gets showAgentNotes, whatever the setting.
            if (User.Current().IsAgent() && ticketTable.Rows[0]["agentid"].ToString() != "" && User.Current().AgentID.ToString() == ticketTable.Rows[0]["agentid"].ToString())
            {
                showAgentNotes = true;
            }

            // The extra filter removes notetype 2 only for non-agents when showAgentNotes is
            // false; agents never get it.
            string noteTypeFilter = showAgentNotes || User.Current().IsAgent() ? "" : "AND htblnotes.notetype <> 2 ";

            // New notes only (noteid above lastnoteid), oldest first. A notetype 2 note passes the
            // first condition only when the ticket type is served by one of the agent's teams, the
            // agent is assigned or subscribed, the ticket's team is one of theirs, or @showall is
            // set. @showall requires an agent with AccessAllTickets.
            DataTable notes = DB.ExecuteDataset(@"SELECT htblnotes.ticketid, htblnotes.noteid, htblnotes.userid, htblnotes.note, htblnotes.date, htblagents.agentid,
                                                htblnotes.notetype, htblusers.email, htblusers.img, htblusers.name, htblusers.upn, htblusers.username, htblusers.userdomain,
                                                COALESCE(htblusers.name,COALESCE(htblusers.email, htblusers.userdomain +'\\'+ htblusers.username)) as Displayname, htblusers.description
                                                FROM htblnotes 
                                                JOIN htblusers ON htblnotes.userid = htblusers.userid 
                                                JOIN htblticket ON htblticket.ticketid = htblnotes.ticketid 
                                                LEFT JOIN htblagents ON htblnotes.userid = htblagents.userid
                                                LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                                                WHERE htblnotes.ticketid  = @tid AND htblnotes.noteid > @lastnoteid 
                                                AND (htblnotes.notetype <> 2 OR htblnotes.notetype IS NULL or htblticket.tickettypeid in (select distinct htbltickettypeteams.tickettypeid from htblagentteam JOIN htbltickettypeteams ON htbltickettypeteams.teamid = htblagentteam.teamid WHERE htblagentteam.agentid = @CurrentAgentID)
                                                or htblticket.agentid = @CurrentAgentID 
                                                or htblticket.ticketid in (select ticketid from htblticketsubscribers where agentid=@CurrentAgentID)
                                                or htblticketteam.teamid in (select teamid from htblagentteam where agentid=@CurrentAgentID)
                                                or @showall = 1) " + noteTypeFilter + " ORDER BY htblnotes.date ASC", true, new IDbDataParameter[]
            {
                    DB.NewDBParameter("@tid", ticketId),
                    DB.NewDBParameter("@CurrentAgentID", User.Current().AgentID),
                    DB.NewDBParameter("@lastnoteid", lastNoteId),
                    DB.NewDBParameter("@showall", (User.Current().IsAgent() && User.Current().IsInRole(Permission.AccessAllTickets)))
            });
            // Helper columns are added to the query result and filled per row before the rows are
            // copied into Lastnotes.
            notes.Columns.Add("mayedit");
            notes.Columns.Add("dtype", typeof(string));
            notes.Columns.Add("calendar", typeof(string));

            foreach (DataRow noteRow in notes.Rows)
            {
                // Every note sent by this method carries dtype "1".
                noteRow["dtype"] = "1";

                string note = "";
                string noteHtml = noteRow["note"].ToString();
                int notePosition = 0;
                int noteCidIndex;

                // Rewrites cid: image references exactly as the description loop does, with this
                // note's id as the attachment filter.
                while ((noteCidIndex = noteHtml.Substring(notePosition, noteHtml.Length - notePosition).IndexOf("src=\"cid:")) > -1)
                {
                    noteCidIndex += notePosition;

                    string fileUid = "";
                    // The content id ends at the first double quote after the src="cid: marker.
                    int noteCidEnd = noteHtml.Substring(noteCidIndex + 9).IndexOf('"') + noteCidIndex + 9;

                    // On a failed lookup fileUid stays "" and the link is still written.
                    try
                    {
                        fileUid = DB.ExecuteDataset(@"select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid
where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", true, new IDbDataParameter[]
                        {
                                DB.NewDBParameter("@p1", noteHtml.Substring(noteCidIndex + 9, noteCidEnd - noteCidIndex - 9)),
                                DB.NewDBParameter("@p2", noteRow["noteid"])
                        }).Rows[0][0].ToString();
                    }
                    catch { }

                    // Keeps text up to src=" and points the reference at the getattachement URL
                    // for this note.
                    note = note + noteHtml.Substring(notePosition, noteCidIndex + 5 - notePosition) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + fileUid + "&nid=" + noteRow["noteid"] + "\"";
                    notePosition = noteCidEnd + 1;
                }

                // The tail after the last reference; with no references the note is copied whole.
                note += noteHtml.Substring(notePosition, noteHtml.Length - notePosition);

                // The newest htblhistory entry of type 22 for this note supplies the "Last Edit
                // By" name and date.
                DataTable noteEditHistory = DB.ExecuteDataset(@"SELECT TOP 1 htblusers.name, htblhistory.date FROM htblusers INNER JOIN htblhistory ON htblhistory.userid = htblusers.userid 
                                                            WHERE htblhistory.typeid = 22 AND htblhistory.noteid = @p1 ORDER BY htblhistory.date desc", true, new IDbDataParameter[]
                {
                        DB.NewDBParameter("@p1", noteRow["noteid"])
                });

                string lastEditedText = "";

                if (noteEditHistory.Rows.Count > 0)
                {
                    string editor = HttpUtility.HtmlEncode((string)noteEditHistory.Rows[0]["name"]);
                    DateTime noteEdited = (DateTime)noteEditHistory.Rows[0]["date"];
                    lastEditedText = "<div style=\"margin-top: 10px; margin-bottom: 0px;\"><b>" + Tr.Do("Last Edit By:") + " </b>" + editor + " " + Tr.Do("on") + " " + noteEdited.ToString(User.Current().DateFormatTime) + "</div>";
                }
                // Filter is applied to the rewritten note HTML. The edit footer is appended
                // afterwards, so it never passes through Filter.
                noteRow["note"] = Filter(note);
                noteRow["note"] = noteRow["note"].ToString().Trim() + lastEditedText;

                // Edit rights: an agent with EditClientNotes on notes written by non-agents; an
                // agent with EditOtherAgentsNotes on notes written by agents; an agent on their
                // own notes; any user on notes they wrote.
                if (User.Current().IsAgent() && noteRow["agentid"].ToString() == "" && User.Current().IsInRole(Permission.EditClientNotes) || (User.Current().IsAgent() && noteRow["agentid"].ToString() != "" && User.Current().IsInRole(Permission.EditOtherAgentsNotes) || (User.Current().IsAgent() && noteRow["agentid"].ToString() == User.Current().AgentID.ToString() || noteRow["userid"].ToString() == User.Current().UserID.ToString())))
                {
                    noteRow["mayedit"] = "1";
                }
                else
                {
                    noteRow["mayedit"] = "0";
                }

                // One query per new note for its .ics attachments, deduplicated by file name just
                // like the description's.
                DataTable calendarNote = DB.ExecuteDataset(@"SELECT DISTINCT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblfiles.bithash, htblattachements.mediatype FROM htblnotes
                INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid
                WHERE (htblnotes.ticketid = @tid) AND htblnotes.noteid = @nid AND htblattachements.filename LIKE '%.ics'", true, new IDbDataParameter[] { DB.NewDBParameter("@tid", ticketId), DB.NewDBParameter("@nid", noteRow["noteid"]) });

                // CopyToDataTable would throw on an empty sequence, hence the row-count guard.
                if (calendarNote.Rows.Count != 0)
                {
                    calendarNote = (from a in calendarNote.AsEnumerable()
                                    group a by a["filename"].ToString() into g
                                    select g.First()).CopyToDataTable();
                }

                string noteCalendar = "";

                foreach (DataRow noteCalendarFile in calendarNote.Rows)
                {
                    // Failed calendar parses are skipped; the note is still sent without a
                    // calendar.
                    JsReturnObject noteCalendarEvents = getIcalDetails(int.Parse(noteCalendarFile["fileid"].ToString()));

                    if (!noteCalendarEvents.Error)
                    {
                        foreach (string[] noteEvent in noteCalendarEvents.AddedRows)
                        {
                            // Parsed with the viewer's DateFormatTime, the same pattern
                            // getIcalDetails is expected to use for index 0.
                            DateTime noteEventDate = DateTime.ParseExact(noteEvent[0], User.Current().DateFormatTime, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                            string noteMonthName = Tr.Do(CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(noteEventDate.Month));
                            string noteDayName = Tr.Do(CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(noteEventDate.DayOfWeek));

                            noteCalendar += "<table class=\"icalendartable\"><tbody><tr><td style=\"background-color: #eee;\" valign=\"top\"><table class=\"icalendartabledisplay\" cellpadding=\"3\"><tbody><tr><td><b>" + noteMonthName + "</b></td></tr><tr><td style=\"font-size: 20px; border-bottom: solid 1px #eee;\"><b>" + noteEventDate.Day + "</b></td></tr><tr><td><b>" + noteDayName + "</b></td></tr></tbody></table></td>";
                            noteCalendar += "<td><table style=\"border-left: solid 1px #C1D4FF; padding: 5px;\"><tr><td><b style=\"font-size: 16px;\">" + HttpUtility.HtmlEncode(noteEvent[2]) + "</b></td></tr>";
                            noteCalendar += "<tr><td><table><tbody><tr><td valign=\"top\"><b>" + Tr.Do("When") + ":</b> </td><td valign=\"top\">" + noteEvent[0] + "</td></tr>";
                            // The End row appears only when the end string differs from the start
                            // string.
                            if (noteEvent[0] != noteEvent[1])
                            {
                                noteCalendar += "<tr><td valign=\"top\"><b>" + Tr.Do("End") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(noteEvent[1]) + "</td></tr>";
                            }
                            noteCalendar += "<tr><td valign=\"top\"><b>" + Tr.Do("Where") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(noteEvent[4]) + "</td></tr>";
                            noteCalendar += "<tr><td valign=\"top\"><b>" + Tr.Do("Description") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(noteEvent[3]) + "</td></tr></tbody></table></td></tr></tbody></table></td></tr></tbody></table><br/>";
                        }
                    }
                }

                // Stored apart from the note text and put in front of it when Lastnotes is built.
                noteRow["calendar"] = noteCalendar;
            }

            // Attachments of the new notes only, newest note first. Files that also appear in
            // htblfooterattachements are left out.
            DataTable attachments = DB.ExecuteDataset(@"SELECT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblattachements.attachmentid, htblattachements.deleted, htblfiles.bithash, htblnotes.noteid, htblattachements.mediatype
                                            FROM         htblnotes INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid
                                            WHERE     (htblnotes.ticketid = @tid) AND htblnotes.noteid > @lastnoteid AND htblfiles.fileid NOT IN (SELECT fileid FROM htblfooterattachements) ORDER BY htblnotes.date DESC", true, new IDbDataParameter[]
            {
                    DB.NewDBParameter("@tid", ticketId),
                    DB.NewDBParameter("@lastnoteid", lastNoteId)
            });

            foreach (DataRow attachment in attachments.Rows)
            {
                // A file name with no dot gets an extension derived from its media type, so a name
                // like report with a PDF media type would end in that type's default extension.
                if (attachment["filename"].ToString().IndexOf('.') == -1)
                {
                    attachment["filename"] = attachment["filename"] + "." + General.GetDefaultExtension(attachment["mediatype"].ToString());
                }
            }
            // Schedules above lastscheduleid for this ticket, with creator name and repeat rule.
            // The left joins leave the repeat columns empty for non-repeating entries.
            DataTable schedules = DB.ExecuteDataset(@"SELECT htblusers.name,htblusers.username, htblusers.userdomain,htblschedule.createdby, htblagents.userid, htblschedule.description, htblschedule.title, 
                                                htblschedule.date, htblschedule.scheduleid, htblschedulerepeat.ends, htblschedulerepeat.occurrences, htblschedulerepeat.enddate AS enddate2, 
                                                htblschedule.allday, htblschedulerepeat.repeatid, htblschedulerepeat.amount, htblschedulerepeat.repeattype, htblschedulerepeat.weekdays, 
                                                htblschedulerepeat.dayofmonth, htblschedulerepeat.day, htblschedule.enddate FROM htblschedule 
                                                LEFT OUTER JOIN htblagents on htblagents.agentid=htblschedule.createdby
                                                LEFT OUTER JOIN htblusers on htblagents.userid=htblusers.userid
                                                LEFT OUTER JOIN htblschedulerepeat ON htblschedulerepeat.scheduleid = htblschedule.scheduleid
                                                WHERE     (ticketid = @tid) AND htblschedule.scheduleid > @lastscheduleid ", true, new IDbDataParameter[]
            {
                    DB.NewDBParameter("@tid", ticketId),
                    DB.NewDBParameter("@lastscheduleid", lastScheduleId)
            });

            DataTable supervisedAgentsResult;
            if (User.Current().IsAgent())
            {
                // Agent ids from every team in which the current agent has a membership row with
                // webroleid 2.
                supervisedAgentsResult = DB.ExecuteDataset("SELECT agentid FROM htblagentteam WHERE teamid IN (SELECT teamid FROM htblagentteam WHERE webroleid = 2 AND agentid = @p1)", true, new IDbDataParameter[]
                {
                        DB.NewDBParameter("@p1", User.Current().AgentID)
                });
            }
            else
            {
                // Non-agents get a table without columns. Select("agentid=…") on it throws, the
                // catch below swallows the exception and editable stays 0.
                supervisedAgentsResult = new DataTable();
            }
            DataTable supervisedAgents = supervisedAgentsResult;
            // Added as an untyped column; filled with 0 or 1 for every schedule.
            schedules.Columns.Add("editable");

            foreach (DataRow schedule in schedules.Rows)
            {
                int editable = 0;
                // One query per schedule for the agents assigned to it.
                DataTable scheduleAgents = DB.ExecuteDataset("SELECT agentid FROM htblscheduleagents WHERE scheduleid = @p1", true, new IDbDataParameter[]
                {
                        DB.NewDBParameter("@p1", schedule["scheduleid"])
                });

                try
                {
                    foreach (DataRow scheduleAgent in scheduleAgents.Rows)
                    {
                        // Stops at the first assigned agent that grants editing.
                        if (editable == 1)
                        {
                            break;
                        }
                        // Editable when an assigned agent is one the caller supervises, through
                        // the team query above, or is the caller itself.
                        editable = ((supervisedAgents.Select("agentid=" + scheduleAgent["agentid"]).Count<DataRow>() > 0 || scheduleAgent["agentid"].ToString() == User.Current().AgentID.ToString()) ? 1 : 0);
                    }
                } 
                catch { }
                
                schedule["editable"] = editable;
            }

            // Every new note becomes a positional string array. The calendar HTML goes in front of
            // the note HTML, and the date is formatted as DateFormat plus " HH:mm".
            foreach (DataRow lastNote in notes.Rows)
            {
                List<string[]> lastnotes = jsPollTicket.Lastnotes;
                string[] item = new string[]
                {
                        lastNote["noteid"].ToString(),
                        lastNote["notetype"].ToString(),
                        (lastNote["calendar"].ToString() + lastNote["note"]),
                        ((DateTime)lastNote["date"]).ToString(User.Current().DateFormat + " HH:mm"),
                        lastNote["userid"].ToString(),
                        lastNote["email"].ToString(),
                        HttpUtility.HtmlEncode(lastNote["userdomain"].ToString()),
                        HttpUtility.HtmlEncode(lastNote["username"].ToString()),
                        HttpUtility.HtmlEncode(lastNote["Displayname"].ToString()),
                        HttpUtility.HtmlEncode(lastNote["name"].ToString()),
                        lastNote["img"].ToString(),
                        lastNote["mayedit"].ToString(),
                        lastNote["dtype"].ToString(),
                        GetUserImageVersion(lastNote["userid"].ToString(), lastNote["userdomain"].ToString(), lastNote["username"].ToString())
                };
                lastnotes.Add(item);
            }

            // Deleted attachments are left out here; their ids are reported separately in
            // DeletedAttachments.
            foreach (DataRow lastFile in attachments.Rows)
            {
                if (!Convert.ToBoolean(lastFile["deleted"]))
                {
                    List<string[]> lastfiles = jsPollTicket.Lastfiles;
                    // Positional array read by the client; only the file name is HTML-encoded.
                    string[] item = new string[]
                    {
                            lastFile["uid"].ToString(),
                            HttpUtility.HtmlEncode(lastFile["filename"].ToString()),
                            General.GetIcon(lastFile["filename"].ToString()),
                            lastFile["fileid"].ToString(),
                            lastFile["noteid"].ToString(),
                            lastFile["bithash"].ToString(),
                            lastFile["attachmentid"].ToString(),
                            lastFile["fileid"].ToString()
                    };
                    lastfiles.Add(item);
                }
            }

            foreach (DataRow lastSchedule in schedules.Rows)
            {
                List<string[]> lastschedules = jsPollTicket.Lastschedules;
                // All-day entries use DateFormat; others use DateFormatTime minus its last 3
                // characters, so "dd.MM.yyyy HH:mm:ss" becomes "dd.MM.yyyy HH:mm". The end date
                // comes from the repeat rule when it has one, else from the schedule. A repeat
                // summary is built only when repeatid is non-empty.
                string[] item = new string[]
                {
                        lastSchedule["scheduleid"].ToString(),
                        lastSchedule["title"].ToString(),
                        ((DateTime)lastSchedule["date"]).ToString(((bool)lastSchedule["allday"]) ? User.Current().DateFormat : User.Current().DateFormatTime.Substring(0, User.Current().DateFormatTime.Length - 3)),
                        lastSchedule["description"].ToString(),
                        "0",
                        lastSchedule["name"].ToString(),
                        lastSchedule["editable"].ToString(),
                        lastSchedule["repeatid"].ToString(),
                        lastSchedule["ends"].ToString(),
                        lastSchedule["occurrences"].ToString(),
                        (lastSchedule["enddate2"].ToString() == "") ? ((DateTime)lastSchedule["enddate"]).ToString(User.Current().DateFormatTime) : ((DateTime)lastSchedule["enddate2"]).ToString(User.Current().DateFormatTime),
                        lastSchedule["repeatid"].ToString() == "" ? "" : EventController.GetScheduleRepeatSummary(Convert.ToInt32(lastSchedule["amount"]), Convert.ToInt32(lastSchedule["repeattype"]), lastSchedule["weekdays"].ToString(), Convert.ToBoolean(lastSchedule["dayofmonth"]), lastSchedule["day"].ToString(), Convert.ToInt32(lastSchedule["occurrences"]), Convert.ToDateTime(lastSchedule["enddate2"]), Convert.ToBoolean(lastSchedule["allday"]), Convert.ToInt32(lastSchedule["ends"])),
                };
                lastschedules.Add(item);
            }

            // The ticket's updated time is sent back to the client.
            jsPollTicket.LastUpdate = (DateTime)ticketTable.Rows[0]["updated"];
            // Covers all deleted attachments of the ticket, not only new ones, so the client can
            // drop files it already shows.
            DataTable deletedAttachmentRows = DB.ExecuteDataset("Select attachmentid from htblattachements where deleted = 1 and noteid in (SELECT noteid from htblnotes where ticketid = @ticketid)", true, new IDbDataParameter[]
            {
                    DB.NewDBParameter("@ticketid", ticketId)
            });

            foreach (DataRow deletedAttachment in deletedAttachmentRows.Rows)
            {
                List<string[]> deletedAttachments = jsPollTicket.DeletedAttachments;
                string[] item = new string[]
                {
                        deletedAttachment["attachmentid"].ToString()
                };
                deletedAttachments.Add(item);
            }

            // Ordered by status descending, so the highest non-1 status wins. Example: history
            // statuses 1, 2 and 3 give 3; only 1s or no rows give 1.
            DataTable statusHistory = DB.ExecuteDataset("SELECT status FROM htblhistory WHERE status <> 1 AND ticketid = @p1 ORDER BY status DESC", true, new IDbDataParameter[]
            {
                    DB.NewDBParameter("@p1", ticketId)
            });
            jsPollTicket.Status = ((statusHistory.Rows.Count == 0) ? 1 : int.Parse(statusHistory.Rows[0]["status"].ToString()));

            // Second read of the ticket for display: assigned agent's name and account, state,
            // type, team and priority. The team comes through a left join, so teamid may be empty.
            DataRow ticketInfo = DB.ExecuteDataset(@"SELECT htblusers.username, htblusers.userdomain, htblusers.name name, htblticket.ticketstateid, htblticket.tickettypeid, htblticketteam.teamid, htblticket.priority
                                        FROM htblticket LEFT OUTER JOIN htblagents ON htblticket.agentid = htblagents.agentid LEFT OUTER JOIN htblusers ON htblagents.userid = htblusers.userid 
                                        LEFT OUTER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", true, new IDbDataParameter[]
            {
                    DB.NewDBParameter("@p1", ticketId)
            }).Rows[0];

            string ticketType = "";
            string ticketTypeIcon = "";

            // Each cache lookup below runs under the lock object of its own cache, with the same
            // lockTaken pattern as before.
            lockTaken = false; try { Monitor.Enter(lockObject = CacheController.GetFromCache(CacheItem.TicketTypes_lock), ref lockTaken);
                ticketType = CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Name, ticketInfo["tickettypeid"].ToString()); ticketTypeIcon = CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Icon, ticketInfo["tickettypeid"].ToString());
            } finally { if (lockTaken) { Monitor.Exit(lockObject); } }

            string ticketTeam = "";
            string ticketTeamColor = "";
            
            lockTaken = false; try { Monitor.Enter(lockObject = CacheController.GetFromCache(CacheItem.Teams_lock), ref lockTaken);
                ticketTeam = CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.Name, ticketInfo["teamid"].ToString()); ticketTeamColor = CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.Color, ticketInfo["teamid"].ToString());
            } finally { if (lockTaken) { Monitor.Exit(lockObject); } }

            string ticketPriorityColor = "";
            string ticketPriority = "";

            lockTaken = false; try { Monitor.Enter(lockObject = CacheController.GetFromCache(CacheItem.Priorities_lock), ref lockTaken);
                ticketPriorityColor = CacheController.GetItemFromCache(CacheItem.Priority, TranslationAttribute.Color, ticketInfo["priority"].ToString()); ticketPriority = CacheController.GetItemFromCache(CacheItem.Priority, TranslationAttribute.Name, ticketInfo["priority"].ToString());
            } finally { if (lockTaken) { Monitor.Exit(lockObject); } }

            string ticketState = "";

            lockTaken = false;
            try
            {
                Monitor.Enter(lockObject = CacheController.GetFromCache(CacheItem.TicketStates_lock), ref lockTaken);
                ticketState = CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, ticketInfo["ticketstateid"].ToString());
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }
            
            // Positional display data. Names and labels are HTML-encoded; the state style, state
            // id, type icon and team color are not.
            jsPollTicket.TicketData = new string[]
            {
                    HttpUtility.HtmlEncode(ticketInfo["name"].ToString()),
                    HttpUtility.HtmlEncode(ticketInfo["username"].ToString()),
                    HttpUtility.HtmlEncode(ticketInfo["userdomain"].ToString()),
                    HttpUtility.HtmlEncode(ticketState),
                    GetTicketStateStyle(ticketInfo["ticketstateid"].ToString()),
                    ticketInfo["ticketstateid"].ToString(),
                    HttpUtility.HtmlEncode(ticketType),
                    ticketTypeIcon,
                    HttpUtility.HtmlEncode(ticketTeam),
                    ticketTeamColor,
                    HttpUtility.HtmlEncode(ticketPriorityColor),
                    HttpUtility.HtmlEncode(ticketPriority)
            };

            // Notes already held by the client (noteid at most lastnoteid) with a type-22 history
            // entry in the last 15 seconds are sent again. A poll interval longer than 15 seconds
            // would miss such edits.
            DataTable editedNotesTable = DB.ExecuteDataset(@"SELECT htblnotes.noteid, htblnotes.note, htblnotes.userid FROM htblnotes INNER JOIN htblhistory ON htblhistory.noteid = htblnotes.noteid 
                                                    WHERE htblnotes.ticketid = @p1 AND htblhistory.typeid = 22 AND htblnotes.noteid <= @lastnoteid AND htblhistory.date > DATEADD(second, -15, GETDATE())", true, new IDbDataParameter[]
            {
                    DB.NewDBParameter("@lastnoteid", lastNoteId),
                    DB.NewDBParameter("@p1", ticketId)
            });

            // The join with htblhistory can return a note once per matching history row; handled
            // ids keep each note to one entry.
            List<string> handledNoteIds = new List<string>();
            foreach (DataRow editedNote in editedNotesTable.Rows)
            {
                if (handledNoteIds.IndexOf(editedNote["noteid"].ToString()) == -1)
                {
                    string editedHtml = "";
                    string editedSource = editedNote["note"].ToString();
                    int editedPosition = 0;

                    int editedCidIndex;
                    // Same cid: rewriting as for new notes, using the edited note's own id as the
                    // attachment filter.
                    while ((editedCidIndex = editedSource.Substring(editedPosition, editedSource.Length - editedPosition).IndexOf("src=\"cid:")) > -1)
                    {
                        editedCidIndex += editedPosition;
                        int editedCidEnd = editedSource.Substring(editedCidIndex + 9).IndexOf('"') + editedCidIndex + 9;
                        string editedFileUid = "";

                        try
                        {
                            editedFileUid = DB.ExecuteDataset(@"select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid
where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", true, new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@p1", editedSource.Substring(editedCidIndex + 9, editedCidEnd - editedCidIndex - 9)),
                                DB.NewDBParameter("@p2", editedNote["noteid"])
                            }).Rows[0][0].ToString();
                        }
                        catch { }

                        // Keeps text up to src=" and links the reference to the attachment of this
                        // note.
                        editedHtml = editedHtml + editedSource.Substring(editedPosition, editedCidIndex + 5 - editedPosition) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + editedFileUid + "&nid=" + editedNote["noteid"] + "\"";
                        editedPosition = editedCidEnd + 1;
                    }

                    // The tail after the last reference is appended unchanged.
                    editedHtml += editedSource.Substring(editedPosition, editedSource.Length - editedPosition);

                    // The newest type-22 history entry supplies the editor and date for the
                    // footer.
                    DataTable editedNoteHistory = DB.ExecuteDataset(@"SELECT TOP 1 htblusers.name, htblhistory.date
                                                            FROM htblusers INNER JOIN htblhistory ON htblhistory.userid = htblusers.userid  
                                                            WHERE htblhistory.typeid = 22 AND htblhistory.noteid = @p1 
                                                            ORDER BY htblhistory.date desc", true, new IDbDataParameter[]
                    {
                            DB.NewDBParameter("@p1", editedNote["noteid"])
                    });

                    string editedText = "";
                    if (editedNoteHistory.Rows.Count > 0)
                    {
                        string editor = HttpUtility.HtmlEncode((string)editedNoteHistory.Rows[0]["name"]);
                        DateTime noteEdited = (DateTime)editedNoteHistory.Rows[0]["date"];
                        editedText = "<div style=\"margin-top: 10px; margin-bottom: 0px;\"><b>" + Tr.Do("Last Edit By:") + " </b>" + editor + " " + Tr.Do("on") + " " + noteEdited.ToString(User.Current().DateFormatTime) + "</div>";
                    }

                    // Filter runs on the note body; the footer is added after it.
                    editedNote["note"] = (Filter(editedHtml) + editedText);

                    List<string[]> editedNotes = jsPollTicket.EditedNotes;
                    // Here edit rights are narrower than for new notes: the note's author, or an
                    // agent with EditClientNotes.
                    string[] item = new string[]
                    {
                            editedNote["noteid"].ToString(),
                            editedNote["note"].ToString(),
                            (editedNote["userid"].ToString() == User.Current().UserID.ToString() || (User.Current().IsAgent() && User.Current().IsInRole(Permission.EditClientNotes))) ? "1" : "0"
                    };
                    editedNotes.Add(item);
                    handledNoteIds.Add(editedNote["noteid"].ToString());
                }
            }

            // The newest history row of the ticket, with the user who made it, drives the "last
            // updated" line.
            DataTable lastHistory = DB.ExecuteDataset(@"SELECT TOP 1 htblhistory.status, htblusers.name, htblhistory.date, htblusers.userdomain, htblusers.username FROM htblusers 
                                                    INNER JOIN htblhistory ON htblusers.userid = htblhistory.userid INNER JOIN htblticket ON htblhistory.ticketid = htblticket.ticketid 
                                                    WHERE htblticket.ticketid = @p1 ORDER BY htblhistory.date DESC", true, new IDbDataParameter[]
            {
                    DB.NewDBParameter("@p1", ticketId)
            });

            if (lastHistory.Rows.Count > 0)
            {
                // The icon is images/s{status}.png; its title is empty for status 1 and "not
                // resolved" otherwise. The date uses DateFormat plus " HH:mm".
                jsPollTicket.UpdateText = string.Concat(new string[] { "<img alt=\"\" title=\"", (lastHistory.Rows[0]["status"].ToString() == "1" ? "" : Tr.Do("not resolved")), "\" src=\"", General.PathPrefix(), "images/s" + lastHistory.Rows[0]["status"] + ".png\"/>&nbsp;" + Tr.Do("last updated on"), " ", DateTime.Parse(lastHistory.Rows[0]["date"].ToString()).ToString(User.Current().DateFormat + " HH:mm"), " ", Tr.Do("by"), " " });
                // A user link is written only for viewers with AccessAssetManagement, when domain
                // and username are both non-empty and not the ".." / "Unauthenticated" pair;
                // otherwise the name is shown in bold.
                if (User.Current().IsInRole(Permission.AccessAssetManagement) && lastHistory.Rows[0]["userdomain"].ToString() != "" && lastHistory.Rows[0]["username"].ToString() != ""
                    && !(lastHistory.Rows[0]["userdomain"].ToString() == ".." && lastHistory.Rows[0]["username"].ToString() == "Unauthenticated"))
                {
                    jsPollTicket.UpdateText = string.Concat(new string[] { jsPollTicket.UpdateText, "<a class=\"popup\" rel=\"u||", HttpUtility.HtmlEncode(lastHistory.Rows[0]["userdomain"].ToString()), "||", HttpUtility.HtmlEncode(lastHistory.Rows[0]["username"].ToString()), "\" href=\"", General.PathPrefix(), "user.aspx?username=", HttpUtility.UrlEncode(lastHistory.Rows[0]["username"].ToString()), "&userdomain=", HttpUtility.UrlEncode(lastHistory.Rows[0]["userdomain"].ToString()), "\">", HttpUtility.HtmlEncode(lastHistory.Rows[0]["name"]), "</a>" });
                }
                else
                {
                    jsPollTicket.UpdateText = jsPollTicket.UpdateText + "<b>" + HttpUtility.HtmlEncode(lastHistory.Rows[0]["name"]) + "</b>";
                }
            }

            // slatime is "" when the SLA target is NULL, and then no SLA is sent.
            if (ticketTable.Rows[0]["slatime"].ToString() != "")
            {
                // For any state id other than "1" the remaining time is computed here; state 1
                // defers to GetSlaDisplay with the ticket's updated time.
                if (ticketInfo["ticketstateid"].ToString() != "1")
                {
                    // SQL Server returns a datetime difference as an offset from 1900-01-01, so
                    // subtracting that base gives the remaining time as a TimeSpan. Example:
                    // 1900-01-02 03:00 means 1 day and 3 hours left; a value before the base is
                    // overdue.
                    TimeSpan timeSpan = (DateTime)ticketTable.Rows[0]["slatime"] - DateTime.Parse("1900-01-01 00:00:00.000");
                    // TimeSpan parts are negative for a negative span; multiplying by the sign
                    // shows them as positive after a "- " prefix.
                    int sign = Math.Sign(timeSpan.Ticks);
                    // Red when overdue or when 0 days, 0 hours and fewer than 31 minutes remain,
                    // otherwise black. Example: 0d 0h 20m is red; 0d 1h 0m is black.
                    string slaColor = ((double)timeSpan.Days * sign == 0.0 && (double)timeSpan.Hours * sign == 0.0 && (double)timeSpan.Minutes * sign < 31.0) || sign == -1 ? "#ff0000" : "#000000";
                    // slatype false (resolvecalc 0) selects the initial-response label and the
                    // green clock; true selects the resolve label and the alarm-clock icon.
                    jsPollTicket.SLA = string.Concat(new object[]
                    {
                            "<span title=\"",
                                    !bool.Parse(ticketTable.Rows[0]["slatype"].ToString()) ? Tr.Do("Initial response time") : Tr.Do("Resolve time"),
                                    "\" style=\"color: ",
                                    slaColor,
                                    ";\"><img style=\"margin-right: 5px;\" align=\"absbottom\" alt=\"\" src=\"",
                                    General.PathPrefix(),
                                    "images/",
                                    !bool.Parse(ticketTable.Rows[0]["slatype"].ToString()) ? "clock_green" : "alarm-clock-select-remain",
                                    ".png\"/><b style=\"margin-right: 2px;\">",
                                    (sign < 0) ? "- " : "",
                                    timeSpan.Days * sign,
                                    "d ",
                                    timeSpan.Hours * sign,
                                    "h ",
                                    timeSpan.Minutes * sign,
                                    "m</b><b style=\"font-weight: normal; font-size: 10px;\">(",
                                    HttpUtility.HtmlEncode(ticketTable.Rows[0]["slaname"]),
                                    ")</b></span>"
                    });
                }
                else
                {
                    jsPollTicket.SLA = GetSlaDisplay(ticketId, (DateTime)ticketTable.Rows[0]["updated"]);
                }
            }

            // Difference between the ticket's creation date and now, formatted as days, hours and
            // minutes.
            TimeSpan age = (DateTime)ticketTable.Rows[0]["date"] - DateTime.Now;
            jsPollTicket.Age = age.ToString("d'd 'h'h 'm'm'");
            DataTable subscribers = DB.ExecuteDataset(@"SELECT subscriberid, [type], htblusers.name,
                                                    htblusers.username, htblusers.userdomain, htblagents.userid FROM htblticketsubscribers INNER JOIN htblagents ON htblagents.agentid = htblticketsubscribers.agentid INNER JOIN 
                                                    htblusers ON htblusers.userid = htblagents.userid WHERE htblticketsubscribers.ticketid = @p1", true, new IDbDataParameter[]
            {
                    DB.NewDBParameter("@p1", ticketId)
            });

            // Subscribers are sent as positional arrays of id, type, name, username, domain and
            // user id.
            foreach (DataRow subscriber in subscribers.Rows)
            {
                jsPollTicket.Subscribers.Add(new string[]
                {
                        subscriber["subscriberid"].ToString(),
                        subscriber["type"].ToString(),
                        subscriber["name"].ToString(),
                        subscriber["username"].ToString(),
                        subscriber["userdomain"].ToString(),
                        subscriber["userid"].ToString()
                });
            }

            // The flag is sent as "days|color"; a flagged ticket with no flag date gets "0|blue".
            if (bool.Parse(ticketTable.Rows[0]["flagged"].ToString()))
            {
                jsPollTicket.Flag = ((ticketTable.Rows[0]["fld"].ToString() == "") ? "0|blue" : (ticketTable.Rows[0]["fld"] + "|" + ticketTable.Rows[0]["flagcolor"]));
            }

            // Distinct note ids with a history entry of status 2 and type 11, 12 or 30 go to
            // Unsentnotes.
            DataTable unsentNotes = DB.ExecuteDataset("SELECT DISTINCT noteid FROM htblhistory WHERE ticketid = @p1 AND status = 2 AND noteid IS NOT NULL AND (typeid = 11 OR typeid = 30 OR typeid = 12)", true, new IDbDataParameter[]
            {
                    DB.NewDBParameter("@p1", ticketId)
            });

            foreach (DataRow unsentNote in unsentNotes.Rows)
            {
                jsPollTicket.Unsentnotes.Add(int.Parse(unsentNote["noteid"].ToString()));
            }

            int ticketTypeId = int.Parse(ticketTable.Rows[0]["tickettypeid"].ToString());
            // Custom fields are rendered to HTML for this ticket and its type.
            jsPollTicket.Customfields.Add(RenderTicketCustomFields(ticketId, ticketTypeId, true));

            // The newest htbloldticketdata change names the last editor of the description.
            DataTable descriptionHistory = DB.ExecuteDataset(@"SELECT TOP 1  htblusers.name, htbloldticketdata.changed
                                                                FROM htblusers INNER JOIN htbloldticketdata ON htbloldticketdata.userid = htblusers.userid 
                                                                WHERE htbloldticketdata.ticketid = @p1 ORDER BY htbloldticketdata.changed desc", true, new IDbDataParameter[]
            {
                    DB.NewDBParameter("@p1", ticketId)
            });

            if (descriptionHistory.Rows.Count > 0)
            {
                string descriptionEditor = HttpUtility.HtmlEncode((string)descriptionHistory.Rows[0]["name"]);
                DateTime descriptionChanged = (DateTime)descriptionHistory.Rows[0]["changed"];
                jsPollTicket.DescriptionEdit = "<div style=\"margin-top: 10px; margin-bottom: 0px;\"><b>" + Tr.Do("Last Edit By:") + " </b>" + descriptionEditor + " " + Tr.Do("on") + " " + descriptionChanged.ToString(User.Current().DateFormatTime) + "</div>";
            }

            // Notes with notetype 1. Each one is checked against the requester and CC users below.
            DataTable publicNotes = DB.ExecuteDataset(@"SELECT htblnotes.noteid, htblnotes.userid, htblagents.agentid FROM htblnotes LEFT JOIN 
                                                        htblagents ON htblnotes.userid = htblagents.userid WHERE htblnotes.ticketid = @ticketid AND htblnotes.notetype = 1", new IDbDataParameter[]
            {
                    DB.NewDBParameter("@ticketid", ticketId)
            });

            foreach (DataRow publicNote in publicNotes.Rows)
            {
                // A note counts as outside when it was written neither by the requester, nor by an
                // agent, nor by a CC user.
                if (publicNote["userid"].ToString() != ticketTable.Rows[0]["fromuserid"].ToString() && publicNote["agentid"].ToString() == "")
                {
                    bool isOutside = true;

                    // The CC list read earlier is reused; it already excludes the requester.
                    foreach (DataRow ccUserRow in ccUsers.Rows)
                    {
                        if (ccUserRow["userid"].ToString() == publicNote["userid"].ToString())
                        {
                            isOutside = false;
                            break;
                        }
                    }

                    if (isOutside)
                    {
                        jsPollTicket.OutsideNotes.Add(publicNote["noteid"].ToString());
                    }
                }
            }
            // Stays empty for a non-agent who is not the requester, so ClientData then reports 0
            // tickets.
            DataTable clientTickets = new DataTable();
            if (!User.Current().IsAgent() && ticketTable.Rows[0]["fromuserid"].ToString() == User.Current().UserID.ToString())
            {
                // The requester sees all of their own non-spam tickets, newest first.
                clientTickets = DB.ExecuteDataset("SELECT ticketid, subject, ticketstateid, date FROM htblticket WHERE fromuserid = @p1 AND spam <> 1 ORDER by date DESC", true, new IDbDataParameter[]
                {
                        DB.NewDBParameter("@p1", ticketTable.Rows[0]["fromuserid"]),
                        DB.NewDBParameter("@p2", current.Request["tid"])
                });
            }
            else if (User.Current().IsAgent())
            {
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                // Agents without AccessAllTickets get the team filter appended; agents with it see
                // all of the requester's tickets.
                bool limitToTeams = !User.Current().IsInRole(Permission.AccessAllTickets);
                string teamFilter = "";
                string userId = User.Current().UserID.ToString();
                string agentId = User.Current().AgentID.ToString();
                int limitationType = 2;

                // Returns a two-element array: the SQL filter fragment at index 0 and its
                // parameter list at index 1. limitationType is passed by reference with 2.
                object[] teamLimitation = GetTeamLimitation(ref limitationType, null, null);
                parameters = (List<IDbDataParameter>)teamLimitation[1];
                teamFilter = teamLimitation[0].ToString();
                // Added after the team limitation's own parameters, which are reused as the list
                // for the query.
                parameters.Add(DB.NewDBParameter("@agentid", agentId));
                parameters.Add(DB.NewDBParameter("@userid", userId));
                parameters.Add(DB.NewDBParameter("@p1", ticketTable.Rows[0]["fromuserid"]));

                // Same ordering as the requester branch, newest first, so row 0 is the newest
                // ticket and the last row the oldest.
                clientTickets = DB.ExecuteDataset("SELECT htblticket.ticketid, htblticket.subject, htblticket.ticketstateid, htblticket.date FROM htblticket LEFT OUTER JOIN\r\n                                                        htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.fromuserid = @p1 AND htblticket.spam <> 1 " + ((User.Current().IsAgent()) ? (limitToTeams ? teamFilter : "") : "AND htblticket.fromuserid = @userid") + " ORDER by date DESC", true, parameters.ToArray());
            }

            // ClientData is set only when the requester is in the client cache; otherwise it keeps
            // its initial value.
            Client cachedClient = ClientController.GetCachedClient(int.Parse(ticketTable.Rows[0]["fromuserid"].ToString()));

            if (cachedClient != null)
            {
                // The thumbnail URL points to thumbnail.aspx at size 32 and carries an image
                // version.
                string thumbnailUrl = General.PathPrefix() + "thumbnail.aspx?user=";
                // With both username and domain set, the user is identified by them with '#' and
                // ':' removed; otherwise by name and client id.
                if(cachedClient.Username != "" && cachedClient.Userdomain != "")
                {
                    thumbnailUrl = thumbnailUrl + ((cachedClient.Username != null) ? cachedClient.Username.Replace("#", "").Replace(":", "") : null) + "&domain=" + ((cachedClient.Userdomain != null) ? cachedClient.Userdomain.Replace("#", "").Replace(":", "") : null) + "&size=32&name=" + cachedClient.Name + "&version=" + GetUserImageVersion(cachedClient.ClientID.ToString(), cachedClient.Userdomain ?? "", cachedClient.Username ?? "");
                }
                else
                {
                    thumbnailUrl = thumbnailUrl + ((cachedClient.Name != null) ? cachedClient.Name.Replace("#", "").Replace(":", "") : null) + "&size=32&uid=" + cachedClient.ClientID + "&name=" + cachedClient.Name + "&version=" + GetUserImageVersion(cachedClient.ClientID.ToString(), "", "");
                }
                // Positional client data. The ticket count is followed by the oldest ticket date
                // (last row) and the newest (first row), both as DateFormat plus " HH:mm", or ""
                // when there are none.
                jsPollTicket.ClientData = new string[]
                {
                        ticketTable.Rows[0]["fromuserid"].ToString(),
                        HttpUtility.HtmlEncode(cachedClient.Name ?? ""),
                        HttpUtility.HtmlEncode(cachedClient.Username ?? ""),
                        HttpUtility.HtmlEncode(cachedClient.Userdomain ?? ""),
                        HttpUtility.HtmlEncode(cachedClient.Email ?? ""),
                        HttpUtility.HtmlEncode(cachedClient.Address ?? ""),
                        HttpUtility.HtmlEncode(cachedClient.Company ?? ""),
                        HttpUtility.HtmlEncode(cachedClient.Department ?? ""),
                        HttpUtility.HtmlEncode(cachedClient.Telephone ?? ""),
                        HttpUtility.HtmlEncode(cachedClient.Mobile ?? ""),
                        HttpUtility.HtmlEncode(cachedClient.Info ?? ""),
                        (clientTickets.Rows.Count > 0 ? clientTickets.Rows.Count.ToString() : "0"),
                        (clientTickets.Rows.Count > 0 ? ((DateTime)clientTickets.Rows[clientTickets.Rows.Count - 1]["date"]).ToString(User.Current().DateFormat + " HH:mm") : ""),
                        (clientTickets.Rows.Count > 0 ? ((DateTime)clientTickets.Rows[0]["date"]).ToString(User.Current().DateFormat + " HH:mm") : ""),
                        thumbnailUrl
                };
            }

            // The only write on the full path; the access-denied path writes its own JSON earlier
            // and returns.
            current.Response.Write(jsPollTicket.GetJson());
        }
    }
}
