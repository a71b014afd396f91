/*
 * Handles the current web user's settings page. On postback, the "agentmails" action saves the
 * e-mail notification flags. Any other action saves the date format, language, sort order, first
 * day of week and, for agents, ticket sort. Updated values go to the database and also to the
 * session user and the shared WebUsers cache, and agents are then told their options changed.
 * Plain GET requests may save a tab template or switch off the browser check. Every request then
 * fills the agent config, the counts of enabled e-mail templates per reply type, and the helpdesk
 * setup for the page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using GARTATRO.Controllers;
using GARTATRO.Enums;


namespace GARTATRO.WS
{
    public static class Usersettings
    {
        /// <summary>
        /// Page_ load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void Load(object sender, EventArgs e, out string dateformat, out string webusername, out Language lang,
            ref DataTable agconf, ref Dictionary<int, int> templatetypes, ref DataTable hdSettings)
        {
            System.Web.UI.Page page = (System.Web.UI.Page) HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            WebUser currentUser = User.Current();
            // Strips the quoted literal separators from the stored pattern, for example
            // "dd'/'MM'/'yyyy" becomes "dd/MM/yyyy".
            dateformat = currentUser.DateFormat.Replace("'/'", "/").Replace("'-'", "-");
            webusername = currentUser.Displayname;
            lang = currentUser.Lang;

            if (page.IsPostBack)
            {
                //get all settings with posted params
                switch (context.Request["action"])
                {
                    // Checkboxes post "on" only when ticked, so a missing field stores 0.
                    case "agentmails":
                        if (User.Current().IsAgent())
                        {
                            DB.ExecuteNonQuery(
                                "UPDATE htblagentconfig SET emailonassigned = @p1, emailonagentupdate = @p2, emailonclientupdate = @p3, emailonstatechange = @p4, emailonmyupdate = @p6, shortcuts = @p7, emailoncreation = @p8, emailonteamchange = @p9 WHERE agentid = @p5",
                                DB.NewDBParameter("@p1",
                                    context.Request["emailonassigned"] == "on" ? 1 : 0),
                                DB.NewDBParameter("@p2",
                                    context.Request["emailonagentupdate"] == "on" ? 1 : 0),
                                DB.NewDBParameter("@p3",
                                    context.Request["emailonclientupdate"] == "on" ? 1 : 0),
                                DB.NewDBParameter("@p4",
                                    context.Request["emailonstatechange"] == "on" ? 1 : 0),
                                DB.NewDBParameter("@p5", User.Current().AgentID),
                                DB.NewDBParameter("@p6",
                                    context.Request["emailonmyupdate"] == "on" ? 1 : 0),
                                DB.NewDBParameter("@p7",
                                    context.Request["shortcuts"] == "on" ? 1 : 0),
                                DB.NewDBParameter("@p8",
                                    context.Request["emailoncreation"] == "on" ? 1 : 0),
                                DB.NewDBParameter("@p9",
                                    context.Request["emailonteamchange"] == "on" ? 1 : 0));

                            // Reloads the agent config into the session so the agconf output below
                            // reflects the values just saved.
                            context.Session["agentconfig"] =
                                DB.ExecuteDataset(
                                    "SELECT * FROM htblagentconfig WHERE agentid = @p1",
                                    DB.NewDBParameter("@p1", User.Current().AgentID));
                        }
                        // NoMailAsUser is saved for agents and non-agents alike, both in the
                        // database and on the session user.
                        DB.ExecuteNonQuery(
                            "UPDATE htblusers SET NoMailAsUser = @NoMailAsUser WHERE userid = @userid",
                            DB.NewDBParameter("@NoMailAsUser",
                                context.Request["NoMailAsUser"] == "on" ? 1 : 0),
                            DB.NewDBParameter("@userid", User.Current().UserID));
                        User.Current().NoMailAsUser = context.Request["NoMailAsUser"] == "on";
                        break;

                    default:
                        // Only the three listed codes are accepted; any other or missing value
                        // throws before anything is saved.
                        switch (context.Request["dateformat"])
                        {
                            case "1":
                                dateformat = "dd/MM/yyyy";
                                break;
                            case "2":
                                dateformat = "MM/dd/yyyy";
                                break;
                            case "3":
                                dateformat = "yyyy-MM-dd";
                                break;
                            default:
                                throw new Exception("dateformat not found");
                        }
                        // int.Parse throws if language is missing or not numeric, again before any
                        // write.
                        currentUser.Lang = (Language) int.Parse(context.Request["language"]);
                        lang = currentUser.Lang;
                        // remember language:
                        var c = new HttpCookie("UserSettings");
                        c["language"] = context.Request["language"];
                        c.Expires = DateTime.MaxValue;
                        context.Response.Cookies.Add(c);

                        // Both cached strings are emptied on the session user, while the chosen
                        // pattern is written to tsysWebUsers below and returned through
                        // dateformat.
                        currentUser.DateFormat = ""; //reset
                        currentUser.LanguageCulture = ""; //reset

                        currentUser.SortAscending = context.Request["sortascending"] == "1";
                        // sortascending must be numeric: the flag above compares it to "1", while
                        // int.Parse here throws for a missing value after the earlier in-memory
                        // changes have already been made.
                        DB.ExecuteNonQuery(
                            "UPDATE tsysWebUsers SET DateFormat=@format, sortascending = @srtasc WHERE PageID=@pid",
                            DB.NewDBParameter("@format", dateformat),
                            DB.NewDBParameter("@pid", currentUser.PageID),
                            DB.NewDBParameter("@srtasc", int.Parse(context.Request["sortascending"])));

                        currentUser.Firstdayofweek = int.Parse(context.Request["firstdayoftheweek"]);
                        DB.ExecuteNonQuery(
                            "UPDATE htblusers SET firstdayofweek = @p1, language=@p3 WHERE userid = @p2",
                            DB.NewDBParameter("@p1", currentUser.Firstdayofweek),
                            DB.NewDBParameter("@p2", User.Current().UserID),
                            DB.NewDBParameter("@p3", (int) currentUser.Lang));
                        if (currentUser.IsAgent())
                        {
                            DB.ExecuteNonQuery(
                                "UPDATE htblusers SET ticketssort = @p3 WHERE userid = @p2",
                                DB.NewDBParameter("@p2", User.Current().UserID),
                                DB.NewDBParameter("@p3", context.Request["ticketssort"]));

                            User.Current().TicketsSort = context.Request["ticketssort"];
                        }
                        // The user object is written back to the session and, under the
                        // application-wide lock, into the cached dictionary of running sessions
                        // keyed by session ID, so both views stay in step.
                        context.Session["Webuser"] = currentUser;
                        lock (context.Application["lock_runningSessions"])
                        {
                            ((Dictionary<string, WebUser>) CacheController.GetFromCache(CacheItem.WebUsers))[
                                context.Session.SessionID] = currentUser;
                        }
                        break;
                }
                // Runs after either postback action, so agents broadcast an AgentOptions update
                // even when only the mail flags changed.
                if (User.Current().IsAgent())
                {
                    //invoke update to all agents with the updated options and use the same update method for all update messages
                    UpdateController.Update(UpdateItem.AgentOptions);
                }
            }
            else
            {
                switch (context.Request["action"])
                {
                    //html5 fallback template sizes
                    case "savetemplate":
                        // Convert.ToInt32 turns a missing query value into 0, which makes
                        // SetPageTemplate throw for the template.
                        SetPageTemplate(Convert.ToInt32(context.Request.QueryString["tabID"]),
                            Convert.ToInt32(context.Request.QueryString["template"]));
                        break;
                    case "disablebrowsercheck":
                        // The browsercheck cookie is set to "0" for ten years.
                        context.Response.Cookies["browsercheck"].Value = "0";
                        context.Response.Cookies["browsercheck"].Expires =
                            DateTime.Now.AddYears(10);
                        break;
                }
            }

            if (User.Current().IsAgent())
            {
                // agconf is only assigned for agents; for other users the caller's value stays.
                agconf = (DataTable) context.Session["agentconfig"];
            }
            // GROUP BY yields one row per reply type, so the dictionary keys are unique and map a
            // reply type to its number of enabled templates.
            templatetypes = DB
                .ExecuteDataset(
                    @"SELECT replytype, COUNT(name) AS Expr1 FROM  htblemailtemplates WHERE enabled = 1 GROUP BY replytype")
                .AsEnumerable().ToDictionary(row => row.Field<int>(0),
                    row => row.Field<int>(1));

            hdSettings = (DataTable)context.Application["hdsetup"];
        }

        /// <summary>
        /// Reflows every control on a tab into the column count of the chosen template, filling
        /// rows left to right in the existing RowID, ColumnID order, then stores the template on
        /// the tab. Unknown template IDs throw before any row is changed.
        /// </summary>
        private static void SetPageTemplate(int tabID, int template)
        {
            string strTabID = tabID.ToString();
            string strTemplateId = template.ToString();

            // intRow starts at 1 and intColumn at 0, so the first control lands in column 1 of row
            // 1.
            int intRow = 1;
            int intColumn = 0;
            int columnsPerRow = 1;
            DataTable dt =
                DB.ExecuteDataset("SELECT * FROM tsysWebTabControls WHERE TabID=@tid ORDER BY RowID,ColumnID", DB.NewDBParameter("@tid", tabID));
            // get the amount of columns

            switch (template)
            {
                case 1: //1 column
                    columnsPerRow = 1;
                    break;
                case 2: //2 columns 2/1
                case 3: //2 columns 1/2
                case 4:
                    //2 columns 1/1
                    columnsPerRow = 2;
                    break;
                case 5: //3 columns 2/1
                case 6: //3 columns 1/2
                case 7:
                    //3 columns 1/1
                    columnsPerRow = 3;
                    break;
                case 8:
                    //4 columns 1/1/1/1
                    columnsPerRow = 4;
                    break;

                default:
                    throw new Exception("This template id doesn't exists");
            }

            foreach (DataRow r in dt.Rows)
            {
                // The post-increment compares the old column. With 2 columns per row: the first
                // control gives 0>=2 false and column 1; the second gives 1>=2 false and column 2;
                // the third gives 2>=2 true and wraps to column 1 of row 2.
                if (intColumn++ >= columnsPerRow)
                {
                    intColumn = 1;
                    intRow++;
                }

                DB.ExecuteNonQuery(
                    "UPDATE tsysWebTabControls SET ColumnID=@col, RowID=@row WHERE TabControlID=@tabcontid",
                    DB.NewDBParameter("@tabcontid", (int)r["TabControlID"]),
                    DB.NewDBParameter("@col", intColumn),
                    DB.NewDBParameter("@row", intRow));
            }

            // The template is saved only after all controls have been repositioned.
            DB.ExecuteNonQuery("update tsysWebTabs set templateID=@templateid where tabid=@tabid",
                    DB.NewDBParameter("@templateid", strTemplateId),
                    DB.NewDBParameter("@tabid", strTabID));
        }
    }
}
