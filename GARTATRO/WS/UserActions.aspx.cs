/*
 * Handles user-management requests for a page, choosing one branch by the "action" request value:
 * deleting a directory user row, uploading a user picture, answering logout with 401, saving a
 * directory user's asset relations and helpdesk record, and saving a helpdesk user's fields and
 * picture. Upload and save work as a pair: the upload only writes a "(temp).jpg" file beside the
 * user's picture path, and a later saveuser either promotes that file to ".jpg" or deletes the
 * current picture. Every branch except logout checks the EditData permission first. The branches
 * share application-wide state: picture hashtables guarded by lock objects kept in Application, a
 * "UserThumbnailVersions" dictionary of per-user counters, and a "ticketmozaiek" dictionary that
 * several saves replace with an empty one. Failures are logged to file unless they are exactly
 * CustomException, then reported as a 500 status, a redirect or a JSON error object depending on
 * the branch.
 */
using GARTATRO.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.IO;
using System.Net.Cache;
using System.Management;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Security;
using System.Drawing;
using System.Collections;
using System.Web.UI;

namespace GARTATRO.WS
{
    /// <summary>
    /// Holds no state of its own; all work happens in the static Load, which reads everything from
    /// the current HttpContext.
    /// </summary>
    public class UserActions
    {
        public UserActions(){}

        /// <summary>
        /// Checks a user name or domain before it is used as a folder or file name. "." and ".."
        /// and any value holding a character from Path.GetInvalidFileNameChars, which includes the
        /// directory separators, raise CustomException, so each value stays a single path segment.
        /// A null value is returned as null without a check.
        /// </summary>
        private static string PictureName(string value)
        {
            if (value != null && (value == "." || value == ".." || value.IndexOfAny(Path.GetInvalidFileNameChars()) > -1))
            {
                throw new GARTATRO.Exceptions.CustomException("Invalid user name or domain.");
            }
            return value;
        }

        /// <summary>
        /// Runs at most one branch per request, picked by the "action" value; a missing or unknown
        /// action leaves the response untouched.
        /// </summary>
        public static void Load()
        {
            var context = HttpContext.Current;
            // The handler is cast to Page so IsPostBack and FindControl are available; a handler
            // that is not a Page makes this cast throw before any branch runs.
            var page = (Page)HttpContext.Current.Handler;
            // deleteuser only acts on a postback, so a plain GET carrying this action does
            // nothing.
            if (context.Request["action"] == "deleteuser" && page.IsPostBack)
            {
                // The permission check comes before any database work in this branch.
                User.Current().CheckRoleRedirect(Permission.EditData);
                try
                {
                    // The row is matched on both username and userdomain, and both values are
                    // passed as parameters rather than joined into the SQL text.
                    string sql = "DELETE FROM tblADusers WHERE Username=@username AND Userdomain=@userdomain";
                    var p = new IDbDataParameter[] { 
                        DB.NewDBParameter("@username", context.Request["username"]),
                        DB.NewDBParameter("@userdomain", context.Request["userdomain"])
                    };
                    DB.ExecuteNonQuery(sql, p);
                }
                catch (Exception ex)
                {
                    // The comparison is on the exact type, so only a plain CustomException counts
                    // as an expected message; any other exception, including a subclass of it, is
                    // written to the log file.
                    if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    {
                        ErrorLogging.LogToFile(ex);
                    }
                    // The caller receives status 500 with the exception message as the whole body.
                    context.Response.StatusCode = 500;
                    context.Response.Write(ex.Message);
                }
            }
            else if (context.Request["action"] == "imgupload" && page.IsPostBack)
            {
                User.Current().CheckRoleRedirect(Permission.EditData);
                // imgupload reads the FileUpload control named "FileText" from the page; if
                // FindControl finds none, the PostedFile access below throws inside the try and is
                // logged and reported like any other failure.
                var fup = (FileUpload)page.FindControl("FileText");
                string error = "";
                var jsr = new Exclude.JsReturnObject();
                // The response is cleared so that only the script written on success, or the
                // redirect on failure, goes back.
                context.Response.Clear();
                try
                {
                    // A missing or zero-byte upload is rejected with CustomException, so it is
                    // reported but not logged.
                    if (fup.PostedFile == null || fup.PostedFile.ContentLength == 0)
                    {
                        throw new GARTATRO.Exceptions.CustomException("No file selected.");
                    }
                    // Only the file name's extension is checked, lowercased first: "Photo.PNG"
                    // gives ".png" and passes, while "photo.jpeg" gives ".jpeg" and is rejected.
                    // The file's content is not inspected here.
                    string ext = System.IO.Path.GetExtension(fup.FileName).ToLower();
                    if (ext != ".jpg" && ext != ".png" && ext != ".gif" && ext != ".bmp")
                    {
                        error += "Only file extension .jpg, .png, .gif and .bmp are allowed.";

                        throw new GARTATRO.Exceptions.CustomException(error);
                    }
                    
                    // The domain folder is built from General.PathPrefix() and created on the
                    // first upload for that domain; PictureName rejects an unsuitable domain
                    // before any disk access.
                    string path = General.PathPrefix() + General.CombinePath("userpictures", PictureName(context.Request["userdomain"]));
                    if (!Directory.Exists(context.Server.MapPath(path)))
                    {
                        Directory.CreateDirectory(context.Server.MapPath(path));
                    }

                    // Full picture path without an extension, userpictures/<domain>/<username>
                    // under the application root, with the username also passed through
                    // PictureName.
                    string file = context.Server.MapPath("~/" + General.CombinePath("userpictures", PictureName(context.Request["userdomain"]), PictureName(context.Request["username"])));
                    var tmpfile = file;
                    //Write temp user picture
                    fup.SaveAs(tmpfile + "(temp).jpg");

                    //ClearAll User Pictures of user
                    lock (HttpContext.Current.Application["lock_userpictures"])
                    {
                        // Under lock_userpictures, cached entries for this user are dropped from
                        // the "userpictures" hashtable. Matching keys are collected first and
                        // removed in a second loop because removing from a Hashtable while
                        // enumerating it throws InvalidOperationException.
                        var userPictures = (Hashtable)HttpContext.Current.Application["userpictures"];
                        var removeKeys = new List<string>();
                        foreach (DictionaryEntry de in userPictures)
                        {
                            // A key matches when it contains the lowercased picture path, or the
                            // username directly followed by the domain; for user "user1" in domain
                            // "DOM" any key containing "user1DOM" is removed. Only the search text
                            // is lowercased, not the key.
                            if (de.Key.ToString().IndexOf(tmpfile.ToLowerInvariant()) > -1
                                || de.Key.ToString().IndexOf(context.Request["username"].ToString() + context.Request["userdomain"].ToString()) > -1)
                            {
                                removeKeys.Add(de.Key.ToString());
                            }
                        }
                        foreach (string key in removeKeys)
                        {
                            userPictures.Remove(key);
                        }
                        // The same hashtable instance is stored back into Application after the
                        // removals.
                        HttpContext.Current.Application["userpictures"] = userPictures;
                    }

                    // The counter dictionary is created on first use, by whichever branch gets
                    // here first.
                    if (context.Application["UserThumbnailVersions"] == null)
                    {
                        context.Application["UserThumbnailVersions"] = new Dictionary<string, int>();
                    }
                    // The counter key is "<domain>\<username>". A missing key starts at 1 and an
                    // existing one grows by one, so two uploads in a row leave 2; saveuser uses
                    // the same key and pattern when a picture is promoted or deleted.
                    if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(context.Request["userdomain"] + "\\" + context.Request["username"]))
                    {
                        ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[context.Request["userdomain"] + "\\" + context.Request["username"]] = ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[context.Request["userdomain"] + "\\" + context.Request["username"]] + 1;
                    }
                    else
                    {
                        ((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).Add(context.Request["userdomain"] + "\\" + context.Request["username"], 1);
                    }

                    

                        // On success the page returns a script that calls closeIframe on the
                        // parent window, passing the JSON of a JsReturnObject left at its
                        // defaults.
                        context.Response.Write("<script>window.parent.closeIframe(" + jsr.GetJson() + ");</script>");
                }
                catch (Exception ex)
                {
                    if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    {
                        ErrorLogging.LogToFile(ex);
                    }
                    // The message is written and then the browser is sent back to this action with
                    // username and domain URL-encoded and the message in the "error" parameter;
                    // Response.Redirect ends the response by default.
                    context.Response.Write(ex.Message);
                    context.Response.Redirect("UserActions.aspx?action=imgupload&username=" + HttpUtility.UrlEncode(context.Request["username"]) + "&userdomain=" + HttpUtility.UrlEncode(context.Request["userdomain"]) + "&error=" + ex.Message);
                }
            }
            else if (context.Request["action"] == "logout")
            {
                // logout has no permission or postback check: it clears any output and answers
                // with status 401 and an empty body.
                context.Response.Clear();
                context.Response.StatusCode = 401;
            }
            else if (context.Request["action"] == "saveuser")
            {
                User.Current().CheckRoleRedirect(Permission.EditData);
                // Every saveuser outcome, success or error, ends as this one JSON object written
                // after the try block.
                var jsr = new Exclude.JsReturnObject();
                try
                {
                    // Same base path as the upload branch; ".jpg" and "(temp).jpg" are appended to
                    // it below.
                    string path = context.Server.MapPath("~/" + General.CombinePath("userpictures", PictureName(context.Request["userdomain"]), PictureName(context.Request["username"])));
                    DataTable dt, dt2;
                    // dt is the directory user row. It decides whether asset relations are saved
                    // and supplies the fields for a newly created helpdesk record; when it is
                    // empty the picture steps still run but relation handling is skipped.
                    dt = DB.ExecuteDataset("SELECT tblADusers.*, tblADObjects.LastScanned FROM  tblADusers LEFT OUTER JOIN tblADObjects ON tblADusers.ADObjectID = tblADObjects.ADObjectID WHERE (tblADusers.Username = @username) AND (tblADusers.Userdomain = @userdomain)", DB.NewDBParameter("@username", context.Request["username"]), DB.NewDBParameter("@userdomain", context.Request["userdomain"]));
                    // delimg=1 removes the current picture and ignores any pending temp file,
                    // which stays on disk.
                    if (context.Request["delimg"] == "1")
                    {
                        if (File.Exists(path + ".jpg"))
                        {
                            File.Delete(path + ".jpg");
                        }

                        if (context.Application["UserThumbnailVersions"] == null)
                        {
                            context.Application["UserThumbnailVersions"] = new Dictionary<string, int>();
                        }
                        if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(context.Request["userdomain"] + "\\" + context.Request["username"]))
                        {
                            ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[context.Request["userdomain"] + "\\" + context.Request["username"]] = ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[context.Request["userdomain"] + "\\" + context.Request["username"]] + 1;
                        }
                        else
                        {
                            ((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).Add(context.Request["userdomain"] + "\\" + context.Request["username"], 1);
                        }

                        // The "ticketmozaiek" dictionary is replaced by a new empty one under its
                        // lock, not edited in place.
                        lock (context.Application["lock_ticketmozaiek"])
                        {
                            context.Application["ticketmozaiek"] = new Dictionary<int, string[]>();
                        }
                    }
                    else
                    {
                        // Without delimg, the picture changes only when an earlier upload left a
                        // temp file; otherwise nothing on disk changes and no counter grows.
                        if (File.Exists(path + "(temp).jpg"))
                        {
                            // The old picture is deleted before the new one is written to the same
                            // name.
                            if (File.Exists(path + ".jpg"))
                            {
                                File.Delete(path + ".jpg");
                            }
                            // The temp file is decoded as an image and saved again under the
                            // ".jpg" name.
                            var themin = System.Drawing.Image.FromFile(path + "(temp).jpg");
                            themin.Save(path + ".jpg");
                            // Dispose must come before File.Delete, because Image.FromFile keeps
                            // the source file locked until the image is disposed and the delete
                            // would otherwise fail.
                            themin.Dispose();
                            File.Delete(path + "(temp).jpg");

                            if (context.Application["UserThumbnailVersions"] == null)
                            {
                                context.Application["UserThumbnailVersions"] = new Dictionary<string, int>();
                            }
                            if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(context.Request["userdomain"] + "\\" + context.Request["username"]))
                            {
                                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[context.Request["userdomain"] + "\\" + context.Request["username"]] = ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[context.Request["userdomain"] + "\\" + context.Request["username"]] + 1;
                            }
                            else
                            {
                                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).Add(context.Request["userdomain"] + "\\" + context.Request["username"], 1);
                            }

                            lock (context.Application["lock_ticketmozaiek"])
                            {
                                context.Application["ticketmozaiek"] = new Dictionary<int, string[]>();
                            }
                        }
                    }
                    // Relations are only saved for a user that exists in tblADusers.
                    if (dt.Rows.Count > 0)
                    {
                        // Both relation lists arrive as comma-separated strings; a missing or
                        // empty value gives an empty array.
                        string[] newUserRelations = (context.Request["newUserRelations"] == null || context.Request["newUserRelations"] == "" ? new string[0] : context.Request["newUserRelations"].Split(','));
                        string[] oldUserRelation = (context.Request["removeUserRelations"] == null || context.Request["removeUserRelations"] == "" ? new string[0] : context.Request["removeUserRelations"].Split(','));
                        if (oldUserRelation.Length > 0)
                        {
                            foreach (var i in oldUserRelation)
                            {
                                int oid;
                                // Entries that do not parse as an int are skipped without error.
                                if (int.TryParse(i, out oid))
                                {
                                    string sql = "DELETE FROM tblAssetUserRelations WHERE RelationID = @RID";
                                    var p = new IDbDataParameter[] { DB.NewDBParameter("@RID", oid) };
                                    DB.ExecuteNonQuery(sql, p);
                                }
                            }
                        }

                        string sqlRelations = "SELECT RelationID FROM tblAssetUserRelations WHERE Username=@un AND Userdomain=@ud";
                        var pRelations = new IDbDataParameter[] { 
                            DB.NewDBParameter("@un", context.Request["username"]), 
                            DB.NewDBParameter("@ud", context.Request["userdomain"])
                        };
                        // Relations are read after the deletions and before the inserts below, so
                        // the update loop touches only surviving existing rows, never the ones
                        // this request inserts.
                        dt2 = DB.ExecuteDataset(sqlRelations, pRelations);
                        foreach (DataRow r in dt2.Rows)
                        {
                            // A row is updated when either its comment or its start date field is
                            // posted. The start date is parsed exactly with the current user's
                            // DateFormat under the invariant culture; a missing or non-matching
                            // value throws, which ends the save while earlier deletes and updates
                            // stay committed.
                            if (context.Request["usercomments" + r["RelationID"]] != null || context.Request["startdate" + r["RelationID"]] != null)
                            {
                                string sql = "UPDATE tblAssetUserRelations SET Comments=@comm, StartDate=@std WHERE RelationID=@rid";
                                var p = new IDbDataParameter[] {
                                    DB.NewDBParameter("@comm", context.Request["usercomments" + r["RelationID"]]),
                                    DB.NewDBParameter("@rid", r["RelationID"]),
                                    DB.NewDBParameter("@std", DateTime.ParseExact(context.Request["startdate" + r["RelationID"]], User.Current().DateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None))
                                };
                                DB.ExecuteNonQuery(sql, p);
                            }
                        }

                        if (newUserRelations.Length > 0)
                        {
                            foreach (var r in newUserRelations)
                            {
                                // Each new relation is "<key>;<AssetID>;<Type>"; for "7;120;2" the
                                // insert uses AssetID "120" and Type "2" and reads fields
                                // usercomments7 and startdate7. An entry with fewer than three
                                // parts throws IndexOutOfRangeException.
                                string[] rowin = r.Split(';');
                                // An entry whose key also appears in removeUserRelations is
                                // skipped, using a plain string comparison.
                                if (!oldUserRelation.Contains(rowin[0]))
                                {
                                    string sql = "INSERT INTO tblAssetUserRelations (Username, Userdomain, AssetID, Type, Comments, StartDate) VALUES (@UN, @domain, @AID, @type, @comm, @std)";
                                    var p = new IDbDataParameter[]
                                    {
                                        DB.NewDBParameter("@UN", context.Request["username"]),
                                        DB.NewDBParameter("@domain", context.Request["userdomain"]),
                                        DB.NewDBParameter("@AID", rowin[1]),
                                        DB.NewDBParameter("@type", rowin[2]),
                                        DB.NewDBParameter("@comm", context.Request["usercomments" + rowin[0]]),
                                        DB.NewDBParameter("@std", DateTime.ParseExact(context.Request["startdate" + rowin[0]], User.Current().DateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None))
                                    };
                                    DB.ExecuteNonQuery(sql, p);
                                }
                            }
                        }
                    }

                    DataTable hdUsers;
                    string sqlHd = "SELECT userid FROM htblusers WHERE userdomain = @p1 AND username = @p2";
                    var p2 = new IDbDataParameter[]{
                        DB.NewDBParameter("@p1", context.Request["userdomain"]),
                        DB.NewDBParameter("@p2", context.Request["username"])
                    };
                    hdUsers = DB.ExecuteDataset(sqlHd, p2);
                    // huid stays 0 when no helpdesk user exists and none is created, which skips
                    // the whole helpdesk section below.
                    int huid = 0;
                    // makehd is only read when no helpdesk row exists, because of the
                    // short-circuit; in that case a missing makehd makes ToString throw, and the
                    // error is reported in the JSON.
                    if (hdUsers.Rows.Count == 0 && context.Request["makehd"].ToString() == "1")
                    {
                        //Not in helpdesk
                        string name;
                        if (dt.Rows.Count > 0 && dt.Rows[0]["Displayname"] != DBNull.Value && (string)dt.Rows[0]["Displayname"] != "")
                        {
                            name = (string)dt.Rows[0]["Displayname"];
                        }
                        else
                        {
                            name = context.Request["userdomain"] + "\\" + context.Request["username"];
                        }

                        //Add Helpdesk user
                        string sqlInsHd = "INSERT INTO htblusers(username, userdomain, name) VALUES(@p1,@p2,@p3)";
                        p2 = new IDbDataParameter[]{
                            DB.NewDBParameter("@p1", context.Request["username"]),
                            DB.NewDBParameter("@p2", context.Request["userdomain"]),
                            DB.NewDBParameter("@p3", name)
                        };
                        // ExecuteInsert returns the new userid in huid, which the follow-up update
                        // and the section below depend on.
                        DB.ExecuteInsert(sqlInsHd, out huid, p2);

                        string sqlUpdHd = "UPDATE htblusers SET name = @p0, email = @p1, upn = @p2, description = @p3, telephone = @p4, fax = @p5, mobile = @p6, company = @p7, department = @p8, address = @p9 WHERE userid = @p10";
                        // Directory fields are copied into the new record, with "" for each one
                        // when no directory row exists; the address is Street, Zip and City joined
                        // by single spaces.
                        p2 = new IDbDataParameter[]{
                            DB.NewDBParameter("@p0", name),
                            DB.NewDBParameter("@p1", (dt.Rows.Count == 0 ? "" : dt.Rows[0]["Email"])),
                            DB.NewDBParameter("@p2", (dt.Rows.Count == 0 ? "" : dt.Rows[0]["UPN"])),
                            DB.NewDBParameter("@p3", (dt.Rows.Count == 0 ? "" : dt.Rows[0]["Description"])),
                            DB.NewDBParameter("@p4", (dt.Rows.Count == 0 ? "" : dt.Rows[0]["Telephone"])),
                            DB.NewDBParameter("@p5", (dt.Rows.Count == 0 ? "" : dt.Rows[0]["Fax"])),
                            DB.NewDBParameter("@p6", (dt.Rows.Count == 0 ? "" : dt.Rows[0]["Mobile"])),
                            DB.NewDBParameter("@p7", (dt.Rows.Count == 0 ? "" : dt.Rows[0]["Company"])),
                            DB.NewDBParameter("@p8", (dt.Rows.Count == 0 ? "" : dt.Rows[0]["Department"])),
                            DB.NewDBParameter("@p9", (dt.Rows.Count == 0 ? "" : dt.Rows[0]["Street"] + " " + dt.Rows[0]["Zip"] + " " + dt.Rows[0]["City"])),
                            DB.NewDBParameter("@p10", huid)
                        };
                        DB.ExecuteNonQuery(sqlUpdHd, p2);
                    }
                    else if (hdUsers.Rows.Count > 0)
                    {
                        // For an existing helpdesk user the first column of the first row is
                        // parsed as its id.
                        huid = int.Parse(hdUsers.Rows[0][0].ToString());
                    }
                    // Runs for both new and existing helpdesk users, merging fresh directory
                    // values with the posted form.
                    if (huid > 0)
                    {
                        //We are in the helpdesk
                        string sqlhd2 = "SELECT Displayname, Email, UPN, Description, Telephone, Fax, Mobile, Company, Department, Street, Zip, City, Country FROM tblADusers \r\n                                                                WHERE Username=@unm AND Userdomain=@dom";
                        var p = new IDbDataParameter[]{
                            DB.NewDBParameter("@unm", context.Request["username"]),
                            DB.NewDBParameter("@dom", context.Request["userdomain"])
                        };
                        // dt2 is reused for a fresh directory read holding only the fields the
                        // merge needs.
                        dt2 = DB.ExecuteDataset(sqlhd2, p);

                        string sqlCheckEmail = "SELECT userid FROM htblusers WHERE email = @p1 AND userid <> @p2";
                        // The email checked is the posted one when it is not the empty string or
                        // when there is no directory row; a posted "" with a directory email
                        // present checks the directory email instead.
                        var p2chk = new IDbDataParameter[]{
                            DB.NewDBParameter("@p1", (context.Request["email"] != "" || dt2.Rows.Count == 0 ? context.Request["email"] : dt2.Rows[0]["Email"].ToString())),
                            DB.NewDBParameter("@p2", huid)
                        };
                        DataTable dtmail = DB.ExecuteDataset(sqlCheckEmail, p2chk);
                        // A conflict needs another userid holding that email and a non-empty
                        // checked value, so an empty email never blocks the save.
                        if (dtmail.Rows.Count > 0 && !string.IsNullOrEmpty(p2chk[0].Value as string))
                        {
                            throw new GARTATRO.Exceptions.CustomException("This E-mail is already in use by another user.");
                        }

                        // This update selects the helpdesk row by username and userdomain rather
                        // than by huid.
                        string sqlUpdHd = "UPDATE htblusers SET email = @p1, name = @p2, description = @p3, address = @p4, telephone = @p5, mobile = @p6, fax = @p7, company = @p8, department = @p9, \r\n                                                info = @p10, nameLock = @p13, descriptionLock = @p14, addressLock = @p15, telephoneLock = @p16, mobileLock = @p17, faxLock = @p18, \r\n                                                companyLock = @p19, departmentLock = @p20, emailLock = @p21 WHERE username = @p11 AND userdomain = @p12";
                        // For each field except address: if its lock flag is not posted and the
                        // directory value is non-empty, the directory value wins, otherwise the
                        // posted value is stored. Address uses the same rule inverted, with
                        // "Street Zip City" treated as empty only when all three parts are empty.
                        // Lock columns get 1 whenever the flag is posted at all, whatever its
                        // value, and info always comes from the form.
                        p2 = new IDbDataParameter[]{
                            DB.NewDBParameter("@p1", 
                                (context.Request["emailLock"] == null && dt2.Rows.Count > 0 && dt2.Rows[0]["Email"].ToString() != "" 
                                    ? dt2.Rows[0]["Email"].ToString() 
                                    : context.Request["email"])),
                            DB.NewDBParameter("@p2", 
                                (context.Request["nameLock"] == null && dt2.Rows.Count > 0 && dt2.Rows[0]["Displayname"].ToString() != "" 
                                    ? dt2.Rows[0]["Displayname"].ToString() 
                                    : context.Request["name"])),
                            DB.NewDBParameter("@p3", 
                                (context.Request["descriptionLock"] == null && dt2.Rows.Count > 0 && dt2.Rows[0]["Description"].ToString() != "" 
                                    ? dt2.Rows[0]["Description"].ToString() 
                                    : context.Request["description"])),
                            DB.NewDBParameter("@p4", 
                                (context.Request["addressLock"] != null || dt2.Rows.Count <= 0 || (dt2.Rows[0]["Street"].ToString() == "" && dt2.Rows[0]["Zip"].ToString() == "" && dt2.Rows[0]["City"].ToString() == "") 
                                    ? context.Request["address"]
                                    : dt2.Rows[0]["Street"] + " " + dt2.Rows[0]["Zip"] + " " + dt2.Rows[0]["City"])),
                            DB.NewDBParameter("@p5", 
                                (context.Request["telephoneLock"] == null && dt2.Rows.Count > 0 && dt2.Rows[0]["Telephone"].ToString() != "" 
                                    ? dt2.Rows[0]["Telephone"].ToString() 
                                    : context.Request["telephone"])),
                            DB.NewDBParameter("@p6", 
                                (context.Request["mobileLock"] == null && dt2.Rows.Count > 0 && dt2.Rows[0]["Mobile"].ToString() != "" 
                                    ? dt2.Rows[0]["Mobile"].ToString() 
                                    : context.Request["mobile"])),
                            DB.NewDBParameter("@p7", 
                                (context.Request["faxLock"] == null && dt2.Rows.Count > 0 && dt2.Rows[0]["Fax"].ToString() != "" 
                                    ? dt2.Rows[0]["Fax"].ToString() 
                                    : context.Request["fax"])),
                            DB.NewDBParameter("@p8", 
                                (context.Request["companyLock"] == null && dt2.Rows.Count > 0 && dt2.Rows[0]["Company"].ToString() != "" 
                                    ? dt2.Rows[0]["Company"].ToString() 
                                    : context.Request["company"])),
                            DB.NewDBParameter("@p9", 
                                (context.Request["departmentLock"] == null && dt2.Rows.Count > 0 && dt2.Rows[0]["Department"].ToString() != "" && dt2.Rows[0]["Department"].ToString() != "" 
                                    ? dt2.Rows[0]["Department"].ToString() 
                                    : context.Request["department"])),
                            DB.NewDBParameter("@p10", context.Request["info"]),
                            DB.NewDBParameter("@p11", context.Request["username"]),
                            DB.NewDBParameter("@p12", context.Request["userdomain"]),
                            DB.NewDBParameter("@p13", (context.Request["nameLock"] == null ? 0 : 1)),
                            DB.NewDBParameter("@p14", (context.Request["descriptionLock"] == null ? 0 : 1)),
                            DB.NewDBParameter("@p15", (context.Request["addressLock"] == null ? 0 : 1)),
                            DB.NewDBParameter("@p16", (context.Request["telephoneLock"] == null ? 0 : 1)),
                            DB.NewDBParameter("@p17", (context.Request["mobileLock"] == null ? 0 : 1)),
                            DB.NewDBParameter("@p18", (context.Request["faxLock"] == null ? 0 : 1)),
                            DB.NewDBParameter("@p19", (context.Request["companyLock"] == null ? 0 : 1)),
                            DB.NewDBParameter("@p20", (context.Request["departmentLock"] == null ? 0 : 1)),
                            DB.NewDBParameter("@p21", (context.Request["emailLock"] == null ? 0 : 1))
                        };
                        DB.ExecuteNonQuery(sqlUpdHd, p2);

                        // The cached Client entry for this helpdesk id is refreshed after the
                        // update.
                        GARTATRO.Controllers.CacheController.UpdateCacheItem(Enums.CacheItem.Client, huid, true);
                    }
                }
                catch (Exception ex)
                {
                    // Same split as the other branches: an exact CustomException is reported
                    // without logging, anything else is logged first.
                    if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    {
                        ErrorLogging.LogToFile(ex);
                    }
                    // The error is carried in the JSON object rather than in the status code.
                    jsr.Error = true;
                    jsr.Emsg = ex.Message;
                }

                context.Response.Write(jsr.GetJson());
            }
            else if (context.Request["action"] == "savehduser")
            {
                User.Current().CheckRoleRedirect(Permission.EditData);
                // savehduser edits a helpdesk user chosen by the numeric "uid" value and answers
                // with one JSON object.
                var jsr = new Exclude.JsReturnObject();
                try
                {
                    // A uid that does not parse as an int throws FormatException, which is logged
                    // and returned in the JSON.
                    int userid = int.Parse(context.Request["uid"]);
                    DataTable dt;

                    string sqlFindU = "SELECT userid FROM htblusers WHERE userid = @p1";
                    var p = new IDbDataParameter[]
                        {                        
                            DB.NewDBParameter("@p1", userid),
                        };
                    dt = DB.ExecuteDataset(sqlFindU, p);

                    // The field update only runs when the id exists; the picture step, the
                    // "ticketmozaiek" reset and the cache refresh run either way.
                    if (dt.Rows.Count > 0)
                    {
                        string sqlCheckEmail = "SELECT userid FROM htblusers WHERE email = @p1 AND userid <> @p2";
                        var p2chk = new IDbDataParameter[]{
                            DB.NewDBParameter("@p1", context.Request["email"]),
                            DB.NewDBParameter("@p2", userid)
                        };
                        DataTable dtmail = DB.ExecuteDataset(sqlCheckEmail, p2chk);
                        // Same uniqueness rule as saveuser, but on the raw posted email; an empty
                        // or missing email never conflicts.
                        if (dtmail.Rows.Count > 0 && !string.IsNullOrEmpty(context.Request["email"]))
                        {
                            throw new GARTATRO.Exceptions.CustomException("This E-mail is already in use by another user.");
                        }

                        // Every field is overwritten from the form; helpdesk-only edits have no
                        // lock flags.
                        string sql = "UPDATE htblusers SET email = @p1, name = @p2, description = @p3, address = @p4, telephone = @p5, mobile = @p6, fax = @p7, company = @p8, department = @p9, info = @p10 WHERE userid = @p11";
                        var p2 = new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", context.Request["email"]),
                            DB.NewDBParameter("@p2", context.Request["name"]),
                            DB.NewDBParameter("@p3", context.Request["description"]),
                            DB.NewDBParameter("@p4", context.Request["address"]),
                            DB.NewDBParameter("@p5", context.Request["telephone"]),
                            DB.NewDBParameter("@p6", context.Request["mobile"]),
                            DB.NewDBParameter("@p7", context.Request["fax"]),
                            DB.NewDBParameter("@p8", context.Request["company"]),
                            DB.NewDBParameter("@p9", context.Request["department"]),
                            DB.NewDBParameter("@p10", context.Request["info"]),
                            DB.NewDBParameter("@p11", userid)
                        };
                        DB.ExecuteNonQuery(sql, p2);
                    }
                    if (context.Request["picture"] == "1")
                    {
                        if (context.Application["UserThumbnailVersions"] == null)
                        {
                            context.Application["UserThumbnailVersions"] = new Dictionary<string, int>();
                        }
                        // Target picture is the userid with ".jpg" under helpdesk/pictures.
                        string file = context.Server.MapPath("~/helpdesk/pictures\\" + userid + ".jpg");
                        // The temp file is looked up by the signed-in user's UserID, not by the
                        // edited userid.
                        string file2 = context.Server.MapPath("~/helpdesk/pictures\\" + User.Current().UserID + "(temp).jpg");

                        // Copy overwrites the target, then the temp file is deleted; a missing
                        // temp file makes Copy throw before anything changes.
                        File.Copy(file2, file, true);
                        File.Delete(file2);

                        string fname = userid + ".jpg";
                        // Under lock_hduserpictures, keys containing "<userid>.jpg", for example
                        // "42.jpg" for userid 42, are dropped from "hduserpictures" in the same
                        // two-pass way as the upload branch.
                        lock (System.Web.HttpContext.Current.Application["lock_hduserpictures"])
                        {
                            var userPictures = (Hashtable)System.Web.HttpContext.Current.Application["hduserpictures"];
                            var removeKeys = new List<string>();
                            foreach (DictionaryEntry de in userPictures)
                            {
                                if (de.Key.ToString().IndexOf(fname) > -1)
                                {
                                    removeKeys.Add(de.Key.ToString());
                                }
                            }
                            foreach (string key in removeKeys)
                            {
                                userPictures.Remove(key);
                            }
                            System.Web.HttpContext.Current.Application["hduserpictures"] = userPictures;
                        }
                        // Here the counter key is the plain userid string, such as "42", in the
                        // same dictionary that holds "<domain>\<username>" keys.
                        if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(userid.ToString()))
                        {
                            ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[userid.ToString()] = ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[userid.ToString()] + 1;
                        }
                        else
                        {
                            ((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).Add(userid.ToString(), 1);
                        }
                    }

                    // The "ticketmozaiek" dictionary is reset on every successful savehduser,
                    // whether or not the picture changed.
                    lock (context.Application["lock_ticketmozaiek"])
                    {
                        context.Application["ticketmozaiek"] = new Dictionary<int, string[]>();
                    }

                    // The cached Client entry is refreshed for the edited userid.
                    GARTATRO.Controllers.CacheController.UpdateCacheItem(Enums.CacheItem.Client, userid, true);
                }
                catch (Exception ex)
                {
                    if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    {
                        ErrorLogging.LogToFile(ex);
                    }
                    jsr.Error = true;
                    jsr.Emsg = ex.Message;
                }

                // The JSON object is always written, carrying Error and Emsg only when something
                // failed.
                context.Response.Write(jsr.GetJson());
            }
        }
    }
}
