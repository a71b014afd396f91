/*
 * Handles the helpdesk's mail configuration requests by reading an "action" value from the current
 * HTTP request and sending it to one handler. Most handlers read form fields from
 * HttpContext.Current, change the htblemailaccounts table or related tables through DB, write a
 * ConfigLog entry and send a JsReturnObject back to the client as JSON. The account handlers also
 * call UpdateController.Update(UpdateItem.HelpDeskMailConfig) and clear the application-wide
 * "filtermailregex" entry after a change. The add and edit handlers keep exactly one account
 * marked [default] = 1: they promote the saved account when no other default exists, then clear
 * the flag on every other row. Errors are caught inside each handler and returned as JSON with
 * Error set, so the request itself does not fail.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.Web;
using System.Web.Services;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Script.Serialization;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

using System.Web.Caching;
using Newtonsoft.Json;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using System.IO.Compression;
using System.Diagnostics.Eventing.Reader;
using static GARTATRO.WS.HelpdeskActions;

namespace GARTATRO.CF
{
	public partial class HelpdeskEmailActions
	{
		/// <summary>
		/// Entry point for the request. The permission check runs before any action, and a missing
		/// or unknown "action" value matches no case, so nothing is written to the response.
		/// </summary>
		public static void Load(Object sender, EventArgs e)
		{
			var page = (Page)(HttpContext.Current.Handler);
			var context = HttpContext.Current;
			// This check must stay ahead of the switch, so that no handler below runs without the
			// EditConfiguration permission check.
			User.Current().CheckRoleRedirect(Permission.EditConfiguration);

			switch (context.Request["action"])
			{
				case "addemailaccount":
					// Add and edit only run on a postback, so a plain GET with this action writes
					// nothing. Delete, rename and test run on any request.
					if (page.IsPostBack)
					{
						addemailaccount();
						// Runs even when the add failed, because addemailaccount catches its own
						// exceptions and always returns normally.
						ResetMailAccountLastTried();
					}
					break;
				case "deleteemailaccount":
					deleteemailaccount();
					ResetMailAccountLastTried();
					break;
				case "editemailaccount":
					if (page.IsPostBack)
					{
						editemailaccount();
						ResetMailAccountLastTried();
					}
					break;
				case "emailaccounts":
					emailaccounts();
					ResetMailAccountLastTried();
					break;
				case "editsetting":
					EmailSettingsSave();
					break;
				case "addfilter":
					AddEmailFilter();
					break;
				case "deletefilter":
					DeleteFilter();
					break;
				case "editfilter":
					UpdateFilter();
					break;
				case "testemailaccounts":
					// The returned object is not used here. Unlike testemailaccount, this call
					// passes false as the first argument.
					TestEmailAccounts(false, "");
					break;
				case "testEmailSettings":
					TestMailServerSettings();
					break;
				// Both table ids send their edits to the same handler.
				case "tbltemplates":
				case "tbltemplates2":
					UpdateTemplateName();
					break;
				case "changetemplatetext":
					if (page.IsPostBack)
						changetemplatetext();
					break;
				case "changetemplatetextin":
					if (page.IsPostBack)
						SaveEmailTemplate();
					break;
				case "addtemplate":
					if (page.IsPostBack)
						SaveNewTemplate();
					break;
				case "deltemplate":
					DeleteTemplate();
					break;
				case "typesnotinstate":
					UpdateTypes();
					break;
				case "unfilledstates":
					UpdateStates();
					break;
				case "CHKtbltemplates":
					SaveEmailTemplateSetting();
					break;
				case "prioritynotused":
					UpdatePriorities();
					break;
				case "getemailtemplateattachment":
					DownloadTemplateAttachment();
					break;
				case "testemailaccount":
					testemailaccount();
					break;
				case "addrule":
					if (page.IsPostBack)
						AddDispatchingRule();
					break;
				case "getdata":
					GetLookupList();
					break;
				case "deleterule":
					DeleteDispatchingRule();
					break;
				case "tbldispatching":
					UpdateDispatchingRule();
					break;
				case "editrule":
					if (page.IsPostBack)
						SaveDispatchingRule();
					break;
				case "dispatchingsort":
					SortDispatchingRules();
					break;
				case "CHKtbldispatching":
					ToggleRuleCheckbox();
					break;
				case "addautomaticclose":
					if (page.IsPostBack)
						AddAutoCloseRule();
					break;
				case "autoclosechange":
					UpdateAutoCloseRule();
					break;
				case "alterautoclosetypes":
					if (page.IsPostBack)
						SaveAutoCloseRule();
					break;
				case "deleteautomaticclose":
					DeleteAutoCloseRule();
					break;
				case "actypesnotinstate":
					GetAvailableTicketTypes();
					break;
				case "acunfilledstates":
					GetAvailableTicketStates();
					break;
			}
		}

		/// <summary>
		/// Inserts a new mail account from the add form and replies with one table row for the
		/// client, or with an error message.
		/// </summary>
		private static void addemailaccount()
		{
			var context = HttpContext.Current;
			var page = (Page)(HttpContext.Current.Handler);
			string displayname;
			string smtpserver;
			string incomingmailserver;
			string address;
			int ssl;
			int authentication;
			int incoming;
			int outgoing;
			string username;
			string password;

			int SMTPport, serverport;
			JsReturnObject jso = new JsReturnObject();

			try
			{
				// Both values come from the CredentialEncryption object kept in application state.
				// The encryptor is used on both passwords, and the hash is stored next to them as
				// PasswordKeyHash.
				var u = ((CredentialEncryption)context.Application["CredentialEncryption"]).GetEncryptor();
				var credentialEncryptionHash = ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash;
				smtpserver = context.Request["SMTPserver"];
				incomingmailserver = context.Request["mailserver"];
				address = context.Request["address"];
				displayname = context.Request["displayname"];
				// Int32.Parse throws on a missing or non-numeric "ssl", "protocol", "protocol2" or
				// "ssl2" value. The catch block turns that into an error reply. The two ports use
				// TryParse instead and fall back to 0.
				ssl = Int32.Parse(context.Request["ssl"]);
				// A checked HTML checkbox is posted as "on". Any other value, or a missing field,
				// counts as unchecked.
				authentication = ((context.Request["authentication"] ?? "") == "on") ? 1 : 0;
				username = context.Request["username"] ?? "";
				password = context.Request["password"] ?? "";
				SMTPport = 0;
				Int32.TryParse(context.Request["SMTPport"], out SMTPport);
				serverport = 0;
				Int32.TryParse(context.Request["serverport"], out serverport);
				int default1 = (context.Request["default"] == "on") ? 1 : 0;
				int protocol = Int32.Parse(context.Request["protocol"]);
				int protocoloutgoing = Int32.Parse(context.Request["protocol2"]);
				string inboxfolders = context.Request["inboxfolders"] ?? "";
				string archivefolder = context.Request["archivefolder"] ?? "";
				string ignoreemailfolders = context.Request["ignoredfolder"] ?? "";
				string aliases = context.Request["aliases"] ?? "";
				// Splits the aliases on Environment.NewLine or ";", drops empty entries and joins
				// them with ";". For example, "a@x" NewLine "b@x;;c@x" is stored as "a@x;b@x;c@x".
				aliases = string.Join(";", aliases.Split((new[] { Environment.NewLine, ";" }), StringSplitOptions.RemoveEmptyEntries));
				int ssl2 = Int32.Parse(context.Request["ssl2"]);
				int authentication2 = ((context.Request["authentication2"] ?? "") == "on") ? 1 : 0;
				string username2 = context.Request["username2"] ?? "";
				string password2 = context.Request["password2"] ?? "";
				// The flag is 1 when the box is checked, which means incoming mail is switched
				// off. The checks below only apply to a direction whose flag is 0.
				incoming = ((context.Request["noincomingmail"] ?? "") == "on") ? 1 : 0;
				outgoing = ((context.Request["nooutgoingmail"] ?? "") == "on") ? 1 : 0;

				if (incoming == 0)
				{
					// A serverport of 0 is only accepted when protocol is 3. Every folder field
					// must be non-empty. A missing "mailserver" field yields null, not "", so it
					// does not fail this test.
					if (incomingmailserver == "" || (protocol != 3 && serverport == 0) || inboxfolders == "" || archivefolder == "" || ignoreemailfolders == "")
						throw new CustomException("Not all <u>incoming</u> mail fields are filled in.");

				}
				if (outgoing == 0)
				{
					// SMTPport may be 0 only when protocoloutgoing is 2.
					if (smtpserver == "" || (protocoloutgoing != 2 && SMTPport == 0))
						throw new CustomException("Not all <u>outgoing</u> mail fields are filled in.");
				}
				// && binds tighter than ||, so this rejects the form when both server names are
				// empty, or when both directions are switched off.
				if (incomingmailserver == "" && smtpserver == "" || (incoming == 1 && outgoing == 1))
					throw new CustomException("Incoming <u>or</u> outgoing E-mail settings need to be filled in.");
				// When no account is default yet, the new account is forced to be the default. For
				// example, the first account ever added gets [default] = 1 even if its box was
				// unchecked.
				if (DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts WHERE [default] = 1").Rows.Count == 0)
					default1 = 1;

				var queryp =
					"INSERT INTO htblemailaccounts(SMTPserver, incomingmailserver, address,displayname,sslincoming, authenticationincoming, usernameincoming, passwordincoming, SMTPport, \r\n" +
					"                                    serverport, [default], protocol, inboxfolders, archivefolder, trashfolder, aliases, PasswordKeyHash, ssloutgoing, authenticationoutgoing, usernameoutgoing, \r\n" +
					"                                    passwordoutgoing, noincoming, nooutgoing, protocoloutgoing ) \r\n" +
					"                                    VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@hash,@p17,@p18,@p19,@p20,@p21,@p22, @protocolOutgoing)";

				var aprms = new[]{DB.NewDBParameter("@p1", smtpserver),
								  DB.NewDBParameter("@p2", incomingmailserver),
								  DB.NewDBParameter("@p3", address),
								  DB.NewDBParameter("@p4", displayname),
								  DB.NewDBParameter("@p5", ssl),
								  DB.NewDBParameter("@p6", authentication),
								  DB.NewDBParameter("@p7", username),
								  DB.NewDBParameter("@p8", (password == "") ? "" : u.Encrypt(password)),
								  DB.NewDBParameter("@p9", SMTPport),
								  DB.NewDBParameter("@p10", serverport),
								  DB.NewDBParameter("@p11", default1),
								  DB.NewDBParameter("@p12", protocol),
								  DB.NewDBParameter("@p13", inboxfolders),
								  DB.NewDBParameter("@p14", archivefolder),
								  DB.NewDBParameter("@p15", ignoreemailfolders),
								  DB.NewDBParameter("@p16", aliases),
				                  DB.NewDBParameter("@hash", (credentialEncryptionHash == null) ?  (object)DBNull.Value  : credentialEncryptionHash),
								  DB.NewDBParameter("@p17", ssl2),
								  DB.NewDBParameter("@p18", authentication2),
								  DB.NewDBParameter("@p19", username2),
								  DB.NewDBParameter("@p20", (password2=="")?"":u.Encrypt(password2)),
								  DB.NewDBParameter("@p21", incoming),
								  DB.NewDBParameter("@p22", outgoing),
								  DB.NewDBParameter("@protocolOutgoing", protocoloutgoing)
								 };

				// accountid receives the id of the inserted row. The id is used for the default
				// reset and the reply row below.
				DB.ExecuteInsert(queryp, out int accountid, aprms);
				// Clears the flag on every other row, so only the new account stays default.
				if (default1 == 1)
				{
					var query = "UPDATE htblemailaccounts SET [default] = 0 WHERE accountid <> @p1";
					var prms = new[]{DB.NewDBParameter("@p1", accountid)};
					DB.ExecuteNonQuery(query, prms);
				}

				ConfigLog.Write((int)ChangeType.added, "Added new 'E-mail account' with displayname '" + displayname + "'. (E-mail account)", displayname, User.Current());

				// Columns are the id, the display name, three spinner images, an online icon, an
				// edit link and a translate link. The links carry the new id in rel and data-id.
				var addedRow = new string[]{accountid.ToString(), displayname, "<img alt=\"\" src=\"" + General.PathPrefix() + "img/spinnerSmall.gif\"/>",
											"<img alt=\"\" src=\"" + General.PathPrefix() + "img/spinnerSmall.gif\"/>",
											"<img alt=\"\" src=\"" + General.PathPrefix() + "img/spinnerSmall.gif\"/>",
											"<img src=\"" + General.PathPrefix() + "images/online.png\" style=\"margin: 0 auto;\"/>",
											"<a href=\"#\" class=\"editemailaccount\" rel=\"" + accountid + "\"><img alt=\"\" src=\"" + General.PathPrefix() +
											"images/edit.png\"/></a>",
											"<a href=\"#\" class=\"alteritemlanguages\" data-type=\"emailaccount\" data-id=\"" + accountid + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() +
											"images/translate.png\" /></a>"
											};
				
				// Sets firstrun and then reloads the cached "hdsetup" dataset from htblsetup and
				// htblemailsetup, so the application copy shows the new flag.
				DB.ExecuteNonQuery("UPDATE htblsetup SET firstrun = 1");
				context.Application["hdsetup"] = DB.ExecuteDataset("SELECT htblsetup.*, htblemailsetup.allowkblinks FROM htblsetup, htblemailsetup");
				UpdateController.Update(UpdateItem.HelpDeskMailConfig);

				jso.AddedRows.Add(addedRow);
				// Drops the cached "filtermailregex" entry so it no longer holds a value computed
				// before this account existed.
				context.Application["filtermailregex"] = null;
			}
			catch (Exception ex)
			{
				// Only an exact CustomException is treated as a user message and not written to
				// the log file. Any other type, including a subclass of CustomException, is
				// logged.
				if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
					ErrorLogging.LogToFile(ex);

				jso.Error = true;
				jso.Emsg = ex.Message;
			}
			// The JSON is written on both success and failure. On failure, Error and Emsg are set
			// and AddedRows is empty.
			page.Response.Write(jso.GetJson());
		}

		/// <summary>
		/// Deletes one account by "accountid", logs it, and promotes another account when the
		/// deleted one was the default.
		/// </summary>
		private static void deleteemailaccount()
		{
			JsReturnObject jso = new JsReturnObject();
			var context = HttpContext.Current;
			var page = (Page)(HttpContext.Current.Handler);

			try
			{
				int accountid = Int32.Parse(context.Request["accountid"]);
				var getNamequery = "SELECT displayname FROM htblemailaccounts where accountid=@p1";
				var param = new[]{DB.NewDBParameter("@p1", accountid)};
				// The display name is read before the delete because the log message below needs
				// it.
				var delname = (string)DB.ExecuteScalar(getNamequery, param);
				var query = "DELETE FROM htblemailaccounts WHERE accountid=@p1";
				var delparam = new[]{DB.NewDBParameter("@p1", accountid)};
				DB.ExecuteNonQuery(query, delparam);

				ConfigLog.Write((int)ChangeType.deleted, "Deleted E-mail account with display name: '" + delname + "'.(E-mail account)", delname, User.Current());

				// If no default account is left, the first row the database returns from TOP 1,
				// which has no ORDER BY, becomes the default. When no accounts remain at all,
				// nothing is updated.
				if (DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts WHERE [default] = 1").Rows.Count == 0)
				{
					var top1 = DB.ExecuteDataset("SELECT TOP 1 accountid FROM htblemailaccounts");
					if (top1.Rows.Count > 0)
					{
						var dquery = "UPDATE htblemailaccounts SET [default] = 1 WHERE accountid = @p1";
						var dparam = new[]{DB.NewDBParameter("@p1", top1.Rows[0][0])};
						DB.ExecuteDataset(dquery, dparam);
					}
				}

				UpdateController.Update(UpdateItem.HelpDeskMailConfig);
				context.Application["filtermailregex"] = null;
				
			}
			catch (Exception ex)
			{
				if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
					ErrorLogging.LogToFile(ex);

				jso.Error = true;
				jso.Emsg = ex.Message;
			}
			page.Response.Write(jso.GetJson());
		}

		/// <summary>
		/// Updates an existing account from the edit form, which uses its own field names such as
		/// "SMTPserver2", "ssl3" and "protocol4". It replies with the display name and a password
		/// flag.
		/// </summary>
		private static void editemailaccount()
		{
			var context = HttpContext.Current;
			var page = (Page)HttpContext.Current.Handler;
			string smtpserver;
			string incomingmailserver;
			int SMTPport;
			int serverport;
			int id;
			string address;
			string displayname;
			int ssl;
			int authentication;
			string username;
			string password;
			int default1;
			int protocol;
			string inboxfolders;
			string archivefolder;
			string ignoreemailfolders;
			string aliases;
			JsReturnObject jso = new JsReturnObject();
			try
			{
				var u = ((CredentialEncryption)context.Application["CredentialEncryption"]).GetEncryptor();
				var credentialEncryptionHash = ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash;

				id = Int32.Parse(context.Request["id"]);
				smtpserver = context.Request["SMTPserver2"];
				incomingmailserver = context.Request["mailserver2"];
				address = context.Request["address2"];
				displayname = context.Request["displayname2"];
				ssl = Int32.Parse(context.Request["ssl3"]);
				authentication = ((context.Request["authentication3"] ?? "") == "on") ? 1 : 0;
				username = context.Request["username3"] ?? "";
				password = context.Request["password3"] ?? "";
				// Unlike the add handler, both ports are parsed strictly. A missing or empty port
				// field throws, and the catch block reports and logs that error.
				SMTPport = Int32.Parse(context.Request["SMTPport2"]);
				serverport = Int32.Parse(context.Request["serverport2"]);
				default1 = (context.Request["defaulte"] == "on") ? 1 : 0;
				protocol = Int32.Parse(context.Request["protocol3"]);
				int protocoloutgoing = Int32.Parse(context.Request["protocol4"]);
				inboxfolders = context.Request["inboxfolders2"] ?? "";
				archivefolder = context.Request["archivefolder2"] ?? "";
				ignoreemailfolders = context.Request["ignoredfolder2"] ?? "";
				aliases = context.Request["aliases"] ?? "";
				int ssl2 = Int32.Parse(context.Request["ssl4"]);
				int authentication2 = ((context.Request["authentication4"] ?? "") == "on") ? 1 : 0;
				string username2 = context.Request["username4"] ?? "";
				string password2 = context.Request["password4"] ?? "";
				// "0" when either password field holds exactly "*****", otherwise "1". The value
				// goes back to the client in the reply row.
				var changePassword4 = (password == "*****" || password2 == "*****") ? "0" : "1";
				aliases = string.Join(";", aliases.Split((new[] { Environment.NewLine, ";" }), StringSplitOptions.RemoveEmptyEntries));
				int incoming = ((context.Request["noincomingmail"] ?? "") == "on") ? 1 : 0;
				int outgoing = ((context.Request["nooutgoingmail"] ?? "") == "on") ? 1 : 0;

				if (incoming == 0)
				{
					// As in addemailaccount, serverport 0 is accepted only for protocol 3. Unlike
					// there, SMTPport 0 is rejected for every outgoing protocol.
					if (incomingmailserver == "" || (protocol != 3 && serverport == 0) || inboxfolders == "" || archivefolder == "" || ignoreemailfolders == "")
						throw new CustomException("Not all <u>incoming</u> mail fields are filled in.");

				}
				if (outgoing == 0)
				{
					if (smtpserver == "" || SMTPport == 0)
						throw new CustomException("Not all <u>outgoing</u> mail fields are filled in.");
				}
				if (incomingmailserver == "" && smtpserver == "" || (incoming == 1 && outgoing == 1))
					throw new CustomException("Incoming <u>or</u> outgoing E-mail settings need to be filled in.");
				// The account is kept or made default when no other account is default. For
				// example, unchecking "defaulte" on the only default account still saves it with
				// [default] = 1.
				if (DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts WHERE [default] = 1 AND accountid <> @p1", new[]{DB.NewDBParameter("@p1", id)}).Rows.Count == 0)
					default1 = 1;

				// The query is built from pieces. A password field equal to "*****" drops its SET
				// clause, so the stored value is kept. For the incoming password this also keeps
				// PasswordKeyHash. @p8, @p21 and @hash are still passed even when their clause is
				// left out. lasttried is always reset to NULL.
				var qs = new string[]{"UPDATE htblemailaccounts SET lasttried = NULL, SMTPserver=@p1, incomingmailserver=@p2, address=@p3, displayname=@p4, sslincoming=@p5, authenticationincoming=@p6, \r\n" +
                                    "                                    usernameincoming=@p7, ", (password == "*****") ? "" : "passwordincoming=@p8, PasswordKeyHash = @hash,", "SMTPport=@p9, serverport=@p10, [default]=@p12, \r\n" +
                                    "                                    protocol=@p13, inboxfolders=@p14, archivefolder=@p15, lastchanged = getdate(), trashfolder=@p16, aliases=@p17, ssloutgoing=@p18, authenticationoutgoing=@p19, \r\n" +
                                    "                                    usernameoutgoing=@p20 ", (password2 == "*****") ? "" : ",passwordoutgoing=@p21", ", noincoming=@p22, nooutgoing=@p23, protocoloutgoing=@protocolOutgoing WHERE accountid=@p11"};

				var query = string.Join("", qs);

				var prms = new[]{DB.NewDBParameter("@p1", smtpserver),
								 DB.NewDBParameter("@p2", incomingmailserver),
								 DB.NewDBParameter("@p3", address),
								 DB.NewDBParameter("@p4", displayname),
								 DB.NewDBParameter("@p5", ssl),
								 DB.NewDBParameter("@p6", authentication),
								 DB.NewDBParameter("@p7", username),
								 DB.NewDBParameter("@p8", (password == "") ? "" : u.Encrypt(password)),
								 DB.NewDBParameter("@p9", SMTPport),
								 DB.NewDBParameter("@p10", serverport),
								 DB.NewDBParameter("@p11", id),
								 DB.NewDBParameter("@p12", default1),
								 DB.NewDBParameter("@p13", protocol),
								 DB.NewDBParameter("@p14", inboxfolders),
								 DB.NewDBParameter("@p15", archivefolder),
								 DB.NewDBParameter("@p16", ignoreemailfolders),
								 DB.NewDBParameter("@p17", aliases),
								 DB.NewDBParameter("@hash", (credentialEncryptionHash == null) ?  (object)DBNull.Value  : credentialEncryptionHash),
								 DB.NewDBParameter("@p18", ssl2),
								 DB.NewDBParameter("@p19", authentication2),
								 DB.NewDBParameter("@p20", username2),
								 DB.NewDBParameter("@p21", (password2 == "") ? "" : u.Encrypt(password2)),
								 DB.NewDBParameter("@p22", incoming),
								 DB.NewDBParameter("@p23", outgoing),
								 DB.NewDBParameter("@protocolOutgoing", protocoloutgoing)
								};
				DB.ExecuteNonQuery(query, prms);

				// Same rule as in the add handler: once this account is default, every other row
				// loses the flag.
				if (default1 == 1)
				{
					var query2 = "UPDATE htblemailaccounts SET [default] = 0 WHERE accountid <> @p1";
					var prms2 = new[]{DB.NewDBParameter("@p1", id)};
					DB.ExecuteNonQuery(query2, prms2);
				}

				// Removes every htblemailaccountsteams row for this account on each successful
				// save.
				var qq2 = "DELETE FROM htblemailaccountsteams WHERE accountid=@p1";
				var prms5 = new[]{DB.NewDBParameter("@p1", id)};
				DB.ExecuteNonQuery(qq2, prms5);

				UpdateController.Update(UpdateItem.HelpDeskMailConfig);

				// The reply row holds the saved display name and the "0"/"1" flag from
				// changePassword4.
				string[] ro = { displayname, changePassword4 };
				jso.AddedRows.Add(ro);
				ConfigLog.Write((int)ChangeType.updated, "Altered an 'E-mail accounts' table row: '" + context.Request["displayname2"] + "'. (E-mail account)", User.Current());

			}
			catch (Exception ex)
			{
				if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
					ErrorLogging.LogToFile(ex);

				jso.Error = true;
				jso.Emsg = ex.Message;
			}
			page.Response.Write(jso.GetJson());
			// Cleared after the reply is written, and also when the update failed.
			context.Application["filtermailregex"] = null;
		}

		/// <summary>
		/// Handles an inline rename: "accountid" names the row and "value" is the new display name.
		/// </summary>
		private static void emailaccounts()
		{
			var context = HttpContext.Current;
			var page = (Page)(HttpContext.Current.Handler);

			JsReturnObject jso = new JsReturnObject();
			try
			{
				int id = Int32.Parse(context.Request["accountid"]);
				string displayname = context.Request["value"];
				var query = "UPDATE htblemailaccounts SET displayname=@p1 WHERE accountid=@p2";
				var param = new[]{DB.NewDBParameter("@p1", displayname),
								  DB.NewDBParameter("@p2", id)};
				DB.ExecuteNonQuery(query, param);
				UpdateController.Update(UpdateItem.HelpDeskMailConfig);
				// On success the new name is sent back. On failure the catch block sends
				// "originalvalue" instead, so the reply always carries one name for the cell.
				jso.AddedRows.Add(new string[] { context.Request["value"] });
				// Logs both the old name taken from the request and the new one.
				ConfigLog.Write((int)ChangeType.updated, "Altered 'e-mail accounts' table row: '" + context.Request["originalvalue"] + "'. (E-mail account)", context.Request["originalvalue"], displayname, User.Current());
			}
			catch (Exception ex)
			{
				if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
					ErrorLogging.LogToFile(ex);

				jso.Error = true;
				jso.Emsg = ex.Message;
				jso.AddedRows.Add(new string[] { context.Request["originalvalue"] });
			}
			page.Response.Write(jso.GetJson());
		}

		/// <summary>
		/// Writes the test status of the one account given by "accountid", in the row form that
		/// TestEmailAccounts gives for every account.
		/// </summary>
		private static void testemailaccount()
		{
			var context = HttpContext.Current;
			JsReturnObject jso = TestEmailAccounts(true, "");
			// Keeps only the rows whose first cell equals the "accountid" string exactly. For
			// example, "7" keeps the row that starts with "7". A missing accountid leaves no rows.
			jso.AddedRows.RemoveAll(r => r[0] != context.Request["accountid"]);
			// Writes through context.Response directly, unlike the other handlers, which write
			// through the Page.
			context.Response.Write(jso.GetJson());
		}
	}
}
