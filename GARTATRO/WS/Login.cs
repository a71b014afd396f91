using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

namespace GARTATRO.WS
{
    /// <summary>
    /// Holds only static methods. The page passes in its controls and settings, and values come
    /// back through ref parameters.
    /// </summary>
    public class Login
    {
        // Methods
        public static void Load(object sender, EventArgs e, ref bool adminlogin, ref DataRow customlayout, ref string[] previouslogin, ref string thisdomain, ref bool indomain, ref string hostname)
        {
            // Reads Firstrun from the first row of tsysconfig and casts it straight to bool. While
            // it is set, the built-in admin is signed in without the form, and the one-argument
            // Response.Redirect in LoginUser ends this request.
            if ((bool)DB.ExecuteDataset("SELECT Firstrun FROM tsysconfig", true).Rows[0][0])
            {
                Login.LoginUser(sender, e, "admin", "admin", "admin");
            }
            // handler is the page being served; Load uses it only to read IsPostBack.
            System.Web.HttpContext current = System.Web.HttpContext.Current;
            Page handler = (Page)HttpContext.Current.Handler;
            // Each picture table is created once per application under its own lock, so two first
            // requests cannot both replace the Hashtable. The lock object is read from Application
            // and must be non-null, or Monitor.Enter throws.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(current.Application["lock_userpictures"], ref lockTaken);
                if (current.Application["userpictures"] == null)
                {
                    current.Application["userpictures"] = new Hashtable();
                }
            }
            finally
            {
                // lockTaken becomes true only when Enter succeeds, so Exit runs only for a lock
                // that is actually held.
                if (lockTaken)
                {
                    Monitor.Exit(current.Application["lock_userpictures"]);
                }
            }
            bool flag2 = false;
            try
            {
                // Same lock-and-create step for the hduserpictures table.
                Monitor.Enter(current.Application["lock_hduserpictures"], ref flag2);
                if (current.Application["hduserpictures"] == null)
                {
                    current.Application["hduserpictures"] = new Hashtable();
                }
            }
            finally
            {
                if (flag2)
                {
                    Monitor.Exit(current.Application["lock_hduserpictures"]);
                }
            }
            bool flag3 = false;
            try
            {
                // Same lock-and-create step for the metropictures table.
                Monitor.Enter(current.Application["lock_metropictures"], ref flag3);
                if (current.Application["metropictures"] == null)
                {
                    current.Application["metropictures"] = new Hashtable();
                }
            }
            finally
            {
                if (flag3)
                {
                    Monitor.Exit(current.Application["lock_metropictures"]);
                }
            }
            // A user who is already authenticated is sent on to Default.aspx under the site's path
            // prefix.
            if (System.Web.HttpContext.Current.User.Identity.IsAuthenticated)
            {
                current.Response.Redirect(General.PathPrefix() + "Default.aspx");
            }
            // adminlogin is returned to the page and later passed to LoginBtnClick, where it
            // decides whether the name admin maps to the built-in account.
            adminlogin = bool.Parse(DB.ExecuteScalar("SELECT TOP 1 adminlogin FROM TsysConfig", true).ToString());
            // When admin login is enabled, a request carrying admin=1 signs in the built-in admin
            // directly.
            if (((adminlogin && (current.Request["admin"] != null)) && (current.Request["admin"] == "1")) && (current.Request["admin"] == "1"))
            {
                Login.LoginUser(sender, e, "admin", "admin", "admin");
            }
            // Cookie and session handling runs only on the first load, not on the postback from
            // the login button.
            if (!handler.IsPostBack)
            {
                HttpCookie cookie = current.Request.Cookies["custauth"];
                // A missing cookie is replaced by an empty one, so the Values lookups below return
                // null instead of failing on a null cookie.
                cookie = cookie ?? new HttpCookie("custauth");
                // previouslogin holds, in order, the domain, the username, the display name and
                // the user id. The last two stay null when no htblusers row matches.
                previouslogin = new string[4];
                try
                {
                    previouslogin[0] = cookie.Values["userdomain"];
                    previouslogin[1] = cookie.Values["username"];
                    // Parameterised lookup of the remembered user. Any exception is swallowed,
                    // which leaves previouslogin only partly filled.
                    DataTable table = DB.ExecuteDataset("SELECT htblusers.userid, htblusers.name FROM htblusers\r\n                                                       WHERE htblusers.userdomain = @p1 AND htblusers.username = @p2", true, new IDbDataParameter[] { DB.NewDBParameter("@p1", previouslogin[0]), DB.NewDBParameter("@p2", previouslogin[1]) });
                    if (table.Rows.Count > 0)
                    {
                        previouslogin[2] = table.Rows[0]["name"].ToString();
                        previouslogin[3] = table.Rows[0]["userid"].ToString();
                    }
                }
                catch
                {
                }
                // newSession is set to false at the end of every Load and in LoginUser, so finding
                // false here means this session has reached the login page before. The session is
                // then cleared and Global.Session_End is called; its last argument is false only
                // when the request carries lo=1.
                if ((current.Session["newSession"] != null) && !((bool)current.Session["newSession"]))
                {
                    current.Session.RemoveAll();
                    Global.Session_End(sender, e, current.Session, current.Application, ((current.Request["lo"] == null) || (current.Request["lo"] != "1")));
                }
            }
            current.Session["newSession"] = false;
            // thisdomain is the domain name when the host is domain joined and the machine name
            // otherwise. If the lookup throws, thisdomain keeps the value the page passed in.
            indomain = NetUtil.IsInDomain();
            try
            {
                if (indomain)
                {
                    thisdomain = NetUtil.GetDomain();
                }
                else
                {
                    thisdomain = Environment.MachineName;
                }
            }
            catch
            {
            }
            // Only the first row of TsysCustomLayout is used, so the table must not be empty.
            customlayout = DB.ExecuteDataset("SELECT * FROM TsysCustomLayout", true).Rows[0];
            hostname = Environment.MachineName;
        }
        /// <summary>
        /// Handles the login button. It tries the built-in admin first, then checks the typed
        /// credentials against Windows accounts. Failures set CustomValidator1 invalid and put the
        /// message in Session["loginerror"].
        /// </summary>
        public static void LoginBtnClick(object sender, EventArgs e, TextBox NameTextBox, TextBox PasswordTextBox, CustomValidator CustomValidator1, bool adminlogin)
        {
            string ad;
            string username;
            GARTATRO.WS.Exclude.JsReturnObject obj2;
            System.Web.HttpContext current = System.Web.HttpContext.Current;
            Page handler = (Page)HttpContext.Current.Handler;
            string userHostAddress = HttpContext.Current.Request.UserHostAddress;
            // A backslash splits the name into domain and user: CORP\jdoe gives ad CORP and
            // username jdoe, while jdoe alone gives an empty ad. With more than one backslash,
            // only the first two pieces are used.
            if (NameTextBox.Text.Split(new char[] { '\\' }).Length != 1)
            {
                ad = NameTextBox.Text.Split(new char[] { '\\' })[0];
            }
            else
            {
                ad = ""; 
            }
            if (NameTextBox.Text.Split(new char[] { '\\' }).Length != 1)
            {
                username = NameTextBox.Text.Split(new char[] { '\\' })[1];
            }
            else
            {
                username = NameTextBox.Text.Split(new char[] { '\\' })[0];
            }
            username = username.Trim();
            // The name admin with no domain or with ".", while admin login is enabled, signs in
            // the built-in account. LoginUser then redirects, so the Windows check below is not
            // reached.
            if (((ad == ".") || (ad == "")) && (((username == "admin") && adminlogin)))
            {
                LoginAudit.Write(true, userHostAddress, "Built-in admin");
                Login.LoginUser(sender, e, "admin", "admin", "admin");
            }
            // IsValid reflects the page's validators; when it is false, nothing is checked or
            // audited.
            if (handler.IsValid)
            {
                string userdomain;
                int num;
                // An empty domain becomes the joined domain, or "." when the host is not joined,
                // and "." is then replaced by the machine name. For example, .\jdoe on host SRV1
                // is checked as SRV1\jdoe.
                if (ad == "")
                {
                    if (NetUtil.IsInDomain())
                    {
                        ad = NetUtil.GetDomain();
                    }
                    else
                    {
                        ad = ".";
                    }
                }
                if (ad == ".")
                {
                    ad = Environment.MachineName;
                }
                userdomain = ad;
                // The domain is passed twice. Emsg carries a numeric code, and only 0, 1, 2 and 4
                // count as accepted; int.Parse throws if Emsg is not a number.
                obj2 = CheckNTUser.Check(username, PasswordTextBox.Text, userdomain, userdomain);
                num = int.Parse(obj2.Emsg);
                if ((((num == 0) || (num == 1)) || (num == 2)) || (num == 4))
                {
                    // When a name containing @ was typed and the check returned a plain account,
                    // AddedRows[1] supplies the replacement: the account name at index 1 and the
                    // domain at index 0.
                    if (NameTextBox.Text.Contains("@") && !obj2.AddedRows[1][1].Contains("@"))
                    {
                        username = obj2.AddedRows[1][1];
                        ad = obj2.AddedRows[1][0];
                    }
                    // A username that still contains @ could not be matched to an account, so the
                    // login is refused.
                    if (username.Contains("@"))
                    {
                        CustomValidator1.IsValid = false;
                        current.Session["loginerror"] = "Unable to match UPN to username.";
                    }
                    else
                    {
                        LoginAudit.Write(true, userHostAddress, ad + @"\" + username);
                        Login.LoginUser(sender, e, ad, username, PasswordTextBox.Text);
                        current.Session["loginerror"] = "";
                    }
                }
                else
                {
                    CustomValidator1.IsValid = false;
                    // For any other code, the first cell of AddedRows[0] becomes the message shown
                    // to the user.
                    current.Session["loginerror"] = obj2.AddedRows[0][0];
                }
                // Writes an audit entry whose success flag is true only when loginerror is empty.
                LoginAudit.Write(((string)current.Session["loginerror"]) == "", userHostAddress, ad + @"\" + username);
            }
        }
        /// <summary>
        /// Passes the credentials to Global.CookieToDB and sets a 15-day HttpOnly custauth cookie
        /// that holds only the name and domain. It then redirects to a remembered return URL or to
        /// a start page chosen by role.
        /// </summary>
        private static void LoginUser(object sender, EventArgs e, string userdomain, string username, string password)
        {
            System.Web.HttpContext current = System.Web.HttpContext.Current;
            current.Session["newSession"] = false;
            Global.CookieToDB(userdomain, username, password);
            HttpCookie cookie1 = new HttpCookie("custauth");
            cookie1.HttpOnly = true;
            cookie1.Values["username"] = username;
            cookie1.Values["userdomain"] = userdomain;
            cookie1.Expires = DateTime.Now.AddDays(15.0);
            current.Response.Cookies.Add(cookie1);
            string str2 = "";
            bool flag = false;
            str2 = "";
            bool lockTaken = false;
            try
            {
                // LoginReturn is a cached dictionary from session id to a URL, read under its own
                // cached lock object. A session without an entry leaves str2 empty.
                Monitor.Enter(GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.LoginReturn_lock), ref lockTaken);
                if (((Dictionary<string, string>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.LoginReturn)).ContainsKey(current.Session.SessionID))
                {
                    str2 = ((Dictionary<string, string>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.LoginReturn))[current.Session.SessionID];
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.LoginReturn_lock));
                }
            }
            if (str2 != "")
            {
                // A remembered URL containing any of these fragments, compared in lower case, is
                // not used as a return target, and the user falls back to the start page. For
                // example, /Reports/Report.aspx?det=1 is redirected to, while /js/app.js matches
                // /js and is skipped.
                string[] strArray = new string[] { "login.aspx", "?action=", ".ashx", "/actions", "/cleditor", "/css", "/customdata", "/datadictionary", "fullcalendar", "/images", "/img", "/js", "/lang", "/templates", "/userpictures", "/vendors", "/widgets", "/widgetscustom", "usersettings.aspx", "upgradeinprogress.aspx", "hoverasset.aspx", "thumbnail.aspx", "refreshcache.aspx", "reportjson.aspx", "custompages", "scanstatus.aspx" };
                bool flag2 = true;
                foreach (string str3 in strArray)
                {
                    if (str2.ToLower().Contains(str3))
                    {
                        flag2 = false;
                        break;
                    }
                }
                if (flag2)
                {
                    current.Response.Redirect(str2);
                    flag = true;
                }
            }
            if (!flag)
            {
                // Without a usable return URL, users with AccessAssetManagement go to Default.aspx
                // and everyone else goes to helpdesk/Default.aspx.
                current.Response.Redirect(General.PathPrefix() + (User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) ? "Default.aspx" : "helpdesk/Default.aspx"));
            }
        }
    }
}
