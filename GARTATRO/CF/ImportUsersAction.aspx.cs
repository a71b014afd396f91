/*
 * Handles helpdesk user import and user role administration, each as a static handler that reads
 * its input from the current HTTP request and writes a JSON reply to the response. ImportUsers
 * reads an uploaded CSV and checks its header row. For each later row it confirms the email and
 * name are unused, inserts the user and copies an optional .jpg picture; on any error it deletes
 * every user it inserted in this request, then writes hand-built JSON with per-row errors. The
 * role handlers create, rename, delete or mark a default row in tsysroles, and some rebuild
 * tsysRolePermissions from permission_<id> form fields; they then refresh the web role through
 * WebroleController, write a ConfigLog entry and reply through JsReturnObject.GetJson. In the role
 * handlers, exceptions other than CustomException are logged to file before their message is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.IO;
using GARTATRO.Exceptions;
using System.Data;
using System.Web.UI;
using System.Web.Configuration;
using System.Xml.Serialization;
using System.IO.Compression;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using System.Text;
using System.Web;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.WS.Exclude;
using System.Linq;


namespace GARTATRO.CF
{
    public partial class HelpdeskUsersActions
    {
        /// <summary>
        /// Reads Request.Files[0] without checking the file count, so at least one posted file is
        /// expected. Row numbers in the error list count the header as row 1, so the first data row
        /// is reported as row 2.
        /// </summary>
        static private void ImportUsers() {
            Page p = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            // strCheckError holds the single file-level message, while per-row messages go into
            // errors keyed by row number.
            string strCheckError = "";
            Dictionary<int, string> errors = new Dictionary<int, string>();
            bool bError = false;

            HttpPostedFile csvData = context.Request.Files[0];
            // addUsers collects the new user ids as strings. It drives both the rollback on error
            // and the cache refresh on success, and its count is reported as the success figure.
            List<string> addUsers = new List<string>();
            List<int> failedRows = new List<int>();

            List<string[]> searchRows = new List<string[]>();

            // The response is cleared up front because the JSON written at the end must be the
            // only body.
            context.Response.Clear();

            int countRows = 0;
            int icountError = 0;
            // An empty upload skips parsing entirely and goes to the size message in the else
            // branch.
            if (csvData.ContentLength > 0)
            {
                try
                {
                    string ext = Path.GetExtension(csvData.FileName).ToLower();

                    // The check uses only the lowercased extension of the client-supplied file
                    // name, so 'Users.CSV' passes; the content itself is first examined by the
                    // parser.
                    if (ext != ".csv")
                    {
                        strCheckError += "Only file extension .csv allowed.";
                        // Thrown into the outer catch, which logs it and makes its message the
                        // file-level message; no rows are processed.
                        throw new CustomException(strCheckError);
                    }   

              

                    // The whole file is parsed into memory before any row is checked, and the
                    // input stream is closed right after.
                    searchRows = General.ParseCSV(csvData.InputStream, -1);
                

                    csvData.InputStream.Close();

                    // isFirst becomes true once the header has been validated, so only the first
                    // parsed row is treated as the header.
                    bool isFirst = false;
                    foreach (string[] s in searchRows)
                    {
                        countRows++;

                        if (!isFirst)
                        {
                            // The header must have at least 11 columns named, in this order and
                            // ignoring case: name, email, picture, description, address,
                            // telephone, mobile, fax, company, department, info. Extra columns
                            // after these are accepted. Any mismatch aborts the whole import
                            // through the outer catch.
                            if (s.Length < 11) throw new Exception("The csv-file has a wrong format: missing columns.");
                                        if (s[0].ToLower() != "name") throw new Exception("The csv-file has a wrong format: missing Name column.");
                                        if (s[1].ToLower() != "email") throw new Exception("The csv-file has a wrong format: missing Email column.");
                                        if (s[2].ToLower() != "picture") throw new Exception("The csv-file has a wrong format: missing Picture column.");
                                        if (s[3].ToLower() != "description") throw new Exception("The csv-file has a wrong format: missing Description column.");
                                        if (s[4].ToLower() != "address") throw new Exception("The csv-file has a wrong format: missing Address column.");
                                        if (s[5].ToLower() != "telephone") throw new Exception("The csv-file has a wrong format: missing Telephone column.");
                                        if (s[6].ToLower() != "mobile") throw new Exception("The csv-file has a wrong format: missing Mobile column.");
                                        if (s[7].ToLower() != "fax") throw new Exception("The csv-file has a wrong format: missing Fax column.");
                                        if (s[8].ToLower() != "company") throw new Exception("The csv-file has a wrong format: missing Company column.");
                                        if (s[9].ToLower() != "department") throw new Exception("The csv-file has a wrong format: missing Department column.");
                                        if (s[10].ToLower() != "info") throw new Exception("The csv-file has a wrong format: missing Info column.");

                                    isFirst = true;
                        }
                        else
                        {
                            // uid receives the new user's id from ExecuteInsert and also names the
                            // copied picture file.
                            int uid = 0;                         

                            // strCheck gathers every problem found for this row; a non-empty value
                            // marks the row as failed at the end of the loop body.
                            string strCheck = "";
                            // Fields are read by position. A row with fewer than two fields throws
                            // here, outside the inner try, and ends the whole import in the outer
                            // catch. A row with 2 to 10 fields gets past these checks and fails at
                            // the insert, where the inner catch records it as a row error.
                            string sqlQueryCheck = "SELECT userid FROM htblusers WHERE email = @email";
                            IDbDataParameter[] dbParamCheck = new IDbDataParameter[1];
                            dbParamCheck[0] = DB.NewDBParameter("@email", s[1]);
                            if (DB.ExecuteDataset(sqlQueryCheck, dbParamCheck).Rows.Count > 0)
                            {
                                strCheck += " User email already used: '" + s[1] + "'.";
                            }

                            // Earlier rows are already inserted when this runs. A name or email
                            // repeated within the same file is therefore reported as already used
                            // on its second occurrence.
                            string sqlQueryCheck2 = "SELECT userid FROM htblusers WHERE name = @name";
                            IDbDataParameter[] dbParamCheck2 = new IDbDataParameter[1];
                            dbParamCheck2[0] = DB.NewDBParameter("@name", s[0]);
                            if (DB.ExecuteDataset(sqlQueryCheck2, dbParamCheck2).Rows.Count > 0)
                            {
                                strCheck += " User name already used: '" + s[0] + "'.";
                            }
                            // The insert and picture copy run only when both uniqueness checks
                            // pass. A failed row does not stop later rows from being processed.
                            if (strCheck == "")
                            {
                                try
                                {
                                        // The picture column is not stored in the table; it is
                                        // handled below as a file copy on the server.
                                        string addquery = @"INSERT INTO htblUsers(name, email, description, address, telephone, mobile, fax, company, department, info) 
                                                    VALUES(@name, @email, @description, @address, @telephone, @mobile, @fax, @company, @department, @info)";

                                        IDbDataParameter[] addparameter = new IDbDataParameter[10];
                                        addparameter[0] = DB.NewDBParameter("@name", s[0]);
                                        addparameter[1] = DB.NewDBParameter("@email", s[1]);
                                        addparameter[2] = DB.NewDBParameter("@description", s[3]);
                                        addparameter[3] = DB.NewDBParameter("@address", s[4]);
                                        addparameter[4] = DB.NewDBParameter("@telephone", s[5]);
                                        addparameter[5] = DB.NewDBParameter("@mobile", s[6]);
                                        addparameter[6] = DB.NewDBParameter("@fax", s[7]);
                                        addparameter[7] = DB.NewDBParameter("@company", s[8]);
                                        addparameter[8] = DB.NewDBParameter("@department", s[9]);
                                        addparameter[9] = DB.NewDBParameter("@info", s[10]);
                                        // ExecuteInsert returns the generated key through uid. It
                                        // is recorded so the user can be deleted if the import
                                        // ends in error.
                                        DB.ExecuteInsert(addquery, out uid, addparameter);

                                        addUsers.Add(uid.ToString());
                                   
                                }
                                catch (Exception err)
                                {
                                    // A database error becomes a row error and the loop continues
                                    // with the next row.
                                    strCheck += " Database error when adding user '" + s[0] + "': " + err.Message;
                                }


                                //IMAGE

                                if (s[2].Trim() != "")
                                {
                                    // The picture column holds a path on the server's file system.
                                    // File.GetAttributes throws for a path that does not exist,
                                    // and the outer catch here appends that exception's message to
                                    // the row error.
                                    try
                                    {
                                        FileAttributes attr = File.GetAttributes(s[2].Trim());
                                        //detect whether its a directory or file
                                        if (attr == FileAttributes.Directory)
                                        {
                                            if (!Directory.Exists(s[2].Trim()))
                                            {
                                                strCheck += " Directory doesn't exist (" + s[2].Trim() + ").";
                                            }
                                        }
                                        else
                                        {
                                            // Only existing files with a .jpg or .jpeg extension,
                                            // in any case, are copied.
                                            if (!File.Exists(s[2].Trim()))
                                            {
                                                strCheck += " File doesn't exist (" + s[2].Trim() + ").";
                                            }
                                            else if (Path.GetExtension(s[2].Trim()).ToLower() != ".jpg" && Path.GetExtension(s[2].Trim()).ToLower() != ".jpeg") {
                                                strCheck += " Only .jpg image are allowed when importing users.";
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // The picture is stored as <uid>.jpg under
                                                    // ~/helpdesk/pictures, overwriting any existing file
                                                    // of that name. For example, user id 42 gives
                                                    // pictures\42.jpg.
                                                    string targetPath = context.Server.MapPath("~/helpdesk/pictures\\" + uid + ".jpg");
                                                    File.Copy(s[2].Trim(), targetPath, true);
                                                }
                                                catch (Exception err)
                                                {
                                                    strCheck += " Unable to add user picture: " + err.Message;
                                                }
                                            }

                                        }
                                    } catch (Exception err) {
                                        // The exception message is appended as it is, without the
                                        // leading space the other row messages start with.
                                        strCheck += err.Message;
                                    }
                                    
                                }
                            }

                            // A row with any message counts as one failure, however many problems
                            // it lists.
                            if (strCheck != "")
                            {
                                errors.Add(countRows, strCheck);
                                icountError++;
                                bError = true;
                            }
                        }

                     }

                }
                catch (Exception ex)
                {
                    // File-level failures, such as a bad extension, a bad header, a parser
                    // exception or a too-short row, are logged and set the overall message. Rows
                    // already inserted are rolled back below.
                    ErrorLogging.LogToFile(ex, "");
                    bError = true;
                    strCheckError = ex.Message;
                }

            }
            else
            {
                // For an empty upload the message reports the maximum request size from
                // httpRuntime. MaxRequestLength is in kilobytes, so dividing by 1024 and flooring
                // gives whole megabytes: for example, 30720 gives 30. When the section is missing
                // or the value floors to 0, 30MB is shown instead.
                HttpRuntimeSection section = System.Configuration.ConfigurationManager.GetSection("system.web/httpRuntime") as HttpRuntimeSection;
                int maxFileSize = 0;
                if (section != null)
                {
                    maxFileSize = (int)Math.Floor(section.MaxRequestLength / 1024.0);
                }
                strCheckError = "Filesize has to be between 0MB and " + (maxFileSize == 0 ? "30MB" : maxFileSize + "MB") + ".";
                bError = true;
            }

            //als error, alles ongedaan maken
            if (bError)
            {
                // Any error, whether file-level or in a single row, rolls back the whole import:
                // every user inserted in this request is deleted along with its picture file.
                if (strCheckError == "") strCheckError = "Users could not be imported.";

                foreach (string uid in addUsers)
                {
                    string deletequery = "DELETE FROM htblusers WHERE userid = @userid";

                    IDbDataParameter[] deleteparameter = new IDbDataParameter[1];
                    deleteparameter[0] = DB.NewDBParameter("@userid", uid);

                    // This delete has no try around it, so an exception here leaves the handler
                    // before the JSON response is written.
                    DB.ExecuteNonQuery(deletequery, deleteparameter);

                    try
                    {
                        //remove profile picture
                        string targetPath = context.Server.MapPath("~/helpdesk/pictures\\" + int.Parse(uid) + ".jpg");
                        // File.Delete does not throw for a missing file, and the empty catch
                        // ignores other failures. One picture that cannot be removed therefore
                        // does not stop the remaining deletions.
                        File.Delete(targetPath);
                    }
                    catch {
                    }
                }

            }
            else
            {
                // Only a fully successful import is logged, and it refreshes the client cache
                // entry for each new user id.
                ConfigLog.Write((int)ChangeType.added, "Added .CSV-users (Users)", User.Current());
                foreach (string id in addUsers)
                {
                    GARTATRO.Controllers.CacheController.UpdateCacheItem(CacheItem.Client, int.Parse(id), false);
                }
            }

            // Builds the rowerrors array by hand and lists at most 200 row errors. When there are
            // more, the 201st key gets one extra entry whose message counts the rest: for example,
            // 250 errors give 200 entries plus '50 more errors.'.
            StringBuilder sb = new StringBuilder();
            int j = 1;
            foreach (int rownum in errors.Keys)
            {
                if (j > 200)
                {
                    if (errors.Count > 200) sb.Append("{\"rowNumber\": " + rownum + ",\"message\": \"" + (errors.Count - 200) + " more errors.\"},");
                    break;
                }

                string error = errors[rownum];
                // Backslashes are escaped before quotes so the backslashes added for the quotes
                // are not doubled. Only CRLF pairs are removed; other control characters pass
                // through unchanged.
                error = error.Replace("\\", "\\\\");
                error = error.Replace("\"", "\\\"");
                error = Regex.Replace(error, @"\r\n", "");
                sb.Append("{\"rowNumber\": " + rownum + ",\"message\": \"" + error + "\"},");
               
                j++;
            }
            string errorString = sb.ToString();
            // Drops the trailing comma left after the last entry. With no row errors the array is
            // empty.
            errorString = errorString.TrimEnd(',');

            // The file-level message gets the same escaping as the row messages before it is
            // placed inside quotes.
            strCheckError = strCheckError.Replace("\\", "\\\\");
            strCheckError = strCheckError.Replace("\"", "\\\"");
            strCheckError = Regex.Replace(strCheckError, @"\r\n", "");

            // success is the number of users inserted, and it is reported even when they were just
            // rolled back. failure counts failed rows only and does not include a file-level
            // error.
            context.Response.Write("{ \"error\":" + bError.ToString().ToLower() + ", \"rowerrors\" : [" + errorString + "] , \"message\":\"" +
                strCheckError + "\", \"success\":" + addUsers.Count + ", \"failure\":" + icountError + ", \"failedRows\":\"" + string.Join(",", failedRows) + "\"}");
        }

        /// <summary>
        /// Creates a role from the name field and links each permission whose
        /// permission_&lt;permissionid&gt; field equals 'on'. It returns a five-cell row for the
        /// client table: the name, the new id, an empty cell and two action links. When name is
        /// empty or the chksm checksum does not match it, nothing is inserted and no row is added
        /// to the reply.
        /// </summary>
        static private void AddRole()
        {            
            Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject result = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                string name = context.Request["name"];

                if (name != "" && General.ValidChecksum(context.Request["chksm"], name))
                {
                    string sqlQuery = "INSERT INTO tsysRoles (name) VALUES (@name)";
                    IDbDataParameter[] parameter = new IDbDataParameter[1];
                    parameter[0] = DB.NewDBParameter("@name", name);

                    int id;
                    DB.ExecuteInsert(sqlQuery, out id, parameter);

                    // Every permission in tsysPermissions is looked up in the request, so a
                    // permission absent from the form is simply not granted.
                    DataTable dt2 = DB.ExecuteDataset("SELECT * FROM tsysPermissions");
                    foreach (DataRow dr in dt2.Rows)
                    {
                        if (!string.IsNullOrEmpty(context.Request["permission_" + dr["permissionid"]]) && context.Request["permission_" + dr["permissionid"]] == "on")
                        {
                            string sqlQuery2 = "INSERT INTO tsysRolePermissions (permissionid, roleid) VALUES (@permissionid, @roleid)";
                            IDbDataParameter[] parameter2 = new IDbDataParameter[2];
                            parameter2[0] = DB.NewDBParameter("@permissionid", dr["permissionid"]);
                            parameter2[1] = DB.NewDBParameter("@roleid", id);

                            int Insertedid2;
                            DB.ExecuteInsert(sqlQuery2, out Insertedid2, parameter2);
                        }
                    }

                    string[] Add = new string[5];
                    Add[0] = name;
                    Add[1] = id.ToString();
                    Add[2] = "";
                    // Both action links target HelpdeskUsersActions.aspx with the changemembers
                    // and changepermission actions, with URLs built on General.PathPrefix().
                    Add[3] = "<a title=\"Change members\" href=\"" + General.PathPrefix() + "configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changemembers\" class=\"changemembers\"><img src=\"" + General.PathPrefix() + "images/page_white_world.png\" width=\"16\" height=\"16\"/></a>";
                    Add[4] = "<a href=\"" + General.PathPrefix() + "configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changepermission\" class=\"changepermission\"><img src=\"" + General.PathPrefix() + "images/edit.png\" width=\"16\" height=\"16\"/></a>";

                    result.AddedRows.Add(Add);

                    // The web role is refreshed only after the role and all its permission rows
                    // exist.
                    WebroleController.UpdateWebRole(id);
                    ConfigLog.Write((int)ChangeType.added, "Added user role: '" + name + "'. (User roles)", name, User.Current());
                }
            }
            catch (Exception ex)
            {
                // CustomException is compared by exact type, so exceptions of types derived from
                // it are still logged.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                result.Error = true;
                result.Emsg = ex.Message;
                // On error the reply echoes the request's originalvalue as a single-cell row.
                result.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }


            page.Response.Clear();
            page.Response.Write(result.GetJson());
        }

        /// <summary>
        /// Uses the request field permissionid as a roleid throughout. Users holding the role are
        /// first set to no role and only then is the role row deleted, so no user is left referring
        /// to the deleted id.
        /// </summary>
        static private void DeleteRole()
        {
            Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject result = new GARTATRO.WS.Exclude.JsReturnObject();

            // Parsed before the try, so a missing or non-numeric value is not turned into an error
            // reply by this handler's catch.
            int permissionid = int.Parse(context.Request["permissionid"]);
            try
            {
                string sqlquery = "select name from tsysroles WHERE roleid=@p1";
                IDbDataParameter[] parameter2 = new IDbDataParameter[1];
                parameter2[0] = DB.NewDBParameter("@p1", permissionid);
                // The name is read before deletion so it can still be written to the config log
                // afterwards.
                string rolename = (string)DB.ExecuteScalar(sqlquery, parameter2);

                string sqlQuery = "UPDATE htblusers SET roleid = null WHERE roleid=@p1";
                IDbDataParameter[] parameter = new IDbDataParameter[1];
                parameter[0] = DB.NewDBParameter("@p1", permissionid);
                DB.ExecuteNonQuery(sqlQuery, parameter);

                string sqlQuery2 = "DELETE FROM tsysroles WHERE roleid=@p1";
                IDbDataParameter[] parameter3 = new IDbDataParameter[1];
                parameter3[0] = DB.NewDBParameter("@p1", permissionid);
                DB.ExecuteNonQuery(sqlQuery2, parameter3);

                // A successful delete replies with a single 'ok' cell.
                result.AddedRows.Add(new string[] { "ok" });

                // The web role is removed only after both database statements have run.
                WebroleController.DeleteWebrole(permissionid);
                ConfigLog.Write((int)ChangeType.deleted, "Deleted user role: '" + rolename + "'. (Helpdesk teams)", rolename, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                result.Error = true;
                result.Emsg = ex.Message;
                result.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }

            page.Response.Clear();
            page.Response.Write(result.GetJson());
        }

        /// <summary>
        /// Renames a role and replaces its permission set. All tsysRolePermissions rows for the
        /// role are deleted and then re-inserted from the permission_&lt;id&gt; fields that equal
        /// 'on', so a permission left unchecked is revoked. Nothing changes when name is empty or
        /// the checksum fails.
        /// </summary>
        static private void ChangeRoleName()
        {
            HttpContext context = HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject result = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                // Parsed inside the try, so a missing or non-numeric id becomes an error reply
                // rather than an unhandled exception.
                int permissionid = int.Parse(context.Request["id"]);
                string name = context.Request["name"];

                if (name != "" && General.ValidChecksum(context.Request["chksm"], name))
                {
                    string sqlquery = "select name from tsysroles WHERE roleid=@p1";
                    IDbDataParameter[] parameter1 = new IDbDataParameter[1];
                    parameter1[0] = DB.NewDBParameter("@p1", permissionid);
                    // The old name is read before the update so the log entry names the role as it
                    // was.
                    string rolename = (string)DB.ExecuteScalar(sqlquery, parameter1);

                    string sqlQuery = "UPDATE tsysroles SET name = @name WHERE roleid = @roleid";
                    IDbDataParameter[] parameter = new IDbDataParameter[2];
                    parameter[0] = DB.NewDBParameter("@name", name);
                    parameter[1] = DB.NewDBParameter("@roleid", permissionid);
                    DB.ExecuteNonQuery(sqlQuery, parameter);

                    string sqlQuery2 = "DELETE FROM tsysRolePermissions WHERE Roleid = @Roleid";
                    IDbDataParameter[] parameter2 = new IDbDataParameter[1];
                    parameter2[0] = DB.NewDBParameter("@Roleid", permissionid);
                    // Running the delete before the inserts makes the final permission set equal
                    // exactly the checked permissions.
                    DB.ExecuteNonQuery(sqlQuery2, parameter2);

                    DataTable dt2 = DB.ExecuteDataset("SELECT * FROM tsysPermissions");
                    foreach (DataRow dr in dt2.Rows)
                    {
                        if (!string.IsNullOrEmpty(context.Request["permission_" + dr["permissionid"]]) && context.Request["permission_" + dr["permissionid"]] == "on")
                        {
                            string sqlQuery3 = "INSERT INTO tsysRolePermissions (permissionid, roleid) VALUES (@permissionid, @roleid)";
                            IDbDataParameter[] parameter3 = new IDbDataParameter[2];
                            parameter3[0] = DB.NewDBParameter("@permissionid", dr["permissionid"]);
                            parameter3[1] = DB.NewDBParameter("@roleid", permissionid);

                            int id;
                            DB.ExecuteInsert(sqlQuery3, out id, parameter3);
                        }
                    }

                    // On success the reply is the new name as a single-cell row.
                    string[] Add = new string[1];
                    Add[0] = name;

                    result.AddedRows.Add(Add);

                    WebroleController.UpdateWebRole(permissionid);
                    ConfigLog.Write((int)ChangeType.updated, "Altered user role: '" + rolename + "'. (Helpdesk teams)", User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                result.Error = true;
                result.Emsg = ex.Message;
            }

            // Unlike the other role handlers, no originalvalue is echoed on error; the reply
            // carries only the error flag and message.
            Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            page.Response.Clear();
            page.Response.Write(result.GetJson());
        }

        /// <summary>
        /// Renames the role given by permissionid to the request's value field and leaves its
        /// permissions unchanged. On success it echoes the new value.
        /// </summary>
        static private void ChangeRole()
        {
            HttpContext context = HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject result = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                int permissionid = int.Parse(context.Request["permissionid"]);
                string sqlquery = "select name from tsysroles WHERE roleid=@p1";
                IDbDataParameter[] parameter2 = new IDbDataParameter[1];
                parameter2[0] = DB.NewDBParameter("@p1", permissionid);
                // The old name is read before the update so the log can record both the old and
                // the new name.
                string rolename = (string)DB.ExecuteScalar(sqlquery, parameter2);

                string sqlQuery = "UPDATE tsysroles SET name=@p1 WHERE roleid=@p2";
                IDbDataParameter[] parameter = new IDbDataParameter[2];
                parameter[0] = DB.NewDBParameter("@p1", context.Request["value"]);
                parameter[1] = DB.NewDBParameter("@p2", permissionid);

                DB.ExecuteNonQuery(sqlQuery, parameter);

                result.AddedRows.Add(new string[] { context.Request["value"] });

                WebroleController.UpdateWebRole(permissionid);
                ConfigLog.Write((int)ChangeType.updated, "Altered user role: '" + rolename + "'. (Helpdesk teams)", rolename, context.Request["value"], User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                result.Error = true;
                result.Emsg = ex.Message;
                result.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }
            Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            page.Response.Write(result.GetJson());
        }

        /// <summary>
        /// Makes one role the default. Every role's [Default] flag is cleared, then the flag is set
        /// on the role with the given id, so at most one role is default afterwards. An id that
        /// matches no role leaves no default at all.
        /// </summary>
        static private void DefaultRuleToggle()
        {
            Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject result = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                int id = int.Parse(context.Request["id"]);

                // Default is bracketed because DEFAULT is a reserved word in SQL.
                DB.ExecuteNonQuery("UPDATE tsysroles SET [Default]=0");

                string sqlQuery = "UPDATE tsysroles SET [Default]=1 WHERE roleid=@p2";
                IDbDataParameter[] parameter = new IDbDataParameter[1];
                parameter[0] = DB.NewDBParameter("@p2", id);

                DB.ExecuteNonQuery(sqlQuery, parameter);

                // The reply echoes the request's value field, not the role id.
                result.AddedRows.Add(new string[] { context.Request["value"] });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                result.Error = true;
                result.Emsg = ex.Message;
                result.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }

            page.Response.Write(result.GetJson());
        }
    }
}
