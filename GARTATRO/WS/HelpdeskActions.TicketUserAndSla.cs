/*
 * Saves edits to a helpdesk user from a ticket screen and computes SLA due dates and business
 * minutes for tickets. SaveTicketUser reads the request, checks the e-mail, and may delete or
 * replace the user's picture. Picture changes purge application-wide picture caches under their
 * locks and bump a per-user thumbnail version. It then updates htblusers, writes a history row and
 * touches the ticket, always answering with JSON. CalculateSla and BusinessMinutes both walk time
 * day by day against the business-hours row kept in application state. CalculateSla matches each
 * ticket to an SLA and stores the resulting due dates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Web;
using System.Web.UI;
using HtmlAgilityPack;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace GARTATRO.WS
{
	public partial class HelpdeskActions
	{
		/// <summary>
		/// Returns nothing; the outcome always goes to the response as JSON, because every failure
		/// is caught below and reported through Error and Emsg.
		/// </summary>
		private static void SaveTicketUser()
		{
			Page page = (Page)HttpContext.Current.Handler;
			HttpContext context = HttpContext.Current;
			Exclude.JsReturnObject result = new Exclude.JsReturnObject();
			try
			{
				// int.Parse throws on a missing or non-numeric id or tid; the catch turns that
				// into an error result.
				int userId = int.Parse(context.Request["id"]);
				int ticketId = int.Parse(context.Request["tid"]);
				string description = context.Request["description"];
				string address = context.Request["address"];
				string telephone = context.Request["telephone"];
				string mobile = context.Request["mobile"];
				string fax = context.Request["fax"];
				string company = context.Request["company"];
				string department = context.Request["department"];
				string picture = context.Request["picture"];
				string displayName = context.Request["displayname"];
				string email = context.Request["email"];
				string info = context.Request["info"];
				int historyId = 0;
				// A lock flag is 1 whenever its field is present in the request, whatever its
				// value (even empty); only an absent field gives 0.
				int nameLock = context.Request["namelock"] == null ? 0 : 1;
				int descriptionLock = context.Request["descriptionlock"] == null ? 0 : 1;
				int addressLock = context.Request["addresslock"] == null ? 0 : 1;
				int telephoneLock = context.Request["telephonelock"] == null ? 0 : 1;
				int mobileLock = context.Request["mobilelock"] == null ? 0 : 1;
				int faxLock = context.Request["faxlock"] == null ? 0 : 1;
				int companyLock = context.Request["companylock"] == null ? 0 : 1;
				int departmentLock = context.Request["departmentlock"] == null ? 0 : 1;
				int emailLock = context.Request["emaillock"] == null ? 0 : 1;
				// An absent delimg counts as 0; any value other than a number throws.
				int deleteImage = int.Parse(context.Request["delimg"] ?? "0");
				// Only an empty string triggers the fallback. The e-mail is then taken from the
				// directory row joined by domain and username, and the save stops with an error if
				// there is no such row.
				if (email == "")
				{
					string emailQuery = "SELECT tblADusers.Email FROM tblADusers INNER JOIN htblusers ON htblusers.username = tblADusers.Username AND htblusers.userdomain = tblADusers.Userdomain\r\n                                                        WHERE htblusers.userid = @p1";
					IDbDataParameter[] emailParameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", userId) };
					DataTable emailTable = DB.ExecuteDataset(emailQuery, emailParameters);
					if (emailTable.Rows.Count > 0)
					{
						email = emailTable.Rows[0][0].ToString();
					}
					else
					{
						throw new Exception("E-mail must be filled in.");
					}
				}

				// The LEFT OUTER JOIN still returns a row for a user with no directory entry. Its
				// directory columns are DBNull, whose ToString is "", and the update below reads
				// "" as "no directory value". An unknown userid gives no rows, so Rows[0] below
				// throws.
				string userQuery = "SELECT tblADusers.Displayname, tblADusers.Email, htblusers.userdomain, htblusers.username, tblADusers.Description, tblADusers.Telephone, tblADusers.Fax, \r\n                                                    tblADusers.Mobile, tblADusers.Company, tblADusers.Department, tblADusers.Street, tblADusers.Zip, tblADusers.City, tblADusers.Country \r\n                                                    FROM htblusers LEFT OUTER JOIN tblADusers ON tblADusers.Userdomain = htblusers.userdomain AND tblADusers.Username = htblusers.username \r\n                                                    WHERE userid = @p1";
				IDbDataParameter[] parameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", userId) };
				DataTable userTable = DB.ExecuteDataset(userQuery, parameters);
				if (email != "")
				{
					// The user's own row is excluded, so re-saving an unchanged e-mail passes.
					string duplicateQuery = "SELECT * FROM htblusers WHERE (htblusers.email = @email) AND htblusers.userid <> @p2";
					parameters = new IDbDataParameter[] { DB.NewDBParameter("@email", email), DB.NewDBParameter("@p2", userId) };
					if (DB.ExecuteDataset(duplicateQuery, parameters).Rows.Count != 0)
					{
						// ErrorType stays "known" after the catch fills in Error and Emsg, which
						// sets this failure apart from other errors in the JSON.
						result.ErrorType = "known";
						throw new CustomException("This email is already in use!");
					}
				}

				string userDomain = userTable.Rows[0]["userdomain"].ToString();
				string userName = userTable.Rows[0]["username"].ToString();
				if (context.Application["UserThumbnailVersions"] == null)
				{
					context.Application["UserThumbnailVersions"] 
					= new Dictionary<string, int>();
				}

				// There are three picture cases. delimg=1 deletes the picture, picture "1"
				// promotes a staged upload, and any other picture value is written unchanged to
				// the img column.
				if (deleteImage == 1)
				{
					// A user with both a domain and a username keeps the picture at
					// userpictures/domain/username.jpg. Every other user keeps it at
					// helpdesk/pictures/{userId}.jpg.
					if (userDomain != "" && userTable.Rows[0]["username"].ToString() != "")
					{
						string picturePath = HttpContext.Current.Server.MapPath("~/" + General.CombinePath("userpictures", new String[]{userDomain, userName + ".jpg"}));
						// File.Delete does not throw when the file itself is absent, so deleting a
						// picture that was never uploaded still goes on to the cache purge.
						System.IO.File.Delete(picturePath);
						bool lockTaken = false;
						try
						{
							// Passing lockTaken by ref lets the finally release the lock only if
							// it was really acquired. The upload branch uses the same lock object.
							Monitor.Enter((HttpContext.Current.Application["lock_userpictures"]), ref lockTaken);
							Hashtable pictures = (Hashtable)HttpContext.Current.Application["userpictures"];
							// Keys are collected first and removed afterwards, because removing
							// from a Hashtable while enumerating it throws
							// InvalidOperationException.
							List<String> keysToRemove = new List<String>();
							foreach (DictionaryEntry entry in pictures)
							{
								// A key is purged if it contains the lower-cased physical path or
								// username followed by domain. For example, user "anna" in domain
								// "LAB" purges any key containing "annaLAB".
								if (entry.Key.ToString().IndexOf(picturePath.ToLowerInvariant()) > -1 || entry.Key.ToString().IndexOf(userName + userDomain) > -1)
								{
									keysToRemove.Add(entry.Key.ToString());
								}
							}

							foreach (String key in keysToRemove)
							{
								pictures.Remove(key);
							}

							HttpContext.Current.Application["userpictures"] = pictures;
							// Bumping the version gives clients a new value for this user even
							// though the file name stays the same.
							if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(userDomain + "\\" + userName))
							{
								((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[userDomain + "\\" + userName] += 1;
							}
							else
							{
								((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).Add(userDomain + "\\" + userName, 1);
							}
						}
						finally
						{
							if (lockTaken)
							{
								Monitor.Exit((HttpContext.Current.Application["lock_userpictures"]));
							}
						}
					}
					else
					{
						// This branch is for users with no domain or username; their pictures are
						// keyed by the helpdesk user id.
						String picturePath = context.Server.MapPath("~/helpdesk/pictures\\" + userId + ".jpg");
						System.IO.File.Delete(picturePath);
						bool lockTaken = false;
						try
						{
							Monitor.Enter((HttpContext.Current.Application["lock_hduserpictures"]), ref lockTaken);
							Hashtable pictures = (Hashtable)HttpContext.Current.Application["hduserpictures"];
							List<String> keysToRemove = new List<String>();
							foreach (DictionaryEntry entry in pictures)
							{
								// Matches on the picture value from the request. An empty value
								// matches every key, because IndexOf("") is 0, so the whole
								// hduserpictures cache is emptied.
								if (entry.Key.ToString().IndexOf(picture) > -1)
								{
									keysToRemove.Add(entry.Key.ToString());
								}
							}

							foreach (String key in keysToRemove)
							{
								pictures.Remove(key);
							}

							if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(userId.ToString()))
							{
								((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[userId.ToString()] += 1;
							}
							else
							{
								((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).Add(userId.ToString(), 1);
							}

							HttpContext.Current.Application["hduserpictures"] = (Hashtable)pictures;
						}
						finally
						{
							if (lockTaken)
							{
								Monitor.Exit((HttpContext.Current.Application["lock_hduserpictures"]));
							}
						}
					}
				}
				else if (picture == "1")
				{
					if (userDomain != "" && userName != "")
					{
						string pathPrefix = General.PathPrefix();
						string userFolder = pathPrefix + General.CombinePath("userpictures", new String[] {userDomain});
						// The domain folder is created first because File.Copy does not create
						// missing directories.
						if (!System.IO.Directory.Exists(HttpContext.Current.Server.MapPath(userFolder)))
						{
							System.IO.Directory.CreateDirectory(context.Server.MapPath(userFolder));
						}

						string picturePath = context.Server.MapPath("~/" + General.CombinePath("userpictures", new String[] {userDomain, userName + ".jpg"}));
						// The temp name uses the signed-in user's id, not the edited user's id.
						// The same signed-in user must therefore upload and then save. A missing
						// temp file makes File.Copy throw before the database is touched.
						string tempPath = context.Server.MapPath("~/helpdesk/pictures\\" + User.Current().UserID + "(temp).jpg");
						System.IO.File.Copy(tempPath, picturePath, true);
						System.IO.File.Delete(tempPath);
						bool lockTaken = false;
						try
						{
							Monitor.Enter((HttpContext.Current.Application["lock_userpictures"]), ref lockTaken);
							Hashtable pictures = (Hashtable)HttpContext.Current.Application["userpictures"];
							List<String> keysToRemove = new List<String>();
							foreach (DictionaryEntry entry in pictures)
							{
								if (entry.Key.ToString().IndexOf(picturePath.ToLowerInvariant()) > -1 || entry.Key.ToString().IndexOf(userName + userDomain) > -1)
								{
									keysToRemove.Add(entry.Key.ToString());
								}
							}

							foreach (String key in keysToRemove)
							{
								pictures.Remove(key);
							}

							HttpContext.Current.Application["userpictures"] = (Hashtable)pictures;
							if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(userDomain + "\\" + userName))
							{
								((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[userDomain + "\\" + userName] += 1;
							}
							else
							{
								((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).Add(userDomain + "\\" + userName, 1);
							}
						}
						finally
						{
							if (lockTaken)
							{
								Monitor.Exit((HttpContext.Current.Application["lock_userpictures"]));
							}
						}

						// Directory users' pictures are found by domain and username, so their img
						// column is cleared.
						picture = "";
					}
					else
					{
						String picturePath = context.Server.MapPath("~/helpdesk/pictures\\" + userId + ".jpg");
						String tempPath = context.Server.MapPath("~/helpdesk/pictures\\" + User.Current().UserID + "(temp).jpg");
						System.IO.File.Copy(tempPath, picturePath, true);
						System.IO.File.Delete(tempPath);
						// picture is set to the new file name before the purge, so the cache match
						// below looks for "{userId}.jpg".
						picture = userId + ".jpg";
						bool lockTaken = false;
						try
						{
							Monitor.Enter((HttpContext.Current.Application["lock_hduserpictures"]), ref lockTaken);
							Hashtable pictures = (Hashtable)HttpContext.Current.Application["hduserpictures"];
							List<String> keysToRemove = new List<String>();
							foreach (DictionaryEntry entry in pictures)
							{
								if (entry.Key.ToString().IndexOf(picture) > -1)
								{
									keysToRemove.Add(entry.Key.ToString());
								}
							}

							foreach (String key in keysToRemove)
							{
								pictures.Remove(key);
							}

							if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(userId.ToString()))
							{
								((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[userId.ToString()] += 1;
							}
							else
							{
								((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).Add(userId.ToString(), 1);
							}

							HttpContext.Current.Application["hduserpictures"] = (Hashtable)pictures;
						}
						finally
						{
							if (lockTaken)
							{
								Monitor.Exit((HttpContext.Current.Application["lock_hduserpictures"]));
							}
						}
					}
				}

				// For each directory-backed field, the directory value is stored unless its lock
				// flag is set or the directory value is empty; otherwise the form value is stored.
				// For example, directory Telephone "555" with telephonelock absent stores "555";
				// with telephonelock present it stores the submitted number.
				string updateQuery = "UPDATE htblusers SET description = @p1, address = @p2, telephone = @p3, mobile = @p4, fax = @p5, img = @p7, company = @p8, name=@p9, email=@p10, \r\n                                    department = @p11, info = @p12, nameLock = @p13, descriptionLock = @p14, addressLock = @p15, telephoneLock = @p16, mobileLock = @p17, faxLock = @p18, \r\n                                    companyLock = @p19, departmentLock = @p20, emailLock = @p21 WHERE userid = @p6";
				// Address works the other way round: the directory address, built as "Street Zip
				// City" with single spaces, wins when unlocked and any of the three parts is
				// non-empty. For example, Street "Main 1", empty Zip and City "Town" give "Main 1
				// Town". An empty info is stored as NULL, and all nine lock flags are saved.
				parameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", descriptionLock == 1 || userTable.Rows[0]["Description"].ToString() == "" ? description : userTable.Rows[0]["Description"].ToString()), DB.NewDBParameter("@p2", addressLock != 1 && (!(userTable.Rows[0]["Street"].ToString() == "") || !(userTable.Rows[0]["Zip"].ToString() == "") || !(userTable.Rows[0]["City"].ToString() == "")) ? userTable.Rows[0]["Street"] + " " + userTable.Rows[0]["Zip"] + " " + userTable.Rows[0]["City"] : address), DB.NewDBParameter("@p3", telephoneLock == 1 || userTable.Rows[0]["Telephone"].ToString() == "" ? telephone : userTable.Rows[0]["Telephone"].ToString()), DB.NewDBParameter("@p4", mobileLock == 1 || userTable.Rows[0]["Mobile"].ToString() == "" ? mobile : userTable.Rows[0]["Mobile"].ToString()), DB.NewDBParameter("@p5", faxLock == 1 || userTable.Rows[0]["Fax"].ToString() == "" ? fax : userTable.Rows[0]["Fax"].ToString()), DB.NewDBParameter("@p6", userId), DB.NewDBParameter("@p7", picture), DB.NewDBParameter("@p8", companyLock == 1 || userTable.Rows[0]["Company"].ToString() == "" ? company : userTable.Rows[0]["Company"].ToString()), DB.NewDBParameter("@p9", nameLock == 1 || userTable.Rows[0]["Displayname"].ToString() == "" ? displayName : userTable.Rows[0]["Displayname"].ToString()), DB.NewDBParameter("@p10", emailLock == 1 || userTable.Rows[0]["Email"].ToString() == "" ? email : userTable.Rows[0]["Email"].ToString()), DB.NewDBParameter("@p11", departmentLock == 1 || userTable.Rows[0]["Department"].ToString() == "" ? department : userTable.Rows[0]["Department"].ToString()), DB.NewDBParameter("@p12", info == "" ? (object)System.DBNull.Value : info), DB.NewDBParameter("@p13", nameLock), DB.NewDBParameter("@p14", descriptionLock), DB.NewDBParameter("@p15", addressLock), DB.NewDBParameter("@p16", telephoneLock), DB.NewDBParameter("@p17", mobileLock), DB.NewDBParameter("@p18", faxLock), DB.NewDBParameter("@p19", companyLock), DB.NewDBParameter("@p20", departmentLock), DB.NewDBParameter("@p21", emailLock) };
				DB.ExecuteNonQuery(updateQuery, parameters);
				// The INNER JOIN needs a team row. With no row, Rows[0] below throws after the
				// user update has already run, so the user row stays saved while an error is
				// reported.
				string ticketQuery = "SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
				parameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", ticketId) };
				DataTable ticketTable = DB.ExecuteDataset(ticketQuery, parameters);
				string historyQuery = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,1)";
				// The history row copies the ticket's current state, type, priority, team and
				// requester, and adds the acting user and agent.
				parameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", ticketId), DB.NewDBParameter("@p3", 24), DB.NewDBParameter("@p4", ticketTable.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", ticketTable.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", ticketTable.Rows[0]["priority"]), DB.NewDBParameter("@p7", ticketTable.Rows[0]["teamid"]), DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", ticketTable.Rows[0]["fromuserid"]) };
				// ExecuteInsert returns the new history id, which the ticket update below stores
				// as histid.
				DB.ExecuteInsert(historyQuery, out historyId, parameters);
				// Echoes the submitted name and e-mail, or the directory values when they are
				// empty. It does not re-read what the update stored.
				result.AddedRows.Add(new String[] {displayName == "" ? userTable.Rows[0]["Displayname"].ToString() : displayName, email == "" ? userTable.Rows[0]["Email"].ToString() : email, picture});
				string ticketUpdateQuery = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
				parameters = new IDbDataParameter[] { DB.NewDBParameter("@tid", ticketId), DB.NewDBParameter("@p1", historyId) };
				DB.ExecuteNonQuery(ticketUpdateQuery, parameters);
				// Refreshes the cached entry for this user after all database writes have
				// succeeded.
				CacheController.UpdateCacheItem(CacheItem.Client, userId, true);
			}
			catch (Exception ex)
			{
				// Any failure above, including parse errors, file errors and missing rows, lands
				// here. Work already done is not undone.
				ErrorLogging.LogToFile(ex, "");
				result.Error = true;
				result.Emsg = ex.Message;
			}

			page.Response.Write(result.GetJson());
		}

		/// <summary>
		/// Mutates each ticket DataRow and writes the same values to htblticket. Each row needs the
		/// columns read below. fromNow starts the clock at the database's current time instead of
		/// the ticket or note date.
		/// </summary>
		internal static void CalculateSla(DataTable tickets, Boolean fromNow)
		{
			// The row holds, per day key ("mon" to "sun"), an opening time, a closing time under
			// the key plus "2", and a closed flag under the key plus "not".
			DataRow businessHours = (DataRow)HttpContext.Current.Application["businesshours"];
			DateTime dueDate = new DateTime();
			DataTable slaTable;
			Boolean[] closedDays;
			String dayKey;
			IDbDataParameter[] slaParameters, updateParameters;
			DataTable notesTable;
			TimeSpan remaining;
			Boolean movedToEndOfDay;
			TimeSpan available;
			IDbDataParameter[] noteParameters;
			// With all seven days closed, both loops below could never finish, so nothing is
			// calculated.
			Boolean allDaysClosed = Boolean.Parse(businessHours["sunnot"].ToString()) && Boolean.Parse(businessHours["monnot"].ToString()) && Boolean.Parse(businessHours["tuenot"].ToString()) && Boolean.Parse(businessHours["wednot"].ToString()) && Boolean.Parse(businessHours["thunot"].ToString()) && Boolean.Parse(businessHours["frinot"].ToString()) && Boolean.Parse(businessHours["satnot"].ToString());
			if (!allDaysClosed)
			{
				foreach (DataRow ticket in tickets.Rows)
				{
					// Tickets whose state id is "1" are left untouched.
					if (!(ticket["ticketstateid"].ToString() == "1"))
					{
						// An SLA qualifies when each criteria table either matches the ticket or
						// has no row for that SLA (the LEFT JOIN yields NULL). Company and
						// department use LIKE, so patterns stored there apply. The lowest
						// sortorder wins, and datenow takes the database clock.
						String slaQuery = "SELECT TOP 1 htblsla.slaid, htblsla.name, htblsla.hours, htblsla.initial, htblsla.resolved, GETDATE() AS datenow                                   \r\n                                        FROM htblsla \r\n                                        LEFT JOIN htblslatickettypes ON htblsla.slaid = htblslatickettypes.slaid \r\n                                        LEFT JOIN htblsladepartments ON htblsla.slaid = htblsladepartments.slaid \r\n                                        LEFT JOIN htblslacompanies ON htblsla.slaid = htblslacompanies.slaid \r\n                                        LEFT JOIN htblslausers ON htblsla.slaid = htblslausers.slaid \r\n                                        LEFT JOIN htblslapriorities ON htblsla.slaid = htblslapriorities.slaid \r\n                                        LEFT JOIN htblslasource ON htblsla.slaid = htblslasource.slaid \r\n                                        WHERE (htblslasource.sourceid = @p1 OR htblslasource.sourceid IS NULL) AND (htblslapriorities.priority = @p2 OR htblslapriorities.priority IS NULL) AND \r\n                                        (htblslausers.userid = @p3 OR htblslausers.userid IS NULL) AND (htblslacompanies.company LIKE @p4 OR htblslacompanies.company IS NULL) AND \r\n                                        (htblsladepartments.department LIKE @p5 OR htblsladepartments.department IS NULL) AND (htblslatickettypes.tickettypeid = @p6 OR htblslatickettypes.tickettypeid IS NULL)\r\n                                        AND htblsla.enabled = 1 ORDER BY sortorder ASC";
						slaParameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", ticket["sourceid"]), DB.NewDBParameter("@p2", ticket["priority"]), DB.NewDBParameter("@p3", ticket["fromuserid"]), DB.NewDBParameter("@p4", ticket["company"]), DB.NewDBParameter("@p5", ticket["department"]), DB.NewDBParameter("@p6", ticket["tickettypeid"]) };
						slaTable = DB.ExecuteDataset(slaQuery, slaParameters);
						// Finds a type-1 note by anyone other than the requester. Its presence
						// switches the target from initial to resolved and sets resolvecalc.
						String noteQuery = "SELECT TOP 1 htblnotes.date FROM htblnotes JOIN htblticket ON htblnotes.ticketid = htblticket.ticketid AND \r\n                                                            htblnotes.userid <> htblticket.fromuserid WHERE (htblnotes.notetype = 1) AND htblnotes.ticketid = @p1";
						noteParameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", ticket["ticketid"]) };
						notesTable = DB.ExecuteDataset(noteQuery, noteParameters);
						if (slaTable.Rows.Count > 0)
						{
							// The SLA stores durations as datetimes counted from 1900-01-01. For
							// example, a resolved value of 1900-01-02 04:00 gives 28 hours.
							remaining = (notesTable.Rows.Count == 0 ? (DateTime)slaTable.Rows[0]["initial"] : (DateTime)slaTable.Rows[0]["resolved"]) - DateTime.Parse("1900-01-01 00:00:00.000");
							dueDate = fromNow ? (DateTime)slaTable.Rows[0]["datenow"] : notesTable.Rows.Count == 0 ? (DateTime)ticket["date"] : (DateTime)notesTable.Rows[0]["date"];
							// Hours "0" selects calendar-day counting on open days, stored as
							// slabusiness 0. Any other value counts only business hours.
							if (slaTable.Rows[0]["hours"].ToString() == "0")
							{
								// Ordered Sunday to Saturday to match DayOfWeek, where Sunday is 0
								// and Saturday is 6.
								closedDays = new Boolean[] { Boolean.Parse(businessHours["sunnot"].ToString()), Boolean.Parse(businessHours["monnot"].ToString()), Boolean.Parse(businessHours["tuenot"].ToString()), Boolean.Parse(businessHours["wednot"].ToString()), Boolean.Parse(businessHours["thunot"].ToString()), Boolean.Parse(businessHours["frinot"].ToString()), Boolean.Parse(businessHours["satnot"].ToString()) };
								movedToEndOfDay = false;
								// An open day consumes a full 24 hours, or adds the remainder at
								// once. A closed day first jumps once to EndOfDay plus 2 seconds,
								// then advances by whole days. Example with weekends closed: 30h
								// from Friday 10:00 leaves 6h at Saturday 10:00, moves to Sunday
								// 10:00, then Monday 10:00, and ends at Monday 16:00.
								while (remaining.Ticks > 0)
								{
									if (closedDays[(int)dueDate.DayOfWeek])
									{
										if (!movedToEndOfDay)
										{
											dueDate = dueDate.AddMinutes((General.EndOfDay(dueDate) - dueDate).TotalMinutes).AddSeconds(2);
											movedToEndOfDay = true;
										}
										else
										{
											dueDate = dueDate.AddDays(1);
										}
									}
									else
									{
										if (remaining.TotalHours >= 24)
										{
											remaining = remaining.Add(new TimeSpan(-1, 0, 0, 0));
											dueDate = dueDate.AddDays(1);
										}
										else
										{
											dueDate += remaining;
											remaining = new TimeSpan(0, 0, 0, 0);
										}

										movedToEndOfDay = true;
									}
								}

								// Keeps the time of day but pushes a due date that landed on a
								// closed day to the next open day.
								while (closedDays[(int)dueDate.DayOfWeek])
								{
									dueDate = dueDate.AddDays(1);
								}
							}
							else
							{
								// Each pass serves dueDate's day and moves to the next midnight
								// while time remains. Example with hours 08:00–17:00 and 3h left
								// from Monday 16:00: Monday takes 1h, then Tuesday 00:00 is
								// clamped to 08:00 and the due date is Tuesday 10:00.
								while (remaining.Ticks > 0)
								{
									// "mon" is the default because the switch has no Monday case.
									dayKey = "mon";
									int startHour, startMinute;
									DateTime endOfWorkday;
									switch (dueDate.DayOfWeek)
									{
										case DayOfWeek.Tuesday:
											dayKey = "tue";
											break;
										case DayOfWeek.Wednesday:
											dayKey = "wed";
											break;
										case DayOfWeek.Thursday:
											dayKey = "thu";
											break;
										case DayOfWeek.Friday:
											dayKey = "fri";
											break;
										case DayOfWeek.Saturday:
											dayKey = "sat";
											break;
										case DayOfWeek.Sunday:
											dayKey = "sun";
											break;
									}

									DateTime dayStart = (DateTime)businessHours[dayKey];
									DateTime dayEnd = (DateTime)businessHours[dayKey + "2"];
									// The closed flag is unboxed straight to Boolean here, so the
									// column must hold a bool. The other uses parse its string
									// form.
									if (!(Boolean)businessHours[dayKey + "not"])
									{
										// Clamps the start to opening time and drops seconds. With
										// opening 08:30, 07:45 becomes 08:30, 08:10 becomes 08:30,
										// and 09:05 stays.
										startHour = dueDate.Hour < dayStart.Hour ? dayStart.Hour : dueDate.Hour;
										startMinute = dueDate.Hour < dayStart.Hour ? dayStart.Minute : dueDate.Hour == dayStart.Hour && dueDate.Minute < dayStart.Minute ? dayStart.Minute : dueDate.Minute;
										dueDate = new DateTime(dueDate.Year, dueDate.Month, dueDate.Day, startHour, startMinute, 0);
										endOfWorkday = new DateTime(dueDate.Year, dueDate.Month, dueDate.Day, dayEnd.Hour, dayEnd.Minute, 0);
										// A start at or after closing consumes nothing that day.
										if (dueDate < endOfWorkday)
										{
											available = endOfWorkday - dueDate;
											if (available >= remaining)
											{
												dueDate += remaining;
												remaining = new TimeSpan(0);
											}
											else
											{
												remaining -= available;
											}
										}
									}

									if (remaining.Ticks > 0)
									{
										dueDate = dueDate.AddDays(1);
										dueDate = new DateTime(dueDate.Year, dueDate.Month, dueDate.Day, 0, 0, 0);
									}
								}
							}

							// With a note, the computed date becomes slaresolved and slainitial
							// becomes the database's current time. Without one, the computed date
							// becomes slainitial and slaresolved takes the raw 1900-based SLA
							// value.
							if (notesTable.Rows.Count > 0)
							{
								ticket["slaresolved"] = dueDate;
								ticket["slainitial"] = (DateTime)slaTable.Rows[0]["datenow"];
							}
							else
							{
								ticket["slainitial"] = dueDate;
								ticket["slaresolved"] = (DateTime)slaTable.Rows[0]["resolved"];
							}

							ticket["slaname"] = slaTable.Rows[0]["name"];
							String updateQuery = "UPDATE htblticket SET slainitial = @p1, slaresolved = @p2, slaname = @p3, resolvecalc = @p5, slabusiness = @p4 WHERE ticketid = @px";
							// Empty values (DBNull) are written as 1900-01-01. slabusiness is 0
							// for calendar mode and 1 for business hours, and resolvecalc is 1
							// when a note was found.
							updateParameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", ticket["slainitial"].ToString() == "" ? DateTime.Parse("1900-01-01 00:00:00.000") : ticket["slainitial"]), DB.NewDBParameter("@p2", ticket["slaresolved"].ToString() == "" ? DateTime.Parse("1900-01-01 00:00:00.000") : ticket["slaresolved"]), DB.NewDBParameter("@p3", ticket["slaname"]), DB.NewDBParameter("@p4", slaTable.Rows[0]["hours"].ToString() == "0" ? 0 : 1), DB.NewDBParameter("@px", ticket["ticketid"]), DB.NewDBParameter("@p5", notesTable.Rows.Count > 0 ? 1 : 0) };
							DB.ExecuteNonQuery(updateQuery, updateParameters);
						}
					}
				}
			}
		}

		/// <summary>
		/// Counts minutes inside business hours from start to end without touching the database. It
		/// returns 0 when start is not before end, and closed days add nothing.
		/// </summary>
		internal static double BusinessMinutes(DateTime start, DateTime end, DataRow businessHours)
		{
			String dayKey;
			DateTime dayStart;
			DateTime dayEnd;
			TimeSpan span;
			double minutes = 0;
			while (start < end)
			{
				dayKey = "mon";
				switch (start.DayOfWeek)
				{
					case DayOfWeek.Tuesday:
						dayKey = "tue";
						break;
					case DayOfWeek.Wednesday:
						dayKey = "wed";
						break;
					case DayOfWeek.Thursday:
						dayKey = "thu";
						break;
					case DayOfWeek.Friday:
						dayKey = "fri";
						break;
					case DayOfWeek.Saturday:
						dayKey = "sat";
						break;
					case DayOfWeek.Sunday:
						dayKey = "sun";
						break;
				}

				dayStart = (DateTime)businessHours[dayKey];
				dayEnd = (DateTime)businessHours[dayKey + "2"];
				if (!Boolean.Parse(businessHours[dayKey + "not"].ToString()))
				{
					// Clamps the start to the day's opening time in the same way as CalculateSla.
					if (start.Hour < dayStart.Hour)
					{
						start = new DateTime(start.Year, start.Month, start.Day, dayStart.Hour, dayStart.Minute, 0);
					}
					else
					{
						start = new DateTime(start.Year, start.Month, start.Day, start.Hour, start.Hour == dayStart.Hour && start.Minute < dayStart.Minute ? dayStart.Minute : start.Minute, 0);
					}

					// On the end's own day, the closing time is capped at end. With closing 17:00,
					// end 15:20 caps it to 15:20 and end 17:30 keeps 17:00. With closing 17:30,
					// end 17:10 caps it to 17:10.
					if (start.Year == end.Year && start.Month == end.Month && start.Day == end.Day)
					{

						if (end.Hour < dayEnd.Hour)
						{
							dayEnd = new DateTime(dayEnd.Year, dayEnd.Month, dayEnd.Day, end.Hour, end.Minute, 0);
						}
						else
						{
							dayEnd = new DateTime(dayEnd.Year, dayEnd.Month, dayEnd.Day, dayEnd.Hour, end.Hour == dayEnd.Hour && end.Minute < dayEnd.Minute ? end.Minute : dayEnd.Minute, 0);
						}
					}

					// Measured on start's date. A negative span, which means the start was after
					// closing, is skipped. Example with hours 08:00–17:00: Monday 16:00 to Tuesday
					// 10:00 gives 60 + 120 = 180 minutes.
					span = new DateTime(start.Year, start.Month, start.Day, dayEnd.Hour, dayEnd.Minute, 0) - start;
					if (span.Ticks > 0)
					{
						minutes += span.TotalMinutes;
					}
				}

				// Moves to the next midnight; the loop ends once that passes end.
				start = start.AddDays(1);
				start = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0);
			}

			return minutes;
		}
	}
}
