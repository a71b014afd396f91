/*
 * Renders read-only HTML for a ticket's custom fields and serves several helpdesk request helpers.
 * BuildCustomFieldHtml finds a field's definition in the ticket-type cache or the global
 * custom-field cache. It reads the saved value from the field or the database, writes one table
 * row formatted by FormatFieldValue, and recurses into the fields linked to the chosen value,
 * counting rendered rows through a ref counter. GetTeamLimitation builds a SQL WHERE fragment and
 * parameters that limit tickets to what the user may see. GetTicketDescription and GetSlaDisplay
 * read through application caches guarded by lock objects, and the JSON handlers write their
 * result to the current page response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Data;
using System.Globalization;
using System.Web.UI;
using System.Runtime.Caching;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;
using CacheItem = GARTATRO.Enums.CacheItem;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Static delegate that BuildCustomFieldHtml uses to pick the option matching the saved
        /// value; it is assigned on first use and then shared by every later call.
        /// </summary>
        private static Func<KeyValuePair<int, CustomFieldValue>, bool> linkedFieldSelector;

        /// <summary>
        /// Returns the HTML for one field plus its linked children, or an empty string when nothing
        /// is rendered. nestlevel -1 draws no indent arrow, and each recursion adds 1.
        /// tickettypelinked, when not null, replaces the ticket type's linked fields as the lookup
        /// set; recursive calls pass the linked-field set of the chosen value. customfields
        /// supplies the Data of linked children, and a child missing from it is skipped.
        /// filtercount grows by one per rendered row, across all recursion levels.
        /// </summary>
        static string BuildCustomFieldHtml(HDCustomField field, int nestlevel, int tickettypeid, bool noneditable, ref int filtercount, int ticketid, Dictionary<int, HDCustomField> customfields, Dictionary<int, HDCustomField> tickettypelinked, bool showOnlyMinified)
        {
            StringBuilder sb = new StringBuilder();
            Dictionary<int, HDCustomField> linkedfields = null;
            Dictionary<int, TicketType> cloned_cached_tickettypes;
            // Only the cloned ticket-type dictionary is used after the lock is released; the lock
            // covers just the clone and the choice of linked set.
            lock (CacheController.GetFromCache(CacheItem.TicketTypes_lock))
            {
                cloned_cached_tickettypes = TicketTypeController.GetClonedCachedTicketTypes();
                //only try to get linked fields if we don't specifically overwrite them
                if (tickettypelinked != null)
                {
                    linkedfields = tickettypelinked;
                }
                else
                {
                    //try to get the linked fields if this field appears as a tickettype related one
                    if (cloned_cached_tickettypes.ContainsKey(tickettypeid))
                    {
                        linkedfields = cloned_cached_tickettypes[tickettypeid].CustomFields;
                    }
                }
            }
            // When no override is given and the ticket type id is not cached, linkedfields stays
            // null and the method returns an empty string.
            if (linkedfields != null)
            {
                int customfieldid = field.HDCustomFieldID;
                // Membership in the linked set decides where the definition comes from. It also
                // decides whether non-editable mode suppresses the row below.
                bool customfield_contains_key = linkedfields.ContainsKey(field.HDCustomFieldID);
                //try to get the CustomField
                HDCustomField customfield = null;
                lock (CacheController.GetFromCache(CacheItem.HDCustomfields_lock))
                {
                    Dictionary<int, HDCustomField> cached_customfields = HDCustomFieldController.GetClonedCachedCustomFields();
                    //try to get the field from the TicketType linked fields first
                    if (customfield_contains_key)
                    {
                        // A definition from the linked set takes precedence over the global cached
                        // definition with the same id.
                        customfield = linkedfields[field.HDCustomFieldID];
                    }
                    else
                    {
                        if (cached_customfields.ContainsKey(customfieldid))
                        {
                            customfield = cached_customfields[customfieldid];
                        }
                    }
                }
                //Get the data of the field from the ticket itself, NOT the CACHED record
                
                if (!noneditable || !customfield_contains_key){
                    // Reached when editing is allowed or the field is outside the linked set; a
                    // field with no definition in either cache renders nothing.
                    if (customfield != null)
                    {

                        string savedData = "";
                        CustomFieldValue customFieldValue = null;

                        //if the field has no data, get the data straight from the DB
                        int tickettypefield = field.TypeCustomFieldID;
                        CustomFieldType typeOfField = field.Type;

                        // Empty Data falls back to the first stored non-empty row for this field
                        // and ticket. Rows tagged with this field's own ticket-type field id are
                        // excluded, and rows whose id is NULL are kept.
                        if (string.IsNullOrEmpty(field.Data))
                        {
                            var customFieldsDataTable = DB.ExecuteDataset("SELECT * FROM htblticketcustomfield WHERE fieldid = @fieldid AND data <> '' AND (tickettypefieldid <> @tickettypefieldid  OR tickettypefieldid IS NULL) AND ticketid=@ticketid", true, DB.NewDBParameter("@fieldid", customfieldid), DB.NewDBParameter("@tickettypefieldid", tickettypefield), DB.NewDBParameter("@ticketid", ticketid));
                            if (customFieldsDataTable.Rows.Count > 0)
                            {
                                savedData = (string)customFieldsDataTable.Rows[0]["data"];
                            }
                            else
                            {
                                savedData = "";
                            }

                        }
                        else
                        {
                            savedData = field.Data;
                        }
                        // An empty saved value writes no row, does not count toward filtercount
                        // and renders no children.
                        if (savedData != "")
                        {
                            //Need a temp variable to check the colors for customFields
                            foreach (var val in customfield.Values.Values)
                            {
                                if (val.Name == savedData)
                                {
                                    customFieldValue = val;
                                }
                            }

                            filtercount++;

                            sb.AppendLine("<tr>");
                            // The indent is nestlevel times 10 pixels; for example, nestlevel 3
                            // gives margin-left 30px before the arrow image. The label is the
                            // HTML-encoded translated name.
                            sb.AppendLine("<td>" + (nestlevel != -1 ? "<img style='margin-left: " + (nestlevel * 10) + "px; margin-right: 5px;' alt='' src='" + General.PathPrefix() + "images/ar3.gif' valign='absbottom' width='16' height='16'>" : "") + "<strong>" + HttpUtility.HtmlEncode(field.GetNameTranslation()) + ":</strong>&nbsp;</td>");
                            sb.AppendLine("<td>");
                            
                            // The two-colour swatch appears only when an option matched, Color1 is
                            // non-empty, and neither colour is white.
                            if (customFieldValue != null && customFieldValue.Color1 != "" && customFieldValue.Color1 != "#ffffff" && customFieldValue.Color2 != "#ffffff")
                                sb.AppendLine("<div class='customfielddivcolor' style='background-color: " + customFieldValue.Color1 + "'><div style='background-color: " + customFieldValue.Color2 + "'></div></div>");
                            
                            // The raw saved text is formatted by type. For multi-select, the whole
                            // comma list goes to FormatFieldValue.
                            sb.AppendLine(FormatFieldValue(typeOfField, savedData));
                            sb.AppendLine("</td>");
                            sb.AppendLine("<td>");
                            // In minified mode a help icon carries the translated label text,
                            // encoded twice and prefixed with "1", in its rel attribute.
                            if (showOnlyMinified && field.LabelText != "")
                                sb.AppendLine("<img align='absbottom' class='infoImageBalloon' style='cursor: help; margin-left: 5px;vertical-align: middle;width: 14px;height: 14px;' src='" + General.PathPrefix() + "images\\unknown16.png' width='12' height='12' rel='1" + HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(field.GetLabelTextTranslation())) + "'/>");
                            sb.AppendLine("</td>");
                            sb.AppendLine("</tr>");

                            //show the linked children of the selected values

                            if (savedData != "")
                            {
                                // options is the definition's value dictionary; customfield is
                                // already known to be non-null here.
                                var options = customfield == null || false ? null : customfield.Values;

                                if (options != null && options.Count > 0)
                                {
                                    Dictionary<int, HDCustomField> linkedcustomfieldvalue;
                                    // The saved value is stored in selectedLinkedValue before the
                                    // cached selector is applied to the options.
                                    selectedLinkedValue = savedData;
                                    try
                                    {
                                        if (linkedFieldSelector == null)
                                        {
                                            linkedFieldSelector = IsSelectedLinkedValue;
                                        }
                                        // SingleOrDefault throws when more than one option
                                        // satisfies the selector. When none does, the default pair
                                        // has a null Value and the member access throws. Either
                                        // way the catch below gives an empty set, so no children
                                        // are drawn from this pass.
                                        linkedcustomfieldvalue = options.AsEnumerable().SingleOrDefault(linkedFieldSelector).Value.LinkedFields ?? new Dictionary<int, HDCustomField>();
                                    }
                                    catch {
                                        linkedcustomfieldvalue = new Dictionary<int, HDCustomField>();
                                    }


                                    // This first pass renders the children of the value picked by
                                    // the selector, for every field type. A type-specific pass
                                    // follows it.
                                    foreach (HDCustomField linkedcustomfield in linkedcustomfieldvalue.Values)
                                    {
                                        HDCustomField clonedLinked = linkedcustomfield.Clone();
                                        if (customfields.ContainsKey(linkedcustomfield.HDCustomFieldID))
                                        {
                                            clonedLinked.Data = customfields[linkedcustomfield.HDCustomFieldID].Data;
                                            sb.AppendLine(BuildCustomFieldHtml(clonedLinked, nestlevel + 1, tickettypeid, noneditable, ref filtercount, ticketid, customfields, linkedcustomfieldvalue, showOnlyMinified));
                                        }

                                    }
                                    // Multi-select data is a comma list, so "Red,Blue" is handled
                                    // as "Red" and then "Blue". Each item is matched to an option
                                    // by exact name.
                                    if (field.Type == CustomFieldType.MultiSelect)
                                    {
                                        //if this is a multiselect, handle every selected value
                                        foreach (string selectedvalue in savedData.Split(',').ToList()) {
                                            CustomFieldValue customfieldvalue;
                                            //try to pull the correct CustomFieldValue
                                            customfieldvalue = (options.AsEnumerable().SingleOrDefault((k) => k.Value.Name == selectedvalue)).Value;

                                            if (customfieldvalue != null)
                                            {
                                                Dictionary<int, HDCustomField> selectedLinkedFields = customfieldvalue.LinkedFields ?? new Dictionary<int, HDCustomField>();
                                                foreach (HDCustomField linkedcustomfield in selectedLinkedFields.Values)
                                                {
                                                    HDCustomField clonedLinked = linkedcustomfield.Clone();
                                                    if (customfields.ContainsKey(linkedcustomfield.HDCustomFieldID))
                                                    {
                                                        clonedLinked.Data = customfields[linkedcustomfield.HDCustomFieldID].Data;
                                                        // The value's own linked set is passed as the lookup
                                                        // set, so the child resolves its definition from it
                                                        // rather than from the ticket type.
                                                        sb.AppendLine(BuildCustomFieldHtml(clonedLinked, nestlevel + 1, tickettypeid, noneditable, ref filtercount, ticketid, customfields, selectedLinkedFields, showOnlyMinified));
                                                    }

                                                }
                                            }
                                        }
                                    }
                                    else {
                                        CustomFieldValue customfieldvalue;
                                        //try to pull the correct CustomFieldValue
                                        customfieldvalue = options.AsEnumerable().FirstOrDefault(k => k.Value.Name == savedData).Value;
                                        if (customfieldvalue != null)
                                        {
                                            Dictionary<int, HDCustomField> valueLinkedFields = customfieldvalue.LinkedFields ?? new Dictionary<int, HDCustomField>();
                                            foreach (HDCustomField linkedcustomfield in valueLinkedFields.Values)
                                            {
                                                HDCustomField clonedLinked = linkedcustomfield.Clone();
                                                if (customfields.ContainsKey(linkedcustomfield.HDCustomFieldID))
                                                {
                                                    clonedLinked.Data = customfields[linkedcustomfield.HDCustomFieldID].Data;
                                                    // Children of a single-select value are always
                                                    // rendered with showOnlyMinified set to true,
                                                    // whatever the caller passed.
                                                    sb.AppendLine(BuildCustomFieldHtml(clonedLinked, nestlevel + 1, tickettypeid, noneditable, ref filtercount, ticketid, customfields, valueLinkedFields, true));
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Turns stored field text into display HTML according to the field type. Empty or
        /// whitespace-only data returns an empty string, and null data throws on Trim.
        /// </summary>
        internal static string FormatFieldValue(CustomFieldType cf_type, string cf_data)
        {
            string result = "";
            if (cf_data.Trim() != "")
            {
                switch (cf_type)
                {
                    // Formatting errors are swallowed, which leaves an empty span.
                    case CustomFieldType.Date:
                        result = "<span class='displayspan'>";
                        try
                        {
                            result += HttpUtility.HtmlEncode(FormatDateTime(cf_data));
                        }
                        catch
                        {
                        }
                        result += "</span>";
                        break;
                    case CustomFieldType.DateTime:
                        result = "<span class='displayspan'>";
                        try
                        {
                            DateTime date;
                            // Text that does not parse leaves the span empty. Parsed values use
                            // the current user's date format plus 24-hour time; a user format
                            // "dd-MM-yyyy" produces the pattern "{0:dd-MM-yyyy HH:mm}".
                            if (DateTime.TryParse(cf_data, out date)) {
                                result += String.Format("{0:" + User.Current().DateFormat + " HH:mm}", date);
                            }
                        }
                        catch
                        {
                        }
                        result += "</span>";
                        break;
                    case CustomFieldType.Checkbox:
                        // Only the exact text "1" shows Yes. Any other value, such as "true" or
                        // "0", shows No.
                        result = "<span class='displayspan'> " + (cf_data == "1" ? Tr.Do("Yes") : Tr.Do("No")) + "</span>";
                        break;
                    case CustomFieldType.Hyperlink:
                        // The href uses attribute encoding and the link text uses HTML encoding,
                        // both from the same raw value.
                        result = $"<span class='displayspan'><a href='{HttpUtility.HtmlAttributeEncode(cf_data)}'>{HttpUtility.HtmlEncode(cf_data)}</a></span>";
                        break;
                    case CustomFieldType.Currency:
                        // The value is followed by the currency symbol of the current thread
                        // culture in its own span, so "12.50" is shown with whatever symbol that
                        // culture defines.
                        result = $"<span class='displayspan'>{HttpUtility.HtmlEncode(cf_data)}</span><span class='displayspan'>{HttpContext.Current.Server.HtmlEncode(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol)}</span>";
                        break;
                    
                    case CustomFieldType.MultiSelect:
                        StringBuilder ul_tag = new StringBuilder();
                        // Each comma-separated item becomes one encoded list item. Consecutive
                        // commas produce empty items.
                        List<string> customFieldValues = cf_data.Split(',').ToList();
                        ul_tag.AppendLine("<ul style='margin-top:0px;margin-bottom:0px;padding:0;list-style:none;'>");
                        foreach (var customFieldValue in customFieldValues) {
                            ul_tag.AppendLine("<li>" + HttpUtility.HtmlEncode(customFieldValue) + "</li>");
                        }
                        ul_tag.AppendLine("</ul>");
                        result = ul_tag.ToString();
                        break;
                    default:
                        result = $"<span class='displayspan'>{HttpUtility.HtmlEncode(cf_data)}</span>";
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Dismisses an event reminder for the current agent. With IsDirect false, the id comes
        /// from the "eid" request parameter and a JSON result is written. With IsDirect true, the
        /// given id is used, nothing is written, and errors are only logged.
        /// </summary>
        internal static void HandleDismissReminder(bool IsDirect, int EventReminderId)
        {
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            Exclude.JsReturnObject retObject = new Exclude.JsReturnObject();
            try
            {
                // A missing or non-numeric eid throws here and is reported through the JSON error
                // flag and message.
                int EventReminderID = !IsDirect ? int.Parse(context.Request["eid"]) : EventReminderId;
                EventReminderController.DismissReminder(EventReminderID, User.Current().AgentID, null);
                User.Current();
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                retObject.Error = true;
                retObject.Emsg = ex.Message;
            }
            if (!IsDirect)
            {
                page.Response.Write(retObject.GetJson());
            }
        }

        // GET LIMITATION
        /// <summary>
        /// Will Add Possible Team Restrictions and other Restrictions
        /// </summary>
        /// <param name="teller"></param>
        /// <param name="sessionID"></param>
        /// <returns>Object array with [0] = String, [1] = IDbDataParameter List</returns>
        public static object[] GetTeamLimitation(ref Int32 teller, WebUser user = null, string sessionID = null)
        {
            // Starts a parenthesized OR group beginning with tickets that have no team. The
            // closing subquery at the end ends the group, so objReturn[0] can be appended to a
            // WHERE clause and objReturn[1] added to its parameters. teller is the next parameter
            // suffix and is advanced for each added parameter. The fragment also uses @agentid and
            // @userid, which are not in the returned list and must be supplied by the caller.
            string team = " AND (htblticketteam.teamid IS NULL OR htblticketteam.teamid = ''";
            List<System.Data.IDbDataParameter> parameters = new List<IDbDataParameter>();

            object[] objReturn = new object[2];

            Dictionary<int, Team> userteams;

            int agentId;
            // Without a user argument, the current helpdesk user supplies both the agent id and
            // the user passed to the cache lookups.
            if (user != null)
            {
                agentId = user.AgentID;

            }
            else {//get the current helpdesk user AGENTID
                agentId = User.Current().AgentID;
                user = User.Current();
            }

            Agent agent = AgentController.GetCachedAgent(agentId);


            // An uncached agent, or one without a team collection, gets an empty team set.
            userteams = (agent == null || agent.Teams == null) ? new Dictionary<int, Models.Team>() : agent.Teams;

            // ADD OTHER TEAM OF WHICH THE USER IS A MEMBER OF
            try
            {
                List<string> ticketTypesAlreadyAdded = new List<string>();
                foreach (Models.Team userteam in userteams.Values)
                {
                    team += " OR htblticketteam.teamid = " + userteam.TeamID;
                    // Each team's cached ticket-type list is comma-separated, and each distinct
                    // type id becomes one numbered parameter. For example, with teller 4, team A
                    // with "2,5" and team B with "5,7" add @p4=2, @p5=5 and @p6=7, leaving teller
                    // at 7.
                    foreach (string p in CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.TicketTypes, userteam.TeamID.ToString(), user).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (!ticketTypesAlreadyAdded.Contains(p))
                        {
                            team += " OR htblticket.tickettypeid = @p" + teller;
                            parameters.Add(DB.NewDBParameter("@p" + teller, p));
                            teller++;
                            ticketTypesAlreadyAdded.Add(p);
                        }
                    }
                }
                // With no teams, a teamid = -1 clause is appended after the unassigned-team test.
                if (userteams.Count == 0) //no teams found
                {
                    team += " OR htblticketteam.teamid = -1";
                }

            }
            catch (Exception ex)
            {
                // Errors in the team loop are logged. The fragment built so far still gets its
                // closing clauses and is returned.
                ErrorLogging.LogToFile(ex, "");
            }

            // These lines add tickets the agent subscribes to, tickets assigned to the agent,
            // tickets submitted by the user, and tickets related to the user. The final
            // parenthesis closes the group opened at the start.
            team += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentid AND ticketid IS NOT NULL)";
            team += " OR htblticket.agentid = @agentid OR htblticket.fromuserid = @userid";
            team += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @userid AND ticketid IS NOT NULL))";

            objReturn[0] = team;
            objReturn[1] = parameters;

            return objReturn;
        }
        // GET!
        private static void WriteTicketOwnerJson()
        {
            // Writes JSON for the ticket in the "id" request parameter. On success it adds one row
            // with the name, domain and username of the user account behind the assigned agent. A
            // ticket with no matching agent returns no rows, and a bad id sets the error flag and
            // message.
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            Exclude.JsReturnObject retObject = new Exclude.JsReturnObject();
            try
            {
                // GET PARAMS
                int ticketID = int.Parse(context.Request["id"]);
                // BUILD LIST
                string sqlPars = "SELECT htblticket.agentid, htblusers.name, htblusers.userdomain, htblusers.username FROM htblticket INNER JOIN \r\n                                                    htblagents ON htblagents.agentid = htblticket.agentid INNER JOIN\r\n                                                    htblusers ON htblusers.userid = htblagents.userid WHERE htblticket.ticketid = @p1";
                DataTable dt = DB.ExecuteDataset(sqlPars, true, DB.NewDBParameter("@p1", ticketID));
                // RETURN VALUE
                if (dt.Rows.Count > 0)
                {
                    retObject.AddedRows.Add(new string[] {dt.Rows[0]["name"].ToString(),
                dt.Rows[0]["userdomain"].ToString(),
                dt.Rows[0]["username"].ToString()});
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                retObject.Error = true;
                retObject.Emsg = ex.Message;
            }
            page.Response.Write(retObject.GetJson());
        }

        /// <summary>
        /// Returns a plain-text snippet of at most 250 characters from the ticket's type-3 note.
        /// The snippet is served from a memory cache keyed by the ticket id string. debug skips the
        /// cached value, reads the database and refreshes the entry.
        /// </summary>
        internal static string GetTicketDescription(int ticketid, bool debug)
        {
            // STEP 1 -> GRAB APPLICATION CACHE
            string sDescription = "";
            System.Runtime.Caching.CacheItem oCachedTicket;
            MemoryCache watcherCache_ticketdescriptions;
            // The lock covers only fetching the cache and the item; the value is read after the
            // lock is released.
            lock (CacheController.GetFromCache(CacheItem.Ticketdescription_lock))
            {
                watcherCache_ticketdescriptions = (MemoryCache)CacheController.GetFromCache(CacheItem.Ticketdescription);
                oCachedTicket = watcherCache_ticketdescriptions.GetCacheItem(ticketid.ToString());
            }

            if (oCachedTicket != null && !debug)
            {
                sDescription = oCachedTicket.Value.ToString();
            }
            else
            {
                // GET DESCRIPTION WITH SQL
                string sqlPars = "SELECT note FROM htblnotes WHERE ticketid = @p1 AND notetype = 3";
              
                DataTable notesDataTable = DB.ExecuteDataset(sqlPars, true, DB.NewDBParameter("@p1", ticketid));

                sDescription = notesDataTable.Rows.Count > 0 ? notesDataTable.Rows[0][0].ToString() : "";

                // Tags are removed first, then the text is trimmed, then runs of two or more
                // whitespace characters become one space. For example, "<p>Printer
                // broken</p>\n\n" becomes "Printer broken".
                sDescription = Regex.Replace(Regex.Replace(sDescription, "<[^>]+>", "").Trim(), @"\s{2,}", " ");
                // The cut is made at exactly 250 characters, with no regard for word boundaries.
                sDescription = sDescription.Length > 250 ? sDescription.Substring(0, 250) : sDescription;

                lock (CacheController.GetFromCache(CacheItem.Ticketdescription_lock))
                {

                    // The key is checked again under the lock because another request may have
                    // stored it since the first lookup. An existing key is overwritten, and a new
                    // key is added with a 24-hour sliding expiration.
                    MemoryCache cached_tickets = (MemoryCache)CacheController.GetFromCache(CacheItem.Ticketdescription);
                    oCachedTicket = cached_tickets.GetCacheItem(ticketid.ToString());
                    if (oCachedTicket != null)
                    {
                        cached_tickets[ticketid.ToString()] = sDescription;
                    }
                    else
                    {
                        cached_tickets.Add(ticketid.ToString(), sDescription, new CacheItemPolicy {
                            SlidingExpiration = TimeSpan.FromHours(24.0)
                        });
                    }
                }
            }


            return sDescription;
        }
        

        /// <summary>
        /// Returns HTML with two timers, initial response and resolution, each showing time left
        /// before or past its SLA deadline. The result is cached in an application dictionary keyed
        /// by ticket id, together with datenow in invariant format.
        /// </summary>
        internal static string GetSlaDisplay(int ticketID, DateTime datenow)
        {
            string sTimer = "";
            DataTable dtTY;
            // CACHE CHECK
            HttpContext context = HttpContext.Current;
            Dictionary<int, string[]> cached_tickets = new Dictionary<int, string[]>();
            string[] cachedEntry = null;
            lock (context.Application["lock_ticketSLAfinals"])
            {
                cached_tickets = (Dictionary<int, string[]>)context.Application["ticketSLAfinals"];
                cached_tickets.TryGetValue(ticketID, out cachedEntry);
            }

            // datenow serves only as the cache stamp, and the timers come from stored dates. Any
            // other datenow recomputes the timers and replaces the cached entry.
            if (cachedEntry != null && cachedEntry[0] == datenow.ToString(CultureInfo.InvariantCulture))
            {
                sTimer = cachedEntry[1];
            }
            else
            {
                // The initial-response query takes the earliest history entry linked to a type-1
                // note that was written by an agent other than the submitter, with state not 1 and
                // history type 11 or 30.
                string sqlPars = "SELECT TOP 1 htblhistory.date, htblticket.slainitial, htblticket.slaresolved, htblticket.resolvecalc\r\n                        FROM htblticket INNER JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid INNER JOIN\r\n                        htblnotes ON htblticket.ticketid = htblnotes.ticketid AND htblhistory.noteid = htblnotes.noteid AND htblticket.fromuserid <> htblnotes.userid\r\n                        WHERE (htblhistory.ticketstateid <> 1) AND (htblhistory.typeid = 11 OR htblhistory.typeid = 30) AND (htblhistory.ticketid = @p1) AND\r\n                        (htblnotes.notetype = 1) AND (htblnotes.userid IN (SELECT userid FROM htblagents)) ORDER BY htblhistory.date";
                DataTable dtFinalSLAI = DB.ExecuteDataset(sqlPars, DB.NewDBParameter("@p1", ticketID));
                // RESOLVE 
                string sqlParsX = "SELECT TOP 1 htblhistory.date, htblticket.slainitial, htblticket.slaresolved, CASE WHEN htblticket.resolvecalc = 1 THEN 1 ELSE 0 END AS reso \r\n                        FROM htblticket INNER JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid\r\n                        WHERE (htblhistory.ticketstateid = 1) AND (htblhistory.typeid = 1 OR htblhistory.typeid = 30) AND \r\n                        htblhistory.ticketid = @p1 ORDER BY htblhistory.date DESC";
                // The resolution query takes the latest history entry with state 1 and history
                // type 1 or 30. reso is 1 when resolvecalc is 1.
                dtTY = DB.ExecuteDataset(sqlParsX, DB.NewDBParameter("@p1", ticketID));

                // When both queries are empty, sTimer stays empty, and that empty result is still
                // cached.
                if (dtFinalSLAI.Rows.Count > 0 || dtTY.Rows.Count > 0)
                {
                    try
                    {
                        sTimer = "<dl><dd title=\"" + Tr.Do("Initial response") + "\"><img align=\"absbottom\" alt=\"\" src=\"" + General.PathPrefix() + "images/clock-select.png\"/>&nbsp;";
                        if (dtFinalSLAI.Rows.Count > 0)
                        {
                            // The margin is the initial deadline minus the response time. A
                            // negative margin is shown red with a "- " prefix; otherwise it is
                            // green.
                            TimeSpan tsz = ((DateTime)dtFinalSLAI.Rows[0]["slainitial"]) - (DateTime)dtFinalSLAI.Rows[0]["date"];
                            sTimer += "<span style=\"color: #" + (tsz < new TimeSpan(0) ? "ff0000" : "55aa55") + "\">" + (tsz < new TimeSpan(0) ? "- " : " ");
                            tsz = tsz.Duration();
                            int days = (int)Math.Floor(tsz.TotalDays);
                            int hours = (int)Math.Floor(tsz.TotalHours) - (days * 24);
                            // Worked example: 1 day 3 h 20 min 45 s gives days 1, hours 27 - 24 =
                            // 3, and minutes 1640 - (180 + 1440) = 20, shown as "1d 3h 20m ". Zero
                            // parts are omitted, so a margin under one minute shows nothing but
                            // the sign.
                            int minutes = (int)Math.Floor(tsz.TotalMinutes) - ((hours * 60) + (days * 24 * 60));
                            sTimer += (days > 0 ? days + "d " : "") + (hours > 0 ? hours + "h " : "") + ((minutes > 0) ? (+minutes + "m ") : "") + "</span>";
                        }
                        else {
                            sTimer += "?";
                        }
                        sTimer += "</dd><dd title=\"" + Tr.Do("Resolved") + "\"><img align=\"absbottom\" alt=\"\" src=\"" + General.PathPrefix() + "images/clock-select-remain.png\"/>&nbsp;";
                        if (dtTY.Rows.Count > 0)
                        {
                            // When reso is 1, slaresolved is the deadline itself. Otherwise
                            // slaresolved holds a duration measured from 1900-01-01 and is added
                            // to slainitial, so slainitial 10:00 plus slaresolved 1900-01-01 08:00
                            // gives an 18:00 deadline.
                            TimeSpan tsz = ((dtTY.Rows[0]["reso"].ToString() == "1" ? (DateTime)dtTY.Rows[0]["slaresolved"] : ((DateTime)dtTY.Rows[0]["slainitial"]).Add(((DateTime)dtTY.Rows[0]["slaresolved"]) - new DateTime(1900, 1, 1))) - (DateTime)dtTY.Rows[0]["date"]);
                            sTimer += "<span style=\"color: #" + (tsz < new TimeSpan(0) ? "ff0000" : "55aa55") + "\">" + (tsz < new TimeSpan(0) ? "- " : " ");
                            tsz = tsz.Duration();
                            int days = (int)Math.Floor(tsz.TotalDays);
                            int hours = (int)Math.Floor(tsz.TotalHours) - (days * 24);
                            int minutes = (int)Math.Floor(tsz.TotalMinutes) - ((hours * 60) + (days * 24 * 60));
                            sTimer += (days > 0 ? days + "d " : "") + (hours > 0 ? hours + "h " : "") + ((minutes > 0) ? (+minutes + "m ") : "") + "</span>";
                        }
                        else
                        {
                            sTimer += "?";
                        }
                        sTimer += "</dd></dl>";
                    }
                    catch
                    {
                        // A failed cast, such as a NULL deadline column, blanks the whole display
                        // rather than showing half of it.
                        sTimer = "";
                    }
                }
                // CACHE
                lock (context.Application["lock_ticketSLAfinals"])
                {
                    if (((Dictionary<int, string[]>)context.Application["ticketSLAfinals"]).ContainsKey(ticketID))
                    {
                        ((Dictionary<int, string[]>)context.Application["ticketSLAfinals"]).Remove(ticketID);
                    }
                    ((Dictionary<int, string[]>)context.Application["ticketSLAfinals"]).Add(ticketID, new string[] { datenow.ToString(CultureInfo.InvariantCulture), sTimer });
                }
            }

            return sTimer;
        }
    }
}
