/*
 * Adds four dialog forms to the page's control tree and renders the one an action names: two
 * read-only history listings, a prefilled copy-of-ticket form and an asset picker. The page's tree
 * building calls __BuildHistoryAndCopyDialogForms, and its non-postback render switch calls
 * __RenderHistoryAndCopyDialogForm with the lowercased action. Each build method stores its form
 * in a field through __BuildDialogForm and attaches a render method. That method queries the
 * database by the request's "id", or reads "cid" and "uc", and writes HTML directly. Shared
 * writers emit history rows, preselected options and prechecked checkboxes.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    
    
    /// <summary>
    /// The dialog forms of a note's and a description's editing history, of the copy of a ticket and of the assets a new
    /// ticket concerns, whose markup is lost (the code-behind declares them): editnotehistory and editdescriptionhistory
    /// only show the old texts (htblnotehistory, htbloldticketdata, written by EditNote); the duplicate form holds the
    /// fields DuplicateTicket reads (agentforcopy, clientforcopydata, type, state, priority, team, subject, duplicatedescription and
    /// the comma lists dupattach, dupccusers); the asset form holds the JSON list "agentid" GetUserInfoCreationFlow reads.
    /// </summary>
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {

        /// <summary>
        /// All four forms are built on every request, whether or not one is rendered; this order
        /// sets their place among the page's children.
        /// </summary>
        partial void @__BuildHistoryAndCopyDialogForms(System.Web.UI.IParserAccessor @__parser) {
            @__parser.AddParsedSubObject(this.@__BuildControleditnotehistoryfrm());
            @__parser.AddParsedSubObject(this.@__BuildControleditsubjecthistoryfrm());
            @__parser.AddParsedSubObject(this.@__BuildControlduplicateticketfrm());
            @__parser.AddParsedSubObject(this.@__BuildControladdassetnewticketfrm());
        }

        /// <summary>
        /// An unlisted action writes nothing. "editdescriptionhistory" maps to the form stored in
        /// editsubjecthistoryfrm.
        /// </summary>
        partial void @__RenderHistoryAndCopyDialogForm(System.Web.UI.HtmlTextWriter @__w, string action) {
            switch (action) {
                case "editnotehistory": this.editnotehistoryfrm.RenderControl(@__w); break;
                case "editdescriptionhistory": this.editsubjecthistoryfrm.RenderControl(@__w); break;
                case "duplicateticket": this.duplicateticketfrm.RenderControl(@__w); break;
                case "addassetnewticket": this.addassetnewticketfrm.RenderControl(@__w); break;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControleditnotehistoryfrm() {
            // The assignment expression stores the form in the field that the render switch uses
            // and also returns it to the parser; the three methods below do the same.
            return this.editnotehistoryfrm = this.@__BuildDialogForm("editnotehistoryfrm", new System.Web.UI.RenderMethod(this.@__Rendereditnotehistoryfrm));
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControleditsubjecthistoryfrm() {
            return this.editsubjecthistoryfrm = this.@__BuildDialogForm("editsubjecthistoryfrm", new System.Web.UI.RenderMethod(this.@__Rendereditsubjecthistoryfrm));
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlduplicateticketfrm() {
            return this.duplicateticketfrm = this.@__BuildDialogForm("duplicateticketfrm", new System.Web.UI.RenderMethod(this.@__Renderduplicateticketfrm));
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControladdassetnewticketfrm() {
            return this.addassetnewticketfrm = this.@__BuildDialogForm("addassetnewticketfrm", new System.Web.UI.RenderMethod(this.@__Renderaddassetnewticketfrm));
        }

        /// <summary>
        /// The former texts of note "id", newest first, each with the user who replaced it and when.
        /// </summary>
        private void @__Rendereditnotehistoryfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The LEFT JOIN keeps entries whose user row is gone, with their name empty. Entries
            // with equal dates are ordered by history id, newest first.
            System.Data.DataTable history = GARTATRO.DB.ExecuteDataset("SELECT htblnotehistory.note, htblnotehistory.date, htblusers.name FROM htblnotehistory LEFT JOIN htblusers ON htblusers.userid = htblnotehistory.userid WHERE htblnotehistory.noteid = @p1 ORDER BY htblnotehistory.date DESC, htblnotehistory.notehistoryid DESC", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
            @__w.Write("\r\n<table class=\"historytable\" cellpadding=\"4\" style=\"width: 100%;\">\r\n");
            foreach (System.Data.DataRow row in history.Rows) {
                // Passes null for the subject, so note entries get no subject row.
                @__WriteHistoryRow(@__w, row["date"], row["name"], null, row["note"]);
            }
            @__w.Write("</table>\r\n");
            // The table is always written; the "No history" notice follows it only when there are
            // no rows.
            if (history.Rows.Count == 0) {
                @__w.Write("<p>");
                @__w.Write(GARTATRO.Tr.Do("No history"));
                @__w.Write("</p>\r\n");
            }
        }

        /// <summary>
        /// The former subjects and descriptions of ticket "id", newest first, each with the user who replaced it and when.
        /// </summary>
        private void @__Rendereditsubjecthistoryfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Same shape as the note history. Entries with equal change times fall back to oldid,
            // newest first.
            System.Data.DataTable history = GARTATRO.DB.ExecuteDataset("SELECT htbloldticketdata.subject, htbloldticketdata.description, htbloldticketdata.changed, htblusers.name FROM htbloldticketdata LEFT JOIN htblusers ON htblusers.userid = htbloldticketdata.userid WHERE htbloldticketdata.ticketid = @p1 ORDER BY htbloldticketdata.changed DESC, htbloldticketdata.oldid DESC", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
            @__w.Write("\r\n<table class=\"historytable\" cellpadding=\"4\" style=\"width: 100%;\">\r\n");
            foreach (System.Data.DataRow row in history.Rows) {
                // Passes the old subject, so each entry shows a subject row above its description.
                @__WriteHistoryRow(@__w, row["changed"], row["name"], row["subject"], row["description"]);
            }
            @__w.Write("</table>\r\n");
            if (history.Rows.Count == 0) {
                @__w.Write("<p>");
                @__w.Write(GARTATRO.Tr.Do("No history"));
                @__w.Write("</p>\r\n");
            }
        }

        /// <summary>
        /// Writes one entry as up to three rows: a bold "date - name" header, a subject row only
        /// when subject is not null, and the text.
        /// </summary>
        private void @__WriteHistoryRow(System.Web.UI.HtmlTextWriter @__w, object date, object name, object subject, object text) {
            @__w.Write("    <tr><td style=\"font-weight: bold;\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(date));
            @__w.Write(" - ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(name));
            @__w.Write("</td></tr>\r\n");
            if (subject != null) {
                @__w.Write("    <tr><td class=\"historysubject\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(subject));
                @__w.Write("</td></tr>\r\n");
            }
            @__w.Write("    <tr><td class=\"historytext\">");
            // The text is sanitized rather than encoded, so stored HTML formatting is kept while
            // the sanitizer removes what it does not allow. A DBNull text becomes an empty string.
            @__w.Write(Vereyon.Web.HtmlSanitizer.SanitizeHtml(text == DBNull.Value ? "" : text.ToString()));
            @__w.Write("</td></tr>\r\n");
        }

        /// <summary>
        /// The copy of ticket "id": its agent, user, type, state, priority, team, subject and description (notetype 3) to
        /// change, the attachments of the description and the CC users to take along (each checked box adds its id to the
        /// comma list; the empty hidden field keeps the list there when none is checked).
        /// </summary>
        private void @__Renderduplicateticketfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The INNER JOIN on the team table means a ticket without a team row returns no rows,
            // and the check below then renders nothing. If there are several team rows, the first
            // one is used.
            System.Data.DataTable ticket = GARTATRO.DB.ExecuteDataset("SELECT htblticket.subject, htblticket.fromuserid, htblticket.agentid, htblticket.tickettypeid, htblticket.ticketstateid, htblticket.priority, htblticketteam.teamid, htblusers.name FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid LEFT JOIN htblusers ON htblusers.userid = htblticket.fromuserid WHERE htblticket.ticketid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
            if (ticket.Rows.Count == 0) return;
            System.Data.DataRow tick = ticket.Rows[0];
            // The description is the ticket's notetype 3 note; only its first row is used.
            System.Data.DataTable description = GARTATRO.DB.ExecuteDataset("SELECT noteid, note FROM htblnotes WHERE ticketid = @p1 AND notetype = 3", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
            // Lists only active agents, sorted by user name.
            System.Data.DataTable agents = GARTATRO.DB.ExecuteDataset("SELECT htblagents.agentid, htblusers.name FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblagents.active = 1 ORDER BY htblusers.name");
            var lang = GARTATRO.User.Current().Lang;
            @__w.Write("\r\n<table cellpadding=\"2\" style=\"width: 100%;\">\r\n    <tr><td><label for=\"subject\">");
            @__w.Write(GARTATRO.Tr.Do("Subject"));
            @__w.Write(":</label></td><td><input type=\"text\" id=\"subject\" name=\"subject\" class=\"required\" style=\"width: 95%;\" value=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(tick["subject"]));
            @__w.Write("\" /></td></tr>\r\n    <tr><td>");
            @__w.Write(GARTATRO.Tr.Do("User"));
            @__w.Write(":</td><td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(tick["name"]));
            @__w.Write("<input type=\"hidden\" id=\"clientforcopydata\" name=\"clientforcopydata\" value=\"");
            // The user is shown by name (encoded), and the id goes into the hidden
            // clientforcopydata field.
            @__w.Write(tick["fromuserid"]);
            @__w.Write("\" /></td></tr>\r\n    <tr><td><label for=\"agentforcopy\">");
            @__w.Write(GARTATRO.Tr.Do("Agent"));
            // The value-0 "Unassigned" option comes first; the browser shows it when no agent
            // option is marked selected.
            @__w.Write(":</label></td><td><select id=\"agentforcopy\" name=\"agentforcopy\" class=\"selectp\">\r\n<option value=\"0\">");
            @__w.Write(GARTATRO.Tr.Do("Unassigned"));
            @__w.Write("</option>\r\n");
            foreach (System.Data.DataRow agent in agents.Rows) {
                @__WriteDuplicateOption(@__w, agent["agentid"], agent["name"], tick["agentid"]);
            }
            @__w.Write("</select></td></tr>\r\n    <tr><td><label for=\"type\">");
            @__w.Write(GARTATRO.Tr.Do("Type"));
            @__w.Write(":</label></td><td><select id=\"type\" name=\"type\" class=\"selectp\">\r\n");
            foreach (GARTATRO.Models.TicketType type in GARTATRO.Controllers.TicketTypeController.GetClonedCachedTicketTypes().Values) {
                // Disabled types are skipped. If the ticket's own type is disabled, no option is
                // marked and the browser shows the first enabled type.
                if (!type.Enabled) continue;
                @__WriteDuplicateOption(@__w, type.TicketTypeID, type.GetNameTranslation(lang), tick["tickettypeid"]);
            }
            @__w.Write("</select></td></tr>\r\n    <tr><td><label for=\"state\">");
            @__w.Write(GARTATRO.Tr.Do("State"));
            @__w.Write(":</label></td><td><select id=\"state\" name=\"state\" class=\"selectp\">\r\n");
            foreach (GARTATRO.Models.State state in GARTATRO.Controllers.StateController.GetClonedCachedStates().Values) {
                @__WriteDuplicateOption(@__w, state.StateID, state.GetNameTranslation(lang), tick["ticketstateid"]);
            }
            @__w.Write("</select></td></tr>\r\n    <tr><td><label for=\"priority\">");
            @__w.Write(GARTATRO.Tr.Do("Priority"));
            @__w.Write(":</label></td><td><select id=\"priority\" name=\"priority\" class=\"selectp\">\r\n");
            foreach (GARTATRO.Models.Priority priority in GARTATRO.Controllers.PriorityController.GetClonedCachedPriorities().Values) {
                @__WriteDuplicateOption(@__w, priority.PriorityID, priority.GetNameTranslation(lang), tick["priority"]);
            }
            @__w.Write("</select></td></tr>\r\n    <tr><td><label for=\"team\">");
            @__w.Write(GARTATRO.Tr.Do("Team"));
            @__w.Write(":</label></td><td><select id=\"team\" name=\"team\" class=\"selectp\">\r\n");
            foreach (GARTATRO.Models.Team team in GARTATRO.Controllers.TeamController.GetClonedCachedTeams().Values) {
                @__WriteDuplicateOption(@__w, team.TeamID, team.GetNameTranslation(lang), tick["teamid"]);
            }
            // The description is encoded into the textarea; the textarea stays empty when the
            // ticket has no notetype 3 note.
            @__w.Write("</select></td></tr>\r\n</table>\r\n<textarea id=\"duplicatedescription\" name=\"duplicatedescription\" rows=\"12\" cols=\"80\">");
            if (description.Rows.Count > 0) {
                @__w.Write(System.Web.HttpUtility.HtmlEncode(description.Rows[0]["note"]));
            }
            // Posted values of the same name are joined by commas. For example, boxes 12 and 15
            // checked give dupattach=",12,15", and none checked gives "".
            @__w.Write("</textarea>\r\n<input type=\"hidden\" name=\"dupattach\" value=\"\" />\r\n");
            if (description.Rows.Count > 0) {
                // Attachments are queried only when a description exists; rows marked deleted are
                // left out.
                System.Data.DataTable attachments = GARTATRO.DB.ExecuteDataset("SELECT attachmentid, filename FROM htblattachements WHERE noteid = @p1 AND deleted = 0", GARTATRO.DB.NewDBParameter("@p1", description.Rows[0]["noteid"]));
                foreach (System.Data.DataRow attachment in attachments.Rows) {
                    @__WriteDuplicateCheckbox(@__w, "dupattach", attachment["attachmentid"], attachment["filename"]);
                }
            }
            @__w.Write("<input type=\"hidden\" name=\"dupccusers\" value=\"\" />\r\n");
            // CC users come from the ticket-user relation, sorted by name, and like the
            // attachments they start checked.
            System.Data.DataTable ccUsers = GARTATRO.DB.ExecuteDataset("SELECT htblusers.userid, htblusers.name FROM htblticketuserrelation INNER JOIN htblusers ON htblusers.userid = htblticketuserrelation.userid WHERE htblticketuserrelation.ticketid = @p1 ORDER BY htblusers.name", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
            foreach (System.Data.DataRow ccUser in ccUsers.Rows) {
                @__WriteDuplicateCheckbox(@__w, "dupccusers", ccUser["userid"], ccUser["name"]);
            }
        }

        /// <summary>
        /// Marks the option selected when the string forms match, for example current 3 and value
        /// 3. A null current marks nothing. The value is written raw and the text encoded.
        /// </summary>
        private void @__WriteDuplicateOption(System.Web.UI.HtmlTextWriter @__w, object value, object text, object current) {
            @__w.Write("<option value=\"");
            @__w.Write(value);
            @__w.Write("\"");
            if (current != null && current.ToString() == value.ToString()) @__w.Write(" selected=\"selected\"");
            @__w.Write(">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(text));
            @__w.Write("</option>\r\n");
        }

        private void @__WriteDuplicateCheckbox(System.Web.UI.HtmlTextWriter @__w, string name, object value, object text) {
            // The element id is name plus value, for example "dupattach" and 12 give
            // "dupattach12", which the label's for attribute repeats. Every box starts checked, so
            // everything is copied unless the user unchecks it.
            @__w.Write("<br /><input type=\"checkbox\" checked=\"checked\" name=\"" + name + "\" id=\"" + name + value + "\" value=\"");
            @__w.Write(value);
            @__w.Write("\" /> <label for=\"" + name + value + "\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(text));
            @__w.Write("</label>\r\n");
        }

        /// <summary>
        /// The asset search of a new ticket for user "cid" (the dialog fills it from action=getassets and writes the
        /// chosen asset ids as a JSON list into "agentid"; "uc" is the computer the user works at).
        /// </summary>
        private void @__Renderaddassetnewticketfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<label>");
            @__w.Write(GARTATRO.Tr.Do("Asset"));
            @__w.Write(":</label>\r\n<select id=\"assetsearch\" multiple=\"multiple\" style=\"width: 300px;\" data-tid=\"0\" data-cid=\"");
            // "cid" and "uc" come from the request and are attribute-encoded into the data
            // attributes of the search list.
            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(Request["cid"]));
            @__w.Write("\" data-uc=\"");
            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(Request["uc"]));
            // The hidden agentid starts as "[]", an empty JSON list, so posting without choosing
            // an asset sends an empty list.
            @__w.Write("\"></select>\r\n<input type=\"hidden\" id=\"agentid\" name=\"agentid\" value=\"[]\" />\r\n");
        }
    }
}
#pragma warning restore 1591
