/*
 * Handles helpdesk user-profile requests, reading every input from the current HTTP request
 * instead of from parameters. ChangeEmail sets a user's address; when another user row already
 * holds that address, it first moves that row's history, tickets, notes and ticket relations onto
 * the requesting user and deletes it. CancelEmail only drops pending verification rows.
 * SaveSettings checks the email, merges submitted fields with directory (tblADusers) values using
 * per-field lock flags, and moves or deletes profile pictures while clearing application-level
 * picture caches. It also rebuilds agent team memberships and writes a JSON result. SaveFileAgents
 * must run before SaveSettings for an upload, because it stores the image as a per-user temp file
 * that SaveSettings moves into place when the picture value is "1".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Data.SqlClient;
using System.Data;
using System.Security.Cryptography;
using GARTATRO.Exceptions;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    public partial class HelpdeskUsersActions
    {
        /// <summary>
        /// Merges a second account into the requesting one when the new address is already taken;
        /// otherwise it just changes the address.
        /// </summary>
        private static void ChangeEmail()
        {
            HttpContext context = HttpContext.Current;

            int userid; 
            // int.Parse throws on a missing or non-numeric userid, and nothing here catches it, so
            // the exception reaches the caller.
            userid = int.Parse(context.Request["userid"]);

            DataRow selectedEmailUser;

            string newEmail = context.Request["email"];
            string getOriginalUserQuery = "SELECT * FROM htblusers WHERE email = @email";
            // Only the first matching row is merged (see below); any further rows with the same
            // address are left as they are.
            DataTable Users= DB.ExecuteDataset(getOriginalUserQuery, DB.NewDBParameter("@email", newEmail));
            
            if (Users.Rows.Count != 0)
            {
                selectedEmailUser = Users.Rows[0];

                // htblhistory has three user columns, and each is rewritten in its own statement.
                // Every moved row gets luceneadded reset to 0.
                string historyquery = "UPDATE htblhistory SET userid = @newUserID, luceneadded = 0 WHERE userid = @oldUserID";
                DB.ExecuteNonQuery(historyquery, DB.NewDBParameter("@newUserID", userid), DB.NewDBParameter("@oldUserID", selectedEmailUser["userid"]));

                string history2query = "UPDATE htblhistory SET userid2 = @newUserID, luceneadded = 0 WHERE userid2 = @oldUserID";
                DB.ExecuteNonQuery(history2query, DB.NewDBParameter("@newUserID", userid), DB.NewDBParameter("@oldUserID", selectedEmailUser["userid"]));

                string history3query = "UPDATE htblhistory SET userid3 = @newUserID, luceneadded = 0 WHERE userid3 = @oldUserID";
                DB.ExecuteNonQuery(history3query, DB.NewDBParameter("@newUserID", userid), DB.NewDBParameter("@oldUserID", selectedEmailUser["userid"]));

                // Tickets sent by the other account now show the requesting user as sender.
                string ticketquery = "UPDATE htblticket SET fromuserid = @newUserID WHERE fromuserid = @oldUserID";
                DB.ExecuteNonQuery(ticketquery, DB.NewDBParameter("@newUserID", userid), DB.NewDBParameter("@oldUserID", selectedEmailUser["userid"]));

                string noteQuery = "UPDATE htblnotes SET userid = @newUserID WHERE userid = @oldUserID";
                DB.ExecuteNonQuery(noteQuery, DB.NewDBParameter("@newUserID", userid), DB.NewDBParameter("@oldUserID", selectedEmailUser["userid"]));

                string relationQuery = "UPDATE htblticketuserrelation SET userid = @p1 WHERE userid = @p2";
                DB.ExecuteNonQuery(relationQuery, DB.NewDBParameter("@p1", userid), DB.NewDBParameter("@p2", selectedEmailUser["userid"]));

                // The old row is deleted only after every reference to it has been moved; deleting
                // first would leave history, tickets, notes and relations pointing at a userid
                // with no user row.
                string deleteUserQuery = "DELETE htblusers WHERE userid =  @userid";
                DB.ExecuteNonQuery(deleteUserQuery, DB.NewDBParameter("@userid", selectedEmailUser["userid"]));

                // Runs after the delete, so from here on the requesting user is the only htblusers
                // row with this address.
                string updateUserQuery = "UPDATE htblusers SET email = @email WHERE userid = @userid";
                DB.ExecuteNonQuery(updateUserQuery, DB.NewDBParameter("@email", newEmail), DB.NewDBParameter("@userid", userid));

                // The address is now set directly, so any pending verification for this user is
                // discarded.
                string deleteVerificationQuery = "DELETE htblemailverification WHERE userid = @userid";
                DB.ExecuteNonQuery(deleteVerificationQuery, DB.NewDBParameter("@userid", userid));

                // Resets luceneadded on history rows of every ticket the user now sent, is related
                // to, or has notes on. This covers rows whose user columns were not changed above;
                // the single @p1 is used in all three subqueries.
                string reIndexQuery = "UPDATE htblhistory SET luceneadded = 0 WHERE htblhistory.ticketid in (SELECT ticketid FROM htblticket WHERE fromuserid = @p1) OR \r\n                                    htblhistory.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1) OR \r\n                                    htblhistory.ticketid IN (SELECT ticketid FROM htblnotes WHERE userid = @p1)";
                DB.ExecuteNonQuery(reIndexQuery, DB.NewDBParameter("@p1", userid));
            }
            else
            {
                // No other row holds the address, so the change is just an update plus clearing
                // pending verification.
                string updateUserQuery = "UPDATE htblusers SET email = @email WHERE userid = @userid";
                DB.ExecuteNonQuery(updateUserQuery, DB.NewDBParameter("@email", newEmail), DB.NewDBParameter("@userid", userid));

                string deleteVerificationQuery = "DELETE htblemailverification WHERE userid = @userid";
                DB.ExecuteNonQuery(deleteVerificationQuery, DB.NewDBParameter("@userid", userid));
            }
        }

        /// <summary>
        /// Drops pending email verification rows for the user and leaves htblusers.email unchanged;
        /// a bad userid throws uncaught, as in ChangeEmail.
        /// </summary>
        internal static void CancelEmail()
        {
            HttpContext context = HttpContext.Current;

            int userid; 
            userid = int.Parse(context.Request["userid"]);

            string deleteVerificationQuery = "DELETE htblemailverification WHERE userid = @userid";
            DB.ExecuteNonQuery(deleteVerificationQuery, DB.NewDBParameter("@userid", userid));
        }

        /// <summary>
        /// Every failure inside the try becomes a JSON error (Error flag plus message), and the
        /// response is written on both success and failure. Profile, picture and team steps run in
        /// order, so an exception partway keeps the earlier steps' effects.
        /// </summary>
        private static void SaveSettings()
        {
            HttpContext context = HttpContext.Current;
            System.Web.UI.Page thePage = (System.Web.UI.Page)HttpContext.Current.Handler;

            JsReturnObject res = new JsReturnObject();

            try
            {
                // id is parsed inside the try, so a missing or malformed id ends as a JSON error
                // rather than an unhandled exception.
                int id = int.Parse(context.Request["id"]);
                string id_from_desc = context.Request["description"];
                string id_from_address = context.Request["address"];
                string id_from_tel = context.Request["telephone"];
                string id_from_mobile = context.Request["mobile"];
                string id_from_fax = context.Request["fax"];
                string id_from_company = context.Request["company"];
                string id_from_dept = context.Request["department"];
                string id_from_img = context.Request["picture"];
                string id_from_dispname = context.Request["displayname"];
                string id_from_email = context.Request["email"];
                string id_from_info = context.Request["info"];


                // Read before the update so the config log at the end names the user as they were
                // before this edit.
                string oldUsername = DB.ExecuteScalar("select name from htblusers where userid = @userid", DB.NewDBParameter("@userid", id)).FixDbNull<string>();

                // A lock checkbox counts as set whenever its key is present in the request, even
                // with an empty value; only an absent key gives 0.
                var lock_name = context.Request["namelock"] == null ? 0 : 1;
                var lock_description = context.Request["descriptionlock"] == null ? 0 : 1;
                var lock_address = context.Request["addresslock"] == null ? 0 : 1;
                var lock_telephone = context.Request["telephonelock"] == null ? 0 : 1;
                var lock_mobile = context.Request["mobilelock"] == null ? 0 : 1;
                var lock_fax = context.Request["faxlock"] == null ? 0 : 1;
                var lock_company = context.Request["companylock"] == null ? 0 : 1;
                var lock_department = context.Request["departmentlock"] == null ? 0 : 1;
                var lock_email = context.Request["emaillock"] == null ? 0 : 1;

                // A missing delimg counts as 0; a non-numeric value throws FormatException, which
                // the catch reports.
                var delImg = int.Parse((context.Request["delimg"] == null) ? "0" : context.Request["delimg"]);
                
                // Only an empty string triggers the directory fallback; an absent email parameter
                // is null and skips it. If the matched directory row has a null Email, ToString
                // yields "" and the save continues with that.
                if (id_from_email == "")
                {
                    string sql = @"SELECT tblADusers.Email FROM tblADusers JOIN htblusers ON htblusers.username = tblADusers.Username AND htblusers.userdomain = tblADusers.Userdomain
                                                        WHERE htblusers.userid = @p1";
                    DataTable dt = DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", id));
                    if (dt.Rows.Count > 0)
                        id_from_email = dt.Rows[0][0].ToString();
                    else
                        throw new Exception("E-mail must be filled in.");
                }

                // Rejects the address if any other user has it in htblusers or in their linked
                // directory record. For example, user 7 cannot take an address that user 9's
                // directory entry carries.
                if (id_from_email != "" &&
                    DB.ExecuteDataset(@"SELECT * FROM htblusers LEFT JOIN tblADusers ON htblusers.userdomain = tblADusers.Userdomain AND htblusers.username = tblADusers.username WHERE htblusers.userid <> @p1 AND (htblusers.email = @email OR tblADusers.Email = @email)", DB.NewDBParameter("@p1", id), DB.NewDBParameter("@email", id_from_email)).Rows.Count != 0)
                {
                    throw new CustomException("This email is already in use!");
                }

                // The LEFT JOIN keeps the row even without a directory match. Directory columns
                // then come back DBNull, whose ToString is "", so the submitted values win in the
                // update below.
                DataTable dtADValues = DB.ExecuteDataset(@"SELECT htblusers.userdomain, htblusers.username, tblADusers.Displayname, htblusers.Email, tblADusers.Description, tblADusers.Telephone, tblADusers.Fax, tblADusers.Mobile, tblADusers.Company, tblADusers.Department, tblADusers.Street, tblADusers.Zip, tblADusers.City, tblADusers.Country FROM htblusers LEFT JOIN tblADusers ON htblusers.username = tblADusers.Username AND htblusers.userdomain = tblADusers.Userdomain WHERE htblusers.userid = @p1", DB.NewDBParameter("@p1", id));

                if (id_from_email != "")
                {
                    if (DB.ExecuteDataset("SELECT userid FROM htblusers WHERE userid <> @p1 AND email = @p2", DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", id_from_email)).Rows.Count > 0)
                        throw new CustomException("This email is already in use!");
                }

                // If no htblusers row exists for id, Rows[0] throws and the catch reports it. An
                // empty domain or name sends the picture logic to the helpdesk-only store
                // (helpdesk/pictures/<id>.jpg) instead of userpictures/<domain>/<name>.jpg.
                string strdomain = dtADValues.Rows[0]["userdomain"].ToString();
                string strname = dtADValues.Rows[0]["username"].ToString();

                // Application-wide picture version counters, created on first use. Keys are
                // "domain\name" for directory users and the id string for others.
                if (context.Application["UserThumbnailVersions"] == null)
                    context.Application["UserThumbnailVersions"] = new Dictionary<string, int>();

                // Deletion takes precedence: an upload flag ("1") is ignored when delimg is 1.
                if (delImg == 1)
                {
                    if (strdomain != "" && strname != "")
                    {

                        string deletepath = context.Server.MapPath("~/" + General.CombinePath("userpictures", strdomain, strname + ".jpg"));
                        File.Delete(deletepath);

                        // The picture Hashtable is shared by all requests, so it is changed only
                        // under its application lock. Keys are collected first and removed after
                        // the loop, because removing from a Hashtable while enumerating it throws
                        // InvalidOperationException.
                        lock (HttpContext.Current.Application["lock_userpictures"])
                        {
                            Hashtable allUserPics = (Hashtable)HttpContext.Current.Application["userpictures"];

                            List<string> deleteEntries = new List<string>();

                            foreach (DictionaryEntry hashEntry in allUserPics)
                            {
                                // A key is evicted if it contains the lower-cased file path or the
                                // name followed by the domain, e.g. "jdoeCORP" for name "jdoe" and
                                // domain "CORP".
                                if (hashEntry.Key.ToString().IndexOf(deletepath.ToLowerInvariant()) > -1 || hashEntry.Key.ToString().IndexOf(strname + strdomain) > -1)
                                    deleteEntries.Add(hashEntry.Key.ToString());
                            }

                            foreach (string deleteentry in deleteEntries)
                            {
                                allUserPics.Remove(deleteentry);
                            }

                            HttpContext.Current.Application["userpictures"] = allUserPics;

                            // Bumps the user's version: a missing key starts at 1; an existing
                            // value 3 becomes 4.
                            if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(strdomain + "\\" + strname))
                                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[strdomain + "\\" + strname] = ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[strdomain + "\\" + strname] + 1;
                            else
                                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).Add(strdomain + "\\" + strname, 1);
                        }
                    }
                    else
                    {
                        // Helpdesk-only users keep their picture under helpdesk/pictures named by
                        // their id.
                        var deletepath = context.Server.MapPath("~/helpdesk/pictures\\" + id + ".jpg");
                        File.Delete(deletepath);

                        lock (HttpContext.Current.Application["lock_hduserpictures"])
                        {
                            Hashtable allUserPics = (Hashtable)HttpContext.Current.Application["hduserpictures"];

                            List<string> deleteEntries = new List<string>();

                            foreach (DictionaryEntry hashEntry in allUserPics)
                            {
                                // Evicts keys containing the submitted picture value. An empty
                                // value matches every key, since IndexOf with an empty string
                                // returns 0, so the whole cache is emptied.
                                if (hashEntry.Key.ToString().IndexOf(id_from_img) > -1)
                                    deleteEntries.Add(hashEntry.Key.ToString());
                            }

                            foreach (string deleteentry in deleteEntries)
                            {
                                allUserPics.Remove(deleteentry);
                            }

                            if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(id.ToString()))
                                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[id.ToString()] = ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[id.ToString()] + 1;
                            else
                                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).Add(id.ToString(), 1);

                            HttpContext.Current.Application["hduserpictures"] = allUserPics;
                        }
                    }
                }

                else if (id_from_img == "1")
                {
                    // Picture value "1" means a new upload waits in helpdesk/pictures as
                    // "<uploader id>(temp).jpg". The uploader is the logged-in user, not the user
                    // being edited. If that temp file is missing, File.Copy throws and the save is
                    // reported as failed.
                    if (dtADValues.Rows[0]["userdomain"].ToString() != "" && strdomain != "")
                    {
                        // The per-domain folder is created on demand before the copy.
                        string path = "~/" + General.CombinePath("userpictures", strdomain);
                        if (!Directory.Exists(context.Server.MapPath(path)))
                            Directory.CreateDirectory(context.Server.MapPath(path));
                        path = context.Server.MapPath("~/" + General.CombinePath("userpictures", strdomain, strname + ".jpg"));
                        string currentUserPath = context.Server.MapPath(@"~/helpdesk/pictures/\" + User.Current().UserID + "(temp).jpg");
                        // The copy overwrites any existing picture, and the temp file is then
                        // removed.
                        File.Copy(currentUserPath, path, true);
                        File.Delete(currentUserPath);
                        // Directory users store an empty img value; their picture is found through
                        // domain and name instead.
                        id_from_img = "";


                        lock (HttpContext.Current.Application["lock_userpictures"])
                        {
                            Hashtable allUserPics = (Hashtable)HttpContext.Current.Application["userpictures"];

                            List<string> deleteEntries = new List<string>();

                            foreach (DictionaryEntry hashEntry in allUserPics)
                            {
                                if (hashEntry.Key.ToString().IndexOf(path.ToLowerInvariant()) > -1 || hashEntry.Key.ToString().IndexOf(strname + strdomain) > -1)
                                    deleteEntries.Add(hashEntry.Key.ToString());
                            }

                            // Together with the identical block after the evictions, this raises
                            // the version by two per upload, e.g. from 3 to 5.
                            if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(strdomain + "\\" + strname))
                                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[strdomain + "\\" + strname] = ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[strdomain + "\\" + strname] + 1;
                            else
                                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).Add(strdomain + "\\" + strname, 1);

                            foreach (string deleteentry in deleteEntries)
                            {
                                allUserPics.Remove(deleteentry);
                            }


                            HttpContext.Current.Application["userpictures"] = allUserPics;

                            if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(strdomain + "\\" + strname))
                                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[strdomain + "\\" + strname] = ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[strdomain + "\\" + strname] + 1;
                            else
                                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).Add(strdomain + "\\" + strname, 1);
                        }
                    }
                    else
                    {
                        // Helpdesk-only users get the temp file copied to "<id>.jpg", and that
                        // file name is what the img column stores.
                        string path = context.Server.MapPath(@"~/helpdesk/pictures\" + id + ".jpg");
                        string currentUserPath = context.Server.MapPath(@"~/helpdesk/pictures\" + User.Current().UserID + "(temp).jpg");
                        File.Copy(currentUserPath, path, true);
                        File.Delete(currentUserPath);
                        id_from_img = id + ".jpg";

                        lock (HttpContext.Current.Application["lock_hduserpictures"])
                        {
                            Hashtable allUserPics = (Hashtable)HttpContext.Current.Application["hduserpictures"];

                            List<string> deleteEntries = new List<string>();

                            foreach (DictionaryEntry hashEntry in allUserPics)
                            {
                                // Evicts cached entries whose key contains "<id>.jpg", e.g.
                                // "12.jpg" for id 12.
                                if (hashEntry.Key.ToString().IndexOf(id_from_img) > -1)
                                    deleteEntries.Add(hashEntry.Key.ToString());
                            }

                            foreach (string deleteentry in deleteEntries)
                            {
                                allUserPics.Remove(deleteentry);
                            }

                            if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(id.ToString()))
                                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[id.ToString()] = ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[id.ToString()] + 1;
                            else
                                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).Add(id.ToString(), 1);

                            HttpContext.Current.Application["hduserpictures"] = allUserPics;

                        }
                    }

                    // After any upload (but not after a delete) the ticketmozaiek dictionary is
                    // replaced by an empty one under its own lock.
                    lock (context.Application["lock_ticketmozaiek"])
                    {
                        context.Application["ticketmozaiek"] = new Dictionary<int, string[]>();
                    }
                }

                // @p6 is the row key; the other placeholders map to the columns in the order
                // listed.
                string sqlupdate = @"UPDATE htblusers SET description = @p1, address = @p2, telephone = @p3, mobile = @p4, fax = @p5, img = @p7, company = @p8, name=@p9, email=@p10, 
                                    department = @p11, info = @p12, nameLock = @p13, descriptionLock = @p14, addressLock = @p15, telephoneLock = @p16, mobileLock = @p17, faxLock = @p18, 
                                    companyLock = @p19, departmentLock = @p20, emailLock = @p21 WHERE userid = @p6";

                // A field takes the submitted value when its lock is set or the directory value is
                // empty; otherwise the directory value is stored. For example, with telephone
                // unlocked, directory "123" and submitted "456", "123" is saved. The address joins
                // Street, Zip and City with spaces, e.g. "Main 1 1000 Town", unless locked or all
                // three are empty. An empty info is stored as NULL.
                DB.ExecuteNonQuery(sqlupdate,
                DB.NewDBParameter("@p1", lock_description == 1 || dtADValues.Rows[0]["Description"].ToString() == "" ? id_from_desc : dtADValues.Rows[0]["Description"].ToString()),
                DB.NewDBParameter("@p2", lock_address == 1 || dtADValues.Rows[0]["Street"].ToString() == "" && dtADValues.Rows[0]["Zip"].ToString() == "" && dtADValues.Rows[0]["City"].ToString() == "" ? id_from_address : dtADValues.Rows[0]["Street"] + " " + dtADValues.Rows[0]["Zip"] + " " + dtADValues.Rows[0]["City"]),
                DB.NewDBParameter("@p3", lock_telephone == 1 || dtADValues.Rows[0]["Telephone"].ToString() == "" ? id_from_tel : dtADValues.Rows[0]["Telephone"].ToString()),
                DB.NewDBParameter("@p4", lock_mobile == 1 || dtADValues.Rows[0]["Mobile"].ToString() == "" ? id_from_mobile : dtADValues.Rows[0]["Mobile"].ToString()),
                DB.NewDBParameter("@p5", lock_fax == 1 || dtADValues.Rows[0]["Fax"].ToString() == "" ? id_from_fax : dtADValues.Rows[0]["Fax"].ToString()),
                DB.NewDBParameter("@p6", id),
                DB.NewDBParameter("@p7", id_from_img),
                DB.NewDBParameter("@p8", lock_company == 1 || dtADValues.Rows[0]["Company"].ToString() == "" ? id_from_company : dtADValues.Rows[0]["Company"].ToString()),
                DB.NewDBParameter("@p9", lock_name == 1 || dtADValues.Rows[0]["Displayname"].ToString() == "" ? id_from_dispname : dtADValues.Rows[0]["Displayname"].ToString()),
                DB.NewDBParameter("@p10", lock_email == 1 || dtADValues.Rows[0]["Email"].ToString() == "" ? id_from_email : dtADValues.Rows[0]["Email"].ToString()),
                DB.NewDBParameter("@p11", lock_department == 1 || dtADValues.Rows[0]["Department"].ToString() == "" ? id_from_dept : dtADValues.Rows[0]["Department"].ToString()),
                DB.NewDBParameter("@p12", id_from_info == "" ? DBNull.Value : (object)id_from_info),
                DB.NewDBParameter("@p13", lock_name),
                DB.NewDBParameter("@p14", lock_description),
                DB.NewDBParameter("@p15", lock_address),
                DB.NewDBParameter("@p16", lock_telephone),
                DB.NewDBParameter("@p17", lock_mobile),
                DB.NewDBParameter("@p18", lock_fax),
                DB.NewDBParameter("@p19", lock_company),
                DB.NewDBParameter("@p20", lock_department),
                DB.NewDBParameter("@p21", lock_email)
                );

                // First row sent back: display name, email and picture value. The email is the
                // directory one unless a non-empty email was submitted and its lock is set.
                res.AddedRows.Add(new string[] {
                    id_from_dispname == "" ? dtADValues.Rows[0]["Displayname"].ToString() : id_from_dispname,  
                    id_from_email == "" || lock_email != 1 ? dtADValues.Rows[0]["Email"].ToString() : id_from_email, 
                    id_from_img});


                // The CASE yields 0 both for users with no agent row and for inactive agents, so
                // team handling runs only for active agents.
                if (DB.ExecuteScalar(@"SELECT TOP 1 CASE WHEN htblagents.active = 1 THEN 1 ELSE 0 END AS isagent FROM htblusers LEFT JOIN htblagents ON htblagents.userid = htblusers.userid WHERE htblusers.userid = @p1", DB.NewDBParameter("@p1", id)).ToString() == "1")
                {
                    int agentid = int.Parse(DB.ExecuteScalar("SELECT agentid FROM htblagents WHERE userid = @p1", DB.NewDBParameter("@p1", id)).ToString());
                    // Teams and leaders are comma-separated team ids, with empty entries dropped.
                    // An absent parameter makes Split fail on null, which the catch reports.
                    var newteams = context.Request["teams"].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    var newleaders = context.Request["leaders"].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // This check runs after the profile update, so a rejected team change still
                    // keeps the saved profile fields.
                    if (newteams.Length == 0)
                    {
                        throw new CustomException("Agents need to belong to at least one team.");
                    }

                    // Memberships are replaced wholesale: every row for the agent is deleted, then
                    // the submitted set is inserted.
                    string query = "DELETE FROM htblagentteam WHERE agentid=@p1";
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", agentid));

                    // Webrole 1 is member and 2 is leader. With teams "3,5" and leaders "5", rows
                    // (3,1) and (5,2) are inserted. A leader id missing from teams is still
                    // inserted with role 2.
                    foreach (var t in newteams)
                    {
                        // Don't add a team as both leader and normal role
                        if (!newleaders.Contains(t))
                        { 
                            string query10 = "INSERT INTO htblagentteam (agentid,teamid,webroleid) VALUES (@p1,@p2,@p3)";
                            DB.ExecuteNonQuery(query10, DB.NewDBParameter("@p1", agentid), DB.NewDBParameter("@p2", t), DB.NewDBParameter("@p3", 1));
                        }
                    }
                    foreach (var l in newleaders)
                    {
                        string query10 = "INSERT INTO htblagentteam (agentid,teamid,webroleid) VALUES (@p1,@p2,@p3)";
                        DB.ExecuteNonQuery(query10, DB.NewDBParameter("@p1", agentid), DB.NewDBParameter("@p2", l), DB.NewDBParameter("@p3", 2));
                    }



                    // Grouping by team with MAX(webroleid) gives one row per team, marked 2 if the
                    // agent leads it.
                    var teams = DB.ExecuteDataset(@"SELECT htblagentteam.agentid, htblagentteam.teamid, MAX(htblagentteam.webroleid) AS WRI, htblteams.teamname, htblteams.color
                                                    FROM htblagentteam JOIN htblteams ON htblagentteam.teamid = htblteams.teamid
                                                    WHERE (htblagentteam.agentid = @p1) GROUP BY htblagentteam.teamid, htblteams.teamname, htblteams.color, htblagentteam.agentid", DB.NewDBParameter("@p1", agentid));

                    // Builds the team list as HTML items: a coloured square with a crown image for
                    // led teams ("..".otherwise), then the HTML-encoded team name, with a comma
                    // item between teams.
                    string s = "";
                    foreach (DataRow t in teams.Rows)
                    {
                        if (s != "")
                            s += @"<li style=""float: left; color: black;"">,&nbsp;</li>";
                        s = s
                             + @"<li style=""float: left; font-size: 6px; width: 12px; height: 12px; border-radius: 1px; background-color: " + t["color"] + "; color: " + t["color"] + @"; margin-top: 1px;"">" 
                             + (t["WRI"].ToString() == "2" ? (@"<img style=""float: left; margin-left: -1px;"" src=""" + General.PathPrefix() + @"images/crown.png"" alt="""" align=""absbottom""/>&nbsp;") : "..") + 
                             @"</li>";
                        s = s
                            + @"<li style=""float: left; color: black; margin-left: 2px;"">"
                            + System.Web.HttpUtility.HtmlEncode(t["teamname"])
                            + "</li>";
                    }

                    // With no memberships the list shows "None" instead of items.
                    if (teams.Rows.Count == 0)
                        s = "<span>None</span>";

                    s += @"<br/>";

                    // Second row, sent only for active agents, so the client receives one row or
                    // two.
                    res.AddedRows.Add(new string[] {
                                      "<ul style=\"list-style: none; padding: 0px; margin: 0px;\">" + s + @"</ul>"
                                     });

                }

                // Fill cache
                CacheController.UpdateCacheItem(CacheItem.Client, id, true);
                // Team, agent and event caches are refilled along with the user's client entry,
                // since team membership may have changed above.
                List<CacheItem> items = new List<CacheItem>();
                items.Add(CacheItem.Team);
                items.Add(CacheItem.Agent);
                items.Add(CacheItem.Event);
                CacheController.FillCache(items, true);


                // Logs the change under the name read before the update.
                ConfigLog.Write((int)ChangeType.updated, "Altered user: '" + oldUsername + "'. (Users)", User.Current());
            }

            catch (Exception ex)
            {
                // Only exactly CustomException skips the file log; its subclasses and all other
                // exceptions are logged.
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                res.Error = true;
                res.Emsg = ex.Message;
            }
            thePage.Response.Write(res.GetJson());
        }

        /// <summary>
        /// Handles a picture upload posted to the page's "FileText" control. A non-empty file with
        /// an allowed extension is saved as the uploader's temp file, the result is written as a
        /// script for the parent frame, and nothing is written when no file was posted.
        /// </summary>
        private static void SaveFileAgents()
        {
            HttpContext context = HttpContext.Current;
            System.Web.UI.Page thePage = (System.Web.UI.Page)HttpContext.Current.Handler;

            FileUpload fileControl = (FileUpload)thePage.FindControl("FileText");
            string errmsg = "";

            context.Response.Clear();

            if ((fileControl.PostedFile != null) && (fileControl.PostedFile.ContentLength > 0))
            {
                string fn = System.IO.Path.GetExtension(fileControl.FileName).ToLower();

                try
                {

                    // Only the file name's extension is checked, case-insensitively, so ".PNG"
                    // passes; the bytes are saved as they are, whatever their format.
                    if (fn != ".jpg" && fn != ".png" && fn != ".gif" && fn != ".bmp")
                    {
                        errmsg += "Only file extension .jpg, .png, .gif and .bmp are allowed.";
                        throw new CustomException(errmsg);
                    }

                    var relpath = General.PathPrefix() + "helpdesk\\pictures";

                    if (!Directory.Exists(context.Server.MapPath(relpath)))
                    {
                        Directory.CreateDirectory(context.Server.MapPath(relpath));
                    }

                    // The temp name always ends in .jpg and is keyed by the logged-in user, so a
                    // new upload replaces that user's previous pending one.
                    string currentUserPath = context.Server.MapPath(@"~/helpdesk/pictures/" + User.Current().UserID + "(temp).jpg");
                    if (File.Exists(currentUserPath))
                    {
                        File.Delete(currentUserPath);
                    }

                    int imgLength = fileControl.PostedFile.ContentLength;
                    byte[] imgData = new byte[imgLength];
                    // The whole posted body is read into one buffer sized from ContentLength and
                    // written to the temp file.
                    fileControl.PostedFile.InputStream.Read(imgData, 0, imgLength);
                    using (var fs1 = new FileStream(currentUserPath, FileMode.Create))
                    {
                        fs1.Write(imgData, 0, imgData.Length);
                        fs1.Flush();
                    }
                    // Tells the parent page through its closeIframex function, with argument '1',
                    // that the upload finished.
                    context.Response.Write("<script>window.parent.closeIframex('1');</script>");

                    // Refreshes the client cache entry of the uploading user, not of any user
                    // being edited.
                    CacheController.UpdateCacheItem(CacheItem.Client, int.Parse(User.Current().UserID.ToString()), true);

                }
                catch (Exception ex)
                {
                    // The error message is written, then Response.Redirect sends the browser back
                    // to the upload action with the message in the error parameter.
                    context.Response.Write(ex.Message);
                    context.Response.Redirect("HelpdeskUsersActions.aspx?action=uploadhduserimage&error=" + ex.Message);
                }
            }
        }
    }
}
