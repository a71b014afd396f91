/*
 * Serves a helpdesk HTTP API that answers in JSON text built by hand. Load reads the action value,
 * refuses requests whose cached license edition or status is not accepted, and passes the request
 * to one private handler per action. Each handler reads HttpContext.Current.Request and first
 * matches the key value against tsysApiKeys. It then reads or changes ticket, note, asset,
 * schedule, user or custom-field tables and writes its result with Response.Write. Most ticket
 * changes add an htblhistory row. GetUser, GetAgent, ParseCustomFields and GetFileArray are shared
 * helpers that report through ref parameters, filled lists or return values, and collect errors as
 * text separated by ' | '.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Data;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Vereyon.Web;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Enums;

namespace GARTATRO.WS {

    /// <summary>
    /// Holds only static handlers and helpers besides an empty constructor. All per-request data
    /// lives in locals taken from HttpContext.Current, so no state carries over from one request to
    /// the next.
    /// </summary>
    public class Api
    {
        /// <summary>
        /// Nothing is set up here; every member that does work is static and is reached through
        /// Load.
        /// </summary>
        public Api()
        {
            
        }
        
		#region Methods

		/// <summary>
		/// Takes the shape of an event handler, but neither sender nor e is read. Everything comes
		/// from the current request, so this must run on a thread where HttpContext.Current is set.
		/// </summary>
		public static void Load(object sender, EventArgs e)
		{
			HttpContext context = HttpContext.Current;
			
			// A request without an action returns before the license check and writes nothing, so
			// the client gets an empty body rather than a JSON error.
			if (context.Request["action"] == null)
				return;
			
			// The cast assumes the cache entry under CacheItem.License is a License. If the cache
			// hands back null, the Edition read on the next line throws instead of producing a
			// JSON reply.
			License licence = (License)CacheController.GetFromCache(CacheItem.License);
			// Works as an allow-list of seven editions. Any other edition value, including one
			// added to LicenseType later, is refused with the same message until it is listed
			// here.
			if (licence.Edition != LicenseType.Trial && licence.Edition != LicenseType.Premium &&
				licence.Edition != LicenseType.Enterprise && licence.Edition != LicenseType.Corporate &&
				licence.Edition != LicenseType.Ultimate && licence.Edition != LicenseType.Professional &&
				licence.Edition != LicenseType.NetworkSupport)
			{
                context.Response.Write("{\"Success\": false, \"Message\": \"Only available in professional version or higher.\"}");
				return;
			}

            // An allowed edition is still refused when its status is ExpiredKey or Banned. The
            // reply text matches the edition refusal, so a client cannot tell the two cases apart
            // from the body.
            if (licence.Status == LicenseStatus.ExpiredKey || licence.Status == LicenseStatus.Banned)
			{
                context.Response.Write("{\"Success\": false, \"Message\": \"Only available in professional version or higher.\"}");
				return;
			}
			
			// ToLower makes action names case-insensitive, so addTicket, ADDTICKET and addticket
			// all reach AddTicket. Every branch returns right after its handler, so exactly one
			// handler writes the body.
			switch (context.Request["action"].ToLower())
			{
                case "addticket":
                    AddTicket();
                    return;
                case "editticket":
                    EditTicket();
                    return;
                case "getticket":
                    GetTicket();
                    return;
                case "addasset":
                    AddAsset();
                    return;
                case "removeasset":
                    RemoveAsset();
                    return;
                case "getassets":
                    GetAssets();
                    return;
                case "addnote":
                    AddNote();
                    return;
                case "editnote":
                    EditNote();
                    return;
                case "getnotes":
                    GetNotes();
                    return;
                case "addevent":
                    AddEvent();
                    return;
                case "getagentevents":
                    GetAgentEvents();
                    return;
                case "searchtickets":
                    SearchTickets();
                    return;
                case "searchusers":
                    SearchUsers();
                    return;
                case "edituser":
                    EditUser();
                    return;
                case "editticketcustomfield":
                    EditTicketCustomField();
                    return;
                case "deleteticketcustomfield":
                    DeleteTicketCustomField();
                    return;
                default:
					// Unknown actions get plain text rather than the JSON object every handler
					// writes, so a client parsing JSON must allow for this case.
					context.Response.Write("Invalid action.");
					return;
			}
		}

        /// <summary>
        /// Creates a ticket. It checks subject, description, type, priority, team, date, user,
        /// agent, flags and custom fields, and adds each problem to errors instead of stopping at
        /// the first. Only when nothing failed does it insert the user (if new), the ticket, its
        /// team link, the description note, custom-field values, a history row and attachments. It
        /// then writes a JSON summary.
        /// </summary>
        private static void AddTicket()
		{
			HttpContext context = HttpContext.Current;
            StringBuilder errors;
            // returnValue is replaced wholesale in every failure branch and appended to on
            // success; it is the only text written at the end.
            StringBuilder returnValue = new StringBuilder();
            errors = new StringBuilder();
            char[] charsToTrim;
            bool success;
            // These two lists are used twice. ParseCustomFields first fills them with custom-field
            // names and values in matching order. After validation they are rebuilt as the
            // htblticket column list and its VALUES placeholders.
            List<string> statementParameters = new List<string>(), questionMarks = new List<string>();
            List<IDbDataParameter> insertedValues;
            string[] customFields, customFieldValues;
            // Stays empty unless files were posted and GetFileArray returned their names for the
            // Files array.
            List<string> files = new List<string>();
            string customFieldError = "";
            // Carries the resolved ticket type id into the custom-field checks. It is set from an
            // explicit type name or from the setup default, and stays null when a given type name
            // was not found.
            int? typeNullable = null;

            // A missing key and an unknown key get different messages. A key that matches no
            // tsysApiKeys row stops the request before any validation runs.
            if (context.Request["key"] != null)
            {
				string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
				IDbDataParameter[] parameters = { DB.NewDBParameter("@key", context.Request["key"])};
				if (DB.ExecuteDataset(sql, parameters).Rows.Count != 0)
				{
					#region Add and validate parameters
					// Any exception thrown during validation or the inserts lands in the catch at
					// the end. That catch logs it and returns its message plus the collected
					// errors. Rows already inserted before the throw are not removed by this
					// method.
					try
					{
						// success starts true and each failed check sets it false, so a single
						// failure anywhere blocks every insert below.
						success = true;
                        string customField = "";
						string name = "";
						// Only a missing subject is an error. An empty subject string passes and
						// is stored as empty.
						if (context.Request["subject"] != null)
						{						
							name = context.Request["subject"];
						}
						else
						{
							errors.Append("No subject given. | ");
							success = false;
						}

                        // The description becomes the ticket's first note (notetype 3). EditTicket
                        // and GetTicket read the description back from that note.
                        string description = "";
                        if (context.Request["description"] != null)
						{
							description = context.Request["description"];
                            // Empty MsoNormal paragraphs and the MsoNormal and MsoListParagraph
                            // class attributes are removed before sanitizing. The order matters:
                            // the whole-paragraph patterns must go before the class attributes are
                            // stripped, or they would no longer match.
                            description = description.Replace("<p class=\"MsoNormal\"><o:p>&nbsp;</o:p></p>", "");
                            description = description.Replace("<p class=\"MsoNormal\">&nbsp;</p>", "");
                            description = description.Replace(" class=\"MsoNormal\"", "");
                            description = description.Replace(" class=\"MsoListParagraph\"", "");
                            // The sanitized text is both stored in htblnotes and echoed as
                            // Description in the response, so the client sees what was actually
                            // saved.
                            description = HtmlSanitizer.SanitizeHtml(description, new string[0]);
						}
						else
						{
							errors.Append("No description given. | ");
							success = false;
						}

						// type is the numeric tickettypeid used in the insert, and typeValue keeps
						// the name for the response. The name must equal htbltickettypes.typename
						// exactly as the database compares it.
						int type = 0;
						string typeValue;
						if (context.Request["type"] != null)
						{
							typeValue = context.Request["type"];
							sql = "SELECT tickettypeid FROM htbltickettypes WHERE typename = @type";
							IDbDataParameter[] parameters_4 = { DB.NewDBParameter("@type", typeValue) };
							// A null result means no type has that name. The code treats that as
							// an error and leaves type at 0 and typeNullable at null.
							object typeNullable_2 = DB.ExecuteScalar(sql, parameters_4);
							if (typeNullable_2 != null)
							{
								type = (int)typeNullable_2;
								typeNullable = type;
							}
							else
							{
								errors.Append("Given type does not exist. | ");
								success = false;
							}
						}
						else
						{
							// With no type sent, the default type comes from the join with
							// htblsetup.defaulttickettype. Rows[0] throws if that join finds
							// nothing, and the outer catch reports it.
							DataRow dr = DB.ExecuteDataset("SELECT tickettypeid, typename FROM htbltickettypes JOIN htblsetup ON defaulttickettype = tickettypeid", new IDbDataParameter[0]).Rows[0];
							typeValue = dr["typename"].ToString();
							type = (int)dr["tickettypeid"];
                            typeNullable = type;
						}

						// priority holds the htblpriorities.priority key for the insert, while
						// priorityValue keeps the display name for the response.
						int priority = 0;
						string priorityValue;
						if (context.Request["priority"] != null)
						{
							priorityValue = context.Request["priority"];
							sql = "SELECT priority FROM htblpriorities WHERE name = @priorityname";
							IDbDataParameter[] parameters_6 = { DB.NewDBParameter("@priorityname", priorityValue) };
							object priorityNullable = DB.ExecuteScalar(sql, parameters_6);
							if (priorityNullable != null)
							{
								priority = (int)priorityNullable;
							}
							else
							{
								errors.Append("Given priority does not exist. | ");
								success = false;
							}
						}
						else
						{
							// As with type, an omitted priority falls back to
							// htblsetup.defaultpriority, and an empty join makes Rows[0] throw
							// into the outer catch.
							DataRow dr = DB.ExecuteDataset("SELECT priority, name FROM htblpriorities JOIN htblsetup ON defaultpriority = priority", new IDbDataParameter[0]).Rows[0];
							priorityValue = dr["name"].ToString();
							priority = (int)dr["priority"];
						}
						
						// teamName and teamID are filled either from an explicit team name or by
						// inference from the chosen type. teamID stays 0 when neither works.
						string teamName = "";
						int teamID = 0;
						if (context.Request["team"] != null)
						{
							sql = "SELECT teamid FROM htblteams WHERE teamname = @teamname";
							IDbDataParameter[] parameters_8 = { DB.NewDBParameter("@teamname", context.Request["team"])};
							object teamIDNullable = DB.ExecuteScalar(sql, parameters_8);
							if (teamIDNullable != null)
							{
								// teamName takes the request text rather than the stored name, so
								// the response echoes the team exactly as the client sent it.
								teamID = (int)teamIDNullable;
								teamName = context.Request["team"];
							}
							else
							{
								errors.Append("Given team does not exist. | ");
								success = false;
							}
						}
						else
						{
							// Without a team name, the team is inferred from the teams linked to
							// the chosen type. Exactly one linked team is used; none or several is
							// an error. A type linked to two teams fails with 'More than one team
							// found for this type.'
							sql = @"SELECT t.teamname, t.teamid FROM htblteams t 
                                                JOIN htbltickettypeteams tt ON tt.teamid = t.teamid 
                                                JOIN htbltickettypes ty ON ty.tickettypeid = tt.tickettypeid
                                                WHERE ty.tickettypeid = @typeid";
							// If a given type name was not found, type is still 0 here, so this
							// lookup runs for tickettypeid 0. It normally adds a team error on top
							// of the type error.
							IDbDataParameter[] parameters_10 = { DB.NewDBParameter("@typeid", type)};
							DataTable teamDT = DB.ExecuteDataset(sql, parameters_10);
							if (teamDT.Rows.Count == 1)
							{
								teamName = teamDT.Rows[0]["teamname"].ToString();
								teamID = (int)teamDT.Rows[0]["teamid"];
							}
							else
							{
								success = false;
								if (teamDT.Rows.Count == 0)
								{
									errors.Append("No team found for this type. | ");
								}
								if (teamDT.Rows.Count > 1)
								{
									errors.Append("More than one team found for this type. | ");
								}
							}
						}

						// Starts as DBNull. It stays DBNull when no date is sent or parsing fails,
						// and in that case the date column is left out of the ticket insert.
						object date = System.DBNull.Value;
						if (context.Request["date"] != null)
						{
							try
							{
								// A null provider means the current culture's formats are used.
								// RoundtripKind keeps the kind of an explicit Z or offset. A parse
								// failure only adds an error, so checking of later fields
								// continues.
								date = DateTime.Parse(context.Request["date"], null, DateTimeStyles.RoundtripKind);
							}
							catch (FormatException)
							{
								errors.Append("Given date is not in a correct format: '" + context.Request["date"] + "' | ");
								success = false;
							}
						}
														
						string username = "";
						int userID = 0;
						string userInsertQuery = "";
						string userEmail = "";
						string userName = "";
						string domain = "";

                        GetUser(context.Request["username"], context.Request["email"], context.Request["displayname"], ref userID, ref username, ref userEmail, ref userName, ref userInsertQuery, ref errors, ref success);

						string agentName = "";
						// An object rather than an int, because GetAgent may set it to
						// DBNull.Value for 'no agent' or to an int. It is passed straight into the
						// @agent parameter of the insert.
						object agentID = 0;
						int createdByAgentID = 0;
						bool agentSuccess = false;
						
						// When no agent fields are sent, GetAgent falls back to the agent
						// configured on the ticket type. That is why type must be resolved before
						// this call. createdByAgentID receives the agent's htblusers userid.
						GetAgent(context.Request["agentusername"], context.Request["agentemail"], context.Request["agentdisplayname"], type, ref createdByAgentID, ref agentID, ref agentSuccess, ref agentName, ref errors, ref success);
						
						// agentInitiated is allowed only together with a resolved agent, because
						// the description note is then written under the agent's user id instead
						// of the requester's.
						bool agentInitiated = false;
						if (context.Request["agentInitiated"] != null)
						{
							if (agentSuccess)
							{
								// Only 'true' or 'false' in any letter case is accepted. A value
								// such as '1' or 'yes' is rejected with an error instead of being
								// read as a boolean.
								if (context.Request["agentInitiated"].ToLower() == "true" || context.Request["agentInitiated"].ToLower() == "false")
								{
									agentInitiated = (context.Request["agentInitiated"].ToLower() == "true");
								}
								else
								{
									errors.Append("Agent initiated must be 'true' or 'false' | ");
									success = false;
								}
							}
							else
							{
								errors.Append("Ticket can't be set to agent initiated because no agent was given or found. | ");
								success = false;
							}
						}

						// personal follows the same strict 'true'/'false' rule as agentInitiated
						// but needs no agent. It goes into the ispersonal column.
						bool personal = false;
						if (context.Request["personal"] != null)
						{
							if (context.Request["personal"].ToLower() == "true" || context.Request["personal"].ToLower() == "false")
							{
								personal = (context.Request["personal"].ToLower() == "true");
							}
							else
							{
								errors.Append("Personal must be 'true' or 'false' | ");
								success = false;
							}
						}

						// A requester-created ticket starts in state 2 with the Open description.
						// An agent-initiated one starts in the first htblticketstates row flagged
						// [default] = 1. The if branch repeats the starting values, so only the
						// else branch changes them.
						string newStateName = DefaultState.Open.GetDescription();
						int newStateID = 2;
						if (!agentInitiated)
						{
							newStateName = DefaultState.Open.GetDescription();
							newStateID = 2;
						}
						else
						{
							// TOP 1 without ORDER BY picks any one row when several states are
							// flagged as default. Rows[0] throws when none is flagged.
							DataRow dr = DB.ExecuteDataset("SELECT TOP 1 * FROM htblticketstates WHERE [default] = 1", new IDbDataParameter[0]).Rows[0];
							newStateName = (string)dr["statename"];
							newStateID = (int)dr["ticketstateid"];
						}

						// customfields is URL-encoded JSON such as
						// {"customFields":[{"name":"X","value":"1"}]}. ParseCustomFields appends
						// each value to questionMarks and each name to statementParameters at the
						// same index.
						if (context.Request["customfields"] != null)
						{
							customField = context.Request["customfields"];
							ParseCustomFields(customField, questionMarks, statementParameters);

                            //Check if there are custom fields with the same name entered
                            var hashSet = new HashSet<string>();
                            // HashSet.Add returns false for a name seen before, so a name given
                            // three times adds two duplicate errors. The default string comparer
                            // is case-sensitive, so 'Os' and 'os' count as different names.
                            foreach (string field in statementParameters)
                            {
                                if (!hashSet.Add(field))
                                {
                                    errors.Append("Duplicate entry for custom field " + field + " found. | ");
                                    success = false;
                                }
                            }
						}

						// Both arrays stay null when no custom fields were parsed. The storing
						// loop after the insert checks for null to skip that work.
						customFieldValues = null;
						customFields = null;

                        // Each named field must exist in htblcustomfields. The lookup uses LIKE on
                        // the name, so % or _ in a supplied name act as wildcards.
                        if (questionMarks.Count >= 1)
                        {
                            customFieldValues = questionMarks.ToArray();
                            customFields = statementParameters.ToArray();

                            for (int i = 0; i < customFields.Length; i++)
                            {
                                int customFieldID;
                                sql = "SELECT fieldid from htblcustomfields where name LIKE @name";
                                try
                                {
                                    string command = sql;
                                    IDbDataParameter[] fieldParameters = { DB.NewDBParameter("@name", customFields[i]) };
                                    // If the lookup yields nothing that can be unboxed to int, the
                                    // cast throws. The catch turns any such exception into a
                                    // not-found error, and break stops checking the remaining
                                    // fields.
                                    customFieldID = (int) DB.ExecuteScalar(command, fieldParameters);
                                }
                                catch (Exception)
                                {
                                    errors.Append("No custom field with name " + customFields[i] + " found.");
                                    success = false;
                                    break;
                                }
                                // Any non-empty text from
                                // BinaryToValueCombinationTicketUpdateTicketChecking counts as a
                                // validation error and is appended. customFieldError is
                                // overwritten on each pass, so afterwards it holds only the last
                                // field's result.
                                customFieldError = TicketController.BinaryToValueCombinationTicketUpdateTicketChecking(typeNullable, customFieldID, customFields[i], customFieldValues[i]);
                                if (!(customFieldError.Equals("")))
                                {
                                    success = false;
                                    errors.Append(customFieldError);
                                }
                            }
                        }


						#endregion
						
						#region check database
						// Nothing is written unless every check passed. From here on, errors only
						// collects notices such as the user-created message, which ends up inside
						// a successful Message.
						if (success)
						{
							bool createTicket = true;
							
							// A non-empty userInsertQuery means GetUser found no htblusers row.
							// The new row's id replaces userID before the ticket insert uses it as
							// fromuserid.
							if (userInsertQuery != "")
							{
								sql = userInsertQuery;
								// The insert text chosen by GetUser names some or all of these
								// four parameters; every one is supplied so either form of the
								// statement can run.
								IDbDataParameter[] parameters_2 = { DB.NewDBParameter("@email", userEmail), DB.NewDBParameter("@username", username), DB.NewDBParameter("@domain",domain), DB.NewDBParameter("@name", userName) };
								DB.ExecuteInsert(sql, out userID, parameters_2);
								// This notice is appended to errors, which on success is placed
								// after 'The creation was successful.' in Message.
								errors.Append("Given user didnt't exist but is created.");
							}
							
							// insertedValues, statementParameters and questionMarks must stay in
							// matching order, because the column list and the VALUES list are
							// joined position by position. sourceid takes the literal 3 rather
							// than a parameter, so insertedValues has one entry fewer than the
							// other two lists.
							insertedValues = new List<IDbDataParameter>();
                            insertedValues.Add(DB.NewDBParameter("@subject", name));
                            insertedValues.Add(DB.NewDBParameter("@type", type));
                            insertedValues.Add(DB.NewDBParameter("@state", newStateID));
                            insertedValues.Add(DB.NewDBParameter("@priority", priority));
                            insertedValues.Add(DB.NewDBParameter("@user", userID));
							insertedValues.Add(DB.NewDBParameter("@agent", agentID));
							// A new ticket is never flagged for follow-up through this call;
							// EditTicket is the only place here that changes flagged.
							insertedValues.Add(DB.NewDBParameter("@flagged", false));
							insertedValues.Add(DB.NewDBParameter("@agentInitiated", agentInitiated));
							insertedValues.Add(DB.NewDBParameter("@personal", personal));

							statementParameters = new List<string>();
                            statementParameters.Add("subject");
                            statementParameters.Add("tickettypeid");
                            statementParameters.Add("ticketstateid");
                            statementParameters.Add("priority");
                            statementParameters.Add("fromuserid");
                            statementParameters.Add("agentid");
							statementParameters.Add("flagged");
							statementParameters.Add("sourceid");
							statementParameters.Add("agentinitiated");
							statementParameters.Add("ispersonal");
                            questionMarks = new List<string>();
                            questionMarks.Add("@subject");
                            questionMarks.Add("@type");
                            questionMarks.Add("@state");
                            questionMarks.Add("@priority");
                            questionMarks.Add("@user");
                            questionMarks.Add("@agent");
							questionMarks.Add("@flagged");
							questionMarks.Add("3");
							questionMarks.Add("@agentInitiated");
							questionMarks.Add("@personal");
                            
                            // The date column and its @date placeholder are added together, and
                            // only when a parseable date was sent.
                            if (!(date is DBNull))
							{
                                insertedValues.Add(DB.NewDBParameter("@date", date));
                                statementParameters.Add("date");
                                questionMarks.Add("@date");
							}
							
							// The statement text is assembled only from the fixed column names and
							// placeholders listed above; every request value travels as a
							// parameter.
							sql = "INSERT INTO htblticket (" + string.Join(", ", statementParameters) + ") VALUES (" + string.Join(", ", questionMarks) + ")";
							int ticketID;
							// ticketID is taken from ExecuteInsert's out argument. Everything that
							// follows uses it as the new ticket's id: team link, note, custom
							// fields, history and the response.
							DB.ExecuteInsert(sql, out ticketID, insertedValues.ToArray());
							
							#region insert rest of ticket data

							// On this path team resolution has succeeded, so the guard only skips
							// the link when the resolved team id is 0.
							if (teamID != 0)
							{
								sql = "INSERT INTO htblticketteam (ticketid,teamid) VALUES (@ticketid,@teamid)";
								IDbDataParameter[] parameters_13 = { DB.NewDBParameter("@ticketid", ticketID), DB.NewDBParameter("@teamid",teamID) };
								DB.ExecuteNonQuery(sql, parameters_13);
							}

							// The description is stored as notetype 3 and dated by the database's
							// getDate(). GetNotes leaves notetype 3 out, so this note is reachable
							// only as a ticket's description.
							sql = "INSERT INTO htblnotes (ticketid,userid,date,note,notetype,emailmessageid) VALUES (@ticketid,@userid,getDate(),@note,3,@emailmessageid)";
							// When the ticket is agent-initiated the note is attributed to the
							// agent's user id; otherwise to the requester. It receives a new email
							// message id from HelpdeskActions.GetNewEmailMessageID.
							IDbDataParameter[] parameters_14 = { DB.NewDBParameter("@ticketid", ticketID), DB.NewDBParameter("@userid", (agentInitiated ? createdByAgentID : userID)), DB.NewDBParameter("@note", description), DB.NewDBParameter("@emailmessageid", HelpdeskActions.GetNewEmailMessageID())
							};
							int noteID;
							DB.ExecuteInsert(sql, out noteID, parameters_14);
							
							// The row read back supplies the stored values for the history row and
							// the CreationDate in the response. The INNER JOIN on htblticketteam
							// needs the team link inserted above, otherwise dt has no rows and
							// Rows[0] throws.
							sql = @"SELECT TOP 1 htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.fromuserid, htblticket.ticketstateid, htblticket.agentid, htblticket.date
                                                            FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid INNER JOIN htblnotes ON 
                                                            htblnotes.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1 ORDER BY htblnotes.date DESC";
							IDbDataParameter[] parameters_15 = { DB.NewDBParameter("@p1", ticketID)};
							DataTable dt = DB.ExecuteDataset(sql, parameters_15);

                            // Custom-field values are stored only after the ticket exists, because
                            // the storing call needs ticketID. customFields is null when none were
                            // sent.
                            if (customFields != null)
                            {
                                for (int x = 0; x < customFields.Length; x++)
                                {
                                    sql = "SELECT fieldid from htblcustomfields where name LIKE @name";
                                    IDbDataParameter[] fieldIdParameters = { DB.NewDBParameter("@name", customFields[x]) };
                                    // Field id and type are looked up again by the same LIKE name
                                    // used during validation. The int casts assume those names
                                    // still match.
                                    int result = (int)DB.ExecuteScalar(sql, fieldIdParameters);
                                    sql = "select type from htblcustomfields where name LIKE @name";
                                    IDbDataParameter[] fieldTypeParameters = { DB.NewDBParameter("@name", customFields[x]) };
                                    // Checkbox fields have their value passed through
                                    // TicketController.BinaryToTicket before storing; all other
                                    // field types pass the value as parsed.
                                    var customFieldType = (int) DB.ExecuteScalar(sql, fieldTypeParameters);
                                    var customFieldValueGeneral = "";
                                    if (customFieldType == (int)CustomFieldType.Checkbox)
                                        customFieldValueGeneral = TicketController.BinaryToTicket(customFieldValues[x]);
                                    else
                                        customFieldValueGeneral = customFieldValues[x];
                                    TicketController.BinaryToNoneApiUpdateTicket(ticketID, typeNullable, result, customFieldValueGeneral);
                                }
                            }
							
							// agentid2 and @p11 are added only when an agent was resolved, and the
							// history type code is 31 with an agent and 13 without. In VALUES, @p3
							// (ticket id) lands in ticketid and @p2 (type code) lands in typeid.
							sql = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid" + (agentSuccess ? ", agentid2" : "") + ") VALUES (@p1,@p3,@p2,@p4,@p5,@p6,@p7,@p8,@p9,@p10" + (agentSuccess ? ",@p11" : "") + ")";
							IDbDataParameter[] parameters_16 = { DB.NewDBParameter("@p1", -1), DB.NewDBParameter("@p2", (agentSuccess ? 31 : 13)), DB.NewDBParameter("@p3", ticketID), DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"].ToString()), DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt.Rows[0]["priority"]), DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]), DB.NewDBParameter("@p8", dt.Rows[0]["agentid"]), DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", noteID), DB.NewDBParameter("@p11", agentID) };
							int histID;
							// histID is the new history row's id, which the next statement stores
							// on the ticket as its latest history entry.
							DB.ExecuteInsert(sql, out histID, parameters_16);

							// Stamping updated and pointing histid at the new row keeps the
							// ticket's latest-change fields in step. userid_lastnote is set to the
							// requester read back from the stored row.
							sql = "UPDATE htblticket SET updated = GETDATE(), histid = @p1, userid_lastnote = @p2 WHERE ticketid = @tid";
                            IDbDataParameter[] parameters_18 = { DB.NewDBParameter("@tid", ticketID), DB.NewDBParameter("@p1", histID), DB.NewDBParameter("@p2", dt.Rows[0]["fromuserid"]) };
                            DB.ExecuteNonQuery(sql, parameters_18);

                            if (!(customFieldError.Equals("")))
                            {
                                createTicket = false;
                            }

                            // Uploaded files are attached to the description note. GetFileArray
                            // returns their names, which the Files array of the response lists.
                            if (context.Request.Files.Count > 0)
                            {
                                files = GetFileArray(context, noteID);
                            }

                            #endregion
                            
							if (createTicket)
							{
								// customfields is echoed URL-decoded and inserted into the JSON
								// without re-encoding, so 'Custom fields' shows the JSON object
								// the client sent. When none was sent, the empty string becomes
								// {}.
								string decodedCustomFields = HttpUtility.UrlDecode(customField);
								if (decodedCustomFields == "")
									decodedCustomFields = "{}";

								if (context.Request.Files.Count == 0)
								{
                                    // String values go through JavaScriptStringEncode, while ids
                                    // and booleans are written bare. CreationDate is the stored
                                    // ticket date in yyyy-MM-ddTHH:mm:ss form without an offset.
                                    // AgentID is the agent's htblusers userid, not the htblagents
                                    // id.
                                    returnValue.Append("{\"Success\": true , \"Message\": \"The creation was successful. " + HttpUtility.JavaScriptStringEncode(errors.ToString()) + "\", \"TicketID\": " + ticketID + ", \"Subject\": \"" + HttpUtility.JavaScriptStringEncode(name) + "\", \"Description\": \"" + HttpUtility.JavaScriptStringEncode(description) + "\" , \"CreationDate\": \"" + HttpUtility.JavaScriptStringEncode(((DateTime)dt.Rows[0]["date"]).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss")) + "\" , \"Type\": \"" + HttpUtility.JavaScriptStringEncode(typeValue) + "\", \"Priority\": \"" + HttpUtility.JavaScriptStringEncode(priorityValue) + "\", \"State\": \"" + HttpUtility.JavaScriptStringEncode(newStateName) + "\", \"Team\": \"" + HttpUtility.JavaScriptStringEncode(teamName) + "\", \"Agent\": \"" + HttpUtility.JavaScriptStringEncode(agentName) + "\", \"AgentID\": " + createdByAgentID + ", \"User\": \"" + HttpUtility.JavaScriptStringEncode(userName) + "\", \"UserID\": " + userID + ", \"FollowUp\" : false, \"AgentInitiated\": " + agentInitiated.ToString().ToLower() +  ", \"Personal\": "+ personal.ToString().ToLower() + ",  \"Custom fields\": " + decodedCustomFields + "}");
								}
								else
								{
                                    // Same object as the branch without files, with one more
                                    // member, Files, that the following lines complete as an array
                                    // of file names.
                                    returnValue.Append("{\"Success\": true , \"Message\": \"The creation was successful. " + HttpUtility.JavaScriptStringEncode(errors.ToString()) + "\", \"TicketID\": " + ticketID + ", \"Subject\": \"" + HttpUtility.JavaScriptStringEncode(name) + "\", \"Description\": \"" + HttpUtility.JavaScriptStringEncode(description) + "\" , \"CreationDate\": \"" + HttpUtility.JavaScriptStringEncode(((DateTime)dt.Rows[0]["date"]).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss")) + "\" , \"Type\": \"" + HttpUtility.JavaScriptStringEncode(typeValue) + "\", \"Priority\": \"" + HttpUtility.JavaScriptStringEncode(priorityValue) + "\", \"State\": \"" + HttpUtility.JavaScriptStringEncode(newStateName) + "\", \"Team\": \"" + HttpUtility.JavaScriptStringEncode(teamName) + "\", \"Agent\": \"" + HttpUtility.JavaScriptStringEncode(agentName) + "\", \"AgentID\": " + createdByAgentID + ", \"User\": \"" + HttpUtility.JavaScriptStringEncode(userName) + "\", \"UserID\": " + userID + ", \"FollowUp\" : false, \"AgentInitiated\": " + agentInitiated.ToString().ToLower() + ", \"Personal\": " + personal.ToString().ToLower() + ",  \"Custom fields\": " + decodedCustomFields + ",  \"Files\": ");
                                    returnValue.Append('[');
                                    foreach (var file in files)
                                    {
                                        returnValue.Append("\"" + file + "\"");
                                        if (files.IndexOf(file) != files.Count() - 1)
                                        {
                                            returnValue.Append(", ");
                                        }

                                    }
                                    returnValue.Append(']');
                                    returnValue.Append('}');
								}
							}
							else
							{

                                // The trailing '|' and spaces left by the last ' | ' separator are
                                // trimmed so the message does not end with a dangling pipe.
                                charsToTrim = new char[] { '|', ' ' };
                                errors = new StringBuilder(errors.ToString().TrimEnd(charsToTrim));
                                customFieldError = customFieldError.TrimEnd(charsToTrim);
								returnValue = new StringBuilder("{\"Success\": false , \"Message\": \"The creation has failed. -> " + HttpUtility.JavaScriptStringEncode(errors.ToString()) + HttpUtility.JavaScriptStringEncode(customFieldError) + "\"}");
							}
						}
						else
						{
							// Validation failed and nothing was written. Message joins the trimmed
							// errors, for example 'No subject given. | Given type does not exist'.
							charsToTrim = new char[] { '|', ' ' };
							errors = new StringBuilder(errors.ToString().TrimEnd(charsToTrim));
							returnValue = new StringBuilder("{\"Success\": false , \"Message\": \"The creation has failed. -> " + HttpUtility.JavaScriptStringEncode(errors.ToString()) + "\"}");
						}
						#endregion
					}
					catch(Exception ex)
					{
						// The exception is logged with an empty second argument before its message
						// and the errors collected so far are returned to the client.
						ErrorLogging.LogToFile(ex, "");
						charsToTrim = new char[] { '|', ' ' };
						errors = new StringBuilder(errors.ToString().TrimEnd(charsToTrim));
                        returnValue = new StringBuilder("{\"Success\": false, \"Message\": \"Something went wrong. The creation was unsuccessful -> " + HttpUtility.JavaScriptStringEncode(ex.Message) + HttpUtility.JavaScriptStringEncode(errors.ToString()) + "\"}");
					}
				}
				else
				{
                    returnValue = new StringBuilder("{\"Success\": false, \"Message\": \"Invalid key. The creation was unsuccessful\"}");
				}
			}
			else
			{
                returnValue = new StringBuilder("{\"Success\": false, \"Message\": \"No key given. The creation was unsuccessful\"}");
			}
			// Exactly one of the branches above has set returnValue, so each request to this
			// action gets a single JSON body.
			context.Response.Write(returnValue);
		}
				
        /// <summary>
        /// Edits an existing ticket's type, state, priority, team, agent and follow-up flag. Each
        /// requested value is resolved by name and compared with the stored row; only real changes
        /// go into one htblticket UPDATE and a separate team statement. Each change then gets its
        /// own history row. The response echoes the sent names, so fields that were not sent come
        /// back empty.
        /// </summary>
        private static void EditTicket()
		{
			HttpContext context = HttpContext.Current;
            bool success;
            StringBuilder query = new StringBuilder();
            DataTable ticket;
            IDbDataParameter[] parameters;
            List<IDbDataParameter> statementParameters;
            // type, state, team and the priority local hold the names as sent. They stay empty
            // when not sent and are echoed in the response in that form.
            string message, subject, type, state, team, description;
            object[] parms;
            DateTime dateTime;
            StringBuilder errors, returnString = new StringBuilder();
            errors = new StringBuilder();
			
			if (context.Request["key"] != null)
			{
				string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
				IDbDataParameter[] parameters_11 = { DB.NewDBParameter("@key", context.Request["key"])};
				if (DB.ExecuteDataset(sql, parameters_11).Rows.Count != 0)
				{
					if (context.Request["ticketID"] != null)
					{
						// int.Parse runs before the inner try, so a non-numeric ticketID throws
						// out of this method instead of producing a JSON failure reply here.
						int ticketID = int.Parse(context.Request["ticketID"]);
						// The LEFT JOIN keeps tickets without a team link. For those, dr["teamid"]
						// is DBNull, which the team branch checks before casting.
						sql = "SELECT * FROM htblticket LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
						IDbDataParameter[] parameters_12 = { DB.NewDBParameter("@p1", ticketID)};
						ticket = DB.ExecuteDataset(sql, parameters_12);
						if (ticket.Rows.Count > 0)
						{
							try
							{
								DataRow dr = ticket.Rows[0];

								success = true;

                                subject = "";
                                if (dr["subject"] != DBNull.Value)
                                {
                                    subject = dr["subject"].ToString();
                                }

                                // Falls back to the value of DB.GetDBDate() only for a ticket
                                // whose stored date is null; otherwise CreationDate shows the
                                // stored date.
                                dateTime = DB.GetDBDate();
                                if (dr["date"] != DBNull.Value)
                                {
                                    dateTime = (DateTime)dr["date"];
                                }

                                // The description shown in the response is the ticket's notetype 3
                                // note, the one AddTicket writes when it creates the ticket.
                                sql = "SELECT note FROM htblnotes WHERE ticketid = @ticketid AND notetype = 3";
                                IDbDataParameter[] param = { DB.NewDBParameter("@ticketid", ticketID) };
                                description = DB.ExecuteScalar(sql,param).ToString();


								type = "";
								bool editType = false;
								int typeID = 0;
								// A type counts as changed only when the name resolves and its id
								// differs from the stored one. Sending the ticket's current type
								// adds nothing to the UPDATE.
								if (context.Request["type"] != null)
								{
									type = context.Request["type"];
									sql = "SELECT tickettypeid FROM htbltickettypes WHERE typename = @type";
									IDbDataParameter[] parameters_15 = { DB.NewDBParameter("@type", type)};
									object typeIDNullable = DB.ExecuteScalar(sql, parameters_15);
									if (typeIDNullable != null)
									{
										typeID = (int)typeIDNullable;
										if ((int)dr["tickettypeid"] != typeID)
										{
											// Each SET fragment ends with a comma; a TrimEnd right
											// before the UPDATE runs removes the last one.
											query.Append("tickettypeid = @type,");
											editType = true;
										}
									}
									else
									{
										errors.Append("Given type does not exist. | ");
										success = false;
									}
								}

								state = "";
								bool editState = false;
								int stateID = 0;
								// State follows the type pattern, with an extra rule for state id
								// 1 below.
								if (context.Request["state"] != null)
								{
									state = context.Request["state"];
									sql = "SELECT ticketstateid FROM htblticketstates WHERE statename = @statename";
									IDbDataParameter[] parameters_16 = { DB.NewDBParameter("@statename", state)};
									object stateIDNullable = DB.ExecuteScalar(sql, parameters_16);
									if (stateIDNullable != null)
									{
										stateID = (int)stateIDNullable;
									    // Moving to state id 1 is refused while
									    // HelpdeskActions.HasHelpdeskTicketRequiredCustomFields(0,
									    // false) returns true. The state then stays as stored and
									    // the whole edit fails, because success is false.
									    if (stateID == 1 && HelpdeskActions.HasHelpdeskTicketRequiredCustomFields(0, false))
									    {
									        errors.Append("Can't close this ticket, there are still required custom fields to be filled in. | ");
									        success = false;
									    }
										else if ((int)dr["ticketstateid"] != stateID)
										{
											query.Append("ticketstateid = @state,");
											editState = true;
										}
									}
									else
									{
										errors.Append("Given state does not exist. | ");
										success = false;
									}
								}

								string priority = "";
								bool editPriority = false;
								int priorityID = 0;
								// Priority is matched by htblpriorities.name and compared with the
								// stored priority key, like type and state.
								if (context.Request["priority"] != null)
								{
									priority = context.Request["priority"];
									sql = "SELECT priority FROM htblpriorities WHERE name = @priorityname";
									IDbDataParameter[] parameters_17 = { DB.NewDBParameter("@priorityname", priority)};
									object priorityIDNullable = DB.ExecuteScalar(sql, parameters_17);
									if (priorityIDNullable != null)
									{
										priorityID = (int)priorityIDNullable;
										if ((int)dr["priority"] != priorityID)
										{
											query.Append("priority = @priority,");
											editPriority = true;
										}
									}
									else
									{
										errors.Append("Given priority does not exist. | ");
										success = false;
									}
								}

								team = "";
								bool editTeam = false;
								int teamID = 0;
								string query_4 = "";
								// A known team name that differs from the current one prepares an
								// UPDATE of the existing htblticketteam row, or an INSERT when the
								// ticket has no team link. The statement waits in query_4 and runs
								// after the htblticket UPDATE.
								if (context.Request["team"] != null)
								{
									sql = "SELECT teamid FROM htblteams WHERE teamname = @teamname";
                                    parameters = new IDbDataParameter[1];
                                    parameters[0] = DB.NewDBParameter("@teamname", context.Request["team"]);
									object teamIdNullable = DB.ExecuteScalar(sql, parameters);
									if (teamIdNullable != null)
									{
										teamID = (int)teamIdNullable;
										
										sql = "SELECT teamid FROM htblticketteam WHERE ticketid = @ticketID";
                                        parameters = new IDbDataParameter[1];
                                        parameters[0] = DB.NewDBParameter("@ticketID", ticketID);
										// The result being non-null means a link row already
										// exists. That decides whether query_4 updates the row or
										// inserts one, so a ticket never gets a second link row
										// from this path.
										bool hasTeam = (DB.ExecuteScalar(sql, parameters) != null);

										// A DBNull teamid means the ticket had no team, so any
										// known team counts as a change.
										if (dr["teamid"] == DBNull.Value || (int)dr["teamid"] != teamID)
										{
											if(hasTeam)
											{
												query_4 = "UPDATE htblticketteam SET teamid = @teamid WHERE ticketid = @ticketid";
											}
											else
											{
												query_4 = "INSERT INTO htblticketteam (ticketid,teamid) VALUES (@ticketid,@teamid)";
											}

											team = context.Request["team"];
											editTeam = true;
										}
									}
									else
									{
										// For an unknown team name, the Team field in the response
										// shows the ticket's current team, or 'No team assigned',
										// while the edit fails.
										sql = "SELECT teamname FROM htblteams t JOIN htblticketteam tt ON tt.teamid = t.teamid WHERE tt.ticketid = @ticketID";
                                        parameters = new IDbDataParameter[1];
                                        parameters[0] = DB.NewDBParameter("@ticketID", ticketID);
                                        object teamNameNullable = DB.ExecuteScalar(sql, parameters);
										team = "No team assigned";
										if (teamNameNullable != null) 
										{
											team = teamNameNullable.ToString();
										}
										errors.Append("Given team does not exist. | ");
										success = false;
									}
								}

								

								// The requester is reached through fromuserid. Rows[0] assumes
								// that user still exists in htblusers. The htblusers name is
								// preferred, then the AD username, else the field stays empty.
								sql = @"SELECT u.name, ad.username, u.userid FROM htblusers u 
                                                                            LEFT OUTER JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username  
                                                                            JOIN htblticket t ON t.fromuserid = u.userid
                                                                            WHERE t.ticketid = @ticketid";
                                parameters = new IDbDataParameter[1];
                                parameters[0] = DB.NewDBParameter("@ticketid", ticketID);
								DataTable userNameDT = DB.ExecuteDataset(sql, parameters);
								string user = "";
                                int userid = (int)userNameDT.Rows[0]["userid"];
								if (userNameDT.Rows[0]["name"] != DBNull.Value)
								{
									user = userNameDT.Rows[0]["name"].ToString();
								}
								else if (userNameDT.Rows[0]["username"] != DBNull.Value)
								{
									user = userNameDT.Rows[0]["username"].ToString();
								}

								string agentName = "";
								bool editAgent = false;
								bool agentSuccess = false;
								object agentID = 0;
								int createdByAgentID = 0;

								// With no agent fields, GetAgent's fallback uses typeID, which is
								// the type id from this request and 0 when no type was sent. Its
								// errors add to errors and can set success false.
								GetAgent(context.Request["agentusername"], context.Request["agentemail"], context.Request["agentdisplayname"], typeID, ref createdByAgentID, ref agentID, ref agentSuccess, ref agentName, ref errors, ref success);

								sql = "SELECT agentid FROM htblticket WHERE ticketid = @ticketid";
								parameters = new IDbDataParameter[1];
								parameters[0] = DB.NewDBParameter("@ticketid", ticketID);
								var curAgentID = DB.ExecuteScalar(sql, parameters);
								int ca = 0;
								// A DBNull current agent counts as 0, so assigning any agent to an
								// unassigned ticket is a change.
								if (curAgentID != DBNull.Value)
								{
									ca = (int)curAgentID;
								}
								
								// When GetAgent resolves nothing, agentID can be DBNull.Value.
								// agentSuccess is then false, so the && stops before int.Parse
								// sees it.
								if(agentSuccess && ca != int.Parse(agentID.ToString()))
								{
									editAgent = true;
									query.Append("agentid = @agent,");
								}

                                bool isFollowup = false;
								bool editFlag = false;
                                DateTime followupDate = DateTime.MinValue;
                                string followupDuration = "";
                                // days is the follow-up offset written to history when
                                // followupChanged is set. It keeps -5 only when followup was not
                                // sent, in which case no follow-up history row is written.
                                int days = -5;
                                bool followupChanged = false;
								// followup goes through Boolean.Parse, which accepts 'true' or
								// 'false' in any case and throws FormatException otherwise. The
								// flagged fragment is added whether or not the value differs, so
								// sending followup always makes the UPDATE run; editFlag marks
								// only a real change.
								if (context.Request["followup"] != null) {

									try
									{
										isFollowup = Boolean.Parse(context.Request["followup"]);
										if ((bool)dr["flagged"] != isFollowup)
										{
											query.Append("flagged = @flagged,");
											editFlag = true;
										}
										else {
											query.Append("flagged = @flagged,");
										}

										// flaggeddate is set only when follow-up is turned on, so
										// turning it off leaves the stored date as it was.
										if (isFollowup) {
											query.Append("flaggeddate = @flaggeddate,");
                                        }

                                        //Default values
										if (isFollowup && context.Request["followupdate"] == null && context.Request["followupduration"] == null)
										{
                                            followupDate = DateTime.Parse("1900-01-01 00:00:00.000");
											days = -1;
                                            followupChanged = true;
										}
										if (!isFollowup && context.Request["followupdate"] == null && context.Request["followupduration"] == null)
										{
											days = -3;
                                            followupChanged = true;
										}

										// followupdate and followupduration are mutually
										// exclusive. Giving both throws, and because only
										// FormatException is caught below, the outer catch returns
										// the message and aborts the edit.
										if (context.Request["followupdate"] != null)
										{
											if (context.Request["followupduration"] != null)
											{
												throw new Exception("Please fill in only one of the fields FollowUpDate or FollowUpDuration. ");
											}

											bool parsed;
											// The date is parsed with the invariant culture and
											// RoundtripKind. days is its whole-day distance from
											// the database date: a follow-up date four days ahead
											// gives days = 4.
											parsed = DateTime.TryParse(context.Request["followupdate"], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out followupDate);
											if (!parsed) {
												throw new Exception("Date should be formatted following the ISO 8601 standard. e.g. 2015-05-06.");
											}
											var folDateDays = followupDate.Date;
											TimeSpan diff = folDateDays.Subtract(DB.GetDBDate().Date);
											days = diff.Days;
	                                        followupChanged = true;
                                            // A date before the current database date is refused
                                            // by throwing, which ends the edit through the outer
                                            // catch.
                                            if (followupDate != DateTime.MinValue.Date && DateTime.Compare(followupDate, DB.GetDBDate().Date) < 0)
	                                        {
	                                            throw new Exception("The chosen follow-up date is earlier than the current date. ");
	                                        }
										}
										// A duration is a day count from now. followupDate itself
										// is computed later, just before the UPDATE, as the
										// database date plus that many days.
										if (context.Request["followupduration"] != null)
										{
											followupDuration = context.Request["followupduration"];
											days = int.Parse(followupDuration);
                                            followupChanged = true;

											int intFoll = 0;
											// Negative durations are refused by throwing, and the
											// outer catch reports the message.
											if (!(int.TryParse(followupDuration, out intFoll) && int.Parse(followupDuration) >= 0))
											{
												throw new Exception("Follow-up duration must be a postive integer value. ");
											}
										}
									}
									catch (FormatException)
									{
                                        errors.Append("Followup has an invalid value. The value must be 'True' or 'False'. | ");
                                        success = false;
									}
								}

                                // Any failed check leaves both the UPDATE and the history
                                // untouched, and only the error text is returned.
                                if (success == true)
                                {
                                    statementParameters = new List<IDbDataParameter>();

                                    int histID = 0;
                                    // Nothing is written unless at least one htblticket fragment
                                    // or a team statement was prepared. Otherwise the reply says
                                    // 'Nothing has been updated.' with Success false.
                                    if (query.ToString() != "" || query_4 != "")
                                    {
                                        if (query.ToString() != "")
                                        {
                                            // A duration is turned into a date counted from the
                                            // database date, for example 3 days gives the database
                                            // date plus three days. This value is what
                                            // @flaggeddate receives.
                                            if (followupDuration != "")
                                            {
                                                followupDate = DB.GetDBDate();
                                                followupDate = followupDate.AddDays(Double.Parse(followupDuration));
                                            }

                                            // Every fixed parameter is passed whether or not its
                                            // fragment is in the SET list. @flaggeddate is added
                                            // only when a follow-up date was set, which is also
                                            // when the flaggeddate fragment can be present.
                                            if (followupDate.Equals(DateTime.MinValue))
                                            {
                                                statementParameters.Add(DB.NewDBParameter("@type", typeID));
                                                statementParameters.Add(DB.NewDBParameter("@state", stateID));
                                                statementParameters.Add(DB.NewDBParameter("@priority", priorityID));
                                                statementParameters.Add(DB.NewDBParameter("@agent", agentID));
                                                statementParameters.Add(DB.NewDBParameter("@flagged", isFollowup));
                                                statementParameters.Add(DB.NewDBParameter("@ticketid", ticketID));
                                            }
                                            else
                                            {
                                                statementParameters.Add(DB.NewDBParameter("@type", typeID));
                                                statementParameters.Add(DB.NewDBParameter("@state", stateID));
                                                statementParameters.Add(DB.NewDBParameter("@priority", priorityID));
                                                statementParameters.Add(DB.NewDBParameter("@agent", agentID));
                                                statementParameters.Add(DB.NewDBParameter("@flagged", isFollowup));
                                                statementParameters.Add(DB.NewDBParameter("@flaggeddate", followupDate));
                                                statementParameters.Add(DB.NewDBParameter("@ticketid", ticketID));
                                            }

                                            query = new StringBuilder(query.ToString().TrimEnd(',')); //Trim ,

                                            // The SET list contains only fragments taken from the
                                            // fixed strings appended above, and updated is stamped
                                            // in the same statement.
                                            DB.ExecuteNonQuery(
                                                $"UPDATE htblticket SET {query} , updated=getDate() WHERE ticketid = @ticketid",
                                                statementParameters.ToArray());
                                        }

										// The team change runs as its own statement because the
										// team lives in htblticketteam, not in htblticket.
										if (query_4 != "")
										{
											sql = query_4;
											IDbDataParameter[] parameters_22 = { DB.NewDBParameter("@ticketid", ticketID), DB.NewDBParameter("@teamid", teamID)};
											DB.ExecuteNonQuery(sql, parameters_22);
										}

										// Each changed field gets its own history row. The row
										// copies the ticket as read before the update and puts the
										// new value only in the changed column. histID ends up as
										// the id of the last row inserted.
										string query_6 = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)";

										if (editType)
										{
											// A type change is recorded with code 2, the new type
											// id and status 1.
											sql = query_6;
											IDbDataParameter[] parameters_23 = { DB.NewDBParameter("@p1", -1), DB.NewDBParameter("@p2", ticketID), DB.NewDBParameter("@p3", 2), DB.NewDBParameter("@p4", ticket.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", typeID), DB.NewDBParameter("@p6", ticket.Rows[0]["priority"]), DB.NewDBParameter("@p7", ticket.Rows[0]["teamid"]), DB.NewDBParameter("@p8", ticket.Rows[0]["agentid"]), DB.NewDBParameter("@p9", ticket.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", 1)};
											DB.ExecuteInsert(sql, out histID,parameters_23);
										}

										// The state row is the only one in this method written
										// with status 0; it carries the new state id.
										if (editState)
										{
											sql = query_6;
											IDbDataParameter[] parameters_24 = { DB.NewDBParameter("@p1", -1), DB.NewDBParameter("@p2", ticketID), DB.NewDBParameter("@p3", 1), DB.NewDBParameter("@p4", stateID), DB.NewDBParameter("@p5", ticket.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", ticket.Rows[0]["priority"]), DB.NewDBParameter("@p7", ticket.Rows[0]["teamid"]), DB.NewDBParameter("@p8", ticket.Rows[0]["agentid"]), DB.NewDBParameter("@p9", ticket.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", 0)};
											DB.ExecuteInsert(sql, out histID,parameters_24);
										}

										// A priority change is recorded with code 3, the new
										// priority key and status 1.
										if (editPriority)
										{
											sql = query_6;
											IDbDataParameter[] parameters_25 = { DB.NewDBParameter("@p1", -1), DB.NewDBParameter("@p2", ticketID), DB.NewDBParameter("@p3", 3), DB.NewDBParameter("@p4", ticket.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", ticket.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", priorityID), DB.NewDBParameter("@p7", ticket.Rows[0]["teamid"]), DB.NewDBParameter("@p8", ticket.Rows[0]["agentid"]), DB.NewDBParameter("@p9", ticket.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", 1)};
											DB.ExecuteInsert(sql, out histID,parameters_25);
										}

										// A team change is recorded with code 4 and the new team
										// id.
										if (editTeam)
										{
											sql = query_6;
											IDbDataParameter[] parameters_26 = { DB.NewDBParameter("@p1", -1), DB.NewDBParameter("@p2", ticketID), DB.NewDBParameter("@p3", 4), DB.NewDBParameter("@p4", ticket.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", ticket.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", ticket.Rows[0]["priority"]), DB.NewDBParameter("@p7", teamID), DB.NewDBParameter("@p8", ticket.Rows[0]["agentid"]), DB.NewDBParameter("@p9", ticket.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", 1)};
											DB.ExecuteInsert(sql, out histID, parameters_26);
										}

										// The agent row puts the new agent id in both agentid and
										// agentid2 and writes no status column.
										if (editAgent)
										{
											sql = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)";
											IDbDataParameter[] parameters_27 = { DB.NewDBParameter("@p1", -1), DB.NewDBParameter("@p2", ticketID), DB.NewDBParameter("@p3", 5), DB.NewDBParameter("@p4", ticket.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", ticket.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", ticket.Rows[0]["priority"]), DB.NewDBParameter("@p7", ticket.Rows[0]["teamid"]), DB.NewDBParameter("@p8", agentID), DB.NewDBParameter("@p9", ticket.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", agentID)};
											DB.ExecuteInsert(sql, out histID, parameters_27);
										}

										// editFlag and followupChanged can both be true, which
										// gives two code-10 rows: the first with [type] -1 and the
										// second with the computed days.
										if (editFlag)
										{
											sql = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, [type], status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,1)";
											IDbDataParameter[] parameters_28 = { DB.NewDBParameter("@p1", -1), DB.NewDBParameter("@p2", ticketID), DB.NewDBParameter("@p3", 10), DB.NewDBParameter("@p4", ticket.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", ticket.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", ticket.Rows[0]["priority"]), DB.NewDBParameter("@p7", ticket.Rows[0]["teamid"]), DB.NewDBParameter("@p8", ticket.Rows[0]["agentid"]), DB.NewDBParameter("@p9", ticket.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", isFollowup), DB.NewDBParameter("@p11", -1)};
											DB.ExecuteInsert(sql, out histID,parameters_28);
                                        }

                                        if (followupChanged)
                                        {
                                            sql = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, [type], status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,1)";
                                            IDbDataParameter[] parameters_30 = { DB.NewDBParameter("@p1", -1), DB.NewDBParameter("@p2", ticketID), DB.NewDBParameter("@p3", 10), DB.NewDBParameter("@p4", ticket.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", ticket.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", ticket.Rows[0]["priority"]), DB.NewDBParameter("@p7", ticket.Rows[0]["teamid"]), DB.NewDBParameter("@p8", ticket.Rows[0]["agentid"]), DB.NewDBParameter("@p9", ticket.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", isFollowup), DB.NewDBParameter("@p11", days)};
                                            DB.ExecuteInsert(sql, out histID, parameters_30);
                                        }

                                        message = "The update was successful. ";
										// The ticket's histid moves to the newest history row only
										// when at least one row was inserted, and updated is
										// stamped again at the same time.
										if (histID != 0)
										{
											sql = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
											IDbDataParameter[] parameters_31 = { DB.NewDBParameter("@tid", ticketID), DB.NewDBParameter("@p1", histID)};
											DB.ExecuteNonQuery(sql, parameters_31);
										}
									}
									else
									{
										message = "Nothing has been updated.";
										success = false;
									}
								}
								else
								{
									// errors is appended to this prefix in the response, for
									// example 'The update has failed. -> Given state does not
									// exist.'
									message = "The update has failed. -> ";
								}



                                // Trims the trailing separator before errors is placed after
                                // message in the reply.
                                var charsToTrim = new char[] { '|', ' ' };
                                errors = new StringBuilder(errors.ToString().TrimEnd(charsToTrim));
                                
								// The reply is 33 pieces, alternating literal JSON text and
								// values, joined by string.Concat. TicketID, AgentID and UserID
								// are written as bare numbers, and AgentID is the agent's
								// htblusers userid returned by GetAgent.
								parms = new object[33];
								parms[0] = "{\"Success\": "; 
								parms[1] = HttpUtility.JavaScriptStringEncode(success.ToString().ToLower());
								parms[2] = ", \"Message\": \""; 
								parms[3] = HttpUtility.JavaScriptStringEncode(message + errors);
								parms[4] = "\", \"TicketID\": "; 
								parms[5] = ticketID;
								parms[6] = ", \"Subject\": \""; 
								parms[7] = HttpUtility.JavaScriptStringEncode(subject);
								parms[8] = "\", \"Description\": \"";
								parms[9] = HttpUtility.JavaScriptStringEncode(description);
								parms[10] = "\" ,\"CreationDate\": \""; 
								parms[11] = HttpUtility.JavaScriptStringEncode(dateTime.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss"));
								parms[12] = "\" , \"Type\": \""; 
								parms[13] = HttpUtility.JavaScriptStringEncode(type);
								parms[14] = "\", \"Priority\": \""; 
								parms[15] = HttpUtility.JavaScriptStringEncode(priority);
								parms[16] = "\", \"State\": \"";
								parms[17] = HttpUtility.JavaScriptStringEncode(state);
								parms[18] = "\", \"Team\": \"";
								parms[19] = HttpUtility.JavaScriptStringEncode(team);
								parms[20] = "\", \"Agent\": \""; 
								parms[21] = HttpUtility.JavaScriptStringEncode(agentName);
								parms[22] = "\", \"AgentID\": ";
								parms[23] = createdByAgentID;
								parms[24] = ", \"User\": \"";
								parms[25] = HttpUtility.JavaScriptStringEncode(user);
								parms[26] = "\", \"UserID\": ";
								parms[27] = userid;
								parms[28] = ", \"FollowUpDate\": \"";
								// When no follow-up date was set, this prints the date part of
								// DateTime.MinValue; 1900-01-01 appears when follow-up was turned
								// on without a date.
								parms[29] = followupDate.Date.ToString("yyyy-MM-dd");
								parms[30] = "\", \"FollowUp\":";
								parms[31] = isFollowup.ToString().ToLower();
								parms[32] = "}";
								
								returnString = new StringBuilder(string.Concat(parms));
							}
							catch(Exception ex)
							{
								// The message says the update was unsuccessful, but statements
								// that ran before the exception stay applied.
								returnString = new StringBuilder("{\"Success\": false, \"Message\": \"Something went wrong. The update was unsuccessful -> " + HttpUtility.JavaScriptStringEncode(ex.Message) + "\"}");
							}
						}
						else
						{
							returnString = new StringBuilder("{\"Success\": false, \"Message\": \"No ticket found. The update was unsuccessful\"}");
						}
					}
					else
					{
						returnString = new StringBuilder("{\"Success\": false, \"Message\": \"No ticket ID given. The update was unsuccessful\"}");
					}
				}
				else
				{
					returnString = new StringBuilder("{\"Success\": false, \"Message\": \"Invalid key. The update was unsuccessful\"}");
				}
			}
			else
			{
				returnString = new StringBuilder("{\"Success\": false, \"Message\": \"No key given. The update was unsuccessful\"}");
			}
			context.Response.Write(returnString);
		}

        /// <summary>
        /// Reads one ticket and turns its ids into names: type, state, priority, team, requester
        /// and agent, each with a separate lookup. A missing id gives an empty string or a 'No …
        /// assigned' text instead of an error.
        /// </summary>
        private static void GetTicket()
		{
			HttpContext context = HttpContext.Current;

            string returnString;
			
            if (context.Request["key"] != null)
            {
				string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
				IDbDataParameter[] parameters = { DB.NewDBParameter("@key", context.Request["key"])};
				object apikey = DB.ExecuteScalar(sql, parameters);
				if (apikey != null )
				{
					if (context.Request["ticketID"] != null)
					{
						// As in EditTicket, a non-numeric ticketID throws before the try that
						// produces JSON failures.
						int ticketID = int.Parse(context.Request["ticketID"]);
						sql = "SELECT * FROM htblticket WHERE ticketid=@ticketID";
						IDbDataParameter[] parameters_2 = { DB.NewDBParameter("@ticketID", ticketID)};
						DataTable table = DB.ExecuteDataset(sql, parameters_2);
						if (table.Rows.Count > 0)
						{
							try
							{
								DataRow dr = table.Rows[0];

                                string subject = "";
                                if (dr["subject"] != DBNull.Value)
                                {
                                    subject = dr["subject"].ToString();
                                }

                                DateTime dateTime;
                                if (dr["date"] != DBNull.Value)
                                {
                                    dateTime = (DateTime)dr["date"];
                                }
                                else
                                {
                                    // A ticket with a null date reports DateTime.MinValue in
                                    // CreationDate rather than leaving the field out.
                                    dateTime = DateTime.MinValue;
                                }

                                sql = "SELECT note FROM htblnotes WHERE ticketid = @ticketid AND notetype = 3";
                                IDbDataParameter[] param = { DB.NewDBParameter("@ticketid", ticketID) };
                                // Description is the notetype 3 note that AddTicket writes, the
                                // same source EditTicket uses.
                                string description = DB.ExecuteScalar(sql, param).ToString();

                                string type = "";
								if (dr["tickettypeid"] != DBNull.Value)
								{
									int typeID = (int)dr["tickettypeid"];
									sql = "SELECT typename FROM htbltickettypes WHERE tickettypeid = @typeID";
									IDbDataParameter[] parameters_4 = { DB.NewDBParameter("@typeID", typeID)};
									type = DB.ExecuteScalar(sql, parameters_4).ToString();
								}

								string state = "";
								if (dr["ticketstateid"] != DBNull.Value)
								{
									int stateID = (int)dr["ticketstateid"];
									sql = "SELECT statename FROM htblticketstates WHERE ticketstateid = @stateID";
									IDbDataParameter[] parameters_5 = { DB.NewDBParameter("@stateID", stateID)};
									state = DB.ExecuteScalar(sql, parameters_5).ToString();
								}

								string priority = "";
								if (dr["priority"] != DBNull.Value)
								{
									int priorityID = (int)dr["priority"];
									sql = "SELECT name FROM htblpriorities WHERE priority = @priorityID";
									IDbDataParameter[] parameters_6 = { DB.NewDBParameter("@priorityID", priorityID)};
									priority = DB.ExecuteScalar(sql, parameters_6).ToString();
								}

								sql = "SELECT teamname FROM htblteams t JOIN htblticketteam tt ON tt.teamid = t.teamid WHERE tt.ticketid = @ticketID";
								IDbDataParameter[] parameterTeam = { DB.NewDBParameter("@ticketID", ticketID) };
								object teamNameNullable = DB.ExecuteScalar(sql, parameterTeam);
								// A ticket without an htblticketteam row shows 'No team assigned'
								// rather than an empty team.
								var team = "No team assigned";
								if (teamNameNullable != null)
									team = teamNameNullable.ToString();

								string deadline = "";
								// deadline uses plain ToString instead of the fixed
								// yyyy-MM-ddTHH:mm:ss format used for CreationDate, so its form
								// follows the value's default text.
								if (dr["deadline"] != DBNull.Value)
								{
									deadline = dr["deadline"].ToString();
								}

								string user = "";
                                int userid = 0;
								// The htblusers name is shown when it is non-empty, otherwise the
								// AD username. A fromuserid with no htblusers row shows 'No user
								// assigned'.
								if (dr["fromuserid"] != DBNull.Value)
								{
                                    userid = (int)dr["fromuserid"];
									sql = "SELECT u.userid, ad.username, u.name FROM htblusers u \r\n                                                            LEFT OUTER JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username \r\n                                                            WHERE userid = @userID";
									IDbDataParameter[] parameters_8 = { DB.NewDBParameter("@userID", userid)};
									DataTable dt = DB.ExecuteDataset(sql, parameters_8);
									user = "No user assigned";
									if (dt.Rows.Count != 0)
									{
										if (dt.Rows[0]["name"] != DBNull.Value && !string.IsNullOrEmpty(dt.Rows[0]["name"].ToString()))
										{
											user = dt.Rows[0]["name"].ToString();
										}
										else
										{
											user = dt.Rows[0]["username"].ToString();
										}
									}
								}

								string agent = "";
                                int agentid = 0;
								if (dr["agentid"] != DBNull.Value)
								{
									int agentID = (int)dr["agentid"];
                                    // AgentID in the response is the agent's htblusers userid
                                    // looked up through htblagents, the same meaning AddTicket and
                                    // EditTicket give it. It is 0 when no user is linked.
                                    object agentUserID = DB.ExecuteScalar("SELECT userid FROM htblagents WHERE agentid = @agentID", new IDbDataParameter[] { DB.NewDBParameter("@agentID", agentID) });
                                    agentid = (agentUserID != null && agentUserID != DBNull.Value) ? (int)agentUserID : 0;
									// 'No agent assigned' stays when the name lookup returns null;
									// a ticket with a null agentid shows an empty Agent.
									agent = "No agent assigned";
									sql = "SELECT u.name, ad.username FROM htblusers u \r\n                                                                        JOIN htblagents a ON a.userid = u.userid \r\n                                                                        LEFT OUTER JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username \r\n                                                                        WHERE a.agentid = @agentID";
									IDbDataParameter[] parameters_9 = { DB.NewDBParameter("@agentID", agentID)};
									object ownerNullable = DB.ExecuteScalar(sql, parameters_9);
									if (ownerNullable != null)
									{
										agent = ownerNullable.ToString();
									}
								}

								bool followup = false;
								if(dr["flagged"] != DBNull.Value)
								{
									// flagged is read through its text form, so 'True' or 'False'
									// parses back to a bool.
									followup = Boolean.Parse(dr["flagged"].ToString());
								}
								
								// 29 pieces joined by string.Concat. Followup is written as a bare
								// JSON boolean after ToLower.
								object[] parms = new object[29];
								parms[0] = "{\"Success\": true , \"Message\": \"Ticket has been found\", \"TicketID\": ";
								parms[1] = ticketID;
								parms[2] = ", \"Subject\": \""; parms[3] = HttpUtility.JavaScriptStringEncode(subject);
								parms[4] = "\", \"Description\": \"";
                                parms[5] = HttpUtility.JavaScriptStringEncode(description);
								parms[6] = "\", \"CreationDate\": \"";
								parms[7] = HttpUtility.JavaScriptStringEncode(dateTime.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss"));
								parms[8] = "\" , \"Type\": \""; parms[9] = HttpUtility.JavaScriptStringEncode(type);
								parms[10] = "\", \"Priority\": \""; parms[11] = HttpUtility.JavaScriptStringEncode(priority);
								parms[12] = "\", \"State\": \""; parms[13] = HttpUtility.JavaScriptStringEncode(state);
								parms[14] = "\", \"Team\": \""; parms[15] = HttpUtility.JavaScriptStringEncode(team);
								parms[16] = "\", \"Deadline\": \""; parms[17] = HttpUtility.JavaScriptStringEncode(deadline);
								parms[18] = "\", \"Agent\": \""; parms[19] = HttpUtility.JavaScriptStringEncode(agent);
								parms[20] = "\", \"AgentID\": ";
								parms[21] = agentid;
								parms[22] = ", \"User\": \""; 
								parms[23] = HttpUtility.JavaScriptStringEncode(user);
								parms[24] = "\", \"UserID\": ";
								parms[25] = userid;
								parms[26] = ", \"Followup\" : ";
								parms[27] = followup.ToString().ToLower();
								parms[28] = "}";
								
								returnString = string.Concat(parms);
							}
							catch (Exception ex)
							{
								returnString = "{\"Success\": false , \"Message\": \"Oops! Something went wrong. -> " + HttpUtility.JavaScriptStringEncode(ex.Message) + "\"}";
							}
						}
						else
						{					
							returnString = "{\"Success\": false , \"Message\": \"No ticket found\"}";
						}
					}
					else
					{
						returnString = "{\"Success\": false , \"Message\": \"No ticket ID given.\"}";
					}
				}
				else
				{
					returnString = "{\"Success\": false , \"Message\": \"Invalid key. The update was unsuccessful\"}";
				}
			}
			else 
			{
				returnString = "{\"Success\": false , \"Message\": \"No key given. The update was unsuccessful\"}";
			}
			context.Response.Write(returnString);
		}
				
        /// <summary>
        /// Links one asset to a ticket. The asset is found by name, IP address or both, must match
        /// exactly one tblassets row and must not already be linked. Then an htblticketasset row
        /// and a history row with code 7 and the asset id are written, and the ticket's histid is
        /// moved to that row.
        /// </summary>
        private static void AddAsset()
		{
			HttpContext context = HttpContext.Current;
			string returnString = "";
			if (context.Request["key"] != null)
			{
				string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
				IDbDataParameter[] parameters = { DB.NewDBParameter("@key", context.Request["key"])};
				object apikey = DB.ExecuteScalar(sql, parameters);
				if ( apikey != null )
				{
					if (context.Request["ticketID"] != null)
					{
						int ticketID = int.Parse(context.Request["ticketID"]);
						sql = "SELECT * FROM htblticket WHERE ticketid=@ticketID";
						IDbDataParameter[] parameters_2 = { DB.NewDBParameter("@ticketID", ticketID)};
						DataTable ticket = DB.ExecuteDataset(sql, parameters_2);
						if (ticket.Rows.Count > 0)
						{
							DataRow dr = ticket.Rows[0];
							
							try
							{	
								// At least one of assetname and ipaddress is required. When both
								// are sent, both must match the same row.
								if (context.Request["assetname"] != null || context.Request["ipaddress"] != null)
								{
				                    DataTable asset = null;
				                    if (context.Request["assetname"] != null && context.Request["ipaddress"] != null)
				                    {
				                        sql = "SELECT assetid, assetname, ipaddress FROM tblassets WHERE assetname = @assetname AND ipaddress = @ip";
				                        IDbDataParameter[] assetParameters_1 = { DB.NewDBParameter("@assetname", context.Request["assetname"]), DB.NewDBParameter("@ip", context.Request["ipaddress"])};
				                        asset = DB.ExecuteDataset(sql, assetParameters_1);
				                    }
				                    else if (context.Request["assetname"] != null)
				                    {
				                        sql = "SELECT assetid, assetname, ipaddress FROM tblassets WHERE assetname = @assetname";
				                        IDbDataParameter[] assetParameters_2 = { DB.NewDBParameter("@assetname", context.Request["assetname"]) };
				                        asset = DB.ExecuteDataset(sql, assetParameters_2);
				                    }
				                    else if (context.Request["ipaddress"] != null)
				                    {
				                        sql = "SELECT assetid, assetname, ipaddress FROM tblassets WHERE ipaddress = @ip";
				                        IDbDataParameter[] assetParameters_3 = { DB.NewDBParameter("@ip", context.Request["ipaddress"]) };
				                        asset = DB.ExecuteDataset(sql, assetParameters_3);
				                    }
				                    // asset is non-null here because the surrounding if guarantees
				                    // one of the three lookups ran.
				                    if (asset.Rows.Count == 1)
				                    {
				                        // Values the client did not send are filled from the
				                        // matched row, so the response always shows both name and
				                        // IP.
				                        string assetname = context.Request["assetname"] ?? asset.Rows[0]["assetname"].ToString();
				                        string ipaddress = context.Request["ipaddress"] ?? asset.Rows[0]["ipaddress"].ToString();
				                        var assetID = (int)asset.Rows[0]["assetid"];
                                        sql = "SELECT assetid FROM htblticketasset WHERE ticketid = @ticketid AND assetid = @assetid";
                                        IDbDataParameter[] param = { DB.NewDBParameter("@ticketid", ticketID), DB.NewDBParameter("@assetid", assetID) };
                                        // The existing-link check stops the same asset being
                                        // linked twice; a repeat call answers 'already been
                                        // assigned' and writes nothing.
                                        bool selected = DB.ExecuteDataset(sql, param).Rows.Count > 0;
				                        if (!selected)
				                        {

				                            sql = "INSERT INTO htblticketasset (ticketid,assetid) VALUES (@ticketID, @assetID)";
				                            IDbDataParameter[] parameters_4 = { DB.NewDBParameter("@ticketID", ticketID), DB.NewDBParameter("@assetID", assetID) };
				                            DB.ExecuteNonQuery(sql, parameters_4);

				                            #region History

				                            // The ticket is read again with an INNER JOIN on
				                            // htblticketteam, so this path needs the ticket to
				                            // have a team link for Rows[0] to exist.
				                            sql = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
				                            IDbDataParameter[] parameters_5 = { DB.NewDBParameter("@p1", ticketID) };
				                            ticket = DB.ExecuteDataset(sql, parameters_5);

				                            int newhistID = 0;
				                            sql = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, assetid, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)";
				                            IDbDataParameter[] parameters_6 = { DB.NewDBParameter("@p1", -1), DB.NewDBParameter("@p2", ticketID), DB.NewDBParameter("@p3", 7), DB.NewDBParameter("@p4", ticket.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", ticket.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", ticket.Rows[0]["priority"]), DB.NewDBParameter("@p7", ticket.Rows[0]["teamid"]), DB.NewDBParameter("@p8", ticket.Rows[0]["agentid"]), DB.NewDBParameter("@p9", ticket.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", assetID) };
				                            DB.ExecuteInsert(sql, out newhistID, parameters_6);

				                            sql = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
				                            IDbDataParameter[] parameters_7 = { DB.NewDBParameter("@tid", ticketID), DB.NewDBParameter("@p1", newhistID) };
				                            DB.ExecuteNonQuery(sql, parameters_7);
				                            #endregion

				                            returnString = "{\"Success\": true, \"Message\": \"The asset has been successfully assigned.\", \"TicketID\": " + ticketID + ", \"Subject\": \"" + HttpUtility.JavaScriptStringEncode(dr["subject"].ToString()) + "\", \"Assetname\": \"" + HttpUtility.JavaScriptStringEncode(assetname) + "\", \"IPAddress\": \"" + HttpUtility.JavaScriptStringEncode(ipaddress) + "\" }";
				                        }
				                        else
				                        {
				                            returnString = "{\"Success\": false, \"Message\": \"The asset has already been assigned.\"}";
				                        }
				                    }
				                    else if (asset.Rows.Count == 0)
				                    {
				                        returnString = "{\"Success\": false, \"Message\": \"Such asset does not exist.\"}";
				                    }
				                    else if (asset.Rows.Count > 1)
				                    {
				                        // Several matches are refused rather than one being
				                        // picked; the message asks for both values to narrow the
				                        // match.
				                        returnString = "{\"Success\": false, \"Message\": \"Multiple assets were found with given parameters. Try submitting both assetname and ip-address\"}";
				                    }
								}
								else
								{
									returnString = "{\"Success\": false, \"Message\": \"No asset parameters are given. No asset could be assigned\"}";
								}
							}
							catch (Exception ex)
							{
								returnString = "{\"Success\": false, \"Message\": \"Something went wrong. The asset could not be assigned -> " + HttpUtility.JavaScriptStringEncode(ex.Message) + "\"}";
							}
						}
						else
						{
                            returnString = "{\"Success\": false, \"Message\": \"No ticket found. The asset could not be assigned\"}";
                        }
					}
					else
					{
                        returnString = "{\"Success\": false, \"Message\": \"No ticket ID given. The asset could not be assigned\"}";
                    }
				}
				else 
				{
					returnString = "{\"Success\": false, \"Message\": \"Invalid key. The asset could not be assigned\"}";
				}
			}
			else
			{
                returnString = "{\"Success\": false, \"Message\": \"No key given. The asset could not be assigned\"}";
            }
            context.Response.Write(returnString);
		}

        /// <summary>
        /// Reverses AddAsset. The same lookup finds exactly one asset; if it is linked to the
        /// ticket, the link row is deleted and a history row with code 14 and the asset id is
        /// added.
        /// </summary>
        private static void RemoveAsset()
		{
			HttpContext context = HttpContext.Current;
			string returnString = "";
			if (context.Request["key"] != null)
			{
				string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
				IDbDataParameter[] parameters = { DB.NewDBParameter("@key", context.Request["key"]) };
				object apikey = DB.ExecuteScalar(sql, parameters);
				if (apikey != null)
				{
					if (context.Request["ticketID"] != null)
					{
						int ticketID = int.Parse(context.Request["ticketID"]);
						sql = "SELECT * FROM htblticket WHERE ticketid=@ticketID";
						IDbDataParameter[] parameters_2 = { DB.NewDBParameter("@ticketID", ticketID) };
						DataTable ticket = DB.ExecuteDataset(sql, parameters_2);
						if (ticket.Rows.Count > 0)
						{
							DataRow dr = ticket.Rows[0];

							try
							{
								DataTable asset = null;
								// asset is declared outside this check but is only read inside it,
								// after one of the three lookups has set it.
								if (context.Request["assetname"] != null || context.Request["ipaddress"] != null)
								{
									if (context.Request["assetname"] != null && context.Request["ipaddress"] != null)
									{
										sql = "SELECT assetid, assetname, ipaddress FROM tblassets WHERE assetname = @assetname AND ipaddress = @ip";
										IDbDataParameter[] assetParameters_1 = { DB.NewDBParameter("@assetname", context.Request["assetname"]), DB.NewDBParameter("@ip", context.Request["ipaddress"]) };
										asset = DB.ExecuteDataset(sql, assetParameters_1);
									}
									else if (context.Request["assetname"] != null)
									{
										sql = "SELECT assetid, assetname, ipaddress FROM tblassets WHERE assetname = @assetname";
										IDbDataParameter[] assetParameters_2 = { DB.NewDBParameter("@assetname", context.Request["assetname"]) };
										asset = DB.ExecuteDataset(sql, assetParameters_2);
									}
									else if (context.Request["ipaddress"] != null)
									{
										sql = "SELECT assetid, assetname, ipaddress FROM tblassets WHERE ipaddress = @ip";
										IDbDataParameter[] assetParameters_3 = { DB.NewDBParameter("@ip", context.Request["ipaddress"]) };
										asset = DB.ExecuteDataset(sql, assetParameters_3);
									}
									if (asset.Rows.Count == 1)
									{
										string assetname = context.Request["assetname"] ?? asset.Rows[0]["assetname"].ToString();
										string ipaddress = context.Request["ipaddress"] ?? asset.Rows[0]["ipaddress"].ToString();
										var assetID = (int)asset.Rows[0]["assetid"];

										sql = "SELECT assetid FROM htblticketasset WHERE ticketid = @ticketid AND assetid = @assetid";
										IDbDataParameter[] param = { DB.NewDBParameter("@ticketid", ticketID), DB.NewDBParameter("@assetid", assetID) };
										bool selected = DB.ExecuteDataset(sql, param).Rows.Count > 0;
										// Unlinking requires an existing link; without one the
										// reply says the asset is not assigned and nothing
										// changes.
										if (selected)
										{

											sql = "DELETE htblticketasset WHERE assetid = @assetid AND ticketid = @ticketid";
											IDbDataParameter[] parameters_4 = { DB.NewDBParameter("@assetid", assetID), DB.NewDBParameter("@ticketid", ticketID) };
											DB.ExecuteNonQuery(sql, parameters_4);

											#region History

											// As in AddAsset, the ticket is read again through an
											// INNER JOIN on htblticketteam, which requires a team
											// link for the history row to be built.
											sql = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
											IDbDataParameter[] parameters_5 = { DB.NewDBParameter("@p1", ticketID) };
											ticket = DB.ExecuteDataset(sql, parameters_5);

											int newhistID = 0;
											sql = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, assetid, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)";
											IDbDataParameter[] parameters_6 = { DB.NewDBParameter("@p1", -1), DB.NewDBParameter("@p2", ticketID), DB.NewDBParameter("@p3", 14), DB.NewDBParameter("@p4", ticket.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", ticket.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", ticket.Rows[0]["priority"]), DB.NewDBParameter("@p7", ticket.Rows[0]["teamid"]), DB.NewDBParameter("@p8", ticket.Rows[0]["agentid"]), DB.NewDBParameter("@p9", ticket.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", assetID) };
											DB.ExecuteInsert(sql, out newhistID, parameters_6);

											sql = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
											IDbDataParameter[] parameters_7 = { DB.NewDBParameter("@tid", ticketID), DB.NewDBParameter("@p1", newhistID) }; 
											DB.ExecuteNonQuery(sql, parameters_7);
											#endregion

											// Success echoes the ticket subject and the asset's
											// name and IP, filled from tblassets when the client
											// sent only one of them.
											returnString = "{\"Success\": true, \"Message\": \"The asset has been unassigned\", \"TicketID\": " + ticketID + ", \"Subject\": \"" + HttpUtility.JavaScriptStringEncode(dr["subject"].ToString()) + "\", \"Assetname\": \"" + HttpUtility.JavaScriptStringEncode(assetname) + "\", \"IPAddress\": \"" + HttpUtility.JavaScriptStringEncode(ipaddress) + "\" }";
										}
										else
										{
											returnString = "{\"Success\": false, \"Message\": \"This asset is not assigned. The asset could not be unassigned\"}";
										}
									}
									else if (asset.Rows.Count == 0)
									{
										returnString = "{\"Success\": false, \"Message\": \"Such asset does not exist.\"}";
									}
									else if (asset.Rows.Count > 1)
									{
										returnString = "{\"Success\": false, \"Message\": \"Multiple assets were found with given parameters. Try submitting both assetname and ip-address\"}";
									}
								}
								else
								{
									returnString = "{\"Success\": false, \"Message\": \"No asset parameters are given. No asset could be unassigned\"}";
								}
							}
							catch (Exception ex)
							{
								returnString = "{\"Success\": false, \"Message\": \"Something went wrong. The asset could not be unassigned -> " + HttpUtility.JavaScriptStringEncode(ex.Message) + "\"}";
							}
						}
						else
						{

							returnString = "{\"Success\": false, \"Message\": \"No ticket found. The asset could not be unassigned\"}";
						}
					}
					else
					{
						returnString = "{\"Success\": false, \"Message\": \"No ticket ID given. The asset could not be unassigned\"}";
					}
				}
				else
				{
					returnString = "{\"Success\": false, \"Message\": \"Invalid key. The asset could not be unassigned\"}";
				}
			}
			else
			{
				returnString = "{\"Success\": false, \"Message\": \"No key given. The asset could not be unassigned\"}";
			}
			context.Response.Write(returnString);
		}
				
        /// <summary>
        /// Lists every asset linked to a ticket as objects with Assetname and IPAddress. A ticket
        /// with none yields an empty Assets array with Success true.
        /// </summary>
        private static void GetAssets()
		{
			HttpContext context = HttpContext.Current;
			if (context.Request["key"] != null)
			{
				string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
				IDbDataParameter[] parameters = { DB.NewDBParameter("@key", context.Request["key"])};
				object apikey = DB.ExecuteScalar(sql, parameters);
				if ( apikey != null )
				{
					if (context.Request["ticketID"] != null)
					{
						int ticketID = int.Parse(context.Request["ticketID"]);
						sql = "SELECT * FROM htblticket WHERE ticketid=@ticketID";
						IDbDataParameter[] parameters_2 = { DB.NewDBParameter("@ticketID", ticketID)};
						DataTable ticket = DB.ExecuteDataset(sql, parameters_2);
						if (ticket.Rows.Count > 0)
						{
							DataRow dr = ticket.Rows[0];
							
							try
							{
                                sql = @"SELECT assetname, ipaddress FROM tblassets a
                                                                     JOIN htblticketasset ta ON ta.assetid = a.assetid
                                                                     WHERE ta.ticketid = @ticketid";
                                IDbDataParameter[] param = { DB.NewDBParameter("@ticketid", ticketID)};
                                DataTable assets = DB.ExecuteDataset(sql,param);

                                StringBuilder returnString = new StringBuilder();
								foreach (DataRow asset in assets.Rows)
								{
                                    // Each object ends with a comma; TrimEnd(',') on the joined
                                    // text removes the one after the last object, so the array
                                    // stays valid.
                                    returnString.Append("{ \"Assetname\" : \"" + HttpUtility.JavaScriptStringEncode(asset["assetname"].ToString()) + "\", \"IPAddress\" : \"" + HttpUtility.JavaScriptStringEncode(asset["ipaddress"].ToString()) + "\" },");
								}
								object[] parms = new object[7];		
								parms[0] = "{\"Success\": true, \"Message\": \"The assigned assets are successfully returned.\", \"TicketID\": ";
								parms[1] = ticketID;
								parms[2] = ", \"Subject\": \"";
								parms[3] = HttpUtility.JavaScriptStringEncode(dr["subject"].ToString());
								parms[4] = "\", \"Assets\": [";
								parms[5] = returnString.ToString().TrimEnd(',');
								parms[6] = "] }";

								context.Response.Write(string.Concat(parms));
							}
							catch (Exception ex)
							{
								context.Response.Write("{\"Success\": false, \"Message\": \"Something went wrong. No assets could be returned -> " + HttpUtility.JavaScriptStringEncode(ex.Message) + "\"}");
							}
						}
						else
						{
							context.Response.Write("{\"Success\": false, \"Message\": \"No ticket found. No assets could be returned\"}");
						}
					}
					else
					{
						context.Response.Write("{\"Success\": false, \"Message\": \"No ticket ID given. No assets could be returned\"}");
					}
				}
				else 
				{
					context.Response.Write("{\"Success\": false, \"Message\": \"Invalid key. No assets could be returned\"}");
				}
			}
			else
			{
				context.Response.Write("{\"Success\": false, \"Message\": \"No key given. No assets could be returned\"}");
			}
		}

        /// <summary>
        /// Adds a note to an existing ticket on behalf of a user that GetUser resolves or prepares
        /// for creation. It links that user to the ticket when they are neither its requester nor
        /// an agent, and copies the ticket's latest email message id onto the note. It then writes
        /// a history row and attaches uploaded files.
        /// </summary>
        private static void AddNote()
		{
			HttpContext context = HttpContext.Current;
			string text;
            StringBuilder returnValue = new StringBuilder();
            int typeValue = 0;
            bool success;
            StringBuilder errors = new StringBuilder();
            string stringType = "";
            string username = "";
            string detailValue = "";

            List<string> files;

            success = true;
            files = new List<string>();
            if (context.Request["key"] != null)
            {
				string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
				IDbDataParameter[] parameters_5 = { DB.NewDBParameter("@key", context.Request["key"])};
				if (DB.ExecuteDataset(sql, parameters_5).Rows.Count != 0)
				{
					if (context.Request["ticketID"] != null)
					{
						// ticketID is parsed before the try, so a non-numeric value throws out of
						// the handler instead of producing a JSON failure.
						int ticketID = int.Parse(context.Request["ticketID"]);
						sql = "SELECT * FROM htblticket WHERE ticketid=@ticketID";
						IDbDataParameter[] parameters_6 = { DB.NewDBParameter("@ticketID", ticketID)};
						DataTable ticket = DB.ExecuteDataset(sql, parameters_6);
						if (ticket.Rows.Count > 0)
						{
							try
							{
								DataRow dr = ticket.Rows[0];

								text = "";
								// text is required but may be empty. It gets the same MsoNormal
								// and MsoListParagraph cleanup and sanitizing as a ticket
								// description.
								if (context.Request["text"] != null)
								{
									text = context.Request["text"];
									text = text.Replace("<p class=\"MsoNormal\"><o:p>&nbsp;</o:p></p>", "");
									text = text.Replace("<p class=\"MsoNormal\">&nbsp;</p>", "");
									text = text.Replace(" class=\"MsoNormal\"", "");
									text = text.Replace(" class=\"MsoListParagraph\"", "");
                                    text = HtmlSanitizer.SanitizeHtml(text, new string[0]);
								}
								else
								{
									success = false;
									errors.Append("No text for the note is given. | ");
								}
					
								// public or 1 gives type 1; internal, private or 2 gives type 2,
								// in any letter case. Any other non-blank value, and a blank one,
								// falls back to public rather than failing.
								if (!string.IsNullOrWhiteSpace(context.Request["type"]))
								{
									switch (context.Request["type"].ToLowerInvariant())
									{
										case "public":
										case "1":
											typeValue = 1;
											stringType = "Public";
										break;
										case "internal":
										case "private":
										case "2":
											typeValue = 2;
											stringType = "Internal";
											break;
										default:
											typeValue = 1;
											stringType = "Public";
											break;
									}
								}
								else
								{
									typeValue = 1;
									stringType = "Public";
								}
								
								// The note date defaults to the value of DB.GetDBDate(). A client
								// date is parsed with the current culture and no style flags,
								// unlike AddTicket's RoundtripKind parse.
								DateTime noteDate = DB.GetDBDate();
								if (context.Request["date"] != null)
								{
									try
									{
										noteDate = DateTime.Parse(context.Request["date"]);
									}
									catch (FormatException)
									{
										errors.Append("Given date is not in a correct format: '" + context.Request["date"] + "' | ");
										success = false;
									}
								}
						

								string userEmail = "";
								string userName = "";
								string domain = "";
								string foundUserName = "";
								int userID = 0;

                                //Get user
                                GetUser(context.Request["username"], context.Request["email"],
                                    context.Request["displayname"], ref userID, ref foundUserName, ref userEmail,
                                    ref userName,
                                    ref detailValue, ref errors, ref success);
                                // The User field in the response is the name GetUser resolved: the
                                // htblusers name, else the AD username. For a new user prepared
                                // from email alone it stays empty.
                                username = foundUserName;
                                    

								if (success)
								{
									// detailValue holds GetUser's insert statement. When it is
									// set, the new user is created and then linked to the ticket
									// with relation type 1.
									if (detailValue != "")
									{
										sql = detailValue;
										IDbDataParameter[] parameters_2 = { DB.NewDBParameter("@email", userEmail), DB.NewDBParameter("@username", username), DB.NewDBParameter("@domain",domain), DB.NewDBParameter("@name", userName) };
										DB.ExecuteInsert(sql, out userID, parameters_2);
										sql = "INSERT INTO htblticketuserrelation (ticketid, userid, type, date) VALUES (@ticketid, @userid, 1, GETDATE())";
										IDbDataParameter[] parameters_3 = { DB.NewDBParameter("@ticketid", ticketID), DB.NewDBParameter("@userid",userID)};
										DB.ExecuteNonQuery(sql, parameters_3);
										errors.Append("Given user didnt't exist but is created.");
									}
									else
									{
										// An existing user is linked to the ticket with relation
										// type 1 unless they are the ticket's requester or appear
										// in htblagents. The check expects exactly one matching
										// row.
										sql = @"SELECT * FROM htblusers WHERE (userid IN (SELECT userid FROM htblusers u JOIN htblticket t ON t.fromuserid = u.userid WHERE t.fromuserid = @ticketowner) OR userid IN (SELECT userid FROM htblagents)) AND userid = @userid";
										IDbDataParameter[] parameters_4 = { DB.NewDBParameter("@ticketowner", dr["fromuserid"]), DB.NewDBParameter("@userid",userID)};
										var doesuserexist = DB.ExecuteDataset(sql, parameters_4).Rows.Count == 1; 
										if(!doesuserexist)
										{
											sql = "INSERT INTO htblticketuserrelation (ticketid, userid, type, date) VALUES (@ticketid, @userid, 1, GETDATE())";
											IDbDataParameter[] parameters_3 = { DB.NewDBParameter("@ticketid", ticketID), DB.NewDBParameter("@userid",userID)};
											DB.ExecuteNonQuery(sql, parameters_3);
										}
									}

									
									// The newest non-null emailmessageid among the ticket's notes
									// is copied onto the new note; with none, DBNull is stored.
									sql = "SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 AND emailmessageid IS NOT NULL ORDER BY date DESC";
									IDbDataParameter[] parameters_9 = { DB.NewDBParameter("@p1", ticketID)};
									DataTable last_eMsgID = DB.ExecuteDataset(sql, parameters_9);

									int noteID;
									// A DateTime.MinValue noteDate lets the database's getDate()
									// fill the date; any other value is stored as given.
									if (noteDate == DateTime.MinValue)
									{
										sql = "INSERT INTO htblnotes (ticketid,userid,date,note,notetype,emailmessageid) VALUES (@ticketid,@userid,getDate(),@note,@type,@emailmessageid)";
										IDbDataParameter[] parameters_10 = { DB.NewDBParameter("@ticketid", ticketID), DB.NewDBParameter("@userid",userID), DB.NewDBParameter("@note",text), DB.NewDBParameter("@type",typeValue), DB.NewDBParameter("@emailmessageid", (last_eMsgID.Rows.Count > 0 ? last_eMsgID.Rows[0]["emailmessageid"] : DBNull.Value)) };
										DB.ExecuteInsert(sql, out noteID, parameters_10);
									}
									else
									{
										sql = "INSERT INTO htblnotes (ticketid,userid,date,note,notetype,emailmessageid) VALUES (@ticketid,@userid,@date,@note,@type,@emailmessageid)";
										IDbDataParameter[] parameters_11 = { DB.NewDBParameter("@ticketid", ticketID), DB.NewDBParameter("@userid",userID), DB.NewDBParameter("@note",text), DB.NewDBParameter("@type",typeValue), DB.NewDBParameter("@date",noteDate), DB.NewDBParameter("@emailmessageid", (last_eMsgID.Rows.Count > 0 ? last_eMsgID.Rows[0]["emailmessageid"] : DBNull.Value)) };
										DB.ExecuteInsert(sql, out noteID, parameters_11);
									}
									
									#region History
									// LEFT JOIN on the team keeps this working for tickets without
									// a team link, and teamid is then DBNull in the history row.
									sql = "SELECT TOP 1 htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.fromuserid, htblticket.ticketstateid, htblticket.agentid \r\n                                                            FROM htblticket \r\n                                                            LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid \r\n                                                            JOIN htblnotes ON htblnotes.ticketid = htblticket.ticketid \r\n                                                            WHERE htblticket.ticketid = @p1 ORDER BY htblnotes.date DESC";
									IDbDataParameter[] parameters_12 = { DB.NewDBParameter("@p1", ticketID)};
									DataTable dt = DB.ExecuteDataset(sql, parameters_12);

									int histID = 0;
									// History code 11 is used for public notes and 12 for internal
									// ones. As in AddTicket, @p3 fills ticketid and @p2 fills
									// typeid.
									sql = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid) VALUES (@p1,@p3,@p2,@p4,@p5,@p6,@p7,@p8,@p9,@p10)";
									IDbDataParameter[] parameters_13 = { DB.NewDBParameter("@p1", -1), DB.NewDBParameter("@p2",(typeValue == 1 ? 11 : 12)), DB.NewDBParameter("@p3", ticketID), DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt.Rows[0]["priority"]), DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]), DB.NewDBParameter("@p8", dt.Rows[0]["agentid"]), DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", noteID) };
									DB.ExecuteInsert(sql, out histID, parameters_13);
									
									// Only a public note updates userid_lastnote. @p2 is passed
									// either way, and the statement does not use it for internal
									// notes.
									sql = "UPDATE htblticket SET updated = GETDATE(), histid = @p1"  + (typeValue == 1 ? ", userid_lastnote = @p2" : "") + " WHERE ticketid = @tid";
									IDbDataParameter[] parameters_14 = { DB.NewDBParameter("@tid", ticketID), DB.NewDBParameter("@p1", histID), DB.NewDBParameter("@p2", userID) };
									DB.ExecuteNonQuery(sql, parameters_14);
									#endregion
                                    


                                    // Files are stored against the note just inserted, so noteID
                                    // must exist before GetFileArray runs.
                                    if (context.Request.Files.Count > 0)
                                    {
                                        files = GetFileArray(context, noteID);
                                        
                                    }
									if (context.Request.Files.Count == 0)
									{
                                        returnValue = new StringBuilder("{\"Success\": true, \"Message\": \"The creation was successful. " + HttpUtility.JavaScriptStringEncode(errors.ToString()) + "\", \"TicketID\": " + ticketID + ", \"Subject\": \"" + HttpUtility.JavaScriptStringEncode(dr["subject"].ToString()) + "\" , \"Noteid\": \"" + noteID + "\" , \"Text\": \"" + HttpUtility.JavaScriptStringEncode(text) + "\" , \"User\": \"" + HttpUtility.JavaScriptStringEncode(username) + "\" , \"UserID\": \"" + userID + "\" , \"CreationDate\": \"" + HttpUtility.JavaScriptStringEncode(noteDate.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss")) + "\", \"Type\": \"" + HttpUtility.JavaScriptStringEncode(stringType) + "\"}");
                                    }
                                    else
                                    {
                                        // Matches the reply without files, plus a Files array of
                                        // the posted names. Noteid and UserID are quoted strings
                                        // in this reply, unlike the bare numbers AddTicket
                                        // returns.
                                        returnValue = new StringBuilder("{\"Success\": true, \"Message\": \"The creation was successful. " + HttpUtility.JavaScriptStringEncode(errors.ToString()) + "\", \"TicketID\": " + ticketID + ", \"Subject\": \"" + HttpUtility.JavaScriptStringEncode(dr["subject"].ToString()) + "\" , \"Noteid\": \"" + noteID + "\" , \"Text\": \"" + HttpUtility.JavaScriptStringEncode(text) + "\" , \"User\": \"" + HttpUtility.JavaScriptStringEncode(username) + "\" , \"UserID\": \"" + userID + "\" , \"CreationDate\": \"" + HttpUtility.JavaScriptStringEncode(noteDate.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss")) + "\", \"Type\": \"" + HttpUtility.JavaScriptStringEncode(stringType) + "\" ,  \"Files\": ");
                                        returnValue.Append('[');
                                        foreach (var file in files)
                                        {
                                            returnValue.Append("\"" + file + "\"");
                                            if (files.IndexOf(file) != files.Count() - 1)
                                            {
                                                returnValue.Append(", ");
                                            }

                                        }
                                        returnValue.Append(']');
                                        returnValue.Append('}');
                                    }
								}
								else
								{
									// The failure message is the trimmed errors text, for example
									// 'No text for the note is given'.
									char[] chars = new char[] { '|', ' ' };
									errors = new StringBuilder(errors.ToString().TrimEnd(chars));
									returnValue = new StringBuilder("{\"Success\": false, \"Message\": \"The creation was unsuccessful. -> " + HttpUtility.JavaScriptStringEncode(errors.ToString()) + "\"}");
								}
							}
							catch (Exception ex)
							{
								returnValue = new StringBuilder("{\"Success\": false, \"Message\": \"Something went wrong. The creation was unsuccessful. -> " + HttpUtility.JavaScriptStringEncode(ex.Message) + "\"}");
							}
						}
						else
						{
                            returnValue = new StringBuilder("{\"Success\": false, \"Message\": \"No ticket found. The creation was unsuccessful\"}");
                        }
					}
					else
					{
                        returnValue = new StringBuilder("{\"Success\": false, \"Message\": \"No ticket ID given. The creation was unsuccessful\"}");
                    }
				}
				else 
				{
                    returnValue = new StringBuilder("{\"Success\": false, \"Message\": \"Invalid key. The creation was unsuccessful\"}");
                }
			}
			else
			{
                returnValue = new StringBuilder("{\"Success\": false, \"Message\": \"No key given. The creation was unsuccessful\"}");
            }
            context.Response.Write(returnValue);
		}
				
        /// <summary>
        /// Replaces the text of one note found by id. Only text can change; without text the call
        /// fails with 'No update parameters given'. A history row with code 22 and agentid -1 is
        /// added, but this method does not touch htblticket.histid or updated.
        /// </summary>
        private static void EditNote()
		{
			HttpContext context = HttpContext.Current;
            DataRow noteRow, ticketRow;
            string text;
            int noteID;
            string note;
                

            note = "";
			if (context.Request["key"] != null)
			{
				string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
				IDbDataParameter[] parameters_7 = { DB.NewDBParameter("@key", context.Request["key"])};
				if (DB.ExecuteDataset(sql, parameters_7).Rows.Count != 0)
				{
					if (context.Request["noteid"] != null)
					{
						// int.Parse on noteid runs before the try, so non-numeric input throws out
						// of the handler.
						noteID = int.Parse(context.Request["noteid"]);
						sql = "SELECT * FROM htblnotes WHERE noteid=@noteid";
						IDbDataParameter[] parameters_8 = { DB.NewDBParameter("@noteid", noteID)};
						var theNote = DB.ExecuteDataset(sql, parameters_8);
						if (theNote.Rows.Count > 0)
						{
							try
							{
								noteRow = theNote.Rows[0];
								
                                sql = "SELECT * FROM htblticket WHERE ticketid=@ticketID";
                                IDbDataParameter[] parameters_1 = { DB.NewDBParameter("@ticketID", noteRow["ticketid"].ToString()) };
                                // Rows[0] throws when the note's ticket row is missing, and the
                                // catch reports that as an unsuccessful update.
                                ticketRow = DB.ExecuteDataset(sql, parameters_1).Rows[0];

                                string username = "";
                                int userID = 0;
                                if (noteRow["userid"] != DBNull.Value)
                                {
                                    userID = (int)noteRow["userid"];
                                    sql = "SELECT name FROM htblusers WHERE userid = @userID";
                                    IDbDataParameter[] param = { DB.NewDBParameter("@userID", userID) };
                                    // The author's display name comes only from htblusers.name;
                                    // unlike GetTicket there is no fallback to an AD username.
                                    username = DB.ExecuteScalar(sql, param).ToString();
                                }

                                text = "";
                                if (context.Request["text"] != null)
								{
									text = context.Request["text"];
									// Unlike AddTicket and AddNote, the MsoNormal and
									// MsoListParagraph cleanup is not applied before sanitizing.
									text = HtmlSanitizer.SanitizeHtml(text, new string[0]);
									note = "note = @note";
								}

								if (note != "")
								{
									// note is either empty or the fixed text 'note = @note', so
									// this statement has a single shape.
									sql = "UPDATE htblnotes SET " + (note) + " WHERE noteid=@noteid";
									IDbDataParameter[] parameters_16 = { DB.NewDBParameter("@noteid", noteID), DB.NewDBParameter("@note", text)};
									DB.ExecuteNonQuery(sql, parameters_16);

									#region History
									sql = @"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, htblticket.date,
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
									// The ticket id is read again from htblnotes by noteid for the
									// history row. The INNER JOIN on htblticketteam means a ticket
									// without a team link gives no row, and the history insert
									// then throws.
									IDbDataParameter[] parameters_17 = { DB.NewDBParameter("@p1", DB.ExecuteScalar("SELECT ticketid FROM htblnotes WHERE noteid = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", noteID) })) };
									DataTable dt = DB.ExecuteDataset(sql, parameters_17);
									
									sql = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)";
									IDbDataParameter[] parameters_18 = { DB.NewDBParameter("@p1", -1), DB.NewDBParameter("@p2", dt.Rows[0]["ticketid"]), DB.NewDBParameter("@p3", 22), DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt.Rows[0]["priority"]), DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]), DB.NewDBParameter("@p8", -1), DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", noteID) };
									DB.ExecuteNonQuery(sql, parameters_18);
									#endregion

                                    object[] parms = new object[15];
									parms[0] = "{\"Success\": true, \"Message\": \"The update was successful.\", \"NoteID\": "; parms[1] = noteID;
									parms[2] = " , \"Text\": \""; parms[3] = HttpUtility.JavaScriptStringEncode(text);
									parms[4] = "\" , \"User\": \""; parms[5] = HttpUtility.JavaScriptStringEncode(username);
									// UserID is written inside quotes, so clients receive it as a
									// string. CreationDate here is the ticket's date from dt, not
									// the note's.
									parms[6] = "\" , \"UserID\": \""; parms[7] = userID;
									parms[8] = "\" , \"CreationDate\": \""; 
                                    parms[9] = HttpUtility.JavaScriptStringEncode(((DateTime)dt.Rows[0]["date"]).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss")); 
									parms[10] = "\", \"TicketID\": "; parms[11] = HttpUtility.JavaScriptStringEncode(ticketRow["ticketid"].ToString());
									parms[12] = ", \"Subject\": \""; parms[13] = HttpUtility.JavaScriptStringEncode(ticketRow["subject"].ToString());
									parms[14] = "\"}";
									
									context.Response.Write(string.Concat(parms));
								}
								else
								{
									context.Response.Write("{\"Success\": false, \"Message\": \"No update parameters given. The update was unsuccessful.\"}");
								}
							}
							catch (Exception ex)
							{
								context.Response.Write("{\"Success\": false, \"Message\": \"Something went wrong. The update was unsuccessful. -> " + HttpUtility.JavaScriptStringEncode(ex.Message) + "\"}");
							}
						}
						else
						{
							context.Response.Write("{\"Success\": false, \"Message\": \"No note found. The update was unsuccessful\"}");
						}
					}
					else
					{
						context.Response.Write("{\"Success\": false, \"Message\": \"No note ID given. The update was unsuccessful\"}");
					}
				}
				else 
				{
					context.Response.Write("{\"Success\": false, \"Message\": \"Invalid key. The update was unsuccessful\"}");
				}
			}
			else
			{
				context.Response.Write("{\"Success\": false, \"Message\": \"No key given. The update was unsuccessful\"}");
			}
		}
				
        /// <summary>
        /// Returns every note of a ticket except notetype 3, the description that AddTicket stores.
        /// Each note carries its author name from htblusers and the raw date text.
        /// </summary>
        private static void GetNotes()
		{
			HttpContext context = HttpContext.Current;
			if (context.Request["key"] != null)
			{
				string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
				IDbDataParameter[] parameters = { DB.NewDBParameter("@key", context.Request["key"]) };
				if (DB.ExecuteScalar(sql, parameters) != null)
				{
					if (context.Request["ticketID"] != null)
					{
						int ticketID = int.Parse(context.Request["ticketID"]);
						sql = "SELECT * FROM htblticket WHERE ticketid=@ticketID";
						IDbDataParameter[] parameters_2 = { DB.NewDBParameter("@ticketID", ticketID)};
						DataTable ticket = DB.ExecuteDataset(sql, parameters_2);
						if (ticket.Rows.Count > 0)
						{
							DataRow dr = ticket.Rows[0];
							
							try
							{
								sql = "SELECT * FROM htblnotes WHERE noteType != 3 AND ticketid = @ticketid";
								IDbDataParameter[] parameters_3 = { DB.NewDBParameter("@ticketid", ticketID) };
								DataTable notes = DB.ExecuteDataset(sql, parameters_3);

								StringBuilder returnString = new StringBuilder();
								foreach (DataRow dr2 in notes.Rows)
								{
									// Notes without a userid, or whose userid has no htblusers
									// name, report 'No user assigned' with UserID 0.
									string username = "No user assigned";
									int userid = 0;
									if (dr2["userid"] != DBNull.Value)
									{
										userid = (int)dr2["userid"];
										sql = "SELECT name FROM htblusers WHERE userid = @userid";
										IDbDataParameter[] parameters_4 = { DB.NewDBParameter("@userid", userid)};
										object name = DB.ExecuteScalar(sql, parameters_4);
										if (name != null)
										{
											username = name.ToString();
										}
									}
                                    // CreationDate here is the date column's ToString text, not
                                    // the fixed format used elsewhere, and UserID is quoted. Each
                                    // object ends with a comma that the later TrimEnd removes from
                                    // the last one.
                                    returnString.Append("{ \"NoteID\" : " + dr2["noteID"] + ", \"text\" : \"" + HttpUtility.JavaScriptStringEncode(dr2["note"].ToString()) + "\" , \"User\": \"" + HttpUtility.JavaScriptStringEncode(username) + "\" , \"UserID\": \"" + userid + "\" , \"CreationDate\": \"" + HttpUtility.JavaScriptStringEncode(dr2["date"].ToString()) + "\" },");
								}

								object[] parms = new object[7];
								parms[0] = "{\"Success\": true, \"Message\": \"The notes are successfully returned.\", \"TicketID\": ";
								parms[1] = ticketID;
								parms[2] = ", \"Subject\": \"";
								parms[3] = HttpUtility.JavaScriptStringEncode(dr["subject"].ToString());
								parms[4] = "\", \"Notes\": [";
								parms[5] = returnString.ToString().TrimEnd(',');
								parms[6] = "] }";

								context.Response.Write(string.Concat(parms));
							}
							catch (Exception ex)
							{
								context.Response.Write("{\"Success\": false, \"Message\": \"Something went wrong. The update was unsuccessful. -> " + HttpUtility.JavaScriptStringEncode(ex.Message) + "\", \"TicketID\": " + ticketID + ", \"Subject\": \"\", CreationDate: \"\" , Type: \"\", Priority: \"\", State: \"\", Team: \"\", Deadline: \"\", Agent: \"\", AgentID: \"\", User: \"\", UserID: \"\", FollowUp : \"\" }");
							}
						}
						else
						{
							context.Response.Write("{\"Success\": false, \"Message\": \"No ticket found. The update was unsuccessful\"}");
						}
					}
					else
					{
						context.Response.Write("{\"Success\": false, \"Message\": \"No ticket ID given. The update was unsuccessful\"}");
					}
				}
				else 
				{
					context.Response.Write("{\"Success\": false, \"Message\": \"Invalid key. The update was unsuccessful\"}");
				}
			}
			else
			{
				context.Response.Write("{\"Success\": false, \"Message\": \"No key given. The update was unsuccessful\"}");
			}
		}
				
        /// <summary>
        /// Searches tickets with optional filters. Each filter adds a condition, and state,
        /// priority and type also add a join; conditions are combined with AND. At least one filter
        /// is required. DISTINCT is needed because the join on htblnotes yields one row per note.
        /// </summary>
        private static void SearchTickets()
		{
			HttpContext context = HttpContext.Current;
			try
			{
				if (context.Request["key"] != null)
				{
					string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
					IDbDataParameter[] parameters = { DB.NewDBParameter("@key", context.Request["key"]) };
					object apikey = DB.ExecuteScalar(sql, parameters);
					if (apikey != null)
					{
						sql = "SELECT DISTINCT t.TicketID FROM htblticket t JOIN htblnotes n ON t.ticketid = n.ticketid";
						List<string> statementParams = new List<string>();
						List<IDbDataParameter> statementParameters = new List<IDbDataParameter>();
						// maxresults defaults to 100, and a value that fails TryParse becomes 0.
						// Zero or less returns only the count: 250 matches with maxresults=0 give
						// Count 250 and no list, while maxresults=100 with 250 matches fails with
						// 'Too many results'.
						int maxResults = 100;
						if (context.Request["maxresults"] != null)
						{
							int.TryParse(context.Request["maxresults"], out maxResults);
						}
						
						if (context.Request["state"] != null)
						{
							// The htblticketstates join is added only when filtering by state, so
							// the alias s exists only when its condition is present.
							sql += " JOIN htblticketstates s ON t.ticketstateid = s.ticketstateid";
							statementParams.Add("s.statename=@state");
							statementParameters.Add(DB.NewDBParameter("@state", context.Request["state"]));
						}
						if (context.Request["priority"] != null)
						{
							sql += " JOIN htblpriorities p ON t.priority = p.priority";
							statementParams.Add("p.name=@priority");
							statementParameters.Add(DB.NewDBParameter("@priority", context.Request["priority"]));
						}
						if (context.Request["fromuserid"] != null)
						{
							statementParams.Add("fromuserid=@fromuserid");
							statementParameters.Add(DB.NewDBParameter("@fromuserid", context.Request["fromuserid"]));
						}
						if (context.Request["agentid"] != null)
						{
							statementParams.Add("agentid=@agentid");
							statementParameters.Add(DB.NewDBParameter("@agentid", context.Request["agentid"]));
						}
						if (context.Request["flagged"] != null)
						{
							statementParams.Add("flagged=@flagged");
							// flagged is true only for 'true' after trimming and lowering; any
							// other text searches for unflagged tickets.
							statementParameters.Add(DB.NewDBParameter("@flagged", context.Request["flagged"].Trim().ToLowerInvariant() == "true"));
						}
						if (context.Request["mindate"] != null)
						{
							statementParams.Add("t.date>=@mindate");
							// Date and deadline bounds are passed as the raw request strings
							// without parsing here.
							statementParameters.Add(DB.NewDBParameter("@mindate", context.Request["mindate"]));
						}
						if (context.Request["maxdate"] != null)
						{
							statementParams.Add("t.date<=@maxdate");
							statementParameters.Add(DB.NewDBParameter("@maxdate", context.Request["maxdate"]));
						}
						if (context.Request["mindeadline"] != null)
						{
							statementParams.Add("t.deadline>=@mindeadline");
							statementParameters.Add(DB.NewDBParameter("@mindeadline", context.Request["mindeadline"]));
						}
						if (context.Request["maxdeadline"] != null)
						{
							statementParams.Add("t.deadline<=@maxdeadline");
							statementParameters.Add(DB.NewDBParameter("@maxdeadline", context.Request["maxdeadline"]));
						}
						if (context.Request["description"] != null)
						{
							// description matches note text and subject matches the ticket subject
							// with LIKE, so the client supplies any % wildcards; without them the
							// value must match whole.
							statementParams.Add("note like @note");
							statementParameters.Add(DB.NewDBParameter("@note", context.Request["description"]));
						}
						if (context.Request["subject"] != null)
						{
							statementParams.Add("subject like @subject");
							statementParameters.Add(DB.NewDBParameter("@subject", context.Request["subject"]));
						}
						if (context.Request["type"] != null)
						{
							sql += " JOIN htbltickettypes y on y.tickettypeid = t.tickettypeid";
							statementParams.Add("typename=@type");
							statementParameters.Add(DB.NewDBParameter("@type", context.Request["type"]));
						}

						string toWrite;
						if (statementParams.Count > 0)
						{
							// Conditions are joined with AND, so every sent filter must hold for a
							// ticket to be returned.
							sql += " WHERE " + String.Join(" AND ", statementParams);
							var search = DB.ExecuteDataset(sql, statementParameters.ToArray());
							if (maxResults <= 0)
							{
								// The count reflects all matches, and the search still reads the
								// full result set.
								toWrite = "{\"Success\": true, \"Message\": \"The search was successful but only count was requested\", \"Count\": " + (search.Rows.Count) + " }";
							}
							else if (search.Rows.Count <= maxResults)
							{
								List<string> rvalues = new List<string>();
								foreach (DataRow dr in search.Rows)
								{
									rvalues.Add(dr["TicketID"].ToString());
								}
								object[] parms = {
													 "{\"Success\": true, \"Message\": \"The search was successful\", \"Count\": ",
													 search.Rows.Count,
													 ", \"results\": [",
													 String.Join(", ", rvalues),
													 "]}"
												 };
								toWrite = String.Concat(parms);
							}
							else
							{
								// Over the limit the request fails but still reports how many
								// tickets matched, so the client can narrow the filters or raise
								// maxresults.
								toWrite = "{\"Success\": false, \"Message\": \"Too many results. The search was unsuccessful\", \"Count\": " + (search.Rows.Count) + " }";
							}
						}
						else
						{
							toWrite = "{\"Success\": false, \"Message\": \"No search parameters given. The search was unsuccessful\"}";
						}
						context.Response.Write(toWrite);
					}
					else
					{
						context.Response.Write("{\"Success\": false, \"Message\": \"Invalid key. The search was unsuccessful\"}");
					}
				}
				else
				{
					context.Response.Write("{\"Success\": false, \"Message\": \"No key given. The search was unsuccessful\"}");
				}
			}
			catch (Exception ex)
			{
				// The whole handler, key check included, runs inside this try, so any failure
				// becomes this JSON message.
				context.Response.Write("{\"Success\": false, \"Message\": \"Something went wrong. Search failed. -> " + HttpUtility.JavaScriptStringEncode(ex.Message) + "\"}");
			}
		}
				
        /// <summary>
        /// Creates an htblschedule entry for an agent, optionally tied to a ticket. startdate,
        /// enddate, title and description are required, and type defaults to typeid 1 with the name
        /// 'Default'. When a ticket is given, a history row with code 8 and the title as action is
        /// added, and the ticket's histid is moved to it.
        /// </summary>
        private static void AddEvent()
		{
			HttpContext context = HttpContext.Current;
			StringBuilder returnString = new StringBuilder();
			bool success = true;
            DataTable det;
            int typeID;
            string returnValue;
            object[] parms;
			if (context.Request["key"] != null)
			{
				string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
				IDbDataParameter[] parameters = { DB.NewDBParameter("@key", context.Request["key"]) };
				if (DB.ExecuteDataset(sql, parameters).Rows.Count != 0)
				{
					try
					{
						DataTable ticket;
						string ticketIDString;
						int ticketID;

						if (context.Request["ticketID"] != null)
						{
							// A non-numeric ticketID throws inside the try here, so the catch
							// returns a JSON error.
							ticketID = int.Parse(context.Request["ticketID"]);
							ticketIDString = ticketID.ToString();
							sql = "SELECT * FROM htblticket WHERE ticketid=@ticketID";
							IDbDataParameter[] parameters_2 = { DB.NewDBParameter("@ticketID", ticketID)};
							ticket = DB.ExecuteDataset(sql, parameters_2);
							if (ticket.Rows.Count == 0)
							{
								success = false;
								returnString.Append("No ticket found. | ");
							}
						}
						else
						{
							// Without ticketID the event uses ticket id 0. The response TicketID
							// becomes the quoted text "No ticket appended" in place of a number,
							// which is why it is kept as already-formatted JSON.
							ticketIDString = "\"No ticket appended\"";
							ticketID = 0;
						}

						DateTime startDate = DateTime.MinValue;
						if (context.Request["startdate"] != null)
						{
							// startdate and enddate are parsed with the current culture. A missing
							// or invalid value adds an error, but checking of the other fields
							// continues.
							if (!DateTime.TryParse(context.Request["startdate"], out startDate))
							{
								success = false;
								returnString.Append("The given startdate was in an invalid format. | ");
							}
						}
						else
						{
							success = false;
							returnString.Append("No startdate given | ");
						}

						DateTime endDate = DateTime.MinValue;
						if (context.Request["enddate"] != null)
						{
							if (!DateTime.TryParse(context.Request["enddate"], out endDate))
							{
								success = false;
								returnString.Append("The given enddate was in an invalid format. | ");
							}
						}
						else
						{
							success = false;
							returnString.Append("No end dategiven | ");
						}

						// A start after the end is refused. The comparison runs only when both
						// dates parsed, so a single bad date yields just its own format error.
						if (startDate != DateTime.MinValue && endDate != DateTime.MinValue && startDate > endDate)
						{
							success = false;
							returnString.Append("The startdate can't be later then the enddate. | ");
						}

						string agentName = "";
						object agentID = 0;
						int agentID_3 = 0;
						bool ignoreThis = false;
						// GetAgent gets type 0 and adds its errors to returnString. With no agent
						// fields it uses the agent configured for tickettypeid 0, and agentID may
						// stay DBNull.Value, which is then stored as the event's agent.
						GetAgent(context.Request["agentusername"], context.Request["agentemail"], context.Request["agentdisplayname"], 0, ref agentID_3, ref agentID, ref ignoreThis, ref agentName, ref returnString, ref success);

						string title = "";
						if (context.Request["title"] != null)
						{
							title = context.Request["title"];
						}
						else
						{
							returnString.Append("No title given. | ");
							success = false;
						}

						string description = "";
						if (context.Request["description"] != null)
						{
							description = context.Request["description"];
						}
						else
						{
							returnString.Append("No description given. | ");
							success = false;
						}

						string type = "Default";
						typeID = 1;
						if (context.Request["type"] != null)
						{
							type = context.Request["type"];
							// The type must name an existing htblscheduletypes row, and its typeid
							// replaces the default 1.
							sql = "SELECT typeid FROM htblscheduletypes WHERE name = @type";
							IDbDataParameter[] parameters_3 = { DB.NewDBParameter("@type", type) };
							object typeNullable = DB.ExecuteScalar(sql, parameters_3);
							if (typeNullable != null)
							{
								typeID = (int)typeNullable;
							}
							else
							{
								returnString.Append("Given type does not exist. | ");
								success = false;
							}
						}

						if (success)
						{
							// status 0, allday 0 and processed 1 are fixed for every event created
							// through this call.
							sql = "INSERT INTO htblschedule (agentid, ticketid, date, enddate, title, description, typeid, status, allday, processed) VALUES (@agentid, @ticketid, @date, @enddate, @title, @description, @typeid, 0, 0, 1)";
							IDbDataParameter[] parameters_10 = { DB.NewDBParameter("@agentid", agentID), DB.NewDBParameter("@ticketid", ticketID), DB.NewDBParameter("@date",startDate), DB.NewDBParameter("@enddate",endDate), DB.NewDBParameter("@title",title), DB.NewDBParameter("@description",description), DB.NewDBParameter("@typeid",typeID) };
							int eventID;
							DB.ExecuteInsert(sql, out eventID, parameters_10);

							if (ticketID != 0)
							{
								// The INNER JOIN on htblticketteam needs the ticket to have a team
								// link, or det has no rows and the history insert throws into the
								// catch after the event row was already written.
								sql = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
								IDbDataParameter[] parameters_11 = { DB.NewDBParameter("@p1", ticketID)};
								det = DB.ExecuteDataset(sql, parameters_11);

								int newhist = 0;
								sql = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)";
								IDbDataParameter[] parameters_12 = { DB.NewDBParameter("@p1", -1), DB.NewDBParameter("@p2", ticketID), DB.NewDBParameter("@p3", 8), DB.NewDBParameter("@p4", det.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", det.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", det.Rows[0]["priority"]), DB.NewDBParameter("@p7", det.Rows[0]["teamid"]), DB.NewDBParameter("@p8", det.Rows[0]["agentid"]), DB.NewDBParameter("@p9", det.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", title) };
								DB.ExecuteInsert(sql, out newhist, parameters_12);

								sql = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
								IDbDataParameter[] parameters_13 = { DB.NewDBParameter("@tid", ticketID), DB.NewDBParameter("@p1", newhist) };
								DB.ExecuteNonQuery(sql, parameters_13);
							}

							parms = new object[19];
							parms[0] = "{\"Success\": true, \"Message\": \"The event has succesfully been added.\", \"EventID\": "; 
							parms[1] = eventID;
							parms[2] = ", \"Agent\" : \"";
							parms[3] = HttpUtility.JavaScriptStringEncode(agentName);
							parms[4] = "\" , \"Agentid\" : ";
							// Agentid in the response is the agent's htblusers userid from
							// GetAgent, not the htblagents id stored on the event.
							parms[5] = agentID_3;
							parms[6] = ", \"Ticketid\": "; 
							parms[7] = ticketIDString;
							parms[8] = ", \"Startdate\" : \"";
							parms[9] = HttpUtility.JavaScriptStringEncode(startDate.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss"));
							parms[10] = "\" , \"Enddate\" : \"";
							parms[11] = HttpUtility.JavaScriptStringEncode(endDate.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss"));
							parms[12] = "\" , \"Title\": \"";
							parms[13] = HttpUtility.JavaScriptStringEncode(title);
							parms[14] = "\", \"Description\": \"";
							parms[15] = HttpUtility.JavaScriptStringEncode(description);
							parms[16] = "\" , \"Type\": \"";
							parms[17] = HttpUtility.JavaScriptStringEncode(type);
							parms[18] = "\"}";
							returnValue = String.Concat(parms);
						}
						else
						{
							// Trims the trailing separator so the combined error text ends with
							// its last message.
							var charsToTrim = new char[] { '|', ' ' };
							returnString = new StringBuilder(returnString.ToString().TrimEnd(charsToTrim));
							returnValue = "{\"Success\": false , \"Message\": \"The creation has failed. -> " + HttpUtility.JavaScriptStringEncode(returnString.ToString()) + "\"}";
						}
					} 
					catch (Exception ex)
					{
                        returnValue = "{\"Success\": false, \"Message\": \"Something went wrong. The creation was unsuccessful. -> " + HttpUtility.JavaScriptStringEncode(ex.Message) + "\"}";
					}
				}
				else
				{
                    returnValue = "{\"Success\": false, \"Message\": \"Invalid key. The creation was unsuccessful\"}";
				}
			}
			else
			{
				returnValue = "{\"Success\": false, \"Message\": \"No key given. The creation was unsuccessful\"}";
			}
			context.Response.Write(returnValue);
		}
				
        /// <summary>
        /// Lists the htblSchedule rows for the agent that GetAgent resolves, with each row's type
        /// name looked up in htblscheduletypes. If the agent fields are given but match no agent,
        /// success turns false and the reply carries the error text instead of the list.
        /// </summary>
        private static void GetAgentEvents()
		{
			HttpContext context = HttpContext.Current;
            string returnString;
			if (context.Request["key"] != null)
			{
				string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
				IDbDataParameter[] parameters = { DB.NewDBParameter("@key", context.Request["key"]) };
				object apikey = DB.ExecuteScalar(sql, parameters);
				if (apikey != null)
				{
					try
					{
						string agentName = "";
						int agentIDInteger = 0;
						object agentID = 0;
                        StringBuilder returnString_3 = new StringBuilder();
                        var success = true;

						// success_4 and agentIDInteger are filled by GetAgent. Only agentID, the
						// htblagents id, is used to select events, while agentIDInteger is the
						// userid shown in the response.
						bool success_4 = false;
						GetAgent(context.Request["agentusername"], context.Request["agentemail"], context.Request["agentdisplayname"], 0, ref agentIDInteger, ref agentID, ref success_4, ref agentName, ref returnString_3, ref success);

						sql = "SELECT * FROM htblSchedule WHERE agentid = @agentid";
						IDbDataParameter[] parameters_2 = { DB.NewDBParameter("@agentid", agentID)};
						DataTable events = DB.ExecuteDataset(sql, parameters_2);

						StringBuilder returnString_2 = new StringBuilder();
						foreach (DataRow dr in events.Rows)
                        {
                            // The type name is looked up once per event row; typeid is cast to
                            // int, so every event row needs a non-null typeid.
                            var typeid = (int)dr["typeid"];
                            sql = "SELECT name FROM htblscheduletypes WHERE typeid = @typeid";
                            IDbDataParameter[] param = { DB.NewDBParameter("@typeid", typeid) };
                            var typenaam = DB.ExecuteScalar(sql, param).ToString();
                            string ticketName;
							// A ticket id whose text is '0' marks an event without a ticket and is
							// shown as the text "No ticket appended". Startdate and Enddate use
							// the columns' ToString text.
							if (dr["ticketid"].ToString() != "0")
							{
								ticketName =dr["ticketid"].ToString();
							}
							else
							{
								ticketName = "\"No ticket appended\"";
							}
                            returnString_2.Append(" { \"EventID\": " + dr["scheduleid"] + " , \"TicketID\": " + ticketName + ", \"Startdate\" : \"" + HttpUtility.JavaScriptStringEncode(dr["date"].ToString()) + "\" , \"Enddate\" : \"" + HttpUtility.JavaScriptStringEncode(dr["enddate"].ToString()) + "\" , \"Title\":\"" + HttpUtility.JavaScriptStringEncode(dr["title"].ToString()) + "\", \"Description\": \"" + HttpUtility.JavaScriptStringEncode(dr["description"].ToString()) + "\" , \"Type\": \"" + HttpUtility.JavaScriptStringEncode(typenaam) + "\"},");
						}

						// The event rows are read before success is checked, so a failed agent
						// lookup still runs the schedule query with the unresolved agentID.
						if (success)
						{
							object[] parms = new object[7];
							parms[0] = "{\"Success\": true, \"Message\": \"The events were succesfully returned.\", \"Agent\" : \"";
							parms[1] = HttpUtility.JavaScriptStringEncode(agentName);
							parms[2] = "\", \"AgentID\" : ";
							parms[3] = agentIDInteger;
							parms[4] = ", \"Events\" : [";
                            var charsToTrim = new char[] { ','};
							parms[5] = returnString_2.ToString().TrimEnd(charsToTrim);
							parms[6] = "]}";
							
							returnString = string.Concat(parms);
						}
						else
						{
							var charsToTrim = new char[] { '|', ' ' };
							returnString_3 = new StringBuilder(returnString_3.ToString().TrimEnd(charsToTrim));
							returnString = "{\"Success\": false , \"Message\": \"The couldn't find events. -> " + HttpUtility.JavaScriptStringEncode(returnString_3.ToString()) + "\"}";
						}
					}
					catch (Exception ex)
					{
						returnString = "{\"Success\": false, \"Message\": \"Something went wrong. No events can be returned. -> " + HttpUtility.JavaScriptStringEncode(ex.Message) + "\"}";
					}
				}
				else
				{
					returnString = "{\"Success\": false, \"Message\": \"Invalid key. No events can be returned.\"}";
				}	
			}
			else
			{
				returnString = "{\"Success\": false, \"Message\": \"No key given. No events can be returned.\"}";
			}
			context.Response.Write(returnString);
		}

        /// <summary>
        /// Searches htblusers with LIKE on any of twelve columns, joined with AND, and returns
        /// matching userids. The maxresults rules are the same as in SearchTickets: default 100,
        /// and 0 or less returns only a count.
        /// </summary>
        private static void SearchUsers()
        {
            HttpContext context = HttpContext.Current;
            try
            {
                if (context.Request["key"] != null)
                {
                    string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                    IDbDataParameter[] parameters = { DB.NewDBParameter("@key", context.Request["key"]) };
                    object apikey = DB.ExecuteScalar(sql, parameters);
                    if (apikey != null)
                    {
                        // The base text already ends in WHERE, so it is only run after the check
                        // below confirms at least one condition was added.
                        sql = "SELECT userid FROM htblusers WHERE ";
                        List<string> statementParams = new List<string>();
                        List<IDbDataParameter> statementParameters = new List<IDbDataParameter>();
                        int maxResults = 100;
                        if (context.Request["maxresults"] != null)
                        {
                            // A maxresults that fails to parse becomes 0, which turns the call
                            // into a count-only request.
                            int.TryParse(context.Request["maxresults"], out maxResults);
                        }

                        if (context.Request["email"] != null)
                        {
                            statementParams.Add("email LIKE @email");
                            statementParameters.Add(DB.NewDBParameter("@email", context.Request["email"]));
                        }

                        if (context.Request["name"] != null)
                        {
                            statementParams.Add("name LIKE @name");
                            statementParameters.Add(DB.NewDBParameter("@name", context.Request["name"]));
                        }

                        if (context.Request["upn"] != null)
                        {
                            statementParams.Add("upn LIKE @upn");
                            statementParameters.Add(DB.NewDBParameter("@upn", context.Request["upn"]));
                        }

                        if (context.Request["username"] != null)
                        {
                            statementParams.Add("username LIKE @username");
                            statementParameters.Add(DB.NewDBParameter("@username", context.Request["username"]));
                        }

                        if (context.Request["userdomain"] != null)
                        {
                            statementParams.Add("userdomain LIKE @userdomain");
                            statementParameters.Add(DB.NewDBParameter("@userdomain", context.Request["userdomain"]));
                        }

                        if (context.Request["description"] != null)
                        {
                            statementParams.Add("description LIKE @description");
                            statementParameters.Add(DB.NewDBParameter("@description", context.Request["description"]));
                        }

                        if (context.Request["address"] != null)
                        {
                            statementParams.Add("address LIKE @address");
                            statementParameters.Add(DB.NewDBParameter("@address", context.Request["address"]));
                        }

                        if (context.Request["telephone"] != null)
                        {
                            statementParams.Add("telephone LIKE @telephone");
                            statementParameters.Add(DB.NewDBParameter("@telephone", context.Request["telephone"]));
                        }

                        if (context.Request["mobile"] != null)
                        {
                            statementParams.Add("mobile LIKE @mobile");
                            statementParameters.Add(DB.NewDBParameter("@mobile", context.Request["mobile"]));
                        }

                        if (context.Request["fax"] != null)
                        {
                            statementParams.Add("fax LIKE @fax");
                            statementParameters.Add(DB.NewDBParameter("@fax", context.Request["fax"]));
                        }

                        if (context.Request["company"] != null)
                        {
                            statementParams.Add("company LIKE @company");
                            statementParameters.Add(DB.NewDBParameter("@company", context.Request["company"]));
                        }

                        if (context.Request["department"] != null)
                        {
                            statementParams.Add("department LIKE @department");
                            statementParameters.Add(DB.NewDBParameter("@department", context.Request["department"]));
                        }

                        string toWrite;
                        if (statementParams.Count > 0)
                        {
                            // Conditions are joined with AND, so a user must match every sent
                            // pattern; % wildcards come from the client.
                            sql += String.Join(" AND ", statementParams);
                            var search = DB.ExecuteDataset(sql, statementParameters.ToArray());
                            if (maxResults <= 0)
                            {
                                toWrite = "{\"Success\": true, \"Message\": \"The search was successful but only count was requested\", \"Count\": " + (search.Rows.Count) + " }";
                            }
                            else if (search.Rows.Count <= maxResults)
                            {
                                var rvalues = new List<string>();
                                foreach (DataRow dr in search.Rows)
                                {
                                    rvalues.Add(dr["userid"].ToString());
                                }
                                toWrite = "{\"Success\": true, \"Message\": \"The search was successful\", \"Count\": " + search.Rows.Count + ", \"results\": [";
                                toWrite += String.Join(", ", rvalues);
                                toWrite += "]}";
                            }
                            else
                            {
                                toWrite = "{\"Success\": false, \"Message\": \"Too many results. The search was unsuccessful\", \"Count\": " + (search.Rows.Count) + " }";
                            }
                        }
                        else
                        {
                            toWrite = "{\"Success\": false, \"Message\": \"No search parameters given. The search was unsuccessful\"}";
                        }
                        context.Response.Write(toWrite);
                    }
                    else
                    {
                        context.Response.Write("{\"Success\": false, \"Message\": \"Invalid key. The search was unsuccessful\"}");
                    }
                }
                else
                {
                    context.Response.Write("{\"Success\": false, \"Message\": \"No key given. The search was unsuccessful\"}");
                }
            }
            catch (Exception ex)
            {
                context.Response.Write("{\"Success\": false, \"Message\": \"Something went wrong. -> " + HttpUtility.JavaScriptStringEncode(ex.Message) + "\"}");
            }
        }

        /// <summary>
        /// Updates an htblUsers row when userid is a positive integer, or inserts a new one
        /// otherwise. Only fields present in the request are written; email and name are skipped
        /// when blank, while the other fields are written even as empty strings.
        /// ClientController.UpdateClient or AddClient is then called with the user id.
        /// </summary>
        private static void EditUser()
        {
            HttpContext context = HttpContext.Current;
            try
            {
                if (context.Request["key"] != null)
                {
                    string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                    IDbDataParameter[] parameters = { DB.NewDBParameter("@key", context.Request["key"]) };
                    object apikey = DB.ExecuteScalar(sql, parameters);
                    if (apikey != null)
                    {
                        // statementParams feeds the UPDATE form (column=@param); statementColumns
                        // and statementArguments feed the INSERT form. All four lists grow
                        // together, so either statement lines up with statementParameters.
                        List<string> statementParams = new List<string>();
                        List<string> statementColumns = new List<string>();
                        List<string> statementArguments = new List<string>();
                        List<IDbDataParameter> statementParameters = new List<IDbDataParameter>();
                        int userID = 0;
                        if (context.Request["userid"] != null)
                        {
                            // A userid that fails to parse, or is 0 or negative, leads to an
                            // insert rather than an update.
                            int.TryParse(context.Request["userid"], out userID);
                        }

                        if (!string.IsNullOrWhiteSpace(context.Request["email"]))
                        {
                            statementParams.Add("email=@email");
                            statementColumns.Add("email");
                            statementArguments.Add("@email");
                            statementParameters.Add(DB.NewDBParameter("@email", context.Request["email"]));
                        }

                        if (!string.IsNullOrWhiteSpace(context.Request["name"]))
                        {
                            statementParams.Add("name=@name");
                            statementColumns.Add("name");
                            statementArguments.Add("@name");
                            statementParameters.Add(DB.NewDBParameter("@name", context.Request["name"]));
                        }

                        // From here on, fields are added whenever the key is present, so sending
                        // upn= with no value clears the column on update.
                        if (context.Request["upn"] != null)
                        {
                            statementParams.Add("upn=@upn");
                            statementColumns.Add("upn");
                            statementArguments.Add("@upn");
                            statementParameters.Add(DB.NewDBParameter("@upn", context.Request["upn"]));
                        }

                        if (context.Request["username"] != null)
                        {
                            statementParams.Add("username=@username");
                            statementColumns.Add("username");
                            statementArguments.Add("@username");
                            statementParameters.Add(DB.NewDBParameter("@username", context.Request["username"]));
                        }

                        if (context.Request["userdomain"] != null)
                        {
                            statementParams.Add("userdomain=@userdomain");
                            statementColumns.Add("userdomain");
                            statementArguments.Add("@userdomain");
                            statementParameters.Add(DB.NewDBParameter("@userdomain", context.Request["userdomain"]));
                        }

                        if (context.Request["description"] != null)
                        {
                            statementParams.Add("description=@description");
                            statementColumns.Add("description");
                            statementArguments.Add("@description");
                            statementParameters.Add(DB.NewDBParameter("@description", context.Request["description"]));
                        }

                        if (context.Request["address"] != null)
                        {
                            statementParams.Add("address=@address");
                            statementColumns.Add("address");
                            statementArguments.Add("@address");
                            statementParameters.Add(DB.NewDBParameter("@address", context.Request["address"]));
                        }

                        if (context.Request["telephone"] != null)
                        {
                            statementParams.Add("telephone=@telephone");
                            statementColumns.Add("telephone");
                            statementArguments.Add("@telephone");
                            statementParameters.Add(DB.NewDBParameter("@telephone", context.Request["telephone"]));
                        }

                        if (context.Request["mobile"] != null)
                        {
                            statementParams.Add("mobile=@mobile");
                            statementColumns.Add("mobile");
                            statementArguments.Add("@mobile");
                            statementParameters.Add(DB.NewDBParameter("@mobile", context.Request["mobile"]));
                        }

                        if (context.Request["fax"] != null)
                        {
                            statementParams.Add("fax=@fax");
                            statementColumns.Add("fax");
                            statementArguments.Add("@fax");
                            statementParameters.Add(DB.NewDBParameter("@fax", context.Request["fax"]));
                        }

                        if (context.Request["company"] != null)
                        {
                            statementParams.Add("company=@company");
                            statementColumns.Add("company");
                            statementArguments.Add("@company");
                            statementParameters.Add(DB.NewDBParameter("@company", context.Request["company"]));
                        }

                        if (context.Request["department"] != null)
                        {
                            statementParams.Add("department=@department");
                            statementColumns.Add("department");
                            statementArguments.Add("@department");
                            statementParameters.Add(DB.NewDBParameter("@department", context.Request["department"]));
                        }

                        string toWrite;
                        if (userID > 0)
                        { // Update user
                            if (statementParams.Count > 0)
                            {
                                // @id is appended after the field parameters and appears only in
                                // the WHERE clause, so it is never mistaken for a field to set.
                                sql = "UPDATE htblUsers SET " + String.Join(", ", statementParams) + " WHERE userid=@id";
                                statementParameters.Add(DB.NewDBParameter("@id", userID));
                                DB.ExecuteNonQuery(sql, statementParameters.ToArray());
                                toWrite = "{\"Success\": true, \"Message\": \"The update was successful\", \"Id\":" + userID + "}";

                                // ClientController.UpdateClient runs after the database change. If
                                // it throws, the outer catch replaces the success text with the
                                // error even though the row was already updated.
                                ClientController.UpdateClient(userID);
                            }
                            else
                            {
                                toWrite = "{\"Success\": false, \"Message\": \"No fields specified. The update was unsuccessful\"}";
                            }
                        }
                        else if (statementColumns.Count > 0 && statementArguments.Count > 0)
                        { // Insert user
                            sql = "INSERT INTO htblUsers (" + String.Join(", ", statementColumns) + ") VALUES (" + String.Join(", ", statementArguments) + ")";
                            int ret;
                            // userID takes the out value, and 0 or less is reported as an
                            // unsuccessful insert without calling AddClient.
                            DB.ExecuteInsert(sql, out ret, statementParameters.ToArray());
                            userID = ret;
                            if (userID > 0)
                            {
                                toWrite = "{\"Success\": true, \"Message\": \"The insert was successful\", \"Id\":" + userID + "}";

                                ClientController.AddClient(userID);
                            }
                            else
                                toWrite = "{\"Success\": false, \"Message\": \"The insert was unsuccessful\"}";
                        }
                        else
                        {
                            toWrite = "{\"Success\": false, \"Message\": \"No values given\"}";
                        }
                        context.Response.Write(toWrite);
                    }
                    else
                    {
                        context.Response.Write("{\"Success\": false, \"Message\": \"Invalid key. The edit was unsuccessful\"}");
                    }
                }
                else
                {
                    context.Response.Write("{\"Success\": false, \"Message\": \"No key given. The edit was unsuccessful\"}");
                }
            }
            catch (Exception ex)
            {
                context.Response.Write("{\"Success\": false, \"Message\": \"Something went wrong. -> " + HttpUtility.JavaScriptStringEncode(ex.Message) + "\"}");
            }
        }

        /// <summary>
        /// Sets one custom field on one ticket. The value comes from customfieldvalue, from
        /// customfieldvalues (which overrides it), or from customfieldjson, which supplies name and
        /// values and cannot be combined with the other two. The value is checked with
        /// BinaryToValueCombinationTicketUpdateTicketChecking against the ticket's type, and
        /// BinaryToTicketUpdateTicket runs only when that check returns an empty string.
        /// </summary>
        private static void EditTicketCustomField()
        {
            HttpContext context = HttpContext.Current;
            string[] parms;
            StringBuilder errors = new StringBuilder();
            string customfieldname, customfieldvalue, returnValue, ticketid;
            var success = true;
            StringBuilder sb = new StringBuilder();
            customfieldvalue = "";
            ticketid = "";
            context = HttpContext.Current;
            var ctcName= new Dictionary<string, object>();
            
            if (context.Request["key"] != null)
            {
                string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                IDbDataParameter[] parameters = { DB.NewDBParameter("@key", context.Request["key"]) };
                if (DB.ExecuteDataset(sql, parameters).Rows.Count != 0)
                {
                    try
                    {
                        success = true;
                        customfieldname = "";
                        customfieldvalue = "";
                        if (context.Request["ticketid"] != null)
                        {
                            ticketid = context.Request["ticketid"];
                        }
                        else
                        {
                            errors.Append("No ticket id given. | ");
                            success = false;
                        }

                        
                        if (context.Request["customfieldname"] != null)
                        {
                            customfieldname = context.Request["customfieldname"];
                        }
                        
                        if (context.Request["customfieldvalue"] != null)
                        {
                            customfieldvalue = context.Request["customfieldvalue"];
                        }
                        
                        // When both plain forms are sent, customfieldvalues wins because it is
                        // read last.
                        if (context.Request["customfieldvalues"] != null)
                        {
                            customfieldvalue = context.Request["customfieldvalues"];
                        }
                        
                        //for more complex custom field values like hasmultipleitemscustomfields
                        if (context.Request["customfieldjson"] != null)
                        {
                            // Combining customfieldjson with either plain value form throws before
                            // anything is parsed, and the catch reports the message.
                            if(context.Request["customfieldvalue"] != null || context.Request["customfieldvalues"] != null)
                                throw new Exception("You can not fill in both the customfieldjson field and the customfieldvalue(s) field.");

                            customfieldvalue = context.Request["customfieldjson"];
                            ctcName = ParseCustomFieldJson(customfieldvalue);
                            // JSON values are joined with commas:
                            // {"name":"Color","values":["Red","Blue"]} gives customfieldvalue
                            // Red,Blue. A JSON object without values leaves sb empty, so the value
                            // becomes an empty string.
                            if (ctcName.ContainsKey("values"))
                            {
                                object field = ctcName["values"];
                                JContainer items = (JContainer) field;
                                for (int i = 0; i < items.ToArray().Length; i++)
                                {
                                    sb.Append(items.ToArray().GetValue(i));
                                    if (i != items.ToArray().Length - 1)
                                    {
                                        sb.Append(',');
                                    }
                                }
                            } 
                            // ctcName["name"] throws KeyNotFoundException when the JSON has no
                            // name key, and the catch reports it.
                            customfieldname = ctcName["name"].ToString();
                            customfieldvalue = sb.ToString();
                        }
                        

                        // These checks look at the raw request keys, so customfieldjson counts as
                        // giving both a name and a value.
                        if (context.Request["customfieldname"] == null && context.Request["customfieldjson"] == null)
                        {
                            errors.Append("No custom field name given. | ");
                            success = false;
                        }

                        if (context.Request["customfieldvalue"] == null && context.Request["customfieldvalues"] == null && context.Request["customfieldjson"] == null)
                        {
                            errors.Append("No custom field value given. | ");
                            success = false;
                        }

                        if (success == true)
                        {
                            int ticketType;
                            sql = "SELECT tickettypeid from htblticket where ticketid = @ticketid";
                            IDbDataParameter[] parameters_2 = { DB.NewDBParameter("@ticketid",ticketid)};
                            // ticketid is passed as the raw request text. The int cast needs the
                            // lookup to find the ticket; otherwise the exception ends the request
                            // through the catch.
                            ticketType = (int)DB.ExecuteScalar(sql,parameters_2);
                            int customField;
                            sql = "SELECT fieldid from htblcustomfields where name LIKE @name";
                            var customFieldError = "";
                            try
                            {
                                string command = sql;
                                IDbDataParameter[] fieldParameters = { DB.NewDBParameter("@name", customfieldname) };
                                customField = (int) DB.ExecuteScalar(command, fieldParameters);
                            }
                            catch (NullReferenceException)
                            {
                                throw new Exception("Custom field " + customfieldname + " does not exist.");
                            }
                            customFieldError = TicketController.BinaryToValueCombinationTicketUpdateTicketChecking(ticketType, customField, customfieldname, customfieldvalue);
                            if (customFieldError.Equals(""))
                            {
                                TicketController.BinaryToTicketUpdateTicket(ticketid, customfieldname, customfieldvalue, ticketType, customField);
                                var valueOrValues = "\"Custom field value\"";
                                // A comma in the value switches the response key to "Custom field
                                // values" and wraps the value in brackets inside the quoted
                                // string, so Red,Blue is returned as "[Red,Blue]".
                                if (customfieldvalue.Contains(","))
                                {
                                    valueOrValues = "\"Custom field values\"";
                                    customfieldvalue = "[" + customfieldvalue + "]";
                                }
                                // errors is always empty on this path, so the success Message ends
                                // right after 'The creation was successful.'
                                parms = new string[] {
								                         "{\"Success\": true , \"Message\": \"The creation was successful. ",
								                         HttpUtility.JavaScriptStringEncode(errors.ToString()),
								                         "\", \"TicketID\": ",
								                         ticketid,
								                         ", \"Custom field name\": \"",
								                         customfieldname,
                                                         "\", ",
							                             valueOrValues,
                                                         ": \"",
							                            customfieldvalue,
							                            "\"}"
							                         };
                                returnValue = string.Concat(parms);
                            }
                            else
                            {
                                var chars = new char[] {'|', ' '};
                                customFieldError = customFieldError.TrimEnd(chars);
                                returnValue = "{\"Success\": false , \"Message\": \"The creation has failed. -> " + HttpUtility.JavaScriptStringEncode(customFieldError) + "\"}";
                            }
                        }
                        else
                        {
                            var chars = new char[] { '|', ' ' };
                            errors = new StringBuilder(errors.ToString().TrimEnd(chars));
                            returnValue = "{\"Success\": false , \"Message\": \"The creation has failed. -> " + HttpUtility.JavaScriptStringEncode(errors.ToString()) + "\"}";
                        }
                    }
                    catch (Exception ex)
                    {

                        ErrorLogging.LogToFile(ex,"");
                        var chars = new char[] { '|', ' ' };
                        errors = new StringBuilder(errors.ToString().TrimEnd(chars));
                        returnValue = "{\"Success\": false, \"Message\": \"Something went wrong. The creation was unsuccessful -> " + HttpUtility.JavaScriptStringEncode(ex.Message) + HttpUtility.JavaScriptStringEncode(errors.ToString()) + "\"}";
                    }
                }
                else
                {
                    returnValue = "{\"Success\": false, \"Message\": \"Invalid key. The creation was unsuccessful\"}";
                }
            }
            else
            {
                returnValue = "{\"Success\": false, \"Message\": \"No key given. The creation was unsuccessful\"}";
            }
            context.Response.Write(returnValue);
        }

        /// <summary>
        /// Removes one custom field value from a ticket through
        /// TicketController.BinaryToApiCustomFielddUpdateTicket, given ticketid and
        /// customfieldname. Missing inputs produce a failure whose message lists what was missing.
        /// </summary>
        private static void DeleteTicketCustomField()
        {
            var sb = new StringBuilder();
            string[] messageParameters;
            HttpContext context = HttpContext.Current;
            var customfieldname = "";
            var ticketid = "";
            var returnValue = "";
            context = HttpContext.Current;
            if (context.Request["key"] != null)
            {
                string sql = "SELECT keyid FROM tsysApiKeys WHERE [key] = @key";
                IDbDataParameter[] parameters = { DB.NewDBParameter("@key", context.Request["key"]) };
                if (DB.ExecuteDataset(sql, parameters).Rows.Count != 0)
                {
                    try
                    {
                        if (context.Request["ticketid"] != null)
                        {
                            ticketid = context.Request["ticketid"];
                        }
                        else
                        {
                            sb.Append("No ticket id given. | ");
                        }

                        if (context.Request["customfieldname"] != null)
                        {
                            customfieldname = context.Request["customfieldname"];
                        }
                        else
                        {
                            sb.Append("No custom field name given. | ");
                        }
                        
                        // An empty string counts as missing as well, because both values start as
                        // "" and are compared against it.
                        if (!ticketid.Equals("") && !customfieldname.Equals(""))
                        {
                            // int.Parse on ticketid throws for non-numeric text, and the catch
                            // logs it and reports the exception message.
                            TicketController.BinaryToApiCustomFielddUpdateTicket(int.Parse(ticketid), customfieldname);
                            messageParameters = new string[]
                            {
                                "{\"Success\": true , \"Message\": \"The deletion was successful. ",
                                HttpUtility.JavaScriptStringEncode(sb.ToString()),
                                "\", \"TicketID\": ",
                                ticketid,
                                ", \"Custom field name\": \"",
                                customfieldname,
                                "\"}"
                            };
                            returnValue = string.Concat(messageParameters);
                        }
                        else
                        {
                            var chars = new char[] { '|', ' ' };
                            sb = new StringBuilder(sb.ToString().TrimEnd(chars));
                            returnValue = "{\"Success\": false, \"Message\": \"Something went wrong. The creation was unsuccessful -> " + HttpUtility.JavaScriptStringEncode(sb.ToString()) + "\"}";
                        }
                    }
                    catch (Exception ex)
                    {

                        ErrorLogging.LogToFile(ex, "");
                        var chars = new char[] { '|', ' ' };
                        sb = new StringBuilder(sb.ToString().TrimEnd(chars));
                        returnValue = "{\"Success\": false, \"Message\": \"Something went wrong. The creation was unsuccessful -> " +
                                      HttpUtility.JavaScriptStringEncode(ex.Message) +
                                      HttpUtility.JavaScriptStringEncode(sb.ToString()) + "\"}";
                    }
                }
            }
            context.Response.Write(returnValue);
        }

		#endregion

		#region Functions

        /// <summary>
        /// Reports whether value parses as a double under the given styles and the current culture,
        /// so the same text can pass on one server culture and fail on another. The parsed number
        /// is discarded.
        /// </summary>
        internal static bool IsNumeric(string value, NumberStyles styles)
        {
            double num;
            return double.TryParse(value, styles, CultureInfo.CurrentCulture, out num);
        }

        /// <summary>
        /// Checks if agent exists
        /// </summary>
        private static void GetAgent(string agentUsername, string agentEmail, string agentDisplayName, int currentType, ref int userID, ref object agentID, ref bool agentValid, ref string agentName, ref StringBuilder error, ref bool success)
        {
            DataTable agentDetailsDT;
            string SQLstring;
            DataRow theDetails;
            
            if (agentUsername != null || agentEmail != null || agentDisplayName != null)
            {
                agentDetailsDT = new DataTable();

                if (agentEmail != null)
                {
                    SQLstring = "SELECT u.userid, a.agentid, u.name, ad.username, ad.userdomain FROM htblusers u JOIN htblagents a ON a.userid = u.userid LEFT OUTER JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username WHERE (u.email = @email OR ad.email = @email)";
                    IDbDataParameter[] parameters = { DB.NewDBParameter("@email", agentEmail) };
                    agentDetailsDT = DB.ExecuteDataset(SQLstring, parameters);
                }
                if (agentUsername != null && agentDetailsDT.Rows.Count == 0)
                {
                    // Only text with exactly one backslash is looked up, so a bare account name or
                    // one with two backslashes finds nothing and counts as not found.
                    if (agentUsername.Split('\\').Count() == 2)
                    {
                        string domain = agentUsername.Split('\\')[0];
                        string username = agentUsername.Split('\\')[1];
                        // This query selects u.username rather than ad.username, so on this path
                        // the name fallback uses the htblusers username.
                        SQLstring = "SELECT u.userid, a.agentid, u.name, u.username, u.userdomain FROM htblusers u JOIN htblagents a ON a.userid = u.userid LEFT OUTER JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username WHERE u.username = @username AND u.userdomain = @domain ";
                        IDbDataParameter[] parameters = { DB.NewDBParameter("@username", username), DB.NewDBParameter("@domain", domain) };
                        agentDetailsDT = DB.ExecuteDataset(SQLstring, parameters);
                    }
                }
                
                if (agentDetailsDT.Rows.Count == 1)
                {
                    userID = (int)agentDetailsDT.Rows[0]["userid"];
                    agentID = (int)agentDetailsDT.Rows[0]["agentid"];
                    agentValid = true;
                    if (agentDetailsDT.Rows[0]["name"] != null && !string.IsNullOrEmpty(agentDetailsDT.Rows[0]["name"].ToString()))
                    {
                        agentName = agentDetailsDT.Rows[0]["name"].ToString();
                    }
                    else
                    {
                        agentName = agentDetailsDT.Rows[0]["username"].ToString();
                    }
                    return;
                }
                else if (agentDetailsDT.Rows.Count == 0)
                {
                    // Unknown agent details fail the caller's whole request; a caller that ignores
                    // success still gets the error text.
                    error.Append("Given agent doesn't exist | ");
                    success = false;
                }
                else if (agentDetailsDT.Rows.Count > 1)
                {
                    error.Append("Multiple agents have been found using the given parameters. Try filling in both username and email. | ");
                }
            }
            else
            { // Nothing given, check if there is an agent for current type
                // With no agent fields sent, the agent comes from the ticket type's agentid.
                // currentType 0, as AddEvent and GetAgentEvents pass, looks up tickettypeid 0.
                SQLstring = "SELECT agentid FROM htbltickettypes WHERE tickettypeid=@typeid";
                IDbDataParameter[] parameters_2 = { DB.NewDBParameter("@typeid", currentType)};
                object agentid = DB.ExecuteScalar(SQLstring, parameters_2);
                int agentIdInt = 0;
                if (agentid != null && agentid != DBNull.Value)
                {
                    int.TryParse(agentid.ToString(), out agentIdInt);
                }

                // A null, DBNull or zero agentid leaves agentID as DBNull.Value and agentValid
                // untouched, which callers treat as 'no agent'.
                if(agentIdInt == 0)
                {
                    agentID = DBNull.Value;
                    return;
                }

                agentValid = true;
                agentID = agentIdInt;
                SQLstring = "SELECT u.userid, a.agentid, u.name, ad.username, ad.userdomain FROM htblusers u JOIN htblagents a ON a.userid = u.userid LEFT OUTER JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username WHERE agentid = @agentid ";
                IDbDataParameter[] parameters_3 = { DB.NewDBParameter("@agentid", agentID)};
                // Rows[0] assumes the configured agent still has matching htblagents and htblusers
                // rows; if not, it throws into the caller's catch.
                theDetails = DB.ExecuteDataset(SQLstring, parameters_3).Rows[0];
                userID = (int)theDetails["userid"];
                if (theDetails["name"] != null && !string.IsNullOrEmpty(theDetails["name"].ToString()))
                {
                    agentName = theDetails["name"].ToString();
                }
                else
                {
                    agentName = theDetails["username"].ToString();
                }
            }
        }

        /// <summary>
        /// Checks if user exists
        /// </summary>
        private static void GetUser(string userUsername, string userEmail, string userDisplayName, ref int userID, ref string username, ref string email, ref string displayName, ref string insertQuery, ref StringBuilder error, ref bool success)
        {
            // Any one of display name, email or username starts a lookup. A display name alone
            // matches nothing and ends in the error about a missing email, so it only matters
            // together with email.
            if (!string.IsNullOrEmpty(userDisplayName) || !string.IsNullOrEmpty(userEmail) || !string.IsNullOrEmpty(userUsername))
            {
                DataTable userDetailsDT = new DataTable();
                // Email lookup runs only when General.IsValidEmail accepts the text; otherwise the
                // username path is tried.
                if (!string.IsNullOrEmpty(userEmail) && General.IsValidEmail(userEmail))
                {
                    string SQLstring = "SELECT u.userid, u.name, ad.username, ad.userdomain FROM htblusers u LEFT JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username WHERE (u.email = @email OR ad.email = @email)";
                    IDbDataParameter[] parameters = { DB.NewDBParameter("@email", userEmail)};
                    userDetailsDT = DB.ExecuteDataset(SQLstring, parameters);
                }
                if (!string.IsNullOrEmpty(userUsername) && userDetailsDT.Rows.Count == 0)
                {
                    if (userUsername.Split('\\').Count() == 2)
                    {
                        string domain = userUsername.Split('\\')[0];
                        string accountName = userUsername.Split('\\')[1];
                        string SQLstring = "SELECT u.userid, u.name, u.username, u.userdomain FROM htblusers u LEFT JOIN tblADusers ad ON ad.Userdomain = u.userdomain AND ad.Username = u.username WHERE u.username = @username AND u.userdomain = @domain";
                        IDbDataParameter[] parameters = { DB.NewDBParameter("@username", accountName), DB.NewDBParameter("@domain", domain) };
                        userDetailsDT = DB.ExecuteDataset(SQLstring, parameters);
                    }
                }

                // One match sets userID and both displayName and username to the htblusers name,
                // or to the username when the name is empty. email and insertQuery are left as the
                // caller passed them.
                if (userDetailsDT.Rows.Count == 1)
                {
                    userID = (int) userDetailsDT.Rows[0]["userid"];
                    if (userDetailsDT.Rows[0]["name"] != null && !string.IsNullOrEmpty(userDetailsDT.Rows[0]["name"].ToString()))
                    {
                        displayName = username = userDetailsDT.Rows[0]["name"].ToString();
                        return;
                    }
                    displayName = username = userDetailsDT.Rows[0]["username"].ToString();
                    return;
                }
                else if (userDetailsDT.Rows.Count == 0)
                {
                    if ((!string.IsNullOrEmpty(userUsername) && userUsername.Split('\\').Count() == 2) || !string.IsNullOrEmpty(userEmail))
                    {
                        string domain = !string.IsNullOrEmpty(userUsername) && userUsername.Split('\\').Count() > 1 ? userUsername.Split('\\')[0] : "";
                        string accountName = !string.IsNullOrEmpty(userUsername) && userUsername.Split('\\').Count() > 1 ? userUsername.Split('\\')[1] : "";
                        StringBuilder adQuery = new StringBuilder();
                        adQuery.Append("SELECT * FROM tblADusers WHERE");
                        if (!string.IsNullOrEmpty(userEmail))
                            adQuery.Append(" email = @email AND");
                        if (!string.IsNullOrEmpty(userUsername))
                        {
                            if (userUsername.Split('\\').Count() == 2)
                            {
                                adQuery.Append(" username = @username AND userdomain = @userdomain");
                            }
                        }
                        string SQLstring = adQuery.ToString().TrimEndString("AND");
                        // All three parameters are supplied whether or not the SQL names them.
                        // Empty domain and account strings are passed as empty strings, since ??
                        // replaces only null.
                        IDbDataParameter[] parameters = { DB.NewDBParameter("@username", (object)accountName ?? DBNull.Value), DB.NewDBParameter("@userdomain", (object)domain ?? DBNull.Value), DB.NewDBParameter("@email", (object)userEmail ?? DBNull.Value) };
                        DataTable userDetails = DB.ExecuteDataset(SQLstring, parameters);
                        // A single AD match prepares an insert of email, username, userdomain and
                        // name, and sets displayName to domain\account from the AD row. The caller
                        // must bind @email, @username, @domain and @name.
                        if (userDetails.Rows.Count == 1)
                        {
                            if (userDetails.Rows[0]["email"] != DBNull.Value)
                            {
                                email = userDetails.Rows[0]["email"].ToString();
                            }
                            string userDomain = userDetails.Rows[0]["Userdomain"].ToString();
                            username = userDetails.Rows[0]["Username"].ToString();
                            displayName = userDomain + '\\' + username;
                            insertQuery = "INSERT INTO htblusers (email,username,userdomain,name) VALUES (@email,@username,@domain,@name)";
                            return;
                        }
                        else if (!string.IsNullOrWhiteSpace(userEmail) && General.IsValidEmail(userEmail))
                        {
                            email = userEmail;

                            if (!string.IsNullOrWhiteSpace(userDisplayName)) {
                                displayName = userDisplayName;
                            } else {
                                displayName = userEmail;
                            }

                            insertQuery = "INSERT INTO htblusers (email,name) VALUES (@email,@name)";

                            return;
                        }
                        else 
                        {
                            error.Append("Given user doesn't exist and can not be created because no Active Directory user is found and email is not given or invalid. | ");
                            success = false;
                        }
                    }
                    else {
                        error.Append("Given user doesn't exist and can not be created because no Active Directory user is found and email is not given. | ");
                        success = false;
                    }
                }
                else if (userDetailsDT.Rows.Count > 1)
                {
                    // Several matches fail the request rather than one being picked, so the client
                    // must send more specific details.
                    error.Append("Multiple users have been found using the given parameters. Try filling in both displayname or username and email. | ");
                    success = false;
                }
            }
            else
            {
                error.Append("No user given. | ");
                success = false;
            }
        }

        /// <summary>
        /// Expects URL-encoded JSON whose customFields key holds objects with a name plus either
        /// value (a scalar) or values (an array). Each value is appended to customFieldValues
        /// (arrays comma-joined) and each name to customFields, in the same order. Wrong shapes
        /// throw with a message naming the field; malformed JSON throws the generic format message.
        /// </summary>
        private static void ParseCustomFields(string customFieldsInput, List<string> customFieldValues, List<string> customFields)
        {
            var jsonString = HttpUtility.UrlDecode(customFieldsInput);
            Dictionary<string, List<Dictionary<string, object>>> list = new Dictionary<string, List<Dictionary<string, object>>>();
            try
            {
                list = JsonConvert.DeserializeObject<Dictionary<string, List<Dictionary<string, object>>>>(jsonString);
            }
            catch (Exception ex)
            {
                throw new Exception("Please use the correct input format for custom fields.", ex);
            }

            // A JSON object without a customFields key throws KeyNotFoundException here, outside
            // the try, so it reaches the caller without the format message.
            List<Dictionary<string, object>> customFieldList = list["customFields"];
            var customFieldValuesString = new List<string>();

            foreach (Dictionary<string,object> item in customFieldList)
            {
                if (item.ContainsKey("values"))
                {
                    object field = item["values"];
                    // Json.NET deserializes an array inside an object-typed entry as JArray, so
                    // the type test tells a list from a single value. values ["A","B"] becomes
                    // A,B, while values "A" throws.
                    if (field.GetType() != typeof(JArray))
                        throw new Exception(item["name"] +
                                            ": You can not use values for a single value custom field. Please use value instead of values. ");
                    JContainer items = (JContainer) field;
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < items.ToArray().Length; i++)
                    {
                        // GetValue returns the JToken, and Append writes its text; for a JSON
                        // string that is the bare string without quotes.
                        sb.Append(items.ToArray().GetValue(i));
                        if (i != items.ToArray().Length - 1)
                        {
                            sb.Append(',');
                        }
                    }
                    customFieldValues.Add(sb.ToString());
                }
                else if (item.ContainsKey("value"))
                {
                    object field = item["value"];
                    // A scalar value is stored through ToString, so a JSON number 5 becomes "5"
                    // and true becomes "True".
                    if (field.GetType() == typeof(JArray))
                        throw new Exception(item["name"] +
                                            ": You can not use value for a multiple values custom field. Please use values instead of value. ");
                    var value = field.ToString();
                    customFieldValuesString.Add(value);
                    customFieldValues.Add(value);
                }
                else
                {
                    throw new Exception(item["name"] +
                                        ": Invalid syntax: use value or values to specify the content(s) of a custom field. ");
                }

                // name is read after the value has been appended, so for each item that completes,
                // both lists grow by one and stay aligned by index.
                var name = item["name"].ToString();
                customFields.Add(name);
            }
        }

        /// <summary>
        /// URL-decodes the input and deserializes it as one JSON object with string keys. Nested
        /// arrays arrive as JArray, which EditTicketCustomField casts to JContainer. A parse
        /// failure is rethrown with a format message and the original as inner exception.
        /// </summary>
        private static Dictionary<string, object> ParseCustomFieldJson(string customFieldInput)
        {
            var jsonString = HttpUtility.UrlDecode(customFieldInput);
            var list = new Dictionary<string, object>();
            try
            {
                list = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonString);
            }
            catch (Exception ex)
            {
                throw new Exception("Please use the correct input format for custom fields | ", ex);
            }

            return list;
        }
        
        /// <summary>
        /// Stores each uploaded file once per distinct content. The SHA-1 hex of its bytes is
        /// looked up in htblfiles and either reused (with uploaded refreshed) or inserted with a
        /// new GUID uid. The bytes are saved under ~/helpdesk/files/&lt;uid&gt; when not already on
        /// disk, and an htblattachements row links the file to the note. Returns the names of all
        /// posted files in upload order.
        /// </summary>
        private static List<string> GetFileArray(HttpContext context, int noteid)
        {
            string uid, fileName, content;
            IDbDataParameter[] parameters;
            HttpPostedFile file;
            int id, fileid;
            string query, filePathToSave;
            string query2, contentLocationTest;
            IDbDataParameter[] parameters2;

            List<string> filesList = new List<string>();

            for (fileid = 0; fileid < context.Request.Files.Count; fileid++)
            {
                file = context.Request.Files[fileid];
                fileName = Path.GetFileName(file.FileName);
                // Names are added before the empty-name check, so a posted part with no file name
                // still appears, as an empty string, in the returned list.
                filesList.Add(fileName);
                // A fresh SHA-1 provider and the file's input stream are both disposed at the end
                // of each pass of the loop.
                using (SHA1CryptoServiceProvider sha1CryptoServiceProvider = new SHA1CryptoServiceProvider())
                using (Stream filestream = file.InputStream)
                {
                    if (file.FileName != "")
                    {
                        bool trimmedContentLocation;
                        uid = "";
                        StringBuilder stringBuilder = new StringBuilder();
                        // x2 gives two hex digits per byte, so a SHA-1 hash becomes a 40-character
                        // lowercase string that serves as the bithash key.
                        foreach (byte num in sha1CryptoServiceProvider.ComputeHash(filestream))
                            stringBuilder.Append(num.ToString("x2").ToLower());
                        string bitHashText = stringBuilder.ToString();
                        try
                        {
                            query = "SELECT fileid from htblfiles WHERE bithash=@bithash";
                            parameters = new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@bithash", bitHashText)
                            };

                            // When the lookup yields null, unboxing it to int throws
                            // NullReferenceException, which this catch treats as a new file and
                            // gives a fresh GUID uid.
                            id = (int) DB.ExecuteScalar(query, parameters);
                        }
                        catch (NullReferenceException)
                        {
                            id = 0;
                            uid = Guid.NewGuid().ToString();
                        }
                        // A known hash reuses the stored uid, so every note attaching the same
                        // content points at one file on disk.
                        if (id != 0)
                        {
                            string updateQuery = "UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @fileid";
                            parameters = new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@fileid", id)
                            };

                            DB.ExecuteNonQuery(updateQuery, parameters);
                            string uidQuery = "select uid from htblfiles where fileid = @fileid";
                            IDbDataParameter[] dbParameterArray = new IDbDataParameter[1]
                            {
                                DB.NewDBParameter("@fileid", id)
                            };
                            uid = (string)DB.ExecuteScalar(uidQuery, dbParameterArray);
                        }
                        else
                        {
                            query = "INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, getdate())";
                            IDbDataParameter[] idbParameterArray = new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@uid", uid),
                                DB.NewDBParameter("@bithash", bitHashText)
                            };

                            DB.ExecuteInsert(query, out id, idbParameterArray);
                        }

                        // Files are named by uid on disk, so identical contents uploaded under
                        // different names share one stored file while each attachment row keeps
                        // its own filename.
                        filePathToSave = Path.Combine(context.Server.MapPath("~/helpdesk/files"), uid);

                        // An existing file is not overwritten. A hash row whose file is missing on
                        // disk gets the file written again under its old uid.
                        if (!File.Exists(filePathToSave))
                            file.SaveAs(filePathToSave);

                        // The description (AddTicket) or text (AddNote) value is searched for the
                        // file name to detect an inline reference.
                        content = context.Request["description"] ?? context.Request["text"];

                        trimmedContentLocation = false;
                        contentLocationTest = "";
                        if (!string.IsNullOrWhiteSpace(content) &&
                            content.ToLower().Contains(fileName.ToLower()))
                        {
                            int start = content.IndexOf(fileName, StringComparison.OrdinalIgnoreCase);
                            int index = start < 0 ? -1 : content.IndexOf("\"", start, StringComparison.Ordinal) - start;
                            if (index >= 0)
                            {
                                contentLocationTest = content.Substring(start, index);
                                if (Regex.IsMatch(contentLocationTest, @".*@\w{8}.\w{8}"))
                                {
                                    trimmedContentLocation = true;
                                }
                            }

                        }


                        query2 = "INSERT INTO htblattachements(noteid,fileid,mediatype,filename,contentid) VALUES(@noteid,@fileid,@mediatype,@filename,@contentid)";
                        parameters2 = new IDbDataParameter[5];
                        parameters2[0] = DB.NewDBParameter("@noteid", noteid);
                        parameters2[1] = DB.NewDBParameter("@fileid", id);
                        // contentid stays DBNull unless the inline-reference pattern matched, so
                        // plain attachments carry no content id.
                        parameters2[2] = DB.NewDBParameter("@contentid",
                               !trimmedContentLocation ? DBNull.Value
                                                   : (object) contentLocationTest);
                        parameters2[3] = DB.NewDBParameter("@mediatype", file.ContentType);
                        parameters2[4] = DB.NewDBParameter("@filename", fileName);


                        DB.ExecuteDataset(query2, parameters2);
                    }
                }
            }
            // The list is built for the caller's Files array; it holds names only, not uids or
            // attachment ids.
            return filesList;
        }
        #endregion
    }
}
