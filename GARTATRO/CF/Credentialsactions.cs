/*
 * Handles the credential screens' requests. Load reads an action name and calls one handler for
 * it, with posted form submissions (global edit, edit, add, import) kept apart from plain GET
 * requests (deletes, renames, priority changes, clearing global rows). Handlers read their inputs
 * straight from HttpContext.Current. Through DB they write tsysCredentials and the mapping tables
 * for domains, unique IP addresses, IP ranges and Windows assets, and they encrypt secrets with
 * the data crypt from the application-wide CredentialEncryption object. Results travel back as
 * JsReturnObject JSON, written by Load or by the handler itself, and ConfigLog records the
 * changes. SelectLoad is a second entry point that lists credentials to offer on GET and stores
 * chosen mappings on postback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text;
using System.Web;
using GARTATRO.Controllers;
using System.Configuration;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using System.IO;
using System.Web.Configuration;
using System.Web.Script.Serialization;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    /// <summary>
    /// Every member is static and reads request data from HttpContext.Current, so these methods
    /// only work while an ASP.NET request is being processed. No state is kept between calls.
    /// </summary>
    public static class Credentialsactions
    {
        /// <summary>
        /// Entry point wired as a page event handler. On postback the action comes only from the
        /// query string. On GET it comes from Request["action"], which ASP.NET looks up in the
        /// query string, form, cookies and server variables in turn. An unknown action throws
        /// CustomException: on postback the catch below turns it into a JSON error, but on GET it
        /// leaves this method.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            // The current handler is cast to Page, so this only works when called from a WebForms
            // page. IsPostBack and the Response that receives the JSON both come from it.
            var p = (System.Web.UI.Page)HttpContext.Current.Handler;
            var r = HttpContext.Current;
            var obj = new JsReturnObject();
            if (p.IsPostBack)
            {
                try
                {
                    // editglobal, editcred and addcred fill obj for Load to write.
                    // importcredentials builds and writes its own result.
                    switch (r.Request.QueryString["action"])
                    {
                        case "editglobal":
                            EditGlobal(ref obj);
                            break;
                        case "editcred":
                            EditCredential(ref obj);
                            break;
                        case "addcred":
                            AddCredential(ref obj);
                            break;
                        case "importcredentials":
                            Importcreds();
                            break;
                        default:
                            throw new CustomException("Action not found");
                    }
                    // Importcreds clears the response and writes its own JSON, so Load skips
                    // writing for that action. Otherwise the client would receive two JSON
                    // documents.
                    if (r.Request.QueryString["action"] != "confirmation" && r.Request.QueryString["action"] != "importcredentials") { p.Response.Write(obj.GetJson()); }
                    // Reached only after a handler returns normally; the catches below do not call
                    // it, so a failed change does not trigger the update.
                    UpdateController.Update(UpdateItem.Forms);
                }
                catch (SqlException ex)
                {
                    // EditGlobal and EditCredential have no catch of their own, so their SQL
                    // Server errors end up here. AddCredential catches its own. A row holding a
                    // single blank string is added before the error is returned.
                    obj.AddedRows.Add(new[] { " " });
                    obj.Error = true;
                    // Only this ErrorCode is reported as a duplicate credential name. Any other
                    // code is shown to the user as the number followed by the exception message.
                    if (ex.ErrorCode == -2146232060) { obj.Emsg = "This credential name already exists! \n Please enter a unique credential name."; }
                    else { obj.Emsg = ex.ErrorCode + ": " + ex.Message; }
                    p.Response.Write(obj.GetJson());
                }
                catch (SqlCeException ex)
                {
                    obj.AddedRows.Add(new[] { " " });
                    obj.Error = true;
                    // Same handling for the SQL Server Compact provider, which raises
                    // SqlCeException and uses its own ErrorCode for the duplicate case.
                    if (ex.ErrorCode == -2147467259) { obj.Emsg = "This credential name already exists! \n Please enter a unique credential name."; }
                    else { obj.Emsg = ex.ErrorCode + ": " + ex.Message; }
                    p.Response.Write(obj.GetJson());
                }
                catch (Exception ex)
                {
                    // Messages from CustomException are meant for the user and are not logged.
                    // Every other exception type, including any subclass of CustomException since
                    // the type is compared exactly, goes to the log file first.
                    if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex, ""); }
                    obj.Error = true;
                    obj.Emsg = ex.Message;
                    p.Response.Write(obj.GetJson());
                }
            }
            else
            {
                // GET branch. Handlers here write their own output when they have any, and Load
                // writes nothing. Exceptions are not caught in this branch, so any failure leaves
                // Load.
                switch (r.Request["action"])
                {
                    case "editglobal":
                        LoadLogins();
                        break;
                    case "delcred":
                        DeleteCred();
                        break;
                    case "domaincredentials":
                        Domaincredentials(ref obj);
                        break;
                    case "delDomain":
                        DeleteDomainforCred();
                        break;
                    case "CredDomainPrior":
                        CredDomainPrior();
                        break;
                    case "DeleteAssignedCred":
                        DeleteAssignedCred();
                        break;
                    case "uniqueiptable":
                        UniqueIpCredEdit(ref obj);
                        break;
                    case "delIP":
                        DeleteUniqueIp();
                        break;
                    case "deluniwindowscred":
                        DelUnique();
                        break;
                    case "clearsshcred":
                        ClearSSHCred();
                        break;
                    case "clearvmwarecred":
                        ClearVmwareCred();
                        break;
                    case "delMapping":
                        DeleteMapping();
                        break;
                    // These actions only display an empty form. Listing them keeps the default
                    // branch from throwing.
                    case "editcred":
                    case "addcred":
                    case "loadimportcredentials":
                        break;
                    default:
                        throw new CustomException("Action not found");
                }
                // Runs after every GET action that did not throw, including the no-work actions
                // just above.
                UpdateController.Update(UpdateItem.Forms);
            }
        }

        /// <summary>
        /// Empties the username and password of the global VMware row (Credtype 4, GlobalKey 1).
        /// The row itself stays in place, and so does its KeyHash.
        /// </summary>
        private static void ClearVmwareCred()
        {
            DB.ExecuteNonQuery("UPDATE TsysCredentials SET Password='', Username='' Where Credtype = 4 and GlobalKey = 1");
        }

        /// <summary>
        /// Same as the VMware clear but for the global SSH row, Credtype 3.
        /// </summary>
        private static void ClearSSHCred()
        {
            DB.ExecuteNonQuery("UPDATE TsysCredentials SET Password='', Username='' Where Credtype = 3 and GlobalKey = 1");
        }

        /// <summary>
        /// Returns the details of one credential for editing. Password and Password2 are not among
        /// the selected columns, while Username, Flags and SSHKey are.
        /// </summary>
        public static DataTable Loadcreddetails(int id)
        {
            var lid = id;
            const string sqlcommand = "SELECT CredID,Credname,Username,Credtype,Blank,flags,SSHKey FROM tsysCredentials WHERE CredID=@id";
            return DB.ExecuteDataset(sqlcommand, DB.NewDBParameter("@id", lid));
        }

        /// <summary>
        /// Removes one asset-to-credential pair. Other credentials mapped to the same asset stay.
        /// CredID must parse as an integer; otherwise Int32.Parse throws, and as a GET action that
        /// exception leaves Load.
        /// </summary>
        private static void DelUnique()
        {
            var context = HttpContext.Current;
            var CredID = Int32.Parse(context.Request["CredID"]);
            var Asset = context.Request["AssetUnique"];
            const string sqlcommand = "DELETE FROM tsysUniqueWindowsCredentials WHERE  AssetUnique=@asun AND CredID=@cid";
            DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@asun", Asset), DB.NewDBParameter("@cid", CredID));
        }

        /// <summary>
        /// Deletes every row for one IP address, whatever credential it holds. The address is read
        /// from the request field named DomainName.
        /// </summary>
        private static void DeleteUniqueIp()
        {
            var context = HttpContext.Current;
            var domname = context.Request["DomainName"];

            const string sqlcommand = "DELETE FROM tsysUniqueIPCredentials WHERE IPAddress=@id";
            DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@id", domname));
        }

        /// <summary>
        /// Renames an IP address in place: every row holding the old value (originalvalue) gets the
        /// new one (value). The new value is echoed back as the only added row, and the JSON is
        /// written here because Load writes nothing on GET.
        /// </summary>
        private static void UniqueIpCredEdit(ref JsReturnObject obj)
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;


            var originalVal = context.Request["originalvalue"];
            var value = context.Request["value"];
            const string sqlcommand = "UPDATE tsysUniqueIPCredentials SET IPAddress=@newid WHERE IPAddress=@id";
            DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@id", originalVal), DB.NewDBParameter("@newid", value));
            obj.AddedRows.Add(new[] { value });
            page.Response.Write(obj.GetJson());
        }

        /// <summary>
        /// Removes one credential from one mapping target. The target kind comes from type, the
        /// target from id and the credential from CredID.
        /// </summary>
        private static void DeleteAssignedCred()
        {
            var context = HttpContext.Current;
            var CredID = Int32.Parse(context.Request.QueryString["CredID"]);
            var id = context.Request.QueryString["id"];
            // Spaces are stripped first, so a posted "ip range" is not matched but "ipr " becomes
            // "ipr". A missing type makes Replace throw before the try.
            var type = context.Request.QueryString["type"].Replace(" ", "");

            try
            {
                // dom targets a domain name, ip a unique IP address, and ipr or iprange an IP
                // range ID. Any other value deletes nothing.
                if (type == "dom")
                {
                    const string sqlcommand = "DELETE FROM tsysDomainCredentials WHERE DomainName=@p1 AND CredID=@p2";
                    DB.ExecuteDataset(sqlcommand, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", CredID));
                }
                else if (type == "ip")
                {
                    const string sqlcommand = "DELETE FROM tsysUniqueIPCredentials WHERE IPAddress=@p1 AND CredID=@p2";
                    DB.ExecuteDataset(sqlcommand, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", CredID));
                }
                else if (type == "ipr" || type == "iprange")
                {
                    const string sqlcommand = "DELETE FROM tsysIPRangeCredentials WHERE CredID=@p2 AND IPrangeID=@p1";
                    DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@p2", CredID), DB.NewDBParameter("@p1", id));
                }
                // The log entry is written for any type, including one that matched no branch and
                // deleted nothing.
                ConfigLog.Write((int)ChangeType.deleted, "Deleted assigned credential '" + id + "'. (Credential mapping)", User.Current());
            }
            catch (Exception)
            {
                // Any failure, including one from ConfigLog, is replaced by this generic
                // CustomException. Because this runs in Load's GET branch, the exception
                // propagates out of Load.
                throw new CustomException("Error while deleting Credential from database");
            }
        }

        /// <summary>
        /// Saves a new credential order for one target. The value of each posted form field is a
        /// credential ID, and the order of the fields sets priorities 1, 2, 3 and so on. Example:
        /// fields with values 7 then 3 and type domain give credential 7 priority 1 and credential
        /// 3 priority 2 for the domain named in the query string.
        /// </summary>
        private static void CredDomainPrior()
        {

            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            // type picks the mapping table. The query field named domain holds the target in all
            // three cases: a domain name, an IP address (type All) or an IP range ID.
            var type = context.Request.QueryString["type"];
            var i = 1;
            foreach (String key in context.Request.Form)
            {
                // The counter is written to the response on each pass, so for a known type the
                // body is the priorities in turn, such as 12 for two fields.
                page.Response.Write(i);
                // Only the first value of each key is used. A non-integer value throws
                // FormatException here, outside the try, so it leaves Load unwrapped.
                var id = Int32.Parse(context.Request.Form.GetValues(key)[0]);
                try
                {
                    if (type == "domain")
                    {
                        const string sqlcommand = "UPDATE tsysDomainCredentials SET Priority=@p1 WHERE DomainName=@p2 AND CredID=@p3";
                        // i is increased only inside a matching branch, so each credential gets
                        // the next number. With an unknown type no row changes and the counter
                        // stays at 1.
                        DB.ExecuteDataset(sqlcommand, DB.NewDBParameter("@p1", i++), DB.NewDBParameter("@p2", context.Request.QueryString["domain"]), DB.NewDBParameter("@p3", id));
                    }
                    else if (type == "All")
                    {
                        const string sqlcommand = "UPDATE tsysUniqueIPCredentials SET Priority=@p1 WHERE IpAddress=@p2 AND CredID=@p3";
                        DB.ExecuteDataset(sqlcommand, DB.NewDBParameter("@p1", i++), DB.NewDBParameter("@p2", context.Request.QueryString["domain"]), DB.NewDBParameter("@p3", id));
                    }
                    else if (type == "iprange")
                    {
                        const string sqlcommand = "UPDATE tsysIPRangeCredentials SET Priority=@p1 WHERE IPrangeID=@p2 AND CredID=@p3";
                        DB.ExecuteDataset(sqlcommand, DB.NewDBParameter("@p1", i++), DB.NewDBParameter("@p2", context.Request.QueryString["domain"]), DB.NewDBParameter("@p3", id));
                    }
                }
                catch (Exception)
                {
                    // Any database failure becomes a user-facing CustomException. Rows updated
                    // earlier in the loop keep their new priority.
                    throw new CustomException("Error while saving priority to database");
                }

            }

            // Load calls the same update again after this handler returns.
            UpdateController.Update(UpdateItem.Forms);
        }

        /// <summary>
        /// Removes all credential mappings for the domain at once, not just one credential.
        /// </summary>
        private static void DeleteDomainforCred()
        {
            var context = HttpContext.Current;
            var domname = context.Request["DomainName"];

            const string sqlcommand = "DELETE FROM tsysDomainCredentials WHERE DomainName=@p1";
            DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@p1", domname));

        }

        /// <summary>
        /// Renames a domain or workgroup across all its mapping rows and reports the new name. It
        /// catches and reports its own errors because it runs from Load's GET branch, which has no
        /// catch.
        /// </summary>
        private static void Domaincredentials(ref JsReturnObject obj)
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            try
            {
                var value = context.Request["value"];
                var originalVal = context.Request["originalvalue"];

                const string sqlcommand = "UPDATE tsysDomainCredentials SET DomainName=@p2 WHERE DomainName=@p1";
                DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@p1", originalVal), DB.NewDBParameter("@p2", value));
                obj.AddedRows.Add(new[] { value });
                page.Response.Write(obj.GetJson());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex, ""); }
                obj.Error = true;
                obj.Emsg = ex.Message;
                page.Response.Write(obj.GetJson());
            }
        }

        /// <summary>
        /// Creates a credential from the posted form. The type code decides the display label and
        /// which checks run: Windows logins are validated, SNMPv3 options are packed into flags and
        /// length-checked, and SSH keys are checked for shape. Errors are stored in obj instead of
        /// thrown, so Load still writes the JSON.
        /// </summary>
        private static void AddCredential(ref JsReturnObject obj)
        {
            var context = HttpContext.Current;
            try
            {
                // The application state must hold a CredentialEncryption object. If it is absent,
                // the resulting null reference is caught below and returned as the error message.
                var CredentialEncryption = (CredentialEncryption)context.Application["CredentialEncryption"];
                var adc = CredentialEncryption.GetActiveDataCrypt();

                // Stored in KeyHash with the new row, or DBNull when the object has no hash.
                var credentialEncryptionHash = CredentialEncryption.credentialEncryptionHash;

                // When no login field is posted, the login becomes this fixed text. A posted login
                // is trimmed.
                var login = context.Request["login"] ?? "SNMP Community String";
                login = login.Trim();
                var name = context.Request["name"];
                var password = context.Request["password"];
                object password2 = DBNull.Value;
                var type = int.Parse(context.Request["type"]);
                var blank = 0;
                // Blank marks an empty password. The placeholder ***** is not empty, so it leaves
                // Blank at 0.
                if (password == "") { blank = 1; }
                var flags = 0;
                var sshKey = "";

                // The default label stays in place for SNMP type 2 when both version boxes or
                // neither box is ticked.
                string credentialtype = "SNMP(v1/v2)";

                //When type is SNMP(v3)
                if (type == 5)
                {
                    //Authentification field
                    switch (context.Request["authtype"])
                    {
                        // Authentication choices set the low bits to 1 or 2. Any other value,
                        // including "0", adds nothing.
                        case "1":
                            flags += 1;
                            break;
                        case "2":
                            flags += 2;
                            break;
                    }

                    //Data transmission field
                    switch (context.Request["privacytype"])
                    {
                        // Privacy choices add multiples of 16, so they never overlap the
                        // authentication bits. Example: authtype 2 with privacytype 3 gives 2 + 48
                        // = 50.
                        case "1":
                            flags += 16;
                            break;
                        case "2":
                            flags += 32;
                            break;
                        case "3":
                            flags += 48;
                            break;
                        case "4":
                            flags += 64;
                            break;
                        case "5":
                            flags += 80;
                            break;
                        case "6":
                            flags += 96;
                            break;
                    }
                    // From here on, type 5 is labelled SNMP(v3) whatever the two choices were.
                    credentialtype = "SNMP(v3)";
                }

                //Credential connect for snmp, check what SNMP version is checked.
                if (type == 2)
                {

                    // A ticked checkbox posts on and an unticked one posts nothing, so null and
                    // any other value both count as unticked.
                    var snmp1 = context.Request["usesnmp1"] == null ? 0 : context.Request["usesnmp1"] == "on" ? 1 : 0;
                    var snmp2 = context.Request["usesnmp2"] == null ? 0 : context.Request["usesnmp2"] == "on" ? 1 : 0;

                    //Version 1
                    if (snmp1 == 1 && snmp2 == 0)
                    {
                        // Only the one-version cases change flags, and they assign it rather than
                        // add to it. Example: only usesnmp2 ticked gives flags 2 and the label
                        // SNMP(v2).
                        flags = 1;
                        credentialtype = "SNMP(v1)";
                    }
                    //Version 2
                    else if (snmp1 == 0 && snmp2 == 1)
                    {
                        flags = 2;
                        credentialtype = "SNMP(v2)";
                    }
                }

                // A Windows credential is checked against its login only when a real password is
                // posted. The login is then replaced by the value returned through fixedLogin, and
                // a LoginFailure status stops the insert with a message.
                if (type == 1 && password != "*****")
                {
                    credentialtype = "Windows";
                    var fixedLogin = "";
                    var CredStatus = UserValidator.ValidateCredentials(login, password, ref fixedLogin);
                    login = fixedLogin;

                    if (CredStatus == UserValidator.CredentialStatus.LoginFailure)
                    {
                        throw new CustomException("Password or username are incorrect...");
                    }
                }

                if (type == 5)
                {
                    // password2 is read only for SNMPv3. Every other type stores DBNull in
                    // Password2.
                    password2 = context.Request["password2"];
                    // Lengths are counted in UTF-8 bytes, not characters, so "pässwor" is seven
                    // characters but eight bytes and passes. The check runs only when the matching
                    // option is not "0".
                    if (context.Request["authtype"] != "0" && System.Text.Encoding.UTF8.GetBytes(password).Length < 8) { throw new CustomException("Password must be at least 8 bytes"); }
                    if (context.Request["privacytype"] != "0" && System.Text.Encoding.UTF8.GetBytes((string)password2).Length < 8) { throw new CustomException("Encryption key must be at least 8 bytes"); }
                    // An empty encryption key is stored as an empty string without encryption.
                    if (password2.ToString() != "") { password2 = adc.EncryptString(password2.ToString()); }
                }

                if (type == 3) { credentialtype = "SSH"; }

                if (type == 4) { credentialtype = "VMware"; }

                if (type == 6)
                {
                    credentialtype = "SSHCertificate";
                    // An empty key passes and is stored as an empty string. Any other key goes
                    // through the shape checks below.
                    sshKey = context.Request["sshKey"].Trim();
                    if (sshKey != "")
                    {
                        // Keys of 15 characters or fewer are refused. Longer keys must begin and
                        // end with five dashes, as PEM-encoded key text does. A key that passes is
                        // stored as posted, without encryption here.
                        if (sshKey.Length > 15)
                        {
                            sshKey = sshKey.TrimEnd();
                            sshKey = sshKey.TrimStart();
                            if (sshKey.Substring(0, 5) != "-----" || sshKey.Substring(sshKey.Length - 5, 5) != "-----")
                            {
                                throw new CustomException("The ssh private key has the wrong format.");
                            }
                        }
                        else
                        {
                            throw new CustomException("The ssh private key is too short to have the right format.");
                        }
                    }
                }

                // With the placeholder password, the Password column is left out of the INSERT.
                // Otherwise it is included. Parameters that the chosen text does not name are
                // still passed.
                var query = "INSERT INTO tsyscredentials(Username, Credname, Blank,CredType,Flags,Password2,SSHKey,KeyHash) VALUES(@login,@name,@blank,@type,@flags,@pw2,@sshCredential,@hash) ";
                if (password != "*****") { query = "INSERT INTO tsyscredentials(Username, Credname, Blank, Password,CredType,Flags,Password2,SSHKey,KeyHash) VALUES(@login,@name,@blank, @password,@type,@flags,@pw2,@sshCredential,@hash) "; }
                // Encryption runs after the query is chosen, because that choice compares against
                // the plain placeholder. An empty password is stored as an empty string.
                if (password != "") { password = adc.EncryptString(password); }
                var sqlcommand = query;

                // ExecuteInsert hands back the new row's ID through id, and the client receives it
                // as the first cell.
                DB.ExecuteInsert(sqlcommand, out var id,
                    DB.NewDBParameter("@login", login),
                    DB.NewDBParameter("@name", name),
                    DB.NewDBParameter("@password", password),
                    DB.NewDBParameter("@blank", blank),
                    DB.NewDBParameter("@type", type),
                    DB.NewDBParameter("@flags", flags),
                    DB.NewDBParameter("@pw2", password2),
                    DB.NewDBParameter("@sshCredential", sshKey),
                    DB.NewDBParameter("@hash", !credentialEncryptionHash.HasValue ? (object)DBNull.Value : credentialEncryptionHash)
                );                
                
                // The row cells are the ID, the display label, the name and the login, in that
                // order.
                obj.AddedRows.Add(new[] { id.ToString(), credentialtype, name, login });
                ConfigLog.Write((int)ChangeType.added, "Added credential: '" + name + "'(Credentials)", User.Current());

            }
            catch (SqlException ex)
            {
                obj.Error = true;
                // SQL Server error numbers 2601 and 2627 are duplicate-key errors and are reported
                // as a duplicate credential name. Only the first error in the collection is
                // checked.
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627) { obj.Emsg = "This Credential name already exists! \n Please enter a unique credential name."; }
                else { obj.Emsg = ex.ErrorCode + ": " + ex.Message; }
            }
            catch (SqlCeException ex)
            {
                obj.Error = true;
                // The code treats native error 25016 from SQL Server Compact as the same
                // duplicate-name case.
                if (ex.Errors[0].NativeError == 25016) { obj.Emsg = "This Credential name already exists! \n Please enter a unique credential name."; }
                else { obj.Emsg = ex.ErrorCode + ": " + ex.Message; }
            }
            catch (Exception ex)
            {
                // As in Load, only errors that are not CustomException are logged. obj carries the
                // message either way.
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex, ""); }
                obj.Error = true;
                obj.Emsg = ex.Message;
            }
        }

        /// <summary>
        /// Deletes one credential by ID from a GET request and writes its own JSON, since Load
        /// writes nothing on GET. An object without an error means the delete succeeded.
        /// </summary>
        private static void DeleteCred()
        {
            var obj = new JsReturnObject();
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            try
            {
                var id = Int32.Parse(context.Request["id"]);

                const string sqlcommand2 = "Select credname from tsyscredentials WHERE CredID=@id";
                // The name is read before the delete so that the log entry can still quote it
                // afterwards.
                var credname = (string)DB.ExecuteScalar(sqlcommand2, DB.NewDBParameter("@id", id));
                const string sqlcommand = "DELETE FROM tsyscredentials WHERE CredID=@id";
                DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@id", id));

                ConfigLog.Write((int)ChangeType.deleted, "Deleted credential: '" + credname + "'(Credentials)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex, ""); }
                obj.Error = true;
                obj.Emsg = ex.Message;
            }
            // Written outside the try, so the client gets a response on both success and failure.
            page.Response.Write(obj.GetJson());
        }

        /// <summary>
        /// Builds the UPDATE statement in pieces. Username, Credname and KeyHash are always set.
        /// Password, Blank, SSHKey, Flags and Password2 are added only when their inputs call for
        /// it. ***** in a secret field means the stored value is kept. Unlike AddCredential, this
        /// method throws on bad input and leaves SQL errors to Load's catches.
        /// </summary>
        private static void EditCredential(ref JsReturnObject obj)
        {

            var context = HttpContext.Current;
            // The ID comes from the query string, not the form. A missing or non-integer value
            // throws before any change is made.
            var id = Int32.Parse(context.Request.QueryString["id"]);
            var login = context.Request["login"] ?? "SNMP Community String";
            login = login.Trim();
            var name = context.Request["name"];
            var password = context.Request["password"];
            var password2 = "";
            var credtype = context.Request["credtype"];
            var SSHKey = "";
            var flags = 0;

            var credentialtype = "SNMP(v1/v2)";
            // chngp tells the client whether the password was replaced. It is reported together
            // with securedPass.
            var chngp = false;
            var  securedPass = false; //secured pass -> it has been edited
            //.NET Dataccess class
            var CredentialEncryption = (CredentialEncryption)context.Application["CredentialEncryption"];
            var adc = CredentialEncryption.GetActiveDataCrypt();
                        
            var credentialEncryptionHash = CredentialEncryption.credentialEncryptionHash;

            var sqlcommand = "UPDATE tsyscredentials SET Username=@login, Credname=@name, KeyHash=@hash ";
            // Example: with ***** neither Password nor Blank is set. With an empty password,
            // Password and Blank=1 are set. With any other value, Password and Blank=0 are set.
            if (password != "*****") { sqlcommand += ", Password=@password "; }
            // Blank is set when the password is emptied and cleared when a new password is given.
            if (password == "") { sqlcommand += ", Blank=1 "; } else if (password != "*****") { sqlcommand += ", Blank=0 "; }
            if (password != "*****") { chngp = true; }

            if (credtype == "6")
            {
                // ***** keeps the stored key. Any other key must begin and end with five dashes
                // and is then added as SSHKey, stored as posted.
                SSHKey = context.Request["SSHKey"].Trim();
                if (SSHKey != "*****")
                {
                    if (SSHKey.Substring(0, 5) != "-----" || SSHKey.Substring(SSHKey.Length - 5, 5) != "-----")
                    {
                        throw new CustomException("The ssh private key has the wrong format.");
                    }
                    sqlcommand += ", SSHKey=@SSHKey";
                }
                credentialtype = "SSHCertificate";
            }
            // password2 still holds its initial empty string at this point, so this condition is
            // true and securedPass is set for every credential type.
            if (password2 != "*****" || credtype != "5") { securedPass = true; }
            //When credentialvtype is SNMP(v3)
            if (credtype == "5")
            {
                // SNMPv3 always rewrites Flags. Password2 is rewritten only when something other
                // than ***** is posted.
                sqlcommand += ", Flags=@flags ";
                password2 = context.Request["password2"];

                // The byte-length checks skip the placeholder, since an unchanged secret is not
                // posted in clear.
                if (context.Request["authtype"] != "0" && System.Text.Encoding.UTF8.GetBytes(password).Length < 8 && password != "*****") { throw new CustomException("Password must be at least 8 bytes"); }
                if (context.Request["privacytype"] != "0" && System.Text.Encoding.UTF8.GetBytes(password2).Length < 8 && password2 != "*****") { throw new CustomException("Encryption key must be at least 8 bytes"); }
                if (password2 != "*****") { sqlcommand += ", Password2=@pw2 "; }
                // A new key is encrypted before binding. An empty one stays empty, which clears
                // the stored key.
                if (password2 != "") { password2 = adc.EncryptString(password2); }

                //Authentification field
                flags += Int32.Parse(context.Request["authtype"]) + Int32.Parse(context.Request["privacytype"]);
                // The sum just above adds the posted authtype and privacytype as plain integers
                // instead of mapping choice codes as AddCredential does. So posted values 2 and 48
                // give 50, the same flags AddCredential builds from choices 2 and 3.
                credentialtype = "SNMP(v3)";
            }
            else if (credtype == "2")
            {
                // SNMP v1/v2 always rewrites Flags. Both boxes or neither leave it 0.
                sqlcommand += ", Flags=@flags ";
                var snmp1 = context.Request["usesnmp1"] == null ? 0 : context.Request["usesnmp1"] == "on" ? 1 : 0;
                var snmp2 = context.Request["usesnmp2"] == null ? 0 : context.Request["usesnmp2"] == "on" ? 1 : 0;

                if (snmp1 == 1 && snmp2 == 0)
                {
                    flags = 1;
                    credentialtype = "SNMP(v1)";
                }
                else if (snmp1 == 0 && snmp2 == 1)
                {
                    flags = 2;
                    credentialtype = "SNMP(v2)";
                }
            }


            else if (credtype == "1")
            {
                // As in AddCredential, a new Windows password is validated and the login is
                // replaced by the corrected one. A failed login stops the update.
                if (password != "*****")
                {
                    var fixedLogin = "";
                    var CredStatus = UserValidator.ValidateCredentials(login, password, ref fixedLogin);
                    login = fixedLogin;

                    if (CredStatus == UserValidator.CredentialStatus.LoginFailure)
                    {
                        throw new CustomException("Password is not correct for this username.");
                    }
                }
                else
                {
                    //we are not going to validate the changes here, because the values we have are encrypted.
                    var atSpl = login.Split(char.Parse("@").ToString().ToCharArray());
                    // With the placeholder there is no plain password to validate, so only the
                    // login is normalised. A login without @ or backslash becomes local, so admin
                    // becomes .\admin. Split returns one element when the separator is absent.
                    var bslashSpl = login.Split(char.Parse("\\").ToString().ToCharArray());
                    if (bslashSpl.Length < 2 && atSpl.Length < 2) { login = ".\\" + login; }
                }
                credentialtype = "Windows";

            }

            if (credtype == "3")
            {
                credentialtype = "SSH";
            }
            if (credtype == "4")
            {
                credentialtype = "VMware";
            }

            // The WHERE clause goes last, after every optional SET piece has been appended.
            sqlcommand += " WHERE CredID=@id";
            // The placeholder is encrypted too, but in that case the statement has no @password,
            // so the value is not used.
            if (password != "") { password = adc.EncryptString(password); }
            var sqlcmd = sqlcommand;
            DB.ExecuteNonQuery(sqlcmd,
                DB.NewDBParameter("@id", id),
                DB.NewDBParameter("@login", login),
                DB.NewDBParameter("@name", name),
                DB.NewDBParameter("@password", password),

                DB.NewDBParameter("@flags", flags),
                DB.NewDBParameter("@pw2", password2),
                DB.NewDBParameter("@SSHKey", SSHKey),
                DB.NewDBParameter("@hash", !credentialEncryptionHash.HasValue ? (object)DBNull.Value : credentialEncryptionHash)
            );

            // The cells are the name, the login, 1 or 0 for a changed password, and the display
            // label.
            obj.AddedRows.Add(new[] { name, login, chngp && securedPass ? "1" : "0", credentialtype });
            ConfigLog.Write((int)ChangeType.updated, "Altered credential: '" + name + "'. (Credentials)", User.Current());
        }
        /// <summary>
        /// Updates one of the global rows (GlobalKey 1), chosen by the id query value: windows,
        /// snmp, ssh and vmware map to CredType 1 to 4. The password from form field password1 is
        /// written only when it differs from the placeholder, and in most cases KeyHash is written
        /// with it.
        /// </summary>
        private static void EditGlobal(ref JsReturnObject obj)
        {
            var context = HttpContext.Current;
            var password = context.Request.Form["password1"];

            var logins = context.Request.Form["login"];
            var loginsvalue = logins;
            var chngp = false;
            var cat = "";

            //.NET Dataccess class
            var CredentialEncryption = (CredentialEncryption)context.Application["CredentialEncryption"];
            var adc = CredentialEncryption.GetActiveDataCrypt();

            var credentialEncryptionHash = CredentialEncryption.credentialEncryptionHash;

            DataRow data;
            var query = "";

            // Matching ignores case. A missing id makes ToLower throw, which Load reports as an
            // error.
            switch (context.Request.QueryString["id"].ToLower())
            {
                case "windows":
                    query = "UPDATE TsysCredentials SET Username = @p1";
                    if (password != "*****")
                    {
                        query += ", Password = @p2, KeyHash=@hash";
                        chngp = true;

                        // A new Windows password must validate against the login. The corrected
                        // login comes back through loginsvalue.
                        var CredStatus = UserValidator.ValidateCredentials(logins, context.Request.Form["password1"], ref loginsvalue);
                        logins = loginsvalue;
                        
                        if (CredStatus == UserValidator.CredentialStatus.LoginFailure)
                        {
                            throw new CustomException("Password is not correct for this username.");
                        }
                    }

                    // A login with neither @ nor backslash is not saved as typed. The stored
                    // global Windows username is kept instead. This needs the global Windows row
                    // to exist; otherwise Rows[0] throws.
                    var atSplit = logins.Split(char.Parse("@").ToString().ToCharArray());
                    var bslashSplit = logins.Split(char.Parse("\\").ToString().ToCharArray());
                    if (bslashSplit.Length < 2 && atSplit.Length < 2)
                    {
                        data = DB.ExecuteDataset("select username from tsyscredentials where globalkey=1 and credtype=1").Rows[0];
                        logins = data["username"].ToString();
                    }

                    cat = "1";
                    break;

                // SNMP has no username, so only Password and KeyHash are set, and only when a real
                // value was posted.
                case "snmp":
                    query = "select * from TsysConfig";
                    cat = "2";
                    if (password != "*****")
                    {
                        query = "UPDATE TsysCredentials SET Password=@p2, KeyHash=@hash ";
                        chngp = true;
                    }
                    break;

                case "ssh":
                    // SSH and VMware always set Username and KeyHash, and add Password only when
                    // it changed.
                    query = "UPDATE TsysCredentials SET Username=@p1, KeyHash=@hash ";
                    cat = "3";
                    if (password != "*****")
                    {
                        query += ", Password = @p2 ";
                        chngp = true;
                    }
                    break;

                case "vmware":
                    query = "UPDATE TsysCredentials SET Username = @p1, KeyHash=@hash";
                    cat = "4";
                    if (password != "*****")
                    {
                        query += ", Password = @p2 ";
                        chngp = true;
                    }
                    break;
            }

            // Every non-empty posted password is encrypted, including the placeholder. When the
            // placeholder is posted, the statement does not reference @p2.
            if (context.Request.Form["password1"] != "") { password = adc.EncryptString(password); }

            // The category string selects the global row of that credential type.
            query += " WHERE CredType=@p3 and GlobalKey = 1";
            var sqlcommand = query;
            DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@p1", logins), DB.NewDBParameter("@p2", password), DB.NewDBParameter("@p3", cat), DB.NewDBParameter("@hash", !credentialEncryptionHash.HasValue ? (object)DBNull.Value : credentialEncryptionHash));

            // The client receives the saved login and 1 or 0 for a changed password.
            obj.AddedRows.Add(new[] { logins, chngp ? "1" : "0" });
            ConfigLog.Write((int)ChangeType.updated, "Altered global credential. (Credentials)", User.Current());
        }

        /// <summary>
        /// Prepares the global credential form on GET. The login box gets the URL-decoded logins
        /// query value. For id SNMP the login box and its label are hidden, the box is set to
        /// Community, and the password label reads Community:. The page must contain controls with
        /// these IDs and types, or the casts and FindControl results fail.
        /// </summary>
        private static void LoadLogins()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var login = context.Request.QueryString["logins"];
            ((System.Web.UI.HtmlControls.HtmlInputText)page.FindControl("login")).Value = context.Server.UrlDecode(login);
            if (context.Request.QueryString["id"] == "SNMP")
            {
                page.FindControl("lblLogin").Visible = false;
                ((System.Web.UI.HtmlControls.HtmlInputText)page.FindControl("login")).Style.Add(System.Web.UI.HtmlTextWriterStyle.Display, "none");
                ((System.Web.UI.HtmlControls.HtmlInputText)page.FindControl("login")).Value = "Community";
                ((System.Web.UI.HtmlControls.HtmlGenericControl)page.FindControl("lblPassword")).InnerText = "Community:";
            }

        }

        /// <summary>
        /// Turns a credential type code into its display label. ToString lets both ints and strings
        /// such as "5" be passed. Any other value returns an HTML span showing error in red, which
        /// is markup rather than plain text.
        /// </summary>
        public static string GetType(object type)
        {
            switch (type.ToString())
            {
                case "1":
                    return "Windows";
                case "2":
                    return "SNMP(v1/v2)";
                case "3":
                    return "SSH";
                case "4":
                    return "VMware";
                case "5":
                    return "SNMP(v3)";
                case "6":
                    return "SSH  Certificate";
                default:
                    return "<span style='color: rgb(255, 0, 0);'>error</span>";
            }
        }

        /// <summary>
        /// On GET, returns the non-global credentials that can be offered for the target in the id
        /// query value, leaving out those already mapped to it. On postback, it either creates and
        /// maps a new credential (when both password and name are posted) or maps the credentials
        /// chosen in the JSON array selected. It writes the JSON itself, and the table it returns
        /// is then empty.
        /// </summary>
        public static DataTable SelectLoad(object sender, EventArgs e)
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            // type comes only from the query string. mtype goes through Request, so it may come
            // from the query string or the form.
            var type = context.Request.QueryString["type"];
            var mappingt = context.Request["mtype"];
            var obj = new JsReturnObject();
            var dataset = new DataTable();
            if (!page.IsPostBack)
            {
                // For Windows assets, every non-global Windows credential is listed, including
                // ones already mapped, because the postback replaces the asset's whole set.
                if (type == "uniquewin" || (type == "mapping" && mappingt == "windows"))
                {
                    dataset = DB.ExecuteDataset("SELECT Username,CredID,Credname,Credtype FROM tsysCredentials WHERE Credtype=1 AND GlobalKey = 0");
                }
                else if (context.Request.QueryString["new"] != "1" && (type == "Windows" || (type == "mapping" && mappingt == "dom")))
                {
                    // Domains are offered only Windows credentials not yet mapped to the domain in
                    // id.
                    const string sqlcommand = "SELECT Username,CredID,Credname,Credtype FROM tsysCredentials WHERE Credtype=1 AND CredID NOT IN (SELECT CredID FROM tsysDomainCredentials WHERE DomainName=@p1) AND GlobalKey = 0";
                    dataset = DB.ExecuteDataset(sqlcommand, DB.NewDBParameter("@p1", context.Request.QueryString["id"]));
                }
                else if (context.Request.QueryString["new"] != "1" && (type == "iprange" || (type == "mapping" && mappingt.Replace(" ", "") == "ipr")))
                {
                    // IP ranges accept credentials of any type not already mapped to the range.
                    const string sqlcommand = "SELECT Username,CredID,Credname,Credtype FROM tsysCredentials WHERE CredID NOT IN (SELECT CredID FROM tsysIPRangeCredentials WHERE IPrangeID = @id) AND GlobalKey = 0";
                    dataset = DB.ExecuteDataset(sqlcommand, DB.NewDBParameter("@id", context.Request.QueryString["id"]));
                }
                else if (context.Request.QueryString["new"] != "1")
                {
                    // Any other type that is not new is treated as a unique IP address.
                    const string sqlcommand = "SELECT Username,CredID,Credname,Credtype FROM tsysCredentials WHERE CredID NOT IN (SELECT CredID FROM tsysuniqueipcredentials WHERE IPAddress=@p1) AND GlobalKey = 0";
                    dataset = DB.ExecuteDataset(sqlcommand, DB.NewDBParameter("@p1", context.Request.QueryString["id"]));
                }
                else if (context.Request.QueryString["type"] == "Windows" && context.Request.QueryString["new"] == "1")
                {
                    // For a new Windows target there is nothing to exclude yet, so all non-global
                    // Windows credentials are listed.
                    dataset = DB.ExecuteDataset("SELECT Username,CredID,Credname,Credtype FROM tsysCredentials WHERE Credtype=1 AND GlobalKey = 0");
                }
                else if (context.Request.QueryString["type"] != "Windows" && context.Request.QueryString["new"] == "1")
                {
                    // For other new targets, every non-global credential is listed.
                    dataset = DB.ExecuteDataset("SELECT Username,CredID,Credname,Credtype FROM tsysCredentials WHERE GlobalKey = 0");
                }
            }
            else
            {
                // A posted name and password mean the user typed a new credential instead of
                // picking existing ones.
                if (!string.IsNullOrEmpty(context.Request["password"]) && !string.IsNullOrEmpty(context.Request["name"]))
                {
                    CreateAndMapInsert(ref obj);
                    UpdateController.Update(UpdateItem.Forms);
                    page.Response.Write(obj.GetJson());
                }
                else
                {
                    try
                    {
                        var jss = new JavaScriptSerializer();
                        // The selected field holds a JSON array of credential IDs as strings. Each
                        // one is parsed with int.Parse below.
                        var items = (Array)jss.Deserialize(context.Request["selected"], Type.GetType("Array"));
                        var id = context.Request.QueryString["id"];
                        // Priorities start at 500 and rise by one per mapped credential, so three
                        // selections get 500, 501 and 502.
                        var prior = 500;
                        // New targets take their ID from newID instead of the query string.
                        if (context.Request["new"] == "1") { id = context.Request["newID"]; }
                        // Only the exact text False gives 0. A missing field counts as a
                        // workgroup.
                        var workgroup = context.Request["isworkgroup"] == "False" ? 0 : 1;
                        if (type == "uniquewin" || (type == "mapping" && mappingt == "windows"))
                        {
                            //delete any existing values first
                            const string sqlcommand = "DELETE FROM tsysUniqueWindowsCredentials WHERE LOWER(AssetUnique)=LOWER(@p1)";
                            // Existing mappings for the asset are removed first, ignoring case, so
                            // the inserts below replace its credential set instead of adding to
                            // it.
                            DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@p1", id));
                        }
                        else if (type == "Windows" || (type == "mapping" && mappingt == "dom"))
                        {
                            const string sqlcomman = "SELECT DomainName FROM tsysDomainCredentials WHERE LOWER(DomainName) = LOWER(@p1)";
                            // When the domain already has mappings, its stored spelling is reused,
                            // so corp joins the existing CORP rows.
                            var test = DB.ExecuteDataset(sqlcomman, DB.NewDBParameter("@p1", id));
                            if (test.Rows.Count > 0) { id = test.Rows[0][0].ToString(); }
                        }
                        foreach (string str in items)
                        {
                            var credid = int.Parse(str);
                            if (type == "Windows" || (type == "mapping" && mappingt == "dom"))
                            {
                                const string sqlcommand = "INSERT INTO tsysDomainCredentials(DomainName, CredID, Priority, IsWorkgroup) values(@p1,@p2,@p3,@p4)";
                                DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", credid), DB.NewDBParameter("@p3", prior++), DB.NewDBParameter("@p4", workgroup));
                            }
                            else if (type == "iprange" || (type == "mapping" && mappingt == "ipr"))
                            {
                                const string sqlcommand = "INSERT INTO tsysIPRangeCredentials(IprangeID, CredID, Priority) values(@p1,@p2,@p3)";
                                // The range chosen in iprangeselect takes precedence over id.
                                DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@p1", context.Request["iprangeselect"] ?? id), DB.NewDBParameter("@p2", credid), DB.NewDBParameter("@p3", prior++));
                            }
                            else if (type == "uniquewin" || (type == "mapping" && mappingt == "windows"))
                            {
                                // Windows asset mappings carry no priority.
                                const string sqlcommand = "INSERT INTO tsysUniqueWindowsCredentials(AssetUnique, CredID) values(@p1,@p2)";
                                DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", credid));
                            }
                            else
                            {
                                // Any other kind is stored as a unique IP address mapping.
                                const string sqlcommand = "INSERT INTO tsysUniqueIPCredentials(IpAddress, CredID, Priority) values(@p1,@p2,@p3)";
                                DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", credid), DB.NewDBParameter("@p3", prior++));
                            }
                            const string sqlcommanda = "SELECT Credname,CredType FROM tsysCredentials WHERE CredID=@p1";
                            // The name and type are looked up for each credential so that the
                            // response row can show them.
                            var test2 = DB.ExecuteDataset(sqlcommanda, DB.NewDBParameter("@p1", credid));
                            if (type == "mapping")
                            {
                                var typeandin = "IP Address";
                                switch (mappingt)
                                {
                                    case "windows":
                                        typeandin = "Windows Computer";
                                        break;
                                    case "ipr":
                                        typeandin = "IP Range";
                                        break;
                                    case "dom":
                                        typeandin = "Workgroup or Domain";
                                        break;

                                }
                                // Mapping rows carry six cells: ID, label, name, target, kind
                                // label and display text, which is the range text for IP ranges.
                                // The kind labels are the same strings DeleteMapping switches on.
                                obj.AddedRows.Add(new[] { credid.ToString(), GetType(test2.Rows[0]["CredType"].ToString()), test2.Rows[0]["Credname"].ToString(), id, typeandin, mappingt == "ipr" ? context.Request["iprangetext"] : id });
                                // One log entry is written per mapped credential, and it quotes
                                // the newid field.
                                ConfigLog.Write((int)ChangeType.added, "Added new mapping with name '" + context.Request["newid"] + "'. (Credential mapping)", User.Current());
                            }
                            else
                            {

                                // Other callers receive only four cells: ID, label, name and
                                // target.
                                obj.AddedRows.Add(new[] { credid.ToString(), GetType(test2.Rows[0]["CredType"].ToString()), test2.Rows[0]["Credname"].ToString(), id });
                            }
                        }
                        // Runs only after every selected credential has been stored. A failure
                        // part-way skips it, and earlier inserts remain.
                        UpdateController.Update(UpdateItem.Forms);
                        page.Response.Write(obj.GetJson());
                    }
                    catch (SqlException ex)
                    {
                        var s = "";
                        // The duplicate message names the kind of target being mapped, chosen the
                        // same way as the insert branches.
                        if (context.Request["type"] == "uniquewin" || (type == "mapping" && mappingt == "windows")) { s = "Computer netbios name"; }
                        else if (context.Request["type"] == "Windows" || (type == "mapping" && mappingt.Replace("\\", "") == "dom")) { s = "Domain/Workgroup"; }
                        else if (type == "iprange" || (type == "mapping" && mappingt.Replace(" ", "") == "ipr")) { s = "IP range + credential"; } else { s = "IP address + credential"; }
                        obj.Error = true;
                        // As in Load, only this ErrorCode is reported as a duplicate target.
                        // Anything else shows the code and the message.
                        if (ex.ErrorCode == -2146232060) { obj.Emsg = "This " + s + " already exists! \n Please enter a unique " + s + "."; }
                        else { obj.Emsg = ex.ErrorCode + ": " + ex.Message; }
                        page.Response.Write(obj.GetJson());
                    }
                    catch (SqlCeException ex)
                    {
                        var s = "";
                        if (context.Request["type"] == "uniquewin" || (type == "mapping" && mappingt == "windows")) { s = "Computer netbios name"; }
                        else if (context.Request["type"] == "Windows" || (type == "mapping" && mappingt.Replace("\\", "") == "dom")) { s = "Domain/Workgroup"; }
                        else if (type == "iprange" || (type == "mapping" && mappingt.Replace(" ", "") == "ipr")) { s = "IP range + credential"; } else { s = "IP address + credential"; }
                        obj.Error = true;
                        // The same duplicate handling for SQL Server Compact.
                        if (ex.ErrorCode == -2147467259) { obj.Emsg = "This " + s + " already exists! \n Please enter a unique " + s + "."; }
                        else { obj.Emsg = ex.ErrorCode + ": " + ex.Message; }
                        page.Response.Write(obj.GetJson());
                    }
                    catch (Exception ex)
                    {
                        // Non-custom errors are logged, and every error is returned as JSON.
                        if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex, ""); }
                        obj.Error = true;
                        obj.Emsg = ex.Message;
                        page.Response.Write(obj.GetJson());
                    }
                }
            }
            return dataset;
        }

        /// <summary>
        /// Creates a credential and maps it to one target with priority 500 and, for domains,
        /// IsWorkgroup 0. The credential type comes from Form["type"], defaulting to 1. The mapping
        /// kind comes from Request["type"], which ASP.NET looks up in the query string before the
        /// form, so it sees page values such as Windows, All or uniquewin.
        /// </summary>
        private static void CreateAndMapInsert(ref JsReturnObject obj)
        {
            var context = HttpContext.Current;
            try
            {
                var CredentialEncryption = (CredentialEncryption)context.Application["CredentialEncryption"];
                var adc = CredentialEncryption.GetActiveDataCrypt();

                var credentialEncryptionHash = CredentialEncryption.credentialEncryptionHash;

                // Unlike AddCredential, the login is stored untrimmed and no validation or flag
                // packing is done.
                var login = context.Request["login"] ?? "SNMP Community String";
                var name = context.Request["name"];
                var password = context.Request["password"];
                var type = 1;
                if (context.Request.Form["type"] != null) { type = int.Parse(context.Request.Form["type"]); }
                //get blank
                var blank = 0;
                if (password == "") { blank = 1; }

                // With the placeholder password, neither Password nor KeyHash is written.
                // Otherwise both are written.
                var query = "INSERT INTO tsyscredentials(Username, Credname, Blank,CredType) VALUES(@login,@name,@blank,@type) ";
                if (password != "*****") { query = "INSERT INTO tsyscredentials(Username, Credname, Blank, Password,CredType,KeyHash) VALUES(@login,@name,@blank, @password,@type,@hash) "; }
                // Encryption follows the query choice, and an empty password is stored empty with
                // Blank 1.
                if (password != "") { password = adc.EncryptString(password); }
                var sqlcommand = query;

                // The new credential's ID is used as the CredID of the mapping inserted below.
                DB.ExecuteInsert(sqlcommand, out var credid,
                    DB.NewDBParameter("@login", login),
                    DB.NewDBParameter("@name", name),
                    DB.NewDBParameter("@password", password),
                    DB.NewDBParameter("@blank", blank),
                    DB.NewDBParameter("@type", type),
                    DB.NewDBParameter("@hash", !credentialEncryptionHash.HasValue ? (object)DBNull.Value : credentialEncryptionHash)
                );
                var id = "";
                if (context.Request["type"] == "Windows")
                {
                    // The target comes from id, or from newID when id is absent.
                    id = context.Request["id"] ?? context.Request["newID"];
                    const string commandu = "INSERT INTO tsysDomainCredentials(DomainName, CredID, Priority, IsWorkgroup) values(@p1,@p2,@p3,@p4)";
                    DB.ExecuteNonQuery(commandu, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", credid), DB.NewDBParameter("@p3", 500), DB.NewDBParameter("@p4", 0));
                }
                else if (context.Request["type"] == "All")
                {
                    id = context.Request["id"] ?? context.Request["newID"];
                    const string commandu = "INSERT INTO tsysuniqueipcredentials(IPAddress, CredID, Priority) values(@p1,@p2,@p3)";
                    DB.ExecuteNonQuery(commandu, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", credid), DB.NewDBParameter("@p3", 500));
                }

                else if (context.Request["type"] == "uniquewin")
                {
                    id = context.Request["id"] ?? context.Request["newID"];
                    const string commandu = "INSERT INTO tsysUniqueWindowsCredentials(AssetUnique, CredID) values(@p1,@p2)";
                    DB.ExecuteNonQuery(commandu, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", credid));
                }
                // Emsg marks that a credential was created even though no error occurred.
                obj.Emsg = "new credential";
                // The cells are ID, label, name, login and target. The target stays empty when the
                // mapping kind matched no branch.
                obj.AddedRows.Add(new[] { credid.ToString(), GetType(type), name, login, id });
            }
            catch (SqlException ex)
            {
                var s = "";
                // Duplicate messages name either a domain or workgroup or an IP address, depending
                // on the mapping kind.
                if (context.Request["type"] == "Windows") { s = "Domain/Workgroup"; }
                else { s = "IP address"; }
                obj.Error = true;
                // As in AddCredential, errors 2601 and 2627 on the first SQL error are treated as
                // duplicates.
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627) { obj.Emsg = "This " + s + " already exists! \n Please enter a unique " + s + "."; }
                else { obj.Emsg = ex.ErrorCode + ": " + ex.Message; }
            }
            catch (SqlCeException ex)
            {
                var s = "";
                if (context.Request["type"] == "Windows") { s = "Domain/Workgroup"; }
                else { s = "IP address"; }
                obj.Error = true;
                // SQL Server Compact native error 25016 is treated the same way.
                if (ex.Errors[0].NativeError == 25016) { obj.Emsg = "This " + s + " already exists! \n Please enter a unique " + s + "."; }
                else { obj.Emsg = ex.ErrorCode + ": " + ex.Message; }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex, ""); }
                obj.Error = true;
                obj.Emsg = ex.Message;
            }
            // Sits outside the try, so it runs after failures too. SelectLoad calls it again after
            // this returns.
            UpdateController.Update(UpdateItem.Forms);
        }

        /// <summary>
        /// Removes every credential mapped to one target. type is one of the kind labels SelectLoad
        /// sends back. IP ranges are matched by id, and other targets by the DomainName field.
        /// </summary>
        private static void DeleteMapping()
        {
            var context = HttpContext.Current;
            var id = context.Request["id"];
            var DomainName = context.Request["DomainName"];

            // An unmatched label deletes nothing, but the log line below is still written.
            switch (context.Request["type"])
            {
                case "Workgroup or Domain":
                    {
                        const string sqlcommand = "DELETE FROM tsysDomainCredentials WHERE DomainName=@p1";
                        DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@p1", DomainName));
                        break;
                    }
                case "IP Address":
                    {
                        const string sqlcommand = "DELETE FROM tsysUniqueIPCredentials WHERE IPAddress=@id";
                        DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@id", DomainName));
                        break;
                    }
                case "IP Range":
                    {
                        const string sqlcommand = "DELETE FROM tsysIPRangeCredentials WHERE IPrangeID = @id";
                        DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@id", id));
                        break;
                    }
                case "Windows Computer":
                    {
                        const string sqlcommand = "DELETE FROM tsysUniqueWindowsCredentials WHERE  AssetUnique=@asun";
                        DB.ExecuteNonQuery(sqlcommand, DB.NewDBParameter("@asun", DomainName));
                        break;
                    }
            }
            ConfigLog.Write((int)ChangeType.deleted, "Deleted mapping: '" + id + "'. (Credential mapping)", User.Current());
        }

        /// <summary>
        /// Imports credentials from an uploaded CSV file in two passes. The first pass validates
        /// every data row and collects its error messages by row number. Only when no row has an
        /// error does the second pass encrypt and insert the rows. The result is written as JSON
        /// after the response is cleared, which is why Load does not write for this action.
        /// </summary>
        private static void Importcreds()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            // The page must contain a FileUpload control with ID FileText.
            var FileUpload = (System.Web.UI.WebControls.FileUpload)page.FindControl("FileText");
            var errorstring = "";
            var obj = new JsReturnObject();
            // Clearing drops any page output so that the body holds only the JSON written at the
            // end.
            context.Response.Clear();

            var CredentialEncryption = (CredentialEncryption)context.Application["CredentialEncryption"];
            var adc = CredentialEncryption.GetActiveDataCrypt();

            var credentialEncryptionHash = CredentialEncryption.credentialEncryptionHash;

            // Keys are 1-based line numbers that count the header, so the first data row is 2.
            var error_rows = new Dictionary<int, List<string>>();
            var cpt = 0;
            // No file, or an empty one, leads to the file-size message in the else branch.
            if (FileUpload.PostedFile != null && FileUpload.PostedFile.ContentLength > 0)
            {
                var fileExtn = Path.GetExtension(FileUpload.FileName).ToLower();
                try
                {
                    // The extension is compared in lower case, so .CSV is accepted.
                    if (fileExtn != ".csv") { errorstring += "Only file extensions .csv are allowed."; throw new CustomException(errorstring); }

                    using (var stream = FileUpload.PostedFile.InputStream)
                    {
                        var lines = General.ParseCSV(stream, -1);
                        var c = 0;
                        if (lines.Count > 0)
                        {
                            // Header cells must match these eight names in this order, ignoring
                            // case. A header with fewer than eight cells throws an index error,
                            // which the outer catch logs and reports with the general format
                            // message.
                            if (lines[0][0].ToLower() != "credential name") { throw new CustomException("Missing column 'Credential Name'"); }
                            if (lines[0][1].ToLower() != "username") { throw new CustomException("Missing column 'Username'"); }
                            if (lines[0][2].ToLower() != "password") { throw new CustomException("Missing column 'Password'"); }
                            if (lines[0][3].ToLower() != "credential type") { throw new CustomException("Missing column 'Credential Type'"); }
                            if (lines[0][4].ToLower() != "authentication type (snmpv3)") { throw new CustomException("Missing column 'Authentication type (SNMPv3)'"); }
                            if (lines[0][5].ToLower() != "privacy type (snmpv3)") { throw new CustomException("Missing column 'Privacy type (SNMPv3)'"); }
                            if (lines[0][6].ToLower() != "encryption (snmpv3)") { throw new CustomException("Missing column 'Encryption (SNMPv3)'"); }
                            if (lines[0][7].ToLower() != "ssh key (ssh certificate)") { throw new CustomException("Missing column 'SSH Key (SSH Certificate)'"); }
                            // Existing names are held in lower case, so name clashes are found
                            // regardless of case.
                            var credNames = DB.ExecuteDataset("SELECT Credname FROM tsysCredentials").AsEnumerable().Select(b => b.Field<string>("Credname").ToLower()).ToList();
                            foreach (var l in lines)
                            {
                                c++;
                                // The header row is skipped in both passes.
                                if (c != 1)
                                {
                                    var row = new string[6];
                                    var credName = "";
                                    var username = "";
                                    var credType = 0;
                                    var flags = 0;
                                    var errors = new List<string>();
                                    // A row whose cells are all empty or whitespace is skipped
                                    // without error in both passes.
                                    string checkstring = string.Join("", l).Trim();
                                    if (!string.IsNullOrEmpty(checkstring))
                                    {
                                        if (l.Length < 1 || l[0].Trim() == "") { errors.Add("Missing credential name."); }
                                        if (l.Length < 2 || l[1].Trim() == "") { errors.Add("Missing username."); }
                                        if (l.Length < 3 || l[2].Trim() == "") { errors.Add("Missing password."); }
                                        // With fewer than four cells the type cannot be read, so
                                        // the checks below are skipped for that row.
                                        if (l.Length < 4) { errors.Add("Missing credential type."); }
                                    }

                                    if (errors.Count == 0 && l.Length > 3 && !string.IsNullOrEmpty(checkstring))
                                    {
                                        try
                                        {
                                            // Each accepted name is added to the list, so a second
                                            // row in the same file with the same name is flagged
                                            // as well.
                                            if (credNames.Contains(l[0].ToLower()))
                                            {
                                                errors.Add("Credential name already in use.");
                                            }
                                            else
                                            {
                                                credNames.Add(l[0].ToLower());
                                            }
                                            // Type names are matched in lower case. An unknown
                                            // name becomes a row error and leaves credType at 0.
                                            switch (l[3].ToLower())
                                            {
                                                case "windows":
                                                    credType = 1;
                                                    break;
                                                case "snmp":
                                                    credType = 2;
                                                    break;
                                                case "ssh":
                                                    credType = 3;
                                                    break;
                                                case "vmware":
                                                    credType = 4;
                                                    break;
                                                case "snmp(v3)":
                                                    credType = 5;
                                                    break;
                                                case "ssh certificate":
                                                    credType = 6;
                                                    break;
                                                default:
                                                    errors.Add("Invalid credential type.");
                                                    break;
                                            }
                                            if (credType == 5)
                                            {

                                                // The same codes AddCredential uses: sha1 with
                                                // aes128 gives 2 + 48 = 50.
                                                switch (l[4].ToLower())
                                                {
                                                    case "md5":
                                                        flags += 1;
                                                        break;
                                                    case "sha1":
                                                        flags += 2;
                                                        break;
                                                }
                                                switch (l[5].ToLower())
                                                {
                                                    case "none":
                                                        flags += 16;
                                                        break;
                                                    case "des":
                                                        flags += 32;
                                                        break;
                                                    case "aes128":
                                                        flags += 48;
                                                        break;
                                                    case "aes192":
                                                        flags += 64;
                                                        break;
                                                    case "aes256":
                                                        flags += 80;
                                                        break;
                                                    case "tripledes":
                                                        flags += 96;
                                                        break;
                                                }

                                                // The encrypted value is not kept in this pass. If
                                                // encryption throws, the catch below records the
                                                // message as an error for this row.
                                                adc.EncryptString(l[6]);
                                                // flags is 0 only when neither the authentication
                                                // text nor the privacy text matched.
                                                if (flags == 0)
                                                {
                                                    errors.Add("No flags, or an incorrect number of flags have been set.");
                                                }
                                            }
                                            else
                                            {
                                                flags = 0;
                                            }
                                            if (credType == 6)
                                            {
                                                // An SSH certificate row needs a key in the eighth
                                                // column. The key is trial-encrypted here like the
                                                // other secrets.
                                                if (l[7] != "")
                                                {
                                                    adc.EncryptString(l[7]);
                                                }
                                                else
                                                {
                                                    errors.Add("No SSHKey has been provided.");
                                                }
                                            }
                                            else if (l[2] == "")
                                            {
                                                errors.Add("Password is missing.");
                                            }
                                            credName = l[0];
                                            username = l[1];
                                            if (l[2] != "")
                                            {
                                                adc.EncryptString(l[2]);
                                            }
                                            // Only SNMP rows may have an empty username here,
                                            // although the earlier per-cell check already requires
                                            // one for every row.
                                            if (credName == "" || (username == "" && credType != 2))
                                            {
                                                errors.Add("Information is missing.");
                                            }

                                            row[0] = GetType(credType);
                                            row[1] = credName;
                                            row[2] = username;
                                        }
                                        catch (Exception ex)
                                        {
                                            // Any exception, such as an index error from a short
                                            // row whose type needs more cells, becomes a row error
                                            // instead of stopping the import.
                                            errors.Add(ex.Message);
                                        }
                                    }
                                    if (errors.Count > 0)
                                    {
                                        // Rows that collected messages are recorded under their
                                        // line number, and the inserts then do not run for any
                                        // row.
                                        error_rows.Add(c, errors);
                                    }
                                }
                            }

                            // Checked after the loop, so a file with only a header is rejected. A
                            // header followed only by blank lines passes here and later ends with
                            // No valid rows detected.
                            if (lines.Count < 2)
                            {
                                throw new CustomException("There are no valid entries in this file.");
                            }
                        }

                        // All-or-nothing: a single bad row prevents every insert.
                        if (error_rows.Count == 0)
                        {
                            c = 0;
                            foreach (var l in lines)
                            {
                                c++;
                                if (c != 1)
                                {
                                    var checkstring = string.Join("", l).Trim();
                                    if (!string.IsNullOrEmpty(checkstring))
                                    {
                                        var row = new string[6];
                                        var credName = "";
                                        var username = "";
                                        var password = "";
                                        var password2 = "";
                                        var flags = 0;
                                        var credtype = 0;
                                        var sshKey = "";
                                        var blank = false;
                                        // There is no default branch, because the first pass has
                                        // already rejected unknown types.
                                        switch (l[3].ToLower())
                                        {
                                            case "windows":
                                                credtype = 1;
                                                break;
                                            case "snmp":
                                                credtype = 2;
                                                break;
                                            case "ssh":
                                                credtype = 3;
                                                break;
                                            case "vmware":
                                                credtype = 4;
                                                break;
                                            case "snmp(v3)":
                                                credtype = 5;
                                                break;
                                            case "ssh certificate":
                                                credtype = 6;
                                                break;
                                        }
                                        if (credtype == 5)
                                        {
                                            switch (l[4].ToLower())
                                            {
                                                case "md5":
                                                    flags += 1;
                                                    break;
                                                case "sha1":
                                                    flags += 2;
                                                    break;
                                            }
                                            switch (l[5].ToLower())
                                            {
                                                case "none":
                                                    flags += 16;
                                                    break;
                                                case "des":
                                                    flags += 32;
                                                    break;
                                                case "aes128":
                                                    flags += 48;
                                                    break;
                                                case "aes192":
                                                    flags += 64;
                                                    break;
                                                case "aes256":
                                                    flags += 80;
                                                    break;
                                                case "tripledes":
                                                    flags += 96;
                                                    break;
                                            }
                                            // The SNMPv3 encryption key is stored encrypted in
                                            // Password2, even when empty.
                                            password2 = adc.EncryptString(l[6]);
                                        }
                                        else
                                        {
                                            flags = 0;
                                            password2 = "";
                                        }

                                        if (credtype == 6)
                                        {
                                            if (l[7] != "")
                                            {
                                                // Unlike AddCredential, imported SSH keys are stored
                                                // encrypted.
                                                sshKey = adc.EncryptString(l[7]);
                                            }
                                        }
                                        else
                                        {
                                            sshKey = "";
                                        }

                                        credName = l[0];
                                        username = l[1];
                                        // A non-empty password is encrypted and Blank is cleared.
                                        // An empty one sets Blank.
                                        if (l[2] != "")
                                        {
                                            password = adc.EncryptString(l[2]);
                                            blank = false;
                                        }
                                        else
                                        {
                                            password = "";
                                            blank = true;
                                        }

                                        // The cells are the label, name and username at 0 to 2 and
                                        // the new ID at 4. Cells 3 and 5 stay null.
                                        row[0] = GetType(credtype);
                                        row[1] = credName;
                                        row[2] = username;

                                        const string commandu = "INSERT INTO tsysCredentials(Credname,Username,Password,Credtype,Blank, Flags, Password2, SSHKey, KeyHash) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@hash)";
                                        // Each row is inserted as it is reached. A failure here
                                        // goes to the outer catch, and the rows after it are not
                                        // inserted.
                                        DB.ExecuteInsert(commandu, out var newID, DB.NewDBParameter("@p1", credName),
                                            DB.NewDBParameter("@p2", username),
                                            DB.NewDBParameter("@p3", password),
                                            DB.NewDBParameter("@p4", credtype),
                                            DB.NewDBParameter("@p5", blank ? 1 : 0),
                                            DB.NewDBParameter("@p6", flags),
                                            DB.NewDBParameter("@p7", password2),
                                            DB.NewDBParameter("@p8", sshKey),
                                            DB.NewDBParameter("@hash", !credentialEncryptionHash.HasValue ? (object)DBNull.Value : credentialEncryptionHash)
                                        );
                                        row[4] = newID.ToString();

                                        obj.AddedRows.Add(row);
                                        cpt++;
                                    }
                                }
                            }

                            // cpt counts inserted rows, so a file of only blank data rows reports
                            // an error.
                            if (cpt > 0)
                            {
                                ConfigLog.Write((int)ChangeType.updated, "Imported credentials from file '" + FileUpload.FileName + "'. (Credentials)", User.Current());
                                // On success, Emsg holds the number of imported rows as text.
                                obj.Emsg = cpt.ToString();
                            }
                            else
                            {
                                obj.Error = true;
                                obj.Emsg = "No valid rows detected.";
                            }
                        }
                        else
                        {
                            obj.Error = true;
                            // The message is HTML listing each bad line, such as 3: Missing
                            // username. Invalid credential type.
                            obj.Emsg = "The following rows gave an error:<br/><br/>";
                            foreach (var row in error_rows)
                            {
                                obj.Emsg += "<br/>" + row.Key + ": " + string.Join(" ", row.Value);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    obj.Error = true;
                    obj.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries.";

                    // CustomException messages are shown to the user. Other exceptions are logged
                    // and keep the general message.
                    if (ex.GetType() == typeof(CustomException)) { obj.Emsg = "<br/>" + ex.Message; }
                    else { ErrorLogging.LogToFile(ex, ""); }
                }
            }
            else
            {
                obj.Error = true;
                // MaxRequestLength is in kilobytes, so dividing by 1024 and flooring gives whole
                // megabytes; 30720 gives 30MB. The text shows 30MB when the section is absent or
                // yields 0.
                var httpRuntime = ConfigurationManager.GetSection("system.web/httpRuntime") as HttpRuntimeSection;
                var maxRequestLegnth = 0;
                if (httpRuntime != null)
                {
                    maxRequestLegnth = (int)Math.Floor(httpRuntime.MaxRequestLength / 1024d);
                }
                obj.Emsg = "Filesize has to be between 0MB and " + (maxRequestLegnth == 0 ? "30MB" : maxRequestLegnth + "MB") + ".";
            }

            // Written once for every path, since the catch and the else branch only fill obj.
            context.Response.Write(obj.GetJson());
        }
    }
}
