/*
 * Imports helpdesk tickets from an uploaded CSV and keeps several application-wide status lists
 * refreshed in the background. UploadData checks the header row and then makes two passes over the
 * rows. The first pass resolves each ticket and its follow-up rows through addTicket and
 * addComment and writes the resolved ids back into the parsed rows. The second pass creates
 * tickets and notes from those rewritten rows, and runs only when the first pass found no error.
 * Consecutive rows that share an old ticket id form one ticket followed by its notes.
 * SetDataOnFirstUse loops forever calling SetADDomains, SetEmailcheckInfo, SetServerList and
 * DeleteEventsOlderThenXDays, which publish their results through HttpContext Application state.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Globalization;
using System.DirectoryServices.AccountManagement;
using GARTATRO.Exceptions;
using System.Data.SqlServerCe;
using System.Data;
using System.Threading;
using GARTATRO.Controllers;
using Newtonsoft.Json;
using GARTATRO.Enums;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Reads the first uploaded file of the current request and writes one JSON object to the
        /// response: the error flag, per-row errors, a message, and success and failure counts.
        /// Error row numbers are 1-based file lines that count the header, so data row index 1 is
        /// reported as row 2. Every ticket created along the way is tracked and deleted at the end
        /// if any error occurred.
        /// </summary>
        static void UploadData()
        {
            HttpContext context = HttpContext.Current;
            // Keyed by reported row number. The per-row catch blocks assign through the indexer,
            // so an exception replaces any message already stored for that row.
            Dictionary<int, string> errors = new Dictionary<int, string>();
            List<int> idsToDelete = new List<int>();
            // Despite its name, this holds the custom field ids named by header columns 16 onward,
            // in column order, so entry j belongs to CSV column 16 + j.
            List<int> csvTicketIdColumnIndex = new List<int>();
            List<int> failedRows = new List<int>();

            bool hasErrors = false;
            string message = "";
            string errorsHeader = "";
            List<string[]> csvFileContent = new List<string[]>();
            HttpPostedFile csvFile = context.Request.Files[0];

            // Clears anything already buffered so the JSON written at the end is the only response
            // body.
            context.Response.Clear();

            int successCounter = 0;
            int failureCounter = 0;


            // A zero-length upload skips the import entirely and falls through to the file size
            // message below.
            if (csvFile.ContentLength > 0)
            {
                try
                {
                    // ToLower makes the extension check case-insensitive, so ".CSV" passes. Any
                    // other extension raises a CustomException, which the outer catch turns into
                    // the response message.
                    string fileExtension = System.IO.Path.GetExtension(csvFile.FileName).ToLower();
                    if (fileExtension != ".csv")
                    {
                        errorsHeader += "Only file extension .csv allowed.";
                        throw new CustomException(errorsHeader);
                    }

                    // Each row becomes a string array, with row 0 as the header. The stream is
                    // closed right after parsing because all later work uses the in-memory rows.
                    csvFileContent = General.ParseCSV(csvFile.InputStream, -1);
                    csvFile.InputStream.Close();

                    #region Check headers

                    // Header cells are lowercased and trimmed, so matching ignores case and
                    // surrounding spaces. Cells 8 to 15 fall back to "" when the header row is
                    // shorter, which then fails the checks below and is reported as a missing
                    // column.
                    string id = csvFileContent[0][0].ToLower().Trim(); // oldTicketID
                    string subject = csvFileContent[0][1].ToLower().Trim(); // subject
                    string description = csvFileContent[0][2].ToLower().Trim(); // description
                    string date = csvFileContent[0][3].ToLower().Trim(); // date
                    string userDisplayname = csvFileContent[0][4].ToLower().Trim(); // userDisplayname
                    string userDomain = csvFileContent[0][5].ToLower().Trim(); // userDomain
                    string userUsername = csvFileContent[0][6].ToLower().Trim(); // userUsername
                    string userEmail = csvFileContent[0][7].ToLower().Trim(); // userEmail
                    string agentDomain = csvFileContent[0].Length > 8 ? csvFileContent[0][8].ToLower().Trim() : ""; // agentDomain
                    string agentUsername = csvFileContent[0].Length > 9 ? csvFileContent[0][9].ToLower().Trim() : ""; // agentUsername
                    string agentEmail = csvFileContent[0].Length > 10 ? csvFileContent[0][10].ToLower().Trim() : ""; // agentEmail
                    string priority = csvFileContent[0].Length > 11 ? csvFileContent[0][11].ToLower().Trim() : ""; // priority
                    string state = csvFileContent[0].Length > 12 ? csvFileContent[0][12].ToLower().Trim() : ""; // state
                    string type = csvFileContent[0].Length > 13 ? csvFileContent[0][13].ToLower().Trim() : ""; // type
                    string attachments = csvFileContent[0].Length > 14 ? csvFileContent[0][14].ToLower().Trim() : ""; // attachments
                    string ccUsers = csvFileContent[0].Length > 15 ? csvFileContent[0][15].ToLower().Trim() : ""; // ccUsers

                    csvTicketIdColumnIndex = new List<int>();

                    bool headersAreCorrect = true;
                    List<string> headerErrors = new List<string>();

                    // Each mismatch is collected instead of stopping at the first one. The
                    // resulting ArgumentException therefore lists every wrong column at once, e.g.
                    // "missing Priority column, missing State column".
                    if (id != "old_ticket_id") { headerErrors.Add("missing OLD_TICKET_ID column"); headersAreCorrect = false; }
                    if (subject != "subject") { headerErrors.Add("missing Subject column"); headersAreCorrect = false; }
                    if (description != "description") { headerErrors.Add("missing Description column"); headersAreCorrect = false; }
                    if (date != "date") { headerErrors.Add("missing Date column"); headersAreCorrect = false; }
                    if (userDisplayname != "userdisplayname") { headerErrors.Add("missing UserDisplayname column"); headersAreCorrect = false; }
                    if (userDomain != "userdomain") { headerErrors.Add("missing UserDomain column"); headersAreCorrect = false; }
                    if (userUsername != "username") { headerErrors.Add("missing UserName column"); headersAreCorrect = false; }
                    if (userEmail != "useremail") { headerErrors.Add("missing UserEmail column"); headersAreCorrect = false; }
                    if (agentDomain != "agentdomain") { headerErrors.Add("missing AgentDomain column"); headersAreCorrect = false; }
                    if (agentUsername != "agentusername") { headerErrors.Add("missing AgentUsername column"); headersAreCorrect = false; }
                    if (agentEmail != "agentemail") { headerErrors.Add("missing AgentEmail column"); headersAreCorrect = false; }
                    if (priority != "priority") { headerErrors.Add("missing Priority column"); headersAreCorrect = false; }
                    if (state != "state") { headerErrors.Add("missing State column"); headersAreCorrect = false; }
                    if (type != "type") { headerErrors.Add("missing Type column"); headersAreCorrect = false; }
                    if (attachments != "attachments") { headerErrors.Add("missing Attachments column"); headersAreCorrect = false; }
                    if (ccUsers != "ccusers") { headerErrors.Add("missing CCUsers column"); headersAreCorrect = false; }

                    if (headersAreCorrect)
                    {
                        #endregion // Check headers
                        #region Preparation
                        // Loads the listed cache items before cloned copies are taken on the next
                        // line. The clones go into one array that is passed by ref to addTicket
                        // and addComment for every row, so that single array serves the whole
                        // validation pass.
                        CacheController.FillCache(new List<Enums.CacheItem>() { Enums.CacheItem.Client, Enums.CacheItem.Agent, Enums.CacheItem.TicketType, Enums.CacheItem.Team, Enums.CacheItem.Agent, Enums.CacheItem.TicketState, Enums.CacheItem.Priority }, true);

                        object[] cachedObjects = { ClientController.GetClonedCachedClients(), AgentController.GetClonedCachedAgents(), TicketTypeController.GetClonedCachedTicketTypes(), TeamController.GetClonedCachedTeams(), StateController.GetClonedCachedStates(), PriorityController.GetClonedCachedPriorities() };

                        // Check if custom field exists for old ticket id
                        DataTable oldTicketIdCustomField = DB.ExecuteDataset("SELECT fieldid FROM htblcustomfields WHERE name = 'OLD_TICKET_ID'");
                        // Id of the OLD_TICKET_ID custom field. When no such field exists it is
                        // created, and ExecuteInsert returns the new id through its out parameter.
                        // Every imported ticket later stores its original id under this field.
                        int oldTicketIdFieldId = 0;
                        if (oldTicketIdCustomField.Rows.Count > 0)
                        {
                            oldTicketIdFieldId = (int)oldTicketIdCustomField.Rows[0][0];
                        }
                        else
                        {
                            DB.ExecuteInsert("INSERT htblcustomfields (name, type, labeltext, editable) VALUES ('OLD_TICKET_ID', 8, 'Keeps track of imported tickets', 0)", out oldTicketIdFieldId);
                        }

                        // Columns after the 16 fixed ones name extra custom fields. Scanning stops
                        // at the first empty header cell or at the literal names CUST_FIELDNAME_1
                        // or CUST_FIELDNAME_2, and later columns are ignored. A name missing from
                        // htblcustomfields throws, which ends the import before any ticket is
                        // created.
                        for (int headerColumn = 16; headerColumn < csvFileContent[0].Length; headerColumn++)
                        {
                            if (csvFileContent[0][headerColumn] == "CUST_FIELDNAME_1" || csvFileContent[0][headerColumn] == "CUST_FIELDNAME_2" || csvFileContent[0][headerColumn] == "")
                            {
                                break;
                            }
                            else
                            {
                                DataTable dataCustomField = DB.ExecuteDataset("SELECT fieldid FROM htblcustomfields WHERE name = @p1", DB.NewDBParameter("@p1", csvFileContent[0][headerColumn]));
                                if (dataCustomField.Rows.Count == 0)
                                {
                                    throw new CustomException("The custom field '" + csvFileContent[0][headerColumn] + "' does not exist.");
                                }
                                csvTicketIdColumnIndex.Add(Int32.Parse(dataCustomField.Rows[0]["fieldid"].ToString()));
                            }
                        }
                        #endregion

                        #region Validate csv before insert/update
                        // Validation pass. Here only the first row of each run of equal old ids is
                        // handled; the inner loop below covers the rest of the run.
                        for (int rowI = 1; rowI < csvFileContent.Count; rowI++)
                        {
                            // Only adjacent rows group, and column 0 is compared exactly. The same
                            // id appearing again after a different id, or differing only in case
                            // or spaces, starts a separate ticket.
                            if (rowI > 1 && csvFileContent[rowI - 1][0] == csvFileContent[rowI][0])
                                continue;

                            try
                            {
                                id = csvFileContent[rowI][0];
                                subject = csvFileContent[rowI][1];
                                description = csvFileContent[rowI][2];
                                date = csvFileContent[rowI][3];
                                userDisplayname = csvFileContent[rowI][4];
                                userDomain = csvFileContent[rowI][5];
                                userUsername = csvFileContent[rowI][6];
                                userEmail = csvFileContent[rowI][7];
                                agentDomain = csvFileContent[rowI].Length > 8 ? csvFileContent[rowI][8] : "";
                                agentUsername = csvFileContent[rowI].Length > 9 ? csvFileContent[rowI][9] : "";
                                agentEmail = csvFileContent[rowI].Length > 10 ? csvFileContent[rowI][10] : "";
                                priority = csvFileContent[rowI].Length > 11 ? csvFileContent[rowI][11] : "";
                                state = csvFileContent[rowI].Length > 12 ? csvFileContent[rowI][12] : "";
                                type = csvFileContent[rowI].Length > 13 ? csvFileContent[rowI][13] : "";
                                attachments = csvFileContent[rowI].Length > 14 ? csvFileContent[rowI][14] : "";
                                // A single "-" in the attachments column means the ticket has no
                                // attachments.
                                if (attachments == "-") attachments = "";
                                ccUsers = csvFileContent[rowI].Length > 15 ? csvFileContent[rowI][15] : "";

                                // The first row with empty id, subject, description and date ends
                                // the pass. Rows after it are neither validated nor imported.
                                if (id == "" && subject == "" && description == "" && date == "")
                                {
                                    break;
                                }

                                // Execute check in function, and if ok then execute rest
                                Dictionary<string, object> validity = addTicket(subject, description, date, userDisplayname, userDomain, userUsername, userEmail, agentUsername, agentDomain, priority, state, type, attachments.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList(), agentEmail, ccUsers.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries), ref cachedObjects);
                                // Attachment and CC lists are pipe-separated with empty parts
                                // dropped, so "a.txt||b.txt" gives two names. addTicket reports
                                // "success"; on success it also returns the resolved values, and
                                // on failure a "message".
                                if (bool.Parse(validity["success"].ToString()))
                                {
                                    // Overwrites columns 3 to 10 with the resolved date, client,
                                    // agent, type, team, state, priority and CC values. The insert
                                    // pass reads ids from these positions rather than the original
                                    // text columns, so it depends on this rewrite having run for
                                    // every row.
                                    csvFileContent[rowI][3] = validity["date"].ToString();
                                    csvFileContent[rowI][4] = validity["clientid"].ToString();
                                    csvFileContent[rowI][5] = validity["agentid"].ToString();
                                    csvFileContent[rowI][6] = validity["typeid"].ToString();
                                    csvFileContent[rowI][7] = validity["teamid"].ToString();
                                    csvFileContent[rowI][8] = validity["stateid"].ToString();
                                    csvFileContent[rowI][9] = validity["priorityid"].ToString();
                                    csvFileContent[rowI][10] = validity["ccusers"].ToString();

                                    // Set by the first failing follow-up row, after which the loop
                                    // stops at its next check. Only the first bad note of a ticket
                                    // is reported.
                                    bool hasH1Error = false;
                                    // From the row below, add until we're not on the same id anymore
                                    for (int rowJ = rowI + 1; rowJ < csvFileContent.Count; rowJ++)
                                    {
                                        // Follow-up rows with the same old id are validated as
                                        // comments. For example, with ids 7, 7, 7, 9 starting at
                                        // row index 1, indexes 2 and 3 are comments and index 4
                                        // ends the run.
                                        if (hasH1Error || csvFileContent[rowI][0] != csvFileContent[rowJ][0])
                                        {
                                            break;
                                        }

                                        description = csvFileContent[rowJ][2];
                                        date = csvFileContent[rowJ][3];
                                        userDisplayname = csvFileContent[rowJ][4];
                                        userDomain = csvFileContent[rowJ][5];
                                        userUsername = csvFileContent[rowJ][6];
                                        userEmail = csvFileContent[rowJ][7];
                                        // Here the cell is split on '|' without dropping empty
                                        // parts, unlike the ticket row. A "-" cell or a missing
                                        // cell gives an empty list.
                                        List<string> h1attachments = csvFileContent[rowJ].Length > 14 && csvFileContent[rowJ][14] != "-" ? csvFileContent[rowJ][14].Split('|').ToList() : new List<string>();

                                        // Runs with the same shared cached array as the ticket
                                        // row, so anything addComment stores in it carries over to
                                        // later rows.
                                        Dictionary<string, object> h1validity = addComment(description, date, userDisplayname, userDomain, userUsername, userEmail, h1attachments, ref cachedObjects);
                                        if (!bool.Parse(h1validity["success"].ToString()))
                                        {
                                            errors.Add(rowJ + 1, h1validity["message"].ToString());
                                            hasH1Error = true;
                                        }
                                        else
                                        {
                                            // Only the date and the resolved client id are written
                                            // back, into columns 3 and 4. The insert pass reads a
                                            // note's date and user id from exactly those columns.
                                            csvFileContent[rowJ][3] = h1validity["date"].ToString();
                                            csvFileContent[rowJ][4] = h1validity["clientid"].ToString();
                                        }
                                    }

                                    // A ticket whose comment fails counts as one failure, even
                                    // though its own ticket row passed.
                                    if (hasH1Error)
                                    {
                                        failureCounter++;
                                        message = "Tickets could not be imported.";
                                        hasErrors = true;
                                    }

                                }
                                else
                                {
                                    errors.Add(rowI + 1, validity["message"].ToString());
                                    message = "Tickets could not be imported.";
                                    hasErrors = true;
                                    failureCounter++;
                                }
                            }
                            catch (Exception insertException)
                            {
                                // Error importing ticket 
                                errors[rowI + 1] = insertException.Message;
                                message = insertException.Message;
                                hasErrors = true;
                            }
                        }
                        #endregion  // validate csv before insert/update

                        #region Ticket insert/update
                        // The insert pass runs only when validation found no error at all, so a
                        // single bad row prevents every ticket from being created.
                        if (!hasErrors)
                        {
                            // Uses the same grouping and blank-row stop as the validation loop,
                            // but reads the ids written back during validation instead of the
                            // original text.
                            for (int rowI = 1; rowI < csvFileContent.Count; rowI++)
                            {
                                if (rowI > 1 && csvFileContent[rowI - 1][0] == csvFileContent[rowI][0])
                                    continue;

                                try
                                {
                                    id = csvFileContent[rowI][0];
                                    subject = csvFileContent[rowI][1];
                                    description = csvFileContent[rowI][2];
                                    date = csvFileContent[rowI][3];
                                    string clientid = csvFileContent[rowI][4];
                                    string agentid = csvFileContent[rowI][5];
                                    string typeid = csvFileContent[rowI][6];
                                    string teamid = csvFileContent[rowI][7];
                                    string stateid = csvFileContent[rowI][8];
                                    string priorityid = csvFileContent[rowI][9];
                                    ccUsers = csvFileContent[rowI][10];
                                    attachments = csvFileContent[rowI].Length > 14 ? csvFileContent[rowI][14] : "";
                                    if (attachments == "-") attachments = "";

                                    if (id == "" && subject == "" && description == "" && date == "")
                                    {
                                        break;
                                    }

                                    // Execute check in function, and if ok then execute rest
                                    Dictionary<string, object> ite = CreateNewTicket(subject, description, date, clientid, agentid, typeid, stateid, priorityid, teamid, attachments.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList(), ccUsers.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries));

                                    // A returned ticket id is recorded before success is checked.
                                    // A ticket that exists when a failure is reported is therefore
                                    // still deleted by the cleanup at the end.
                                    if (ite["ticketid"].ToString() != "")
                                        idsToDelete.Add((int)ite["ticketid"]);

                                    if (bool.Parse(ite["success"].ToString()))
                                    {
                                        // Process custom fields at fixed size
                                        int j = 0;
                                        // Walks the custom field ids in header order, with cell 16
                                        // + j holding the value for field j. A shorter row stops
                                        // early and empty cells insert nothing. For example, with
                                        // two custom columns and a 17-cell row, only the first
                                        // field is stored.
                                        foreach (int field in csvTicketIdColumnIndex)
                                        {
                                            if (csvFileContent[rowI].Length <= (16 + j))
                                                break;

                                            if (csvFileContent[rowI][16 + j] != "")
                                            {
                                                // Each non-empty cell becomes one
                                                // htblticketcustomfield row. After this loop the old
                                                // ticket id is stored the same way under the
                                                // OLD_TICKET_ID field.
                                                DB.ExecuteNonQuery("INSERT htblticketcustomfield (ticketid, fieldid, data) VALUES (@p1,@p2,@p3)", DB.NewDBParameter("@p1", (int)ite["ticketid"]), DB.NewDBParameter("@p2", field), DB.NewDBParameter("@p3", csvFileContent[rowI][16 + j]));
                                            }
                                            j++;
                                        }

                                        // Insert old ticket id
                                        DB.ExecuteNonQuery("INSERT htblticketcustomfield (ticketid, fieldid, data) VALUES (@p1,@p2,@p3)", DB.NewDBParameter("@p1", (int)ite["ticketid"]), DB.NewDBParameter("@p2", oldTicketIdFieldId), DB.NewDBParameter("@p3", id));

                                        // Same early-stop rule as in validation. A failing note
                                        // makes the whole ticket count as a failure and sets the
                                        // error flag, which triggers deletion of every recorded
                                        // ticket at the end.
                                        bool detailError = false;
                                        for (int rowJ = rowI + 1; rowJ < csvFileContent.Count; rowJ++)
                                        {
                                            if (detailError || csvFileContent[rowI][0] != csvFileContent[rowJ][0])
                                            {
                                                break;
                                            }
                                            // From the row below, add until we're not on the same id anymore
                                            int ticketid = (int)ite["ticketid"];
                                            description = csvFileContent[rowJ][2];
                                            date = csvFileContent[rowJ][3];
                                            // This is the client id resolved by addComment during
                                            // validation and stored in column 4 of this row.
                                            string userid = csvFileContent[rowJ][4];
                                            List<string> h1attachments = csvFileContent[rowJ].Length > 14 && csvFileContent[rowJ][14] != "-" ? csvFileContent[rowJ][14].Split('|').ToList() : new List<string>();

                                            // Notes are attached to the ticket id returned by
                                            // CreateNewTicket for the first row of the run.
                                            Dictionary<string, object> ita = CreateNewNote(ticketid, description, date, userid, h1attachments);

                                            if (!bool.Parse(ita["success"].ToString()))
                                            {
                                                errors.Add(rowJ + 1, ita["message"].ToString());
                                                detailError = true;
                                            }
                                        }

                                        // successCounter counts whole tickets (a ticket row
                                        // together with all its notes), not individual CSV rows.
                                        if (detailError == false)
                                            successCounter++;
                                        else
                                        {
                                            failureCounter++;
                                            message = "Tickets could not be imported.";
                                            hasErrors = true;
                                        }

                                    }
                                    else
                                    {
                                        // Error importing ticket 
                                        errors.Add(rowI + 1, ite["message"].ToString());

                                        message = "Tickets could not be imported.";
                                        hasErrors = true;
                                        failureCounter++;
                                    }
                                }
                                catch (Exception insertException)
                                {
                                    // Error importing ticket 
                                    errors[rowI + 1] = insertException.Message;
                                    message = insertException.Message;
                                    hasErrors = true;
                                }
                            }
                        }
                        #endregion // Ticket insert/update

                        // Log activity
                        ConfigLog.Write((int)ChangeType.added, "Imported a .CSV-file containing tickets. (Import tickets)" + (hasErrors ? ", failed" : ""), User.Current());
                    }
                    else
                    {
                        // Reached only when at least one header check failed. The outer catch logs
                        // the exception and returns its text as the message.
                        throw new ArgumentException("The csv-file has a wrong format: " + String.Join(", ", headerErrors) + ".");
                    }
                }
                catch (Exception ex)
                {
                    // Every failure inside the import ends here, including extension, header and
                    // unknown custom field errors. It is logged to file and its message becomes
                    // the response message.
                    ErrorLogging.LogToFile(ex, "");
                    hasErrors = true;
                    message = ex.Message;
                }
            }
            else
            {
                // MaxRequestLength is in kilobytes, so dividing by 1024 and flooring gives whole
                // megabytes: 30720 gives 30MB and 4096 gives 4MB. A missing section, or a value
                // under 1024 that floors to 0, makes the message name 30MB instead.
                HttpRuntimeSection runtime = System.Configuration.ConfigurationManager.GetSection("system.web/httpRuntime") as HttpRuntimeSection;
                int maximumSize = 0;

                if (runtime != null)
                    maximumSize = (int)Math.Floor(runtime.MaxRequestLength / 1024d);

                message = "Filesize has to be between 0MB and " + (maximumSize == 0 ? "30MB" : maximumSize + "MB") + ".";
                hasErrors = true;
            }

            // Runs after both paths. If anything failed, every recorded ticket id is deleted from
            // htblticket. Otherwise luceneadded is set to 0 on the history rows of each imported
            // ticket.
            if (hasErrors == true)
            {
                // Clean up tickets
                foreach (int removeTicketId in idsToDelete)
                {
                    DB.ExecuteNonQuery("DELETE FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", removeTicketId));
                }
            }
            else
            {
                // Reset luceneadded state
                foreach (int removeTicketId in idsToDelete)
                {
                    DB.ExecuteNonQuery("UPDATE htblhistory SET luceneadded = 0 WHERE ticketid = @p1", DB.NewDBParameter("@p1", removeTicketId));
                }
            }

            #region Errors response

            // At most 200 row errors are listed. When more exist, one extra entry carrying the
            // 201st row number reports the remainder, so 250 errors give 200 entries plus "50 more
            // errors.".
            const int capErrorCounter = 200;
            StringBuilder rowErrors = new StringBuilder();
            int errorCounter = 1;
            foreach (int number in errors.Keys)
            {
                if (errorCounter > capErrorCounter)
                {
                    if (errors.Count > capErrorCounter)
                        rowErrors.Append("{\"rowNumber\": " + number + ",\"message\": \"" + (errors.Count - capErrorCounter) + " more errors.\"},");
                    break;
                }

                string newerror = errors[number];
                // CRLF pairs are removed and the rest is escaped for JSON because the JSON is
                // built by string concatenation.
                newerror = System.Text.RegularExpressions.Regex.Replace(newerror, @"\r\n", "");
                newerror = HttpUtility.JavaScriptStringEncode(newerror);
                rowErrors.Append("{\"rowNumber\": " + number + ",\"message\": \"" + newerror + "\"},");
                errorCounter++;
            }

            // Drops the comma left after the last entry, leaving a valid JSON array, or an empty
            // one when there were no row errors.
            string rowErrorsStr = rowErrors.ToString().TrimEnd(',');

            message = System.Text.RegularExpressions.Regex.Replace(message, @"\r\n", "");
            message = HttpUtility.JavaScriptStringEncode(message);

            HttpResponse response = context.Response;
            // The error flag is lowercased so that True becomes JSON true, and both counters are
            // written as bare numbers.
            response.Write("{ \"error\":" + hasErrors.ToString().ToLower() + ", \"rowerrors\" : [" + rowErrorsStr + "] , \"message\":\"" + message + "\", \"success\":" + successCounter + ", \"failure\":" + failureCounter + ", \"failedRows\":\"" + string.Join(",", failedRows.ToArray()) + "\"}");

            #endregion
        }

        /// <summary>
        /// Background refresh loop that never returns, so calling it blocks its thread for good.
        /// The parameter is cast to HttpContext, so anything else throws at once.
        /// </summary>
        internal static void SetDataOnFirstUse(object parameter)
        {
            // Invariant culture on this thread keeps the helpers' number and date formatting
            // independent of the server's regional settings.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            HttpContext context = (HttpContext)parameter;

            // The helpers read and write HttpContext.Current.Application. On a thread started
            // outside a request HttpContext.Current is null, hence this assignment.
            HttpContext.Current = context;

            
            int refreshcachecounter = 0;

            // Starting 25 hours in the past makes the first check true, since now minus 25 hours
            // plus 24 hours is an hour ago. SetADDomains therefore runs on the first pass and then
            // at most once per 24 hours.
            DateTime daily = DateTime.Now.AddHours(-25);

            while (true)
            {
                try
                {
                    if (daily.AddHours(24) < DateTime.Now)
                    {
                        SetADDomains();
                        daily = DateTime.Now;
                    }
                    SetEmailcheckInfo();
                    SetServerList();
                    EventController.LoadCachedEvents();
                    // Counts passes and resets once it exceeds 10. Old events are thus deleted on
                    // every 11th pass, roughly every 11 minutes given the 60-second sleep plus the
                    // time the work takes.
                    refreshcachecounter++;
                    if (refreshcachecounter > 10)
                    {
                        refreshcachecounter = 0;
                        DeleteEventsOlderThenXDays();
                    }
                }
                catch (Exception ex)
                {
                    // An exception skips the remaining steps of that pass only. It is logged and
                    // the loop carries on after the usual sleep.
                    ErrorLogging.LogToFile(ex, "RefreshCacheData");
                }
                Thread.Sleep(60000);
            }
        }


        /// <summary>
        /// Lists the groups of the domain, or of the local machine when it is not in a domain, and
        /// stores their account names in Application["foundADgroups"]. Groups whose SID ends in one
        /// of the listed suffixes also go into Application["foundADgroupsproblems"].
        /// </summary>
        internal static void SetADDomains()
        {
            List<string> founddomains = new List<string>();
            List<string> problemfounddomains = new List<string>();
            try
            {
                // A GroupPrincipal with no properties set acts as a filter that matches every
                // group.
                using (PrincipalContext domains = new PrincipalContext(NetUtil.IsInDomain() ? ContextType.Domain : ContextType.Machine))
                using (GroupPrincipal search = new GroupPrincipal(domains))
                using (PrincipalSearchResult<Principal> results = new PrincipalSearcher(search).FindAll())
                {
                    foreach (var result in results)
                    {
                        try
                        {
                            // Translating the SID gives a DOMAIN\name style account name. If that
                            // throws, the catch falls back to the principal's plain Name; if that
                            // also fails, the group is skipped.
                            founddomains.Add(result.Sid.Translate(typeof(System.Security.Principal.NTAccount)).ToString());
                            // The length check keeps Substring valid, since taking the last four
                            // characters needs at least four. A SID ending "-512" matches, while
                            // one ending "-1512" yields "1512" and does not.
                            if (result.Sid.ToString().Length > 3)
                            {
                                switch (result.Sid.ToString().Substring(result.Sid.ToString().Length - 4))
                                {
                                    case "-544":
                                    case "-519":
                                    case "-518":
                                    case "-512":
                                    case "-500":
                                        problemfounddomains.Add(result.Sid.Translate(typeof(System.Security.Principal.NTAccount)).ToString());
                                        break;
                                }
                            }

                        }
                        catch
                        {
                            try
                            {
                                founddomains.Add(result.Name);
                                if (result.Sid.ToString().Length > 3)
                                {
                                    switch (result.Sid.ToString().Substring(result.Sid.ToString().Length - 4))
                                    {
                                        case "-544":
                                        case "-519":
                                        case "-518":
                                        case "-512":
                                        case "-500":
                                            problemfounddomains.Add(result.Name);
                                            break;
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    // Both lists replace the previous values only after the whole enumeration
                    // finishes. If the search throws, the earlier lists stay in place.
                    HttpContext.Current.Application["foundADgroups"] = founddomains;
                    HttpContext.Current.Application["foundADgroupsproblems"] = problemfounddomains;
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "SetADDomains");
            }
        }

        /// <summary>
        /// Reads the retention days from the cached hdsetup table, and a negative value turns
        /// deletion off. Non-repeating and repeating schedules are selected separately; each match
        /// is deleted from htblschedule and passed to EventController.DeleteEvent.
        /// </summary>
        internal static void DeleteEventsOlderThenXDays()
        {
            string days = ((DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["pasteventsdeletion"].ToString();
            int daysInInt = 180;
            int.TryParse(days, out daysInInt);
            if (daysInInt > -1)
            {
                // A non-repeating schedule qualifies when its enddate plus the retention days is
                // before now. With 30 days, an event that ended 31 days ago is deleted and one
                // that ended 29 days ago is kept.
                DataTable eventstodelet = DB.ExecuteDataset("SELECT scheduleid FROM htblschedule WHERE scheduleid NOT IN (select scheduleid from htblschedulerepeat) AND DATEADD (dd , @days , enddate ) < GETDATE() ", DB.NewDBParameter("@days", daysInInt));

                foreach (DataRow dr in eventstodelet.Rows)
                {
                    DB.ExecuteNonQuery("DELETE FROM htblschedule WHERE scheduleid = @scheduleid", DB.NewDBParameter("@scheduleid", dr["scheduleid"]));
                    EventController.DeleteEvent(Int32.Parse(dr["scheduleid"].ToString()));
                }

                // Repeating schedules use the repeat table's enddate and are skipped when ends
                // equals 1.
                DataTable repeatstodelete = DB.ExecuteDataset("SELECT scheduleid FROM htblschedulerepeat WHERE DATEADD (dd , @days , enddate) < GETDATE() AND ends <> 1", DB.NewDBParameter("@days", daysInInt));

                foreach (DataRow dr in repeatstodelete.Rows)
                {
                    DB.ExecuteNonQuery("DELETE FROM htblschedule WHERE scheduleid = @scheduleid", DB.NewDBParameter("@scheduleid", dr["scheduleid"]));
                    EventController.DeleteEvent(Int32.Parse(dr["scheduleid"].ToString()));
                }
            }
        }

        /// <summary>
        /// Runs the email account test and keeps the first seven values of each row it reports as a
        /// string array. The list in Application["mailservererrors"] is rebuilt on every call.
        /// </summary>
        internal static void SetEmailcheckInfo()
        {
            List<string[]> errors = new List<string[]>();
            GARTATRO.WS.Exclude.JsReturnObject messageOutput = CF.HelpdeskEmailActions.TestEmailAccounts(true, "-1");
            for (int i = 0; i < messageOutput.AddedRows.Count; i++)
            {
                errors.Add(new string[] { messageOutput.AddedRows[i][0], messageOutput.AddedRows[i][1], messageOutput.AddedRows[i][2], messageOutput.AddedRows[i][3], messageOutput.AddedRows[i][4], messageOutput.AddedRows[i][5], messageOutput.AddedRows[i][6] });
            }
            HttpContext.Current.Application["mailservererrors"] = errors;
        }

        /// <summary>
        /// Builds the problem list stored in Application["scanserverlist"]. Server rows hold the
        /// HTML-encoded name and "1"/"0" online and key flags. Marker rows have an empty name and
        /// repeat one code in both flag slots, with a distinct code for each credential table.
        /// </summary>
        static void SetServerList()
        {
            DataTable dt;

            List<string[]> errors = new List<string[]>();
            // online means the service polled within the last 90 seconds; started means the
            // service started at least 90 seconds ago.
            DataTable statusOfServers = DB.ExecuteDataset("SELECT Servername, EncryptionKeyHash, CASE WHEN Servicelastpolled >= DATEADD(s, - 90, GETDATE()) THEN 1 ELSE 0 END AS online, CASE WHEN Servicestarted <= DATEADD(s, - 90, GETDATE()) THEN 1 ELSE 0 END AS started FROM tsysASServers ORDER BY Servername", true);
            CredentialEncryption ce = (CredentialEncryption)HttpContext.Current.Application["CredentialEncryption"];
            string serverencryptionkey = ce.credentialEncryptionHash.ToString();
            bool shouldLoadKeys = false;
            foreach (DataRow row in statusOfServers.Rows)
            {
                bool online = row["online"].ToString() == "1";
                bool encryptionKeyOK = row["EncryptionKeyHash"].ToString() == serverencryptionkey;
                bool started = row["started"].ToString() == "1";

                if (online)
                {
                    if (started)
                        shouldLoadKeys = true;
                }

                // A server is listed when it is offline, or when it is online and started but its
                // key hash differs from this application's hash. An online server that started
                // less than 90 seconds ago is not yet reported for a key mismatch.
                if (!online || (online && started != false && !encryptionKeyOK))
                    errors.Add(new string[] { HttpUtility.HtmlEncode(row["Servername"].ToString()), online ? "1" : "0", encryptionKeyOK ? "1" : "0" });
            }

            // Stored credentials are checked only when some server is online and past its start
            // window and no server problem was found. Each table adds at most one marker row, at
            // its first row with a stored password whose key hash differs.
            if (shouldLoadKeys == true && errors.Count == 0)
            {
                // Check database keys
                dt = DB.ExecuteDataset("SELECT Password, KeyHash FROM tsysCredentials");
                foreach (DataRow row in dt.Rows)
                {
                    if (row["Password"].ToString() != "" && row["KeyHash"].ToString() != serverencryptionkey)
                    {
                        errors.Add(new string[] { "", "2", "2" });
                        break;
                    }
                }

                dt = DB.ExecuteDataset("SELECT SharePassword, ShareKeyHash FROM tsysIPLocations WHERE LocationID <> -1");
                foreach (DataRow row in dt.Rows)
                {
                    if (row["SharePassword"].ToString() != "" && row["ShareKeyHash"].ToString() != serverencryptionkey)
                    {
                        errors.Add(new string[] { "", "3", "3" });
                        break;
                    }
                }

                dt = DB.ExecuteDataset("SELECT passwordincoming, passwordoutgoing, PasswordKeyHash FROM htblemailaccounts");
                foreach (DataRow row in dt.Rows)
                {
                    // An email account row is checked only when both its incoming and outgoing
                    // passwords are non-empty.
                    if (row["passwordincoming"].ToString() != "" && row["passwordoutgoing"].ToString() != "" && row["PasswordKeyHash"].ToString() != serverencryptionkey)
                    {
                        errors.Add(new string[] { "", "4", "4" });
                        break;
                    }
                }

                dt = DB.ExecuteDataset("SELECT SMTPPassword, SMTPPasswordKeyHash FROM tsysMailConfig");
                foreach (DataRow row in dt.Rows)
                {
                    if (row["SMTPPassword"].ToString() != "" && row["SMTPPasswordKeyHash"].ToString() != serverencryptionkey)
                    {
                        errors.Add(new string[] { "", "5", "5" });
                        break;
                    }
                }

                dt = DB.ExecuteDataset("SELECT proxyPassword, ProxyPasswordKeyHash FROM tsysASServers");
                foreach (DataRow row in dt.Rows)
                {
                    if (row["proxyPassword"].ToString() != "" && row["ProxyPasswordKeyHash"].ToString() != serverencryptionkey)
                    {
                        errors.Add(new string[] { "", "6", "6" });
                        break;
                    }
                }

                dt = DB.ExecuteDataset("SELECT DefaultSharePassword, DefaultShareKeyHash FROM TsysConfig");
                foreach (DataRow row in dt.Rows)
                {
                    if (row["DefaultSharePassword"].ToString() != "" && row["DefaultShareKeyHash"].ToString() != serverencryptionkey)
                    {
                        errors.Add(new string[] { "", "7", "7" });
                        break;
                    }
                }

                dt = DB.ExecuteDataset("SELECT usecustomfolder, attfolderpass, attfolderkeyhash FROM htblsetup");
                // Only the first setup row is read, and the attachment folder password counts only
                // when usecustomfolder is set.
                if ((bool)dt.Rows[0]["usecustomfolder"] && dt.Rows[0]["attfolderpass"].ToString() != "" && dt.Rows[0]["attfolderkeyhash"].ToString() != serverencryptionkey)
                {
                    errors.Add(new string[] { "", "8", "8" });
                }
            }

            // Overwrites the previous list on every call, with an empty list when every check
            // passes.
            HttpContext.Current.Application["scanserverlist"] = errors;
        }
    }
}
