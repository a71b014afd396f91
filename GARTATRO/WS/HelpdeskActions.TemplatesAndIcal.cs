/*
 * Request handlers for ticket templates, iCal attachments, ticket unsubscribing and agent lookups,
 * plus a few helpers other code calls. Each handler reads its input from
 * HttpContext.Current.Request, works inside a try, and on failure sets Error and Emsg on a
 * JsReturnObject before writing it to the response as JSON. EditTicketTemplate validates uploads,
 * updates the template row, deletes and saves files under helpdesk/templatefiles, then rewrites
 * inline and linked images in the text to "cid:[draggedimg]@<name>" references and saves the text
 * again. IsInsideFolder guards every path built from request data before a file is written or
 * deleted.
 */
namespace GARTATRO.WS {
    using DDay.iCal;
    using GARTATRO;
    using GARTATRO.Controllers;
    using GARTATRO.Enums;
    using GARTATRO.Exceptions;
    using GARTATRO.Models;
    using GARTATRO.WS.Exclude;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Runtime.Caching;
    using System.Security.Cryptography;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class HelpdeskActions {
        /// <summary>
        /// Echoes the "selectedcustomfields" request value back unchanged as the only cell of a
        /// single row.
        /// </summary>
        private static void GetSelectedCustomFields() {
            JsReturnObject js = new JsReturnObject();
            Page page = (Page) HttpContext.Current.Handler;
            HttpContext current = HttpContext.Current;
            try {
                js.AddedRows.Add(new string[] { current.Request["selectedcustomfields"] });
            } catch (Exception exception) {
                // CustomException carries a message meant for the user and is not logged; any
                // other exception is logged, and both kinds are reported to the client.
                if (exception.GetType() != typeof(CustomException)) {
                    ErrorLogging.LogToFile(exception, "");
                }
                js.Error = true;
                js.Emsg = exception.Message;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Replaces each bracketed token with the translation of the text inside it, then
        /// upper-cases the first character; for example "[closed] by agent" becomes the translation
        /// of "closed" followed by " by agent", capitalised.
        /// </summary>
        public static string TranslateEventInfo(string str) {
            if ((str == null) || (str == "")) {
                return "";
            }
            // The lazy ".+?" stops at the first closing bracket, so "[a] and [b]" yields two
            // matches rather than one spanning both.
            MatchCollection matches = Regex.Matches(str, @"\[.+?\]");
            foreach (Match match in matches) {
                // Replace swaps every occurrence at once, so a later match with the same token
                // finds nothing left to replace.
                str = str.Replace(match.Value, Tr.Do(match.Value.Replace("[", "").Replace("]", ""), new object[0]));
            }
            // Translations may come back empty, so the string is checked again before its first
            // character is taken.
            if (str.Length != 0) {
                return (str.Substring(0, 1).ToUpper() + str.Substring(1, str.Length - 1));
            }
            return "";
        }

        private static void DeleteTicketTemplate() {
            int tempid;
            HttpContext current = HttpContext.Current;
            Page page = (Page) HttpContext.Current.Handler;
            // The id is parsed outside the try, so a missing or non-numeric tempid throws out of
            // the handler instead of returning JSON.
            tempid = int.Parse(current.Request["tempid"]);
            JsReturnObject js = new JsReturnObject();
            try {
                string query = "SELECT name FROM htbltemplates WHERE templateid=@p1";
                // The name is read before the row is deleted because it is needed afterwards for
                // the config log entry.
                string templateName = (string) DB.ExecuteScalar(query, new IDbDataParameter[] { DB.NewDBParameter("@p1", tempid) });
                query = "DELETE FROM htbltemplates WHERE templateid=@p1";
                DB.ExecuteDataset(query, new IDbDataParameter[] { DB.NewDBParameter("@p1", tempid) });
                if (Directory.Exists(current.Server.MapPath("~") + @"\helpdesk\templatefiles\")) {
                    DirectoryInfo directory = new DirectoryInfo(current.Server.MapPath("~") + @"\helpdesk\templatefiles\");
                    // A template's attachments are saved as "<id>_<name>", its images as "_<id>_<name>".
                    foreach (FileInfo file in directory.GetFiles(tempid.ToString() + "_*").Concat(directory.GetFiles("_" + tempid.ToString() + "_*"))) {
                        file.Delete();
                    }
                }
                TemplateController.DeleteTemplate(tempid);
                // Response.Clear further down drops this buffered "ok", so on success the client
                // receives only the JSON.
                page.Response.Write("ok");
                ConfigLog.Write((int)ChangeType.deleted, "Deleted ticket template: '" + templateName + "'. (Ticket templates)", templateName, User.Current());
            } catch (Exception exception) {
                if (exception.GetType() != typeof(CustomException)) {
                    ErrorLogging.LogToFile(exception, "");
                }
                js.Error = true;
                js.Emsg = exception.Message;
            }
            page.Response.Clear();
            page.Response.Write(js.GetJson());
        }

        private static void EditTicketTemplate() {
            int index;
            int position;
            int found;
            HttpContext current = HttpContext.Current;
            Page page = (Page) HttpContext.Current.Handler;
            string templateText = current.Request["templatetext"];
            string name = current.Request["name"];
            int categoryId = int.Parse(current.Request["templatecategory"]);
            int id = int.Parse(current.Request["id"]);
            JsReturnObject js = new JsReturnObject();
            bool filesSaved = false;
            HttpFileCollection files = current.Request.Files;
            try {
                if (name != "") {
                    string extension;
                    // Every uploaded file's extension is checked before anything is written, so
                    // one rejected file leaves the template row and folder unchanged.
                    for (index = 0; index < files.Count; index++) {
                        if (files[index].FileName != "") {
                            extension = Path.GetExtension(files[index].FileName).ToLower();
                            if (!General.AllowedExtensions.Contains<string>(extension)) {
                                throw new CustomException("Extension '" + extension + "' is not allowed as attachment.");
                            }
                        }
                    }
                    // inlineattachmentste holds the number of inline attachments, whose fields are
                    // numbered from 1; a value of 2 means inlineattachment1 and inlineattachment2
                    // along with their matching name fields.
                    for (index = 1; index <= int.Parse(current.Request["inlineattachmentste"]); index++) {
                        extension = Path.GetExtension(current.Request["inlineattachmentname" + index.ToString()]);
                        // An inline attachment whose name has no extension passes this check.
                        if (!string.IsNullOrWhiteSpace(extension) && !General.AllowedExtensions.Contains<string>(extension)) {
                            throw new CustomException("Extension '" + extension + "' is not allowed as attachment.");
                        }
                    }
                    string query = "UPDATE htbltemplates SET text=@p1, name=@p2, categoryid=@p4 WHERE templateid=@p3";
                    // Stores the raw text first; the rewritten text replaces it near the end, so a
                    // failure in between leaves the raw text saved.
                    DB.ExecuteNonQuery(query, new IDbDataParameter[] { DB.NewDBParameter("@p1", templateText), DB.NewDBParameter("@p2", name), DB.NewDBParameter("@p3", id), DB.NewDBParameter("@p4", categoryId) });
                    string templateFolder = current.Server.MapPath("~") + @"\helpdesk\templatefiles\";
                    // File names arrive joined by "|||"; empty entries are skipped and any error
                    // while deleting one file is ignored so the remaining deletions still run.
                    foreach (string fileToDelete in current.Request["filestodelete"].Split(new string[] { "|||" }, StringSplitOptions.None)) {
                        if (fileToDelete != "") {
                            try {
                                string deletePath = current.Server.MapPath("~/") + General.CombinePath("helpdesk", new string[] { "templatefiles", fileToDelete });
                                // Deletes only when the resolved path stays inside the template
                                // folder, so a name such as "..\x" cannot reach other files.
                                if (IsInsideFolder(templateFolder, deletePath)) {
                                    System.IO.File.Delete(deletePath);
                                }
                            } catch {
                            }
                        }
                    }
                    string path = templateFolder;
                    if (!Directory.Exists(path)) {
                        Directory.CreateDirectory(path);
                    }
                    for (index = 0; index < files.Count; index++) {
                        if (files[index].FileName != "") {
                            // Keeps only the part after the last backslash in case the client sent
                            // a full local path as the file name.
                            string fileName = files[index].FileName.IndexOf('\\') > -1 ? files[index].FileName.Substring(files[index].FileName.LastIndexOf('\\') + 1) : files[index].FileName;
                            // Attachments are stored as "<templateid>_<filename>", the same
                            // pattern DeleteTicketTemplate matches when removing a template's
                            // files.
                            string savedName = id + "_" + fileName;
                            string savePath = current.Server.MapPath("~/helpdesk/") + General.CombinePath("templatefiles", new string[] { savedName });
                            if (!IsInsideFolder(path, savePath)) {
                                throw new CustomException("File name '" + fileName + "' is not allowed as attachment.");
                            }
                            files[index].SaveAs(savePath);
                            filesSaved = true;
                        }
                    }
                    for (index = 1; index <= int.Parse(current.Request["inlineattachmentste"]); index++) {
                        string attachmentName;
                        if (current.Request["inlineattachment" + index.ToString()] != null) {
                            found = (current.Request["inlineattachment" + index.ToString()] ?? "").IndexOf("base64");
                            // Skips entries with no "base64" marker, and also one where the marker
                            // is at position 0.
                            if (found <= 0) {
                                continue;
                            }
                        } else {
                            continue;
                        }
                        // Skips the 7 characters of "base64,"; for "data:image/png;base64,AAAA"
                        // the marker is found at 15, so decoding starts at 22 with "AAAA".
                        byte[] data = Convert.FromBase64String(current.Request["inlineattachment" + index.ToString()].Substring(found + 7));
                        attachmentName = id + "_" + current.Request["inlineattachmentname" + index.ToString()];
                        try {
                            // A name that would resolve outside the folder is skipped without any
                            // error being reported.
                            if (!IsInsideFolder(path, path + attachmentName)) {
                                continue;
                            }
                            // CreateNew throws when the file already exists; the empty catch then
                            // keeps the existing file, and filesSaved is not set by this entry.
                            using (FileStream stream = new FileStream(path + attachmentName, FileMode.CreateNew, FileAccess.Write, FileShare.None)) {
                                stream.Write(data, 0, data.Length);
                                filesSaved = true;
                            }
                        } catch {
                        }
                    }
                    string processedText = "";
                    position = 0;
                    // First pass: every embedded data-URI image in the text is written to a file,
                    // and its src is replaced by a cid reference that points at that file name.
                    while (true) {
                        // The search runs on the text after position, so the index is relative and
                        // is made absolute on the next step.
                        found = templateText.Substring(position, templateText.Length - position).IndexOf("src=\"data:image/");
                        if (found <= -1) {
                            break;
                        }
                        found += position;
                        try {
                            // Offset 16 is the length of src="data:image/, so imageType is the
                            // text up to the next ';', for example "png".
                            string imageType = templateText.Substring(found + 16, templateText.Substring(found + 16).IndexOf(';'));
                            // A type containing src=" means the ';' found lies beyond another
                            // image tag, so this tag is treated as malformed.
                            if (imageType.Contains("src=\"")) {
                                throw new Exception("Possible other image tag");
                            }
                            // found+15 points at the '/' inside the URI, so the quote found after
                            // it closes the src value.
                            int quoteEnd = (templateText.Substring(found + 15).IndexOf('"') + found) + 15;
                            int tagEnd = (templateText.Substring(found + 15).IndexOf(">") + found) + 15;
                            // Takes the last alt=" before the end of this tag; its value becomes
                            // the file name.
                            int altIndex = templateText.Substring(0, tagEnd).LastIndexOf("alt=\"");
                            string filename = (altIndex == -1) ? "" : templateText.Substring(altIndex + 5, templateText.Substring(altIndex + 5).IndexOf('"'));
                            if (filename == "") {
                                // With no alt text a GUID name is used with the image type as
                                // extension, with "jpeg" shortened to "jpg".
                                filename = string.Concat(new object[] { Guid.NewGuid(), ".", (imageType == "jpeg") ? "jpg" : imageType });
                            }
                            // The 8 characters after ';' are "base64,"; in
                            // src="data:image/png;base64,AAAA" the data therefore starts at the
                            // first 'A' and runs to the closing quote.
                            int dataStart = (templateText.Substring(found).IndexOf(';') + found) + 8;
                            byte[] imageData = Convert.FromBase64String(templateText.Substring(dataStart, quoteEnd - dataStart));
                            // Dragged images are saved as "_<templateid>_<filename>", with a
                            // leading underscore that keeps them apart from attachments.
                            string imagePath = current.Server.MapPath("~/helpdesk/") + General.CombinePath("templatefiles", new string[] { "_" + id + "_" + filename });
                            // The bound checked here is the helpdesk folder, which contains
                            // templatefiles.
                            if (!IsInsideFolder(current.Server.MapPath("~/helpdesk/"), imagePath)) {
                                throw new Exception("Invalid image file name");
                            }
                            using (MemoryStream imageStream = new MemoryStream(imageData)) {
                                // The bytes are loaded as an image and saved again, so data that
                                // is not a readable image throws and falls to the catch below.
                                System.Drawing.Image.FromStream(imageStream).Save(imagePath);
                            }
                            // Keeps the text up to and including src=", writes the cid reference
                            // and a closing quote, then resumes after the original closing quote.
                            processedText = processedText + templateText.Substring(position, (found + 5) - position) + "cid:[draggedimg]@" + filename + "\"";
                            position = quoteEnd + 1;
                            continue;
                        } catch {
                            // On any failure the text is copied through the end of the data:image/
                            // marker and the search moves past it, so the same marker is never
                            // retried and the loop ends.
                            processedText = processedText + templateText.Substring(position, (found + 16) - position);
                            position = found + 16;
                            continue;
                        }
                    }
                    // Appends whatever follows the last processed image.
                    processedText = processedText + templateText.Substring(position, templateText.Length - position);
                    string result = "";
                    position = 0;
                    // Second pass: src links that already point into helpdesk/templatefiles are
                    // rewritten to the same cid form, and the loop ends by saving the result.
                    while (true) {
                        found = processedText.Substring(position, processedText.Length - position).IndexOf("src=\"" + General.PathPrefix() + @"helpdesk/templatefiles/");
                        if (found <= -1) {
                            result = result + processedText.Substring(position, processedText.Length - position);
                            string selectCommandText = "select name from htbltemplates where templateid = @p2";
                            // Read after the first UPDATE, so this is the name just saved.
                            string templateName = (string) DB.ExecuteScalar(selectCommandText, new IDbDataParameter[] { DB.NewDBParameter("@p2", id) });
                            string updateQuery = "UPDATE htbltemplates SET text = @p1 WHERE templateid = @p2";
                            DB.ExecuteNonQuery(updateQuery, new IDbDataParameter[] { DB.NewDBParameter("@p1", result), DB.NewDBParameter("@p2", id) });
                            ConfigLog.Write((int)ChangeType.updated, "Altered ticket template: " + templateName + ". (Ticket templates)", templateName, name, User.Current());
                            // The cached copy of this template is updated so the new text and name
                            // are used.
                            CacheController.UpdateCacheItem(GARTATRO.Enums.CacheItem.Template, id, true);
                            // The row returned is name, category id, and whether any file was
                            // written during this request.
                            js.AddedRows.Add(new string[] { name, categoryId.ToString(), filesSaved.ToString() });
                            break;
                        }
                        found += position;
                        int linkQuoteEnd = (processedText.Substring(found + 15).IndexOf('"') + found) + 15;
                        int linkTagEnd = (processedText.Substring(found + 15).IndexOf(">") + found) + 15;
                        int linkAltIndex = processedText.Substring(0, linkTagEnd).LastIndexOf("alt=\"");
                        string linkSrc = processedText.Substring(found + 5, linkQuoteEnd - (found + 5));
                        string linkPrefix = General.PathPrefix() + "helpdesk/templatefiles/_" + id + "_";
                        // For this template's own dragged-image links the name is the part after
                        // "_<id>_"; for any other link the tag's alt text is used, or an empty
                        // name if there is none.
                        string altText = linkSrc.StartsWith(linkPrefix, StringComparison.Ordinal) ? linkSrc.Substring(linkPrefix.Length) : ((linkAltIndex == -1) ? "" : processedText.Substring(linkAltIndex + 5, processedText.Substring(linkAltIndex + 5).IndexOf('"')));
                        result = result + processedText.Substring(position, (found + 5) - position) + "cid:[draggedimg]@" + altText + "\"";
                        // Moves past the closing quote of the link so the next search starts after
                        // it.
                        position = linkQuoteEnd + 1;
                    }
                }
            } catch (Exception exception) {
                if (exception.GetType() != typeof(CustomException)) {
                    ErrorLogging.LogToFile(exception, "");
                }
                js.Error = true;
                js.Emsg = exception.Message;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Both paths are made absolute and the folder gets exactly one trailing separator, so
        /// "C:\h\templatefiles2\x" does not count as inside "C:\h\templatefiles". The comparison
        /// ignores case.
        /// </summary>
        private static bool IsInsideFolder(string folder, string filePath) {
            string root = Path.GetFullPath(folder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Takes the file id from "fid", parses it, and writes the details object as JSON.
        /// </summary>
        private static void WriteIcalDetails() {
            ((Page) HttpContext.Current.Handler).Response.Write(getIcalDetails(int.Parse(HttpContext.Current.Request["fid"])).GetJson());
        }

        /// <summary>
        /// Looks up the stored uid of the file, loads that file from helpdesk\files as iCalendar
        /// data, and adds one row per event across all calendars it holds.
        /// </summary>
        internal static JsReturnObject getIcalDetails(int fileid) {
            IEvent calendarEvent;
            object[] parts;
            string attendeeText;
            int attendeeIndex;
            int calendarIndex;
            JsReturnObject js = new JsReturnObject();
            IList<IAttendee> attendees = null;
            IICalendarCollection iCalendarCollection = null;
            HttpContext current = HttpContext.Current;
            try {
                // Collapses a doubled backslash that would appear when MapPath("~") already ends
                // with one.
                string path = (current.Server.MapPath("~") + "\\helpdesk\\files\\").Replace(@"\\", @"\");
                string query = "SELECT uid FROM htblfiles WHERE fileid = @p1";
                IDbDataParameter[] parameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", fileid) };
                // ExecuteScalar returns null for an unknown fileid, so ToString throws and the
                // request is reported as an error.
                iCalendarCollection = iCalendar.LoadFromFile(path + DB.ExecuteScalar(query, parameters).ToString());
                for (calendarIndex = 0; calendarIndex < iCalendarCollection.Count; calendarIndex++) {
                    for (int i = 0; i < iCalendarCollection[calendarIndex].Events.Count; i++) {
                        calendarEvent = iCalendarCollection[calendarIndex].Events[i];
                        attendees = calendarEvent.Attendees;
                        attendeeText = "";
                        for (attendeeIndex = 0; attendeeIndex < attendees.Count; attendeeIndex++) {
                            if (attendeeText != "") {
                                attendeeText = attendeeText + ", ";
                            }
                            object previous = attendeeText;
                            // Each attendee is written as "name---uri---rsvp", and entries are
                            // joined with ", ".
                            parts = new object[] { previous, attendees[attendeeIndex].AssociatedObject.Name, "---", attendees[attendeeIndex].Value.AbsoluteUri, "---", attendees[attendeeIndex].RSVP };
                            attendeeText = string.Concat(parts);
                        }
                        // Row layout is start, end, summary, description, location, priority and
                        // attendees, with both times formatted using the current user's
                        // DateFormatTime.
                        js.AddedRows.Add(new string[] { calendarEvent.Start.ToString(User.Current().DateFormatTime), calendarEvent.End.ToString(User.Current().DateFormatTime), calendarEvent.Summary, calendarEvent.Description, calendarEvent.Location, calendarEvent.Priority.ToString(), attendeeText });
                    }
                }
            } catch (Exception exception) {
                if (exception.GetType() != typeof(CustomException)) {
                    ErrorLogging.LogToFile(exception, "");
                }
                js.Error = true;
                js.Emsg = exception.Message;
            }
            return js;
        }

        private static void UnsubscribeFromTickets() {
            Page page = (Page) HttpContext.Current.Handler;
            HttpContext current = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            try {
                // Ticket ids arrive separated by '|'; a ticket the current agent does not
                // subscribe to is skipped without error.
                string[] ticketIds = current.Request["ids"].Split(new char[] { '|' });
                int agentID = User.Current().AgentID;
                int histid = 0;
                foreach (string ticketId in ticketIds) {
                    string query = "SELECT subscriberid FROM htblticketsubscribers WHERE agentid = @p1 AND ticketid = @p2";
                    DataTable subscribers = DB.ExecuteDataset(query, new IDbDataParameter[] { DB.NewDBParameter("@p1", agentID), DB.NewDBParameter("@p2", ticketId) });
                    if (subscribers.Rows.Count != 0) {
                        query = "DELETE FROM htblticketsubscribers WHERE subscriberid = @p1";
                        // Only the first matching subscription row is deleted.
                        DB.ExecuteNonQuery(query, new IDbDataParameter[] { DB.NewDBParameter("@p1", subscribers.Rows[0][0]) });
                        query = "SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                    htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                        // The subscription is already deleted at this point, so a ticket with no
                        // team row makes Rows[0] throw after the delete; that ends the loop and
                        // leaves the earlier tickets changed.
                        DataTable ticket = DB.ExecuteDataset(query, new IDbDataParameter[] { DB.NewDBParameter("@p1", ticketId) });
                        query = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)";
                        // agentid2 records the agent whose subscription was removed, which here is
                        // the caller's own agent.
                        DB.ExecuteInsert(query, out histid, new IDbDataParameter[] { DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", ticketId), DB.NewDBParameter("@p3", 34), DB.NewDBParameter("@p4", ticket.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", ticket.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", ticket.Rows[0]["priority"]), DB.NewDBParameter("@p7", ticket.Rows[0]["teamid"]), DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", ticket.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", agentID) });
                        query = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                        DB.ExecuteNonQuery(query, new IDbDataParameter[] { DB.NewDBParameter("@tid", ticketId), DB.NewDBParameter("@p1", histid) });
                        JsHelpdeskCache cache = User.Current().Cache;
                        // The user's cache is modified only while holding Cache_lock, and the
                        // ticket's notifications are removed from it.
                        lock (User.Current().Cache_lock) {
                            cache.RemoveNotificationByTicketid(int.Parse(ticketId));
                        }
                    }
                }
            } catch (Exception exception) {
                ErrorLogging.LogToFile(exception, "");
                js.Error = true;
                js.Emsg = exception.Message;
            }
            page.Response.Write(js.GetJson());
        }

        private static void GetAgentDetails() {
            JsReturnObject js = new JsReturnObject();
            Page page = (Page) HttpContext.Current.Handler;
            HttpContext current = HttpContext.Current;
            try {
                // All ids are parsed before any query runs, so a non-numeric id fails before any
                // row is added.
                foreach (int agentId in current.Request["agentid"].Split(new char[] { ',' }).Select<string, int>(int.Parse).ToList<int>()) {
                    string query = "SELECT htblusers.name, htblusers.username, htblusers.userdomain, htblusers.userid\r\n                                                    FROM  htblagents \r\n                                                    JOIN htblusers ON htblagents.userid = htblusers.userid\r\n                                                    WHERE (htblagents.agentid = @p1)";
                    // Rows[0] throws when the agent has no matching user row, which ends the loop
                    // with the error flag set.
                    DataRow row = DB.ExecuteDataset(query, new IDbDataParameter[] { DB.NewDBParameter("@p1", agentId) }).Rows[0];
                    // Row layout is agentid, name, username, domain, userid; the string casts
                    // throw if any of those columns is NULL.
                    js.AddedRows.Add(new string[] { agentId.ToString(), (string) row["name"], (string) row["username"], (string) row["userdomain"], row["userid"].ToString() });
                }
            } catch (Exception exception) {
                ErrorLogging.LogToFile(exception, "");
                js.Error = true;
                js.Emsg = exception.Message;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Returns an "&amp;imageversion=N" query fragment for a user's thumbnail, taken from an
        /// application-wide dictionary, or "" when no version is stored.
        /// </summary>
        public static string GetUserImageVersion(string userid, string userdomain, string username) {
            string text = "";
            try {
                HttpContext current = HttpContext.Current;
                if (current.Application["UserThumbnailVersions"] == null) {
                    // The first call only creates the dictionary and returns "".
                    current.Application["UserThumbnailVersions"] = new Dictionary<string, int>();
                } else if ((userdomain != "") && (username != "")) {
                    if (((Dictionary<string, int>) current.Application["UserThumbnailVersions"]).ContainsKey(userdomain + @"\" + username)) {
                        text = "&imageversion=" + ((Dictionary<string, int>) current.Application["UserThumbnailVersions"])[userdomain + @"\" + username];
                    }
                } else if (((Dictionary<string, int>) current.Application["UserThumbnailVersions"]).ContainsKey(userid)) {
                    text = "&imageversion=" + ((Dictionary<string, int>) current.Application["UserThumbnailVersions"])[userid];
                }
            } catch (Exception exception) {
                ErrorLogging.LogToFile(exception, "");
            }
            return text;
        }

        /// <summary>
        /// Builds a message id of the form "&lt;guid&gt;@&lt;host&gt;", where host is the FQDN of
        /// the first asset flagged as mail server.
        /// </summary>
        public static string GetNewEmailMessageID() {
            string text;
            DataTable table;
            Guid guid = Guid.NewGuid();
            text = guid.ToString() + "@";
            try {
                table = DB.ExecuteDataset("SELECT tblAssets.FQDN FROM tsysASServers INNER JOIN tblAssets ON tsysASServers.Servername = tblAssets.AssetName WHERE mailserver = 1", new IDbDataParameter[0]);
                if ((table.Rows.Count > 0) && (table.Rows[0][0].ToString() != "")) {
                    text = text + table.Rows[0][0].ToString();
                } else {
                    // With no usable FQDN, or after an error, a second GUID stands in as the part
                    // after '@'.
                    text = text + Guid.NewGuid().ToString();
                }
            } catch (Exception exception) {
                ErrorLogging.LogToFile(exception, "");
                text = text + Guid.NewGuid().ToString();
            }
            return text;
        }

        /// <summary>
        /// Records the URL to return to after login for the current session, adding the entry or
        /// overwriting an existing one.
        /// </summary>
        public static void SetLoginReturn(string url) {
            HttpContext current;
            object lockObject = null;
            bool lockTaken = false;
            try {
                // The lock object comes from the cache; lockTaken passed by ref makes sure the
                // finally block exits only a lock that was actually entered.
                Monitor.Enter(lockObject = CacheController.GetFromCache(GARTATRO.Enums.CacheItem.LoginReturn_lock), ref lockTaken);
                current = HttpContext.Current;
                if (((Dictionary<string, string>) CacheController.GetFromCache(GARTATRO.Enums.CacheItem.LoginReturn)).ContainsKey(current.Session.SessionID)) {
                    ((Dictionary<string, string>) CacheController.GetFromCache(GARTATRO.Enums.CacheItem.LoginReturn))[current.Session.SessionID] = url;
                } else {
                    ((Dictionary<string, string>) CacheController.GetFromCache(GARTATRO.Enums.CacheItem.LoginReturn)).Add(current.Session.SessionID, url);
                }
            } finally {
                if (lockTaken) {
                    Monitor.Exit(lockObject);
                }
            }
        }
    }
}
