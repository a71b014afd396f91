/*
 * Builds the data behind a helpdesk ticket page for the integer tid in the request and returns it
 * through the ref parameters of Load. Ticket details are read first, since later queries and
 * checks index their first row. Custom fields, schedules, requester and CC users, assets,
 * attachments and notes follow, with inline cid images rewritten to attachment links and .ics
 * attachments rendered as HTML cards. Session entries (open tabs, open tickets and their lock),
 * application entries and User.Current() caches are read and updated on the way. A failed access
 * check, or a missing ticket that was merged, ends the request with a redirect.
 */
using System;
using System.Data;
using System.Web;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;
using GARTATRO.Enums;
using GARTATRO.WS.Exclude;
using GARTATRO.Models;
using GARTATRO.Controllers;

namespace GARTATRO.WS
{
    /// <summary>
    /// Has no fields: Load is static and keeps its working state in locals, the ref outputs, and
    /// session or application entries.
    /// </summary>
    public class Ticket
    {
        /// <summary>
        /// Callers must initialise every ref argument, because several outputs are written only on
        /// some paths. descriptionaltered and systemnotes are only ever set to true. subtype is set
        /// only when access comes from a subscription, descriptionedit only when the description
        /// has an edit record, agentimg only when an agent is assigned, and ticketDeleted only when
        /// the ticket row is missing. When tid is absent or not an integer, rendercustomheader is
        /// the only output written.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref DataTable userdetails, ref DataTable ticketdetails, ref DataTable customfields,
            ref int independantCFCount, ref DataTable schedule, ref DataTable users, ref DataTable assets, ref DataTable files, ref DataTable notes,
            ref int lastnoteid, ref int lastfile, ref int lastschedule, ref int historycnt, ref DataTable asset, ref DataTable ticketsFromUser,
            ref bool spam, ref int sendstatus, ref string deadlineimg, ref DataTable ccusers, ref bool interfacelinks, ref bool isleader,
            ref DataTable subscribed, ref int subtype, ref bool showPriority, ref DataTable agents, ref bool requiredFields, ref bool rendercustomheader,
            ref bool systemnotes, ref bool descriptionaltered, ref string timeworkedon, ref bool hasEditRights, ref string descriptionedit, ref string agentimg,
            ref bool ticketDeleted)
        {
            HttpContext current = HttpContext.Current;
            // The nonew value names a tab id to drop from the session's opentabs dictionary. A
            // value that is not an integer makes int.Parse throw inside the try, and so does a
            // null opentabs entry; the empty catch ignores both. Remove on an absent key just
            // returns false. The dictionary reference is then stored back under the same key.
            if (current.Request["nonew"] != null)
            {
                var openTabDict = (Dictionary<int, string>)current.Session["opentabs"];
                try
                {
                    openTabDict.Remove(int.Parse(current.Request["nonew"]));
                }
                catch { }
                current.Session["opentabs"] = openTabDict;
            }

            int tid = 0;
            string description = "";
            // A missing or non-numeric tid skips all ticket loading, leaving tid at 0; only the
            // custom header flag at the end of Load is set.
            if (int.TryParse(current.Request["tid"], out tid))
            {
                /*******************************************************************************************************************************/
                /*******************************************************************************************************************************/
                /********************** GET STANDARD TICKETINFO **************/
                ticketdetails = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.subject, htblticket.date, htblticket.priority, htblticket.ticketstateid, htblticket.fromuserid, htblticket.agentid, htblticket.tickettypeid, htbltickettypes.ignoredefaultstate,
                                                htblticket.deadline, GETDATE() AS datenow, htblticket.sourceid, htblsource.icon AS sourceicon, htblticket.updated, htblnotes.note AS description, htblticket.flagged, htblusers.email AS fromemail, htblusers.img AS fromimg, 
                                                htblusers.name AS fromname, htblusers.upn AS fromupn, htblusers.username AS fromusername, htblticket.assetid, htblticket.spam, htblemailaccounts.displayname AS emailaccount,
                                                htblusers.userdomain AS fromuserdomain, htblteams.teamname, htblteams.color AS teamcolor, htblteams.img AS teamimg, htblusers_1.name AS agentname, htbltickettypes.notetype AS defnotetype,
                                                htblusers_1.img AS agentimg, htblusers_1.email agentemail, htblusers_1.upn AS agentupn, htblusers_1.username AS agentusername, htblticket.agentinitiated,
                                                htblusers_1.userdomain AS agentuserdomain, htblpriorities.name AS priorityname, htblpriorities.color AS prioritycolor, htblticketstates.statename, htblnotes.noteid, htblusers_1.userid AS agentuserid,
                                                htblticketstates.color AS statecolor, htblticketstates.description AS statedescription, htbltickettypes.typename, htbltickettypes.icon AS tickettypeicon, htblteams.teamid, htblticket.extradata,
                                                htblhistory.userid AS creatoruserid, htblusers_creator.userdomain AS creatoruserdomain, htblusers_creator.username AS creatorusername, htblusers_creator.img AS creatorimg,
                                                htblusers_creator.name AS creatorname, htblticket.ispersonal, htblhistory_2.userid AS userid_hist, htblnotes.noteid, htbltickettypes.timeworked, htblticket.ipaddress, htblticket.slaname
                                                FROM htblagents RIGHT OUTER JOIN htblticket 
                                                JOIN htblnotes ON htblnotes.ticketid = htblticket.ticketid
                                                JOIN htblhistory ON htblhistory.ticketid = htblticket.ticketid
                                                LEFT JOIN htblticketteam ON htblticket.ticketid = htblticketteam.ticketid 
                                                LEFT JOIN htblteams ON htblticketteam.teamid = htblteams.teamid 
                                                LEFT JOIN htblusers ON htblusers.userid = htblticket.fromuserid ON htblagents.agentid = htblticket.agentid 
                                                LEFT JOIN htblusers AS htblusers_1 ON htblagents.userid = htblusers_1.userid 
                                                LEFT JOIN htblpriorities ON htblticket.priority = htblpriorities.priority 
                                                LEFT JOIN htblticketstates ON htblticket.ticketstateid = htblticketstates.ticketstateid 
                                                LEFT JOIN htbltickettypes ON htblticket.tickettypeid = htbltickettypes.tickettypeid 
                                                LEFT JOIN htblsource ON htblsource.sourceid = htblticket.sourceid 
                                                LEFT JOIN htblemailaccounts ON htblticket.accountid = htblemailaccounts.accountid
                                                LEFT JOIN htblusers AS htblusers_creator ON htblusers_creator.userid = htblhistory.userid
                                                JOIN htblhistory AS htblhistory_2 ON htblhistory_2.histid = htblticket.histid 
                                                WHERE (htblhistory.typeID = 13 OR htblhistory.typeid = 31 OR htblhistory.typeid = 39) AND htblticket.ticketid=@tid AND htblnotes.notetype = 3",
                                                    true, DB.NewDBParameter("@tid", tid));

                // The details query reaches the ticket's note of notetype 3 (returned as
                // description) and a history row of type 13, 31 or 39 through inner joins. A
                // ticket lacking either therefore returns no row and takes the not-found branch
                // below. TOP 1 without ORDER BY keeps whichever matching row the database returns
                // first, for example when the ticket has several teams, and everything later reads
                // only Rows[0]. datenow is GETDATE() from the same query, so deadline arithmetic
                // uses the database clock.
                if (ticketdetails.Rows.Count > 0)
                {
                    // Passed to the independent-field count below as @typeid; int.Parse needs
                    // tickettypeid to be non-null integer text.
                    int tickettypeid = int.Parse(ticketdetails.Rows[0]["tickettypeid"].ToString());
                    // Any saved old copy of this ticket's data in htbloldticketdata marks the
                    // description as altered; the flag is never cleared here.
                    if (DB.ExecuteDataset(@"SELECT oldid FROM htbloldticketdata WHERE ticketid = @p1", true, DB.NewDBParameter("@p1", tid)).Rows.Count > 0)
                    {
                        descriptionaltered = true;
                    }

                    requiredFields = HelpdeskActions.HasHelpdeskTicketRequiredCustomFields(tid, false);

                    // The bit column prints as True or False. A DBNull value prints as an empty
                    // string, which makes bool.Parse throw, and the catch then treats the ticket
                    // as not spam.
                    try
                    {
                        spam = bool.Parse(ticketdetails.Rows[0]["spam"].ToString());
                    }
                    catch
                    {
                        spam = false;
                    }
                    // The first query returns the fields attached to the ticket's current type
                    // that are not linked and hold non-empty data, in orderindex order. The
                    // condition agentonly = 0 OR agentonly = @isAgent lets agents see every field,
                    // while other users see only fields with agentonly 0. Everything up to the end
                    // of the translation loop shares one catch. Any exception there leaves
                    // customfields as an empty table, while independantCFCount keeps whatever was
                    // assigned before the failure.
                    try
                    {
                        /*********************** COLLECT CUSTOM FIELDS ****************************/
                        /*******************************************************************************************************************************/
                        /*******************************************************************************************************************************/
                        customfields = DB.ExecuteDataset(@"SELECT *
                            FROM htbltickettypecustomfield 
                            JOIN htblcustomfields ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid 
                            JOIN htblticket ON htblticket.tickettypeid = htbltickettypecustomfield.tickettypeid
                            LEFT JOIN htblticketcustomfield ON htblticketcustomfield.ticketid = htblticket.ticketid AND htblticketcustomfield.tickettypefieldid = htbltickettypecustomfield.tickettypecustomfieldid 
                            LEFT JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid
                            LEFT JOIN htblcustomfieldvalues ON htblcustomfieldvalues.value = htblticketcustomfield.data AND htblcustomfieldvalues.fieldid = htblcustomfields.fieldid
                            WHERE (htbltickettypecustomfield.agentonly = 0 OR htbltickettypecustomfield.agentonly = @isAgent) 
                            AND htblticket.ticketid = @ticketid AND htbltickettypecustomfield.linked = 0
                            AND htblticketcustomfield.data != '' AND (htblticketcustomfield.data IS NOT NULL)
                            ORDER BY htbltickettypecustomfield.orderindex ASC",
                                    true, DB.NewDBParameter("@ticketid", tid), DB.NewDBParameter("@isAgent", User.Current().IsAgent()));

                        // Counts the ticket's non-empty custom field values whose
                        // tickettypefieldid is not one of the field ids of the ticket's current
                        // type, keeping only the count. A value with a NULL tickettypefieldid is
                        // never counted, because NULL NOT IN (...) is never true.
                        independantCFCount = DB.ExecuteDataset(@"SELECT * FROM htblticketcustomfield                                     
                        JOIN htblcustomfields ON htblcustomfields.fieldid = htblticketcustomfield.fieldid 
                        WHERE htblticketcustomfield.tickettypefieldid NOT IN (
                        SELECT htbltickettypecustomfield.tickettypecustomfieldid
                            FROM htbltickettypecustomfield 
                            JOIN htblcustomfields ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid 
                            JOIN htblticket ON htblticket.tickettypeid = htbltickettypecustomfield.tickettypeid
                            LEFT JOIN htblticketcustomfield ON htblticketcustomfield.ticketid = htblticket.ticketid AND htblticketcustomfield.tickettypefieldid = htbltickettypecustomfield.tickettypecustomfieldid 
                            LEFT JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid
                            LEFT JOIN htblcustomfieldvalues ON htblcustomfieldvalues.value = htblticketcustomfield.data AND htblcustomfieldvalues.fieldid = htblcustomfields.fieldid
                            WHERE htblticket.ticketid = @ticketid
                        )
                        AND htblticketcustomfield.ticketid = @ticketid AND htblticketcustomfield.data != '' AND (htblticketcustomfield.data IS NOT NULL)
                        ORDER BY htblcustomfields.name",
                                            true, DB.NewDBParameter("@ticketid", tid), DB.NewDBParameter("@typeid", tickettypeid)).Rows.Count;

                        // SELECT * brings name and labeltext from the joined field tables. Both
                        // are overwritten with what GetItemFromCache returns for the HDCustomField
                        // item keyed by fieldid, so callers never see the raw column values.
                        foreach (DataRow customfield in customfields.Rows)
                        {
                            customfield["name"] = CacheController.GetItemFromCache(CacheItem.HDCustomField, TranslationAttribute.Name, customfield["fieldid"].ToString());
                            customfield["labeltext"] = CacheController.GetItemFromCache(CacheItem.HDCustomField, TranslationAttribute.LabelText, customfield["fieldid"].ToString());
                        }
                    }
                    catch { customfields = new DataTable(); }
                    /******************* GET SCHEDULE INFORMATION ****************************/
                    /*******************************************************************************************************************************/
                    /*******************************************************************************************************************************/
                    schedule = DB.ExecuteDataset(@"SELECT COALESCE(name,userdomain +'\\'+ username) as agentname,htblschedule.createdby, htblschedule.description, htblschedule.title, htblschedule.date, 
                                                    htblschedule.allday, htblschedule.scheduleid, htblschedule.status, htblschedulerepeat.repeatid, htblschedulerepeat.ends, htblschedulerepeat.occurrences, 
                                                    htblschedulerepeat.enddate AS enddate2, htblschedulerepeat.amount, htblschedulerepeat.repeattype, htblschedulerepeat.weekdays, htblschedulerepeat.dayofmonth,
                                                    htblschedulerepeat.day, htblschedule.enddate
                                                    FROM htblschedule LEFT OUTER JOIN htblagents on htblagents.agentid=htblschedule.createdby LEFT OUTER JOIN htblusers on htblagents.userid=htblusers.userid
                                                    LEFT OUTER JOIN htblschedulerepeat ON htblschedulerepeat.scheduleid = htblschedule.scheduleid
                                                    WHERE htblschedule.ticketid=@tid AND htblschedule.deleted = 0", true, DB.NewDBParameter("@tid", tid));
                    // The schedule query returns the ticket's non-deleted entries, naming the
                    // creator by name or, when that is null, by domain and username. The left join
                    // to htblschedulerepeat leaves repeatid and the other repeat columns as DBNull
                    // for entries without a repeat row. summary is added as an untyped column and
                    // filled in the loop below.
                    schedule.Columns.Add("summary");
                    foreach (DataRow schedulerow in schedule.Rows)
                    {
                        // repeatid is DBNull when no repeat row exists, and DBNull prints as an
                        // empty string, which selects the empty summary.
                        if (schedulerow["repeatid"].ToString() == "")
                        {
                            schedulerow["summary"] = "";
                        }
                        else
                        {
                            // These are unboxing casts. Whenever a repeat row exists, amount,
                            // repeattype, occurrences and ends must hold ints, dayofmonth and
                            // allday bools, and enddate2 a DateTime. A DBNull in any of them
                            // throws InvalidCastException, and no catch surrounds this loop.
                            schedulerow["summary"] = EventController.GetScheduleRepeatSummary(
                                (int)schedulerow["amount"],
                                (int)schedulerow["repeattype"],
                                schedulerow["weekdays"].ToString(),
                                (bool)schedulerow["dayofmonth"],
                                schedulerow["day"].ToString(),
                                (int)schedulerow["occurrences"],
                                (DateTime)schedulerow["enddate2"],
                                (bool)schedulerow["allday"],
                                (int)schedulerow["ends"]);
                        }
                    }
                    // Gives one row per attendee and schedule for every schedule on this ticket,
                    // pairing the attendee's name with the scheduleid so names can be matched to
                    // schedule rows.
                    agents = DB.ExecuteDataset(@"SELECT htblusers.name AS agentname, htblschedule.scheduleid
                            FROM htblagents 
                            JOIN htblscheduleagents ON htblagents.agentid = htblscheduleagents.AgentID 
                            JOIN htblschedule ON htblscheduleagents.ScheduleID = htblschedule.scheduleid 
                            JOIN htblusers ON htblagents.userid = htblusers.userid 
                            JOIN htblticket ON htblschedule.ticketid = htblticket.ticketid
                            WHERE (htblticket.ticketid = @tid) ",
                                    true, DB.NewDBParameter("@tid", tid));

                    // For agents this holds the agent ids of every team in which the current agent
                    // has webroleid 2, the current agent included. For anyone else it is an empty
                    // table with no columns.
                    DataTable editableSchedules = User.Current().IsAgent() ? DB.ExecuteDataset(@"SELECT agentid FROM htblagentteam WHERE teamid IN (SELECT teamid FROM htblagentteam WHERE webroleid = 2 AND agentid = @p1)", true, DB.NewDBParameter("@p1", User.Current().AgentID)) : new DataTable();
                    schedule.Columns.Add("editable");

                    // editable is 1 when any attendee of the schedule is in editableSchedules or
                    // is the current agent, and 0 otherwise. A schedule with no attendees stays 0.
                    // Each schedule row costs one attendee query.
                    foreach (DataRow row in schedule.Rows)
                    {
                        int newRowValue = 0;
                        var attendees = DB.ExecuteDataset(@"SELECT agentid FROM htblscheduleagents WHERE scheduleid = @p1", true, DB.NewDBParameter("@p1", row["scheduleid"]));
                        // For non-agents, editableSchedules has no agentid column, so Select
                        // throws and the catch keeps 0, and no schedule becomes editable for them.
                        // Select runs before the || comparison, so the check against the current
                        // agent id is never reached in that case.
                        try
                        {
                            foreach (DataRow attendee in attendees.Rows)
                            {
                                if (newRowValue == 1)
                                    break;
                                // The loop stops at the first attendee that gives 1. Until then,
                                // each attendee overwrites the value, so a later 1 still wins over
                                // earlier 0s.
                                newRowValue = ((editableSchedules.Select("agentid=" + attendee["agentid"]).Count() > 0) || ((attendee["agentid"].ToString() == User.Current().AgentID.ToString()))) ? 1 : 0;
                            }
                        }
                        catch { }
                        // Always written, so the page sees 0 or 1 here and never DBNull.
                        row["editable"] = newRowValue;
                    }
                    /******************** GET TICKET REQUESTOR INFORMATION **********************/
                    /*******************************************************************************************************************************/
                    /*******************************************************************************************************************************/
                    users = DB.ExecuteDataset(@"SELECT htblusers.userid, htblusers.email, htblusers.img, htblusers.name , htblusers.username, htblusers.userdomain, htblusers.metrocolor, htblusers.description, 
                                        htblusers.address, htblusers.telephone, htblusers.mobile, htblusers.fax, htblusers.company, htblusers.info, htblusers.department, htblusers.username AS adusername, 
                                        htblusers.userdomain AS aduserdomain FROM htblticket INNER JOIN htblusers ON htblticket.fromuserid = htblusers.userid 
                                        WHERE (htblticket.ticketid = @tid)",
                        true, DB.NewDBParameter("@tid", tid));

                    // users holds the requester's row. ccusers lists the distinct users related to
                    // the ticket with type 1, leaving out the requester. users.Rows[0] must exist,
                    // so the requester needs a row in htblusers. Note classification below
                    // compares note authors against ccusers, which is why ccusers is loaded before
                    // the notes.
                    ccusers = DB.ExecuteDataset(@"SELECT DISTINCT htblusers.userid, htblusers.email, htblusers.img, htblusers.name, htblusers.username, htblusers.userdomain, 
                                        htblusers.metrocolor, htblusers.description, htblusers.address, htblusers.telephone, htblusers.mobile, htblusers.fax, htblusers.company, htblusers.department
                                        FROM htblticketuserrelation INNER JOIN htblusers ON htblticketuserrelation.userid = htblusers.userid
                                        WHERE (htblticketuserrelation.type = 1) AND htblusers.userid <> @uid AND ticketid = @p1",
                        true, DB.NewDBParameter("@p1", tid), DB.NewDBParameter("@uid", users.Rows[0]["userid"]));

                    //************************* GET ASSET INFORMATION ********************************/
                    /*******************************************************************************************************************************/
                    /*******************************************************************************************************************************/
                    assets = DB.ExecuteDataset(@"SELECT htblticketasset.ticketid, htblticketasset.assetid, tblAssets.AssetUnique, tblAssets.Domain, tblAssets.Username, tblAssets.Userdomain, tblAssets.FQDN, tblAssets.IPAddress, tblAssets.IPNumeric, tblAssets.SiteID, tblAssets.Scanserver, tblAssets.OScode, tblAssets.SP, tblAssets.Description, tblAssets.Descriptionlock, tblAssets.Assettype, tblAssets.AssetTypeLock, tblAssets.AssetName, tblAssets.AssetNameLock, tblAssets.Mac, tblAssets.Firstseen, tblAssets.Lastseen, tblAssets.Lasttried, tblAssets.Lasttriggered, tblAssets.LastScheduled, tblAssets.LastActiveScan, tblAssets.LastIPScan, tblAssets.LastLsPush, tblAssets.LastSaved, tblAssets.Uptime, tblAssets.Memory, tblAssets.NrProcessors, tblAssets.Processor, tblAssets.ServiceVersion, tblAssets.LsPushVersion, tblAssets.lastWorkgroupScan, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon16, tsysAssetTypes.AssetTypeIcon10, tsysAssetTypes.AssetTypeIcon48 FROM         htblticketasset INNER JOIN tblAssets ON htblticketasset.assetid = tblAssets.AssetID INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE (htblticketasset.ticketid  = @tid)",
                        true, DB.NewDBParameter("@tid", tid));
                    // assets lists every asset linked through htblticketasset, with its type name
                    // and icons. files gathers the non-deleted attachments of all the ticket's
                    // notes, oldest note first, and leaves out any file that also appears as a
                    // footer attachment.
                    files = DB.ExecuteDataset(@"SELECT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblattachements.contentid, htblattachements.deleted, htblattachements.attachmentid, htblfiles.bithash, htblattachements.noteid, htblattachements.mediatype FROM         htblnotes INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid WHERE (htblnotes.ticketid = @tid) AND htblfiles.fileid NOT IN (SELECT fileid FROM htblfooterattachements) AND htblattachements.deleted = 0 ORDER BY htblnotes.date ASC",
                        true, DB.NewDBParameter("@tid", tid));

                    //******************** REMOVE DUPLICATE FILES *********************************/
                    /*******************************************************************************************************************************/
                    /*******************************************************************************************************************************/
                    if (files.Rows.Count != 0)
                    {
                        // Keeps one row per bithash: the first in note-date order, since GroupBy
                        // preserves the order of first appearance. Rows with a null bithash fall
                        // into one group. The row-count guard matters because CopyToDataTable
                        // throws on an empty sequence.
                        files = files.AsEnumerable().GroupBy(b => b.Field<string>("bithash")).Select(b => b.First()).CopyToDataTable();
                    }

                    // Numbers unnamed attachments in list order: the first empty name becomes
                    // attachm1 and the next attachm2. Named files do not advance the counter.
                    // Because these generated names have no dot, the next check also gives them an
                    // extension.
                    int countIemInEmail = 1;
                    foreach (DataRow file in files.Rows)
                    {
                        if (file["filename"].ToString() == "")
                        {
                            file["filename"] = "attachm" + countIemInEmail++;
                        }

                        if (file["filename"].ToString().IndexOf('.') == -1)
                        {
                            // GetDefaultExtension chooses the extension from mediatype. Any name
                            // with a dot anywhere, such as report.v2, is left as it is.
                            file["filename"] = file["filename"] + "." + General.GetDefaultExtension(file["mediatype"].ToString());
                        }
                    }

                    //***************************SETUP AND SETTINGS CACHE **************************************/
                    /*******************************************************************************************************************************/
                    /*******************************************************************************************************************************/
                    DataRow superdataset = ((DataTable)current.Application["hdsetup"]).Rows[0];
                    // superdataset is the first row of the application's hdsetup table, which
                    // holds global settings. Agents always see priority; other users see it only
                    // when showpriority is set.
                    showPriority = User.Current().IsAgent() || (bool)superdataset["showpriority"];
                    var temppath = "";
                    // Only ASC or DESC can come out of this, so the text joined to the ORDER BY of
                    // the notes query is always one of those two words.
                    string sortAscending = User.Current().SortAscending ? "ASC" : "DESC";
                    // The notes query excludes notetype 3, which the details row already carries
                    // as description. status starts as 0 so the send-status fill below has a
                    // placeholder to overwrite. Displayname falls back from name to email to
                    // domain and username. The left join to htblagents leaves agentid empty for
                    // authors who are not agents, and the dtype check further down relies on that.
                    notes = DB.ExecuteDataset(@"SELECT htblnotes.ticketid, htblnotes.noteid, htblnotes.userid, htblnotes.note, htblnotes.date, htblnotes.notetype, htblusers.email, htblusers.img, 0 AS status, htblnotes.timeworked,
                                                htblusers.name, htblusers.upn, htblusers.username, htblusers.userdomain, COALESCE(htblusers.name,COALESCE(htblusers.email, htblusers.userdomain +'\\'+ htblusers.username)) as Displayname, 
                                                htblusers.description, htblagents.agentid, htblnotes.timeworkeddate, htblusers_2.name AS timeworkedname 
                                                FROM htblnotes 
                                                JOIN htblusers ON htblnotes.userid = htblusers.userid 
                                                LEFT JOIN htblagents ON htblnotes.userid = htblagents.userid 
                                                LEFT JOIN htblusers AS htblusers_2 ON htblusers_2.userid = htblnotes.timeworkeduserid
                                                WHERE (htblnotes.ticketid  = @tid) AND htblnotes.notetype <> 3 
                                                ORDER BY htblnotes.date " + sortAscending, true, DB.NewDBParameter("@tid", tid));

                    // The next statement reads noteid and status by position, with Field<int>(0)
                    // and Field<int>(1), so the column order here matters. ORDER BY date ASC is
                    // what puts the newest row last in each group.
                    DataTable sendstatuses = DB.ExecuteDataset("SELECT noteid, status FROM htblhistory WHERE ticketid = @p1 AND noteid IS NOT NULL AND typeid IN (11, 12, 13, 30,31,50) ORDER BY date ASC",
                                true, DB.NewDBParameter("@p1", tid));
                    // Maps noteid to send status. Notes without a matching history row keep the 0
                    // selected as the default status. A note with several rows takes the newest status.
                    Dictionary<int, int> noteStatus = sendstatuses.AsEnumerable().GroupBy(b => b.Field<int>(0)).ToDictionary(g => g.Key, g => g.Last().Field<int>(1)); //Dictionary<noteid, noteStatus>
                    // Overwrites the placeholder 0 with the mapped status. A note authored by
                    // userid -1 sets systemnotes, which nothing here resets to false.
                    foreach (DataRow row in notes.Rows)
                    {
                        if (noteStatus.ContainsKey(int.Parse(row["noteid"].ToString())))
                        {
                            row["status"] = noteStatus[int.Parse(row["noteid"].ToString())];
                        }
                        if (row["userid"].ToString() == "-1")
                            systemnotes = true;
                    }

                    /************ COLLECT NOTE INFORMATION WHEN THERE IS < 50 NOTES *********/
                    /*******************************************************************************************************************************/
                    /*******************************************************************************************************************************/
                    if (notes.Rows.Count <= 50)
                    {
                        // The files column holds a whole DataTable per note row. The other four
                        // columns are filled for every note in the loop.
                        notes.Columns.Add("files", typeof(DataTable));
                        notes.Columns.Add("edited", typeof(bool));
                        notes.Columns.Add("appendage", typeof(string));
                        notes.Columns.Add("dtype", typeof(string));
                        notes.Columns.Add("calendar", typeof(string));
                        for (int i = 0; i < notes.Rows.Count; i++)
                        {
                            // dtype starts at 1 for every note and changes to -2 only in the
                            // author classification at the end of this loop.
                            notes.Rows[i]["dtype"] = "1";
                            // Unlike the ticket-wide files list, this per-note query keeps deleted
                            // attachments (their deleted flag comes along) and uses DISTINCT. The
                            // same bithash deduplication follows it.
                            DataTable dt = DB.ExecuteDataset(@"SELECT DISTINCT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblfiles.bithash, htblattachements.mediatype, htblattachements.attachmentid, htblattachements.deleted FROM htblnotes
                                                    JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid
                                                    WHERE (htblnotes.ticketid = @tid) AND htblnotes.noteid = @nid",
                                                        true, DB.NewDBParameter("@tid", tid), DB.NewDBParameter("@nid", notes.Rows[i]["noteid"]));

                            //******************** REMOVE DUPLICATE FILES *********************************/
                            if (dt.Rows.Count != 0)
                            {
                                dt = dt.AsEnumerable().GroupBy(b => b.Field<string>("bithash")).Select(b => b.First()).CopyToDataTable();
                            }
                            foreach (DataRow nrow in dt.Rows)
                            {
                                // Only the extension is added here. Unlike the ticket-wide list,
                                // empty names are not numbered first.
                                if (nrow["filename"].ToString().IndexOf('.') == -1)
                                {
                                    nrow["filename"] = nrow["filename"] + "." + General.GetDefaultExtension(nrow["mediatype"].ToString());
                                }
                            }

                            // Stores the deduplicated table in the note row. Its row count then
                            // decides whether cid links are rewritten and calendar cards are built
                            // for this note.
                            notes.Rows[i]["files"] = dt;
                            //Calendar support
                            temppath = "";
                            // Notes without any attachment skip both the cid rewrite and the
                            // calendar step. They keep their stored text and leave calendar as
                            // DBNull.
                            if (dt.Rows.Count > 0)      //REPLACE CID WITH AN EXIST LINK
                            {
                                description = notes.Rows[i]["note"].ToString();
                                int pos4 = 0, pos3 = 0, pos5 = 0;
                                // Each pass finds the next src="cid: from pos4 and makes pos3
                                // absolute. The content id runs from pos3 + 9 to the next quote at
                                // pos5. With <img src="cid:abc">, pos3 is 5, the id starts at 14,
                                // pos5 is 17 and the id is abc. The output gets <img src=" (pos3 +
                                // 5 characters), then the attachment link and a closing quote, and
                                // scanning resumes at 18, just after the old quote.
                                while ((pos3 = description.Substring(pos4, description.Length - pos4).IndexOf("src=\"cid:")) > -1)
                                {
                                    pos3 += pos4;
                                    pos5 = 0;
                                    string UID = "";
                                    // If no attachment of this note has that content id, Rows[0]
                                    // throws. The catch leaves UID empty, and the link is still
                                    // written, with an empty fileuid.
                                    try
                                    {
                                        // If no closing quote follows, IndexOf gives -1 and pos5
                                        // lands at pos3 + 8. The Substring length then becomes -1
                                        // and throws inside the try, and the scan resumes just
                                        // past cid:.
                                        pos5 = description.Substring(pos3 + 9).IndexOf('"') + pos3 + 9;
                                        UID = DB.ExecuteDataset(@"select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2",
                                            true, DB.NewDBParameter("@p1", description.Substring(pos3 + 9, pos5 - pos3 - 9)),
                                            DB.NewDBParameter("@p2", notes.Rows[i]["noteid"])).Rows[0][0].ToString();
                                    }
                                    catch { }
                                    temppath = temppath + description.Substring(pos4, pos3 + 5 - pos4) +
                                        "HelpdeskActions.aspx?action=getattachement&fileuid=" + UID + "&nid=" + notes.Rows[i]["noteid"] + "\"";
                                    pos4 = pos5 + 1;
                                }
                                // The text after the last match is appended unchanged; with no
                                // match at all, this is the whole note.
                                temppath += description.Substring(pos4, description.Length - pos4);

                                string calendarappendage = "";
                                foreach (DataRow drow in dt.Rows)
                                {
                                    string[] split = drow["filename"].ToString().Split(new[] { '.' });
                                    // An attachment counts as a calendar file when the text after
                                    // its last dot is exactly ics, and the test is case-sensitive.
                                    // invite.ics matches and invite.ICS does not. A bare name ics
                                    // also matches, since Split returns it as the only element.
                                    if (split[split.Length - 1] == "ics")
                                    {
                                        // getIcalDetails receives the file id, and an attachment
                                        // whose result reports an error adds nothing. Each
                                        // string[] in AddedRows becomes one card. Index 0 is shown
                                        // under When and parsed as the date, 1 appears under End
                                        // only when it differs from 0, 2 is the bold heading, 4
                                        // goes under Where and 3 under Description.
                                        var results = HelpdeskActions.getIcalDetails(int.Parse(drow["fileid"].ToString()));
                                        if (!results.Error)
                                        {
                                            foreach (string[] crow in results.AddedRows)
                                            {
                                                // crow[0] must match the user's DateFormatTime
                                                // exactly; otherwise ParseExact throws a
                                                // FormatException that nothing here catches. The
                                                // parsed date feeds only the month, day number and
                                                // weekday in the card's left cell.
                                                DateTime newdate = DateTime.ParseExact(crow[0], User.Current().DateFormatTime, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
                                                // Month and weekday abbreviations come from the
                                                // current culture and then go through Tr.Do. They
                                                // and the day number are concatenated without
                                                // HtmlEncode, while every crow value is encoded.
                                                string monththreeletter = Tr.Do(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(newdate.Month));
                                                string weekthreeletter = Tr.Do(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(newdate.DayOfWeek));
                                                calendarappendage += "<table class=\"icalendartable\"><tbody><tr><td style=\"background-color: #eee;\" valign=\"top\"><table class=\"icalendartabledisplay\" cellpadding=\"3\"><tbody><tr><td><b>"
                                                            + monththreeletter + "</b></td></tr><tr><td style=\"font-size: 20px; border-bottom: solid 1px #eee;\"><b>" + newdate.Day + "</b></td></tr><tr><td><b>" + weekthreeletter
                                                            + "</b></td></tr></tbody></table></td>";
                                                calendarappendage += "<td><table style=\"border-left: solid 1px #C1D4FF; padding: 5px;\"><tr><td><b style=\"font-size: 16px;\">" + HttpUtility.HtmlEncode(crow[2]) + "</b></td></tr>";

                                                calendarappendage += "<tr><td><table><tbody><tr><td valign=\"top\"><b>" + Tr.Do("When") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(crow[0]) + "</td></tr>";
                                                if (crow[0] != crow[1])
                                                    calendarappendage += "<tr><td valign=\"top\"><b>" + Tr.Do("End") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(crow[1]) + "</td></tr>";
                                                calendarappendage += "<tr><td valign=\"top\"><b>" + Tr.Do("Where") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(crow[4]) + "</td></tr>";
                                                calendarappendage += "<tr><td valign=\"top\"><b>" + Tr.Do("Description") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(crow[3]) + "</td></tr></tbody></table></td></tr></tbody></table></td></tr></tbody></table><br/>";
                                            }
                                        }
                                    }
                                }
                                // The calendar HTML goes into its own column rather than into the
                                // note text.
                                notes.Rows[i]["calendar"] = calendarappendage;
                            }
                            else
                            {
                                // With no attachments, the stored note text is used unchanged
                                // before filtering.
                                temppath = notes.Rows[i]["note"].ToString();
                            }

                            // Looks up the newest history row of type 22 tied to this note. When
                            // one exists, its user name and date become the Last Edit By line, and
                            // edited is set to true.
                            DataTable buffer = DB.ExecuteDataset(@"SELECT TOP 1 htblusers.name, htblhistory.date
                                                                    FROM htblusers INNER JOIN htblhistory ON htblhistory.userid = htblusers.userid 
                                                                    WHERE htblhistory.typeid = 22 AND htblhistory.noteid = @p1 
                                                                    ORDER BY htblhistory.date desc", true, DB.NewDBParameter("@p1", notes.Rows[i]["noteid"]));
                            string addText = "";
                            if (buffer.Rows.Count > 0)
                            {
                                notes.Rows[i]["edited"] = true;
                                // The (string) cast needs the editor's user row to have a non-null
                                // name. The date prints in the user's DateFormatTime.
                                string byname = HttpUtility.HtmlEncode((string)buffer.Rows[0]["name"]);
                                DateTime date = (DateTime)buffer.Rows[0]["date"];
                                addText = "<div style=\"margin-top: 10px; margin-bottom: 0px;\"><b>" +
                                    Tr.Do("Last Edit By:") + " </b>" + byname + " " + Tr.Do("on") + " " + date.ToString(User.Current().DateFormatTime) + "</div>";
                            }
                            else
                            {
                                notes.Rows[i]["edited"] = false;
                            }

                            // HelpdeskActions.Filter runs on the text after cid rewriting, so the
                            // rewritten links pass through it too.
                            notes.Rows[i]["note"] = HelpdeskActions.Filter(temppath);
                            notes.Rows[i]["appendage"] = addText;
                            // A note of notetype 1 gets dtype -2, and sets systemnotes, only when
                            // its author is neither the requester, nor an agent (agentid empty
                            // from the left join), nor one of the CC users.
                            if (notes.Rows[i]["notetype"].ToString() == "1")
                            {
                                if (notes.Rows[i]["userid"].ToString() != ticketdetails.Rows[0]["fromuserid"].ToString())
                                {
                                    if (notes.Rows[i]["agentid"].ToString() == "")
                                    {
                                        bool CC = true;
                                        // A linear scan of ccusers by userid. A match means the
                                        // author is a CC user, so the note keeps dtype 1.
                                        foreach (DataRow row in ccusers.Rows)
                                        {
                                            if (row["userid"].ToString() == notes.Rows[i]["userid"].ToString())
                                            {
                                                CC = false;
                                                break;
                                            }
                                        }
                                        if (CC)
                                        {
                                            notes.Rows[i]["dtype"] = "-2";
                                            systemnotes = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //******************** GET CURRENT LAST NOTE AND FILE ID *********************************/
                    /*******************************************************************************************************************************/
                    /*******************************************************************************************************************************/
                    if (notes.Rows.Count > 0)
                        lastnoteid = (int)notes.Select(string.Empty, "noteid DESC")[0]["noteid"];
                    else
                        lastnoteid = 0;
                    // lastnoteid, lastfile and lastschedule each take the highest id by sorting
                    // with Select and reading the first row, or 0 when the table is empty.
                    // lastfile comes from the deduplicated files list, so a dropped duplicate with
                    // a higher fileid does not count.
                    if (files.Rows.Count > 0)
                        lastfile = (int)files.Select(string.Empty, "fileid DESC")[0]["fileid"];
                    else
                        lastfile = 0;
                    if (schedule.Rows.Count > 0)
                        lastschedule = (int)schedule.Select(string.Empty, "scheduleid DESC")[0]["scheduleid"];
                    else
                        lastschedule = 0;

                    // HANDLE CALENDAR ICS FILETYPE APPENDAGE
                    ticketdetails.Columns.Add("calendar", typeof(string));
                    // The description note is left out of notes, so its .ics attachments are
                    // handled here, separately and whatever the note count. Here the .ics test is
                    // made by LIKE '%.ics' in SQL rather than by splitting the name. The calendar
                    // column added to ticketdetails just before this query receives the result.
                    DataTable calTemp = DB.ExecuteDataset(@"SELECT DISTINCT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblfiles.bithash, htblattachements.mediatype FROM htblnotes
                                                    INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid
                                                    WHERE (htblnotes.ticketid = @tid) AND htblnotes.noteid = @nid AND htblattachements.filename LIKE '%.ics'",
                                                    true, DB.NewDBParameter("@tid", ticketdetails.Rows[0]["ticketid"]), DB.NewDBParameter("@nid", ticketdetails.Rows[0]["noteid"]));

                    //******************** REMOVE DUPLICATE FILES *********************************/
                    if (calTemp.Rows.Count != 0)
                    {
                        // The same first-per-bithash rule and empty-sequence guard as for the
                        // other attachment lists.
                        calTemp = calTemp.AsEnumerable().GroupBy(b => b.Field<string>("bithash")).Select(b => b.First()).CopyToDataTable();
                    }

                    string calendarappendage2 = "";

                    foreach (DataRow drow in calTemp.Rows)
                    {
                        var results = HelpdeskActions.getIcalDetails(int.Parse(drow["fileid"].ToString()));
                        if (!results.Error)
                        {
                            foreach (string[] crow in results.AddedRows)
                            {
                                // Uses the same card layout, and the same DateFormatTime
                                // requirement on crow[0], as the notes; all cards are joined into
                                // one string.
                                DateTime newdate = DateTime.ParseExact(crow[0], User.Current().DateFormatTime, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
                                string monththreeletter = Tr.Do(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(newdate.Month));
                                string weekthreeletter = Tr.Do(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(newdate.DayOfWeek));
                                calendarappendage2 += "<table class=\"icalendartable\"><tbody><tr><td style=\"background-color: #eee;\" valign=\"top\"><table class=\"icalendartabledisplay\" cellpadding=\"3\"><tbody><tr><td><b>"
                                            + monththreeletter + "</b></td></tr><tr><td style=\"font-size: 20px; border-bottom: solid 1px #eee;\"><b>" + newdate.Day + "</b></td></tr><tr><td><b>" + weekthreeletter
                                            + "</b></td></tr></tbody></table></td>";
                                calendarappendage2 += "<td><table style=\"border-left: solid 1px #C1D4FF; padding: 5px;\"><tr><td><b style=\"font-size: 16px;\">" + HttpUtility.HtmlEncode(crow[2]) + "</b></td></tr>";

                                calendarappendage2 += "<tr><td><table><tbody><tr><td valign=\"top\"><b>" + Tr.Do("When") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(crow[0]) + "</td></tr>";
                                if (crow[0] != crow[1])
                                    calendarappendage2 += "<tr><td valign=\"top\"><b>" + Tr.Do("End") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(crow[1]) + "</td></tr>";
                                calendarappendage2 += "<tr><td valign=\"top\"><b>" + Tr.Do("Where") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(crow[4]) + "</td></tr>";
                                calendarappendage2 += "<tr><td valign=\"top\"><b>" + Tr.Do("Description") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(crow[3]) + "</td></tr></tbody></table></td></tr></tbody></table></td></tr></tbody></table><br/>";
                            }
                        }
                    }
                    // Always assigned, so the column holds an empty string rather than DBNull when
                    // no card was built.
                    ticketdetails.Rows[0]["calendar"] = calendarappendage2;

                    //******** GET HISTORY COUNT FOR TICKET DETAILS QUICK **************/
                    /*******************************************************************************************************************************/
                    /*******************************************************************************************************************************/
                    historycnt = (int)DB.ExecuteScalar(@"SELECT DISTINCT COUNT(htblhistory.histid)
                                    FROM htblhistory
                                    JOIN htblticket ON htblticket.ticketid = htblhistory.ticketid
                                    LEFT JOIN htblagents ON htblagents.agentid = htblhistory.agentid
                                    LEFT JOIN htblusers AS htblusers_ag ON htblusers_ag.userid = htblagents.userid
                                    LEFT JOIN htblagents AS htblagents_2 ON htblagents_2.agentid = htblhistory.agentid2
                                    LEFT JOIN htblusers AS htblusers_ag2 ON htblusers_ag2.userid = htblagents_2.userid
                                    LEFT JOIN htblusers ON htblusers.userid = htblhistory.userid
                                    LEFT JOIN htblusers AS htblusers_2 ON htblusers_2.userid = htblhistory.userid2
                                    LEFT JOIN htblusers AS htblusers_3 ON htblusers_3.userid = htblhistory.userid3
                                    LEFT JOIN tblAssets ON tblAssets.AssetID = htblhistory.assetid
                                    LEFT JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType
                                    LEFT JOIN htblcustomfields ON htblcustomfields.fieldid = htblhistory.fieldid
                                    LEFT JOIN htblspecialrules ON htblspecialrules.ruleid = htblhistory.ruleid
                                    LEFT JOIN htblnotes ON htblnotes.noteid = htblhistory.noteid
                                    LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                                    WHERE (htblhistory.ticketid = @tid) 
                                    AND (htblnotes.notetype <> 2 or htblnotes.notetype IS NULL
                                        or htblticket.tickettypeid in (select distinct htbltickettypeteams.tickettypeid from htblagentteam JOIN htbltickettypeteams ON htbltickettypeteams.teamid = htblagentteam.teamid WHERE htblagentteam.agentid = @CurrentAgentID)
                                        or htblticket.agentid = @CurrentAgentID 
                                        or htblticket.ticketid in (select ticketid from htblticketsubscribers where agentid=@CurrentAgentID)
                                        or htblticketteam.teamid in (select teamid from htblagentteam where agentid=@CurrentAgentID)
                                        or @showall = 1)",
                                        true,
                                        DB.NewDBParameter("@tid", tid),
                                        DB.NewDBParameter("@CurrentAgentID", User.Current().AgentID),
                                        DB.NewDBParameter("@CurrentUserID", User.Current().UserID),
                                        DB.NewDBParameter("@showall", User.Current().IsAgent() && User.Current().IsInRole(Permission.AccessAllTickets)));

                    /*************************** GET ASSET-INFO FOR TICKET DETAILS QUICK *******/
                    /*******************************************************************************************************************************/
                    /*******************************************************************************************************************************/
                    asset = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tsysAssetTypes.AssetTypeIcon16, tblAssets.Domain, tblAssets.AssetName
                                        FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType 
                                        WHERE AssetID = @p1", true, DB.NewDBParameter("@p1", ticketdetails.Rows[0]["assetid"]));

                    // asset, just above, is the single row for the ticket's own assetid.
                    // ticketsFromUser depends on the viewer. A non-agent who is the requester gets
                    // all their own non-spam tickets, newest first. An agent gets the requester's
                    // tickets with the team filter applied. Anyone else gets an empty table.
                    if (!User.Current().IsAgent() && ticketdetails.Rows[0]["fromuserid"].ToString() == User.Current().UserID.ToString())
                    {
                        ticketsFromUser = DB.ExecuteDataset(@"SELECT ticketid, subject, ticketstateid, date FROM htblticket WHERE fromuserid = @p1 AND spam <> 1 ORDER by date DESC", true, DB.NewDBParameter("@p1", ticketdetails.Rows[0]["fromuserid"]), DB.NewDBParameter("@p2", current.Request["tid"]));
                    }
                    else if (User.Current().IsAgent())
                    {
                        //Get the filter for teams sattings for the agent
                        List<IDbDataParameter> prms = new List<IDbDataParameter>();
                        // The team filter applies only to agents without AccessAllTickets; agents
                        // who have it see the requester's tickets unfiltered.
                        bool filterActive = !User.Current().IsInRole(Permission.AccessAllTickets);
                        string teamFilter = "";
                        string uid = User.Current().UserID.ToString();
                        string agentid = User.Current().AgentID.ToString();
                        int teamLimitation = 2;
                        // GetTeamLimitation returns the SQL fragment at index 0 and its parameter
                        // list at index 1. @agentid, @userid and @p1 are added to that same list,
                        // so the fragment and the query share one parameter array.
                        object[] objResult = HelpdeskActions.GetTeamLimitation(ref teamLimitation, null, null);
                        prms = (List<IDbDataParameter>)objResult[1];
                        teamFilter = objResult[0].ToString();

                        prms.Add(DB.NewDBParameter("@agentid", agentid));
                        prms.Add(DB.NewDBParameter("@userid", uid));
                        prms.Add(DB.NewDBParameter("@p1", ticketdetails.Rows[0]["fromuserid"]));

                        // The fragment is appended after the spam condition and before ORDER BY,
                        // so it must begin with its own AND.
                        ticketsFromUser = DB.ExecuteDataset(
                            @"SELECT htblticket.ticketid, htblticket.subject, htblticket.ticketstateid, htblticket.date 
                                FROM htblticket LEFT OUTER JOIN
                                htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                                WHERE htblticket.fromuserid = @p1 AND htblticket.spam <> 1 " +
                                (User.Current().IsAgent() ? (filterActive ? teamFilter : "") : "AND htblticket.fromuserid = @userid") +
                                " ORDER by date DESC", true,
                                prms.ToArray());
                    }
                    else
                    {
                        ticketsFromUser = new DataTable();
                    }

                    //*********************** REPLACE FOR CID IN DESCRIPTION ***********************/
                    /*******************************************************************************************************************************/
                    /*******************************************************************************************************************************/
                    string tempstr = "";
                    // The same cid rewrite as for notes, now applied to the description with the
                    // description note's id. It runs even when the description has no attachments.
                    // Here the quote search sits outside the try, with the same outcome: a missing
                    // quote makes the Substring inside the try throw, and the scan resumes past
                    // cid:.
                    string tempstr2 = ticketdetails.Rows[0]["description"].ToString();
                    int pos2 = 0, pos = 0, pos1 = 0;
                    while ((pos = tempstr2.Substring(pos2, tempstr2.Length - pos2).IndexOf("src=\"cid:")) > -1)
                    {
                        pos += pos2;
                        string fileuid = "";
                        pos1 = tempstr2.Substring(pos + 9).IndexOf('"') + pos + 9;
                        try
                        {
                            fileuid = DB.ExecuteDataset(@"select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2",
                                true, DB.NewDBParameter("@p1", tempstr2.Substring(pos + 9, pos1 - pos - 9)),
                                DB.NewDBParameter("@p2", ticketdetails.Rows[0]["noteid"])).Rows[0][0].ToString();
                        }
                        catch { }

                        tempstr = tempstr + tempstr2.Substring(pos2, pos + 5 - pos2) +
                            "HelpdeskActions.aspx?action=getattachement&fileuid=" + fileuid + "&nid=" + ticketdetails.Rows[0]["noteid"] + "\"";
                        pos2 = pos1 + 1;
                    }
                    tempstr = tempstr + tempstr2.Substring(pos2, tempstr2.Length - pos2);
                    ticketdetails.Rows[0]["description"] = tempstr;

                    /* ************************ GET NOTE STATUS FOR TICKET DETAILS QUICK ***********/
                    /*******************************************************************************************************************************/
                    /*******************************************************************************************************************************/
                    DataTable sendStatusTable = DB.ExecuteDataset(@"SELECT status FROM htblhistory WHERE status <> 1 AND ticketid = @p1 ORDER BY status DESC",
                                true, DB.NewDBParameter("@p1", tid));

                    // sendstatus is the highest history status other than 1 for the ticket, or 1
                    // when there is none. For example, with statuses 1, 3 and 2 the query returns
                    // 3 and 2, so sendstatus is 3.
                    sendstatus = sendStatusTable.Rows.Count == 0 ? 1 :
                                int.Parse(sendStatusTable.Rows[0]["status"].ToString());

                    // Cleared first, so a failure below, or the usedeadlines setting being off,
                    // leaves no image.
                    deadlineimg = "";
                    /******* COLLECT DEADLINE IMAGE ***************************/
                    /*******************************************************************************************************************************/
                    /*******************************************************************************************************************************/
                    if (bool.Parse(superdataset["usedeadlines"].ToString()))
                    {
                        try
                        {
                            // Thresholds are read largest first, and the first one whose minutes
                            // are below the time left wins. With thresholds 1440, 60 and 0 and 90
                            // minutes left, 1440 fails and 60 wins. An overdue ticket passes none
                            // and gets the last, smallest row. A DBNull deadline, or an empty
                            // deadline table (Rows[-1]), throws, and the catch leaves deadlineimg
                            // empty.
                            DataTable dtdeadlines = DB.ExecuteDataset(@"SELECT image, [time] FROM htbldeadlines ORDER by [time] DESC", true);
                            // Both times come from the details row, so the difference uses the
                            // database clock rather than the web server's.
                            TimeSpan timeLeft = (DateTime)ticketdetails.Rows[0]["deadline"] - (DateTime)ticketdetails.Rows[0]["datenow"];
                            foreach (DataRow irow in dtdeadlines.Rows)
                            {
                                if (timeLeft.TotalMinutes > int.Parse(irow["time"].ToString()))
                                {
                                    deadlineimg = irow["image"].ToString();
                                    break;
                                }
                            }
                            if (deadlineimg == "")
                                deadlineimg = dtdeadlines.Rows[dtdeadlines.Rows.Count - 1]["image"].ToString();
                        }
                        catch { }
                    }

                    //******************* APPLICATION CACHE FOR ADDINGNOTES AND ADDINGTICKETS *******/
                    /*******************************************************************************************************************************/
                    /************************************************ **********************************************************************************/
                    lock (current.Application["addingnotes"])
                    {
                        // Makes sure the application-wide addingnotes dictionary holds an inner
                        // dictionary for this ticket. Locking the shared dictionary turns the
                        // check and the add into one step across requests. Without the lock, two
                        // requests could both find the key missing, and one could replace an inner
                        // dictionary the other had already filled.
                        if (!((Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>)current.Application["addingnotes"]).ContainsKey(tid))
                            ((Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>)current.Application["addingnotes"])[tid] = new Dictionary<int, HelpdeskActions.UserStamp>();
                    }

                    // The same check-and-create for edittickets, under that dictionary's own lock.
                    lock (current.Application["edittickets"])
                    {
                        if (!((Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>)current.Application["edittickets"]).ContainsKey(tid))
                            ((Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>)current.Application["edittickets"])[tid] = new Dictionary<int, HelpdeskActions.UserStamp>();
                    }

                    // Read from the same hdsetup row as superdataset; bool.Parse needs
                    // allowkblinks to print as True or False.
                    interfacelinks = bool.Parse(((DataTable)current.Application["hdsetup"]).Rows[0]["allowkblinks"].ToString());

                    // An agent is leader when they hold webroleid 2 in the team shown on the
                    // details row. For non-agents the query never runs, because && short-circuits.
                    isleader = User.Current().IsAgent() && DB.ExecuteDataset(@"SELECT webroleid FROM htblagentteam WHERE webroleid = 2 AND teamid = @p1 AND agentid = @p2",
                                true, DB.NewDBParameter("@p1", ticketdetails.Rows[0]["teamid"]), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0;

                    // Subscribers are agents, joined through htblagents to their user rows. The
                    // type column is the value that becomes subtype.
                    subscribed = DB.ExecuteDataset(@"SELECT htblticketsubscribers.agentid, htblticketsubscribers.type, htblticketsubscribers.subscriberid, htblusers.username, htblusers.userdomain, htblusers.img, htblusers.name, htblusers.userid
                                            FROM  htblticketsubscribers INNER JOIN htblagents ON htblticketsubscribers.agentid = htblagents.agentid INNER JOIN htblusers ON htblagents.userid = htblusers.userid
                                            WHERE htblticketsubscribers.ticketid = @p1",
                                            true, DB.NewDBParameter("@p1", tid));

                    // HasTicketAccess receives the details and CC tables plus an empty table.
                    // Failing that, a subscription by the current agent grants access and copies
                    // its type into subtype; this is the only path that sets subtype.
                    bool hasAccess = TicketController.HasTicketAccess(tid, false, ticketdetails, ccusers, new DataTable());
                    if (!hasAccess)
                    {
                        foreach (DataRow row in subscribed.Rows)
                        {
                            if (User.Current().AgentID.ToString() == row["agentid"].ToString())
                            {
                                hasAccess = true;
                                subtype = int.Parse(row["type"].ToString());
                                break;
                            }
                        }
                        if (!hasAccess)
                        {
                            // Without access, the ticket is removed from the open tabs, from the
                            // open-ticket list (under its session lock) and from the user's cached
                            // notifications before the redirect, so none of them keep pointing at
                            // it.
                            if (current.Session["opentabs"] != null)
                            {
                                Dictionary<int, string> opentabs = (Dictionary<int, string>)current.Session["opentabs"];
                                if (opentabs.ContainsKey(tid))
                                {
                                    opentabs.Remove(tid);
                                }
                                current.Session["opentabs"] = opentabs;
                            }

                            lock (current.Session["lock_opentickets"])
                            {
                                if (((OrderedDictionary)current.Session["opentickets"]).Contains(tid))
                                {
                                    OrderedDictionary cleanTickets = (OrderedDictionary)current.Session["opentickets"];
                                    cleanTickets.Remove(tid);
                                    current.Session["opentickets"] = cleanTickets;
                                }
                            }

                            lock (User.Current().Cache_lock)
                            {
                                User.Current().Cache.RemoveNotificationByTicketid(tid);
                            }
                            // The single-argument Redirect ends the response, so nothing after it
                            // runs for this request. That includes the caller's code after Load.
                            current.Response.Redirect("Tickets.aspx?notAllowed=true");
                        }
                    }

                    if (hasAccess)
                    {
                        // The session keeps at most three open tickets in insertion order. With 5,
                        // 6 and 7 held, opening 8 adds it and RemoveAt(0) drops 5, leaving 6, 7
                        // and 8. A ticket already present keeps its place and the subject stored
                        // with it.
                        lock (current.Session["lock_opentickets"])
                        {
                            //***************** SAVE TICKETID FOR THIS SESSION ********************/
                            /*******************************************************************************************************************************/
                            /************************************************ **********************************************************************************/
                            if (!((OrderedDictionary)current.Session["opentickets"]).Contains(tid))
                            {
                                OrderedDictionary openTickets = (OrderedDictionary)current.Session["opentickets"];
                                openTickets.Add(tid, ticketdetails.Rows[0]["subject"].ToString());
                                while (openTickets.Count > 3)
                                {
                                    openTickets.RemoveAt(0);
                                }
                                current.Session["opentickets"] = openTickets;
                            }
                        }
                        // Stores the raw tid text from the request, not the parsed int, together
                        // with the subject.
                        current.Session["lastopenedticket"] = new string[] { current.Request["tid"], ticketdetails.Rows[0]["subject"].ToString() };

                        // Lock_viewedtickets guards the user's viewed list while it is read,
                        // changed and written back.
                        lock (User.Current().Lock_viewedtickets)
                        {
                            //*************** REGISTER THE TICKET AS VIEWED FOR THIS USER/AGENT ***/
                            /*******************************************************************************************************************************/
                            /************************************************ **********************************************************************************/
                            string splogaction = ticketdetails.Rows[0]["subject"].ToString();
                            OrderedDictionary list = User.Current().Viewedtickets;
                            // Viewedtickets keeps the ten most recent tickets, each mapped to its
                            // type icon and subject. Viewing a ticket again moves its entry to the
                            // end by removing and re-adding it, so RemoveAt(0) always drops the
                            // least recently viewed one.
                            if (!list.Contains(tid))
                            {
                                list.Add(tid, new string[] { ticketdetails.Rows[0]["tickettypeicon"].ToString(), splogaction });
                                while (list.Count > 10)
                                {
                                    list.RemoveAt(0);
                                }
                            }
                            else
                            {
                                list.Remove(tid);
                                list.Add(tid, new string[] { ticketdetails.Rows[0]["tickettypeicon"].ToString(), splogaction });
                                while (list.Count > 10)
                                {
                                    list.RemoveAt(0);
                                }
                            }

                            User.Current().Viewedtickets = list;
                        }
                    }

                    // Sums timeworked as whole minutes over the ticket's notes. The inner join
                    // drops notes whose timeworkeduserid has no user row, and int.Parse needs each
                    // value to be integer text.
                    DataTable worked = DB.ExecuteDataset(@"SELECT noteid, timeworked, timeworkeddate, htblusers.name FROM htblnotes INNER JOIN htblusers ON htblusers.userid = htblnotes.timeworkeduserid 
                                                                WHERE ticketid = @p1 AND timeworked IS NOT NULL AND timeworked <> ''", true, DB.NewDBParameter("@p1", tid));
                    double timeAsMinute = 0;
                    foreach (DataRow timeRow in worked.Rows)
                    {
                        timeAsMinute += int.Parse(timeRow["timeworked"].ToString());
                    }
                    if (timeAsMinute == 0)
                    {
                        timeworkedon = "";
                    }
                    else
                    {
                        // Splits the total into days, hours and minutes. 1565 gives 1 day (1440),
                        // 2 hours (120) and 5 minutes, shown as
                        // 1&nbsp;days&nbsp;2&nbsp;hours&nbsp;5&nbsp;minutes&nbsp; with translated
                        // units. Zero parts are left out, so 120 shows only 2 hours, and a total
                        // of 0 gives an empty string.
                        int days = (int)Math.Floor(timeAsMinute / 60 / 24);
                        int hours = (int)Math.Floor((timeAsMinute - days * 60 * 24) / 60);
                        timeAsMinute = (timeAsMinute - (days * 24 * 60) - (hours * 60));

                        timeworkedon = (days != 0 ? days + "&nbsp;" + Tr.Do("days") + "&nbsp;" : "") + (hours != 0 ? hours + "&nbsp;" + Tr.Do("hours") + "&nbsp;" : "") +
                            (timeAsMinute != 0 ? timeAsMinute + "&nbsp;" + Tr.Do("minutes") + "&nbsp;" : "");
                    }

                    hasEditRights = TicketController.HasEditRights(tid);

                    DataTable descChanged = DB.ExecuteDataset(@"SELECT TOP 1  htblusers.name, htbloldticketdata.changed
                                                                    FROM htblusers INNER JOIN htbloldticketdata ON htbloldticketdata.userid = htblusers.userid 
                                                                    WHERE htbloldticketdata.ticketid = @p1 ORDER BY htbloldticketdata.changed desc",
                                                                    true, DB.NewDBParameter("@p1", tid));
                    // descriptionedit is set only when htbloldticketdata has a row for the ticket,
                    // built from the newest change and its user's name; otherwise it keeps the
                    // caller's value. The (string) cast needs that user to have a name.
                    if (descChanged.Rows.Count > 0)
                    {
                        string byname = HttpUtility.HtmlEncode((string)descChanged.Rows[0]["name"]);
                        DateTime date = (DateTime)descChanged.Rows[0]["changed"];
                        descriptionedit = "<div style=\"margin-top: 10px; margin-bottom: 0px;\"><b>" +
                            Tr.Do("Last Edit By:") + " </b>" + byname + " " + Tr.Do("on") + " " + date.ToString(User.Current().DateFormatTime) + "</div>";
                    }

                    // agentimg is set only when the ticket has an agent. A missing cache entry
                    // yields the default pair with a null Value, hence user.png. An inactive agent
                    // gets agent_disabled.png. Otherwise the result is agent.png when any running
                    // web session has a PersonID equal to the agent id, and inactive_agent.png
                    // when none does.
                    if (ticketdetails.Rows[0]["agentid"].ToString() != "")
                    {
                        var agentid = int.Parse(ticketdetails.Rows[0]["agentid"].ToString());
                        var agentFromCache = AgentController.GetClonedCachedAgents().Where(a => a.Key == agentid).FirstOrDefault().Value;
                        var webusers = (Dictionary<string, WebUser>)current.Application["runningSessions"];
                        agentimg = agentFromCache == null ? "user.png" : (!agentFromCache.Active ? "agent_disabled.png" : (webusers.Values.Any(w => w.PersonID == agentid) ? "agent.png" : "inactive_agent.png"));
                    }
                }
                else
                {
                    /*************IF THE TICKET DONT EXIST, ITS REMOVED FROM CACHE ******************************/
                    /*******************************************************************************************************************************/
                    /************************************************ ************************************************************************************/
                    ticketDeleted = DB.ExecuteDataset(@"SELECT actionid FROM tblConfigLog WHERE description LIKE '%Deleted ticket%' AND oldvalue = @ticketid", DB.NewDBParameter("@ticketid", tid.ToString())).Rows.Count > 0;
                    // A missing row means no ticket matched the details query. ticketDeleted
                    // becomes true when the config log holds a Deleted ticket entry whose oldvalue
                    // is this tid as text. The tid is then dropped from the session's open-ticket
                    // list under its lock.
                    lock (current.Session["lock_opentickets"])
                    {
                        if (((OrderedDictionary)current.Session["opentickets"]).Contains(tid))
                        {
                            OrderedDictionary cleanTickets = (OrderedDictionary)current.Session["opentickets"];
                            cleanTickets.Remove(tid);
                            current.Session["opentickets"] = cleanTickets;
                        }
                    }

                    // If the ticket was merged, the request is redirected to the first newtid
                    // stored for it as oldtid, and Redirect ends the response there. Otherwise
                    // Load falls through, leaving the ticket outputs as the caller passed them
                    // apart from ticketDeleted.
                    DataTable mergeTicketid = DB.ExecuteDataset(@"SELECT newtid FROM htblticketmerges WHERE oldtid = @p1", true, DB.NewDBParameter("@p1", tid));
                    if (mergeTicketid.Rows.Count > 0)
                    {
                        current.Response.Redirect(General.PathPrefix() + "helpdesk/Ticket.aspx?tid=" + mergeTicketid.Rows[0][0]);
                    }
                }
            }

            // Runs on every path that is not redirected, including a missing or non-numeric tid.
            // customheader in the first row of the application's hdlook table must hold a bool for
            // the unboxing cast.
            DataTable cam = (DataTable)current.Application["hdlook"];
            rendercustomheader = (bool)cam.Rows[0]["customheader"];
        }
    }
}
