using System;
using System.Data;
using System.Web;
using System.Web.UI;
using ActiveDatabaseSoftware.ActiveQueryBuilder;
using ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control;
using Newtonsoft.Json;

namespace GARTATRO.WS
{
    /// <summary>
    /// The query builder of the report editor (~/QueryBuilderReport.ascx in ~/editreport.aspx?det=REPORT): it holds the
    /// report's SQL text (the SQL editor posts it), and saves it as a report (Save, Save As) or saves and runs it
    /// (Execute). A report is a named query: its SQL in tsysDBObjects (a view on SQL Server), its title and history in
    /// tsysreports; a new report is named web50rep + a new GUID. The SQL is checked before it is kept: the title the page
    /// posts (reporttitle), DB.CheckIfReportIsAllowed and a schema-only run of the query (DB.TestCommand).
    /// </summary>
    public static class QuerybuilderReport
    {
        public static void Page_Load(object sender, EventArgs e, ref QueryBuilderControl QueryBuilderControl1, ref SqlEditor SQLEditor1)
        {
            // The SQL editor posts the text it holds; the builder keeps it for the buttons' actions.
            string posted = HttpContext.Current.Request.Form[SQLEditor1.UniqueID];
            if (((Control)sender).Page.IsPostBack && posted != null)
                QueryBuilderControl1.QueryBuilder.SQL = posted;
        }

        public static void Init(ref QueryBuilderControl QueryBuilderControl1, ref string SQL)
        {
            // The builder starts with the SQL of the report being edited.
            string det = HttpContext.Current.Request["det"];
            if (det != null && General.IsReport(det))
            {
                try
                {
                    SQL = DB.GetReportQuery(det);
                }
                catch (Exceptions.CustomException)
                {
                }
            }
            QueryBuilderControl1.QueryBuilder.SQL = SQL;
        }

        public static void SaveQuery(ref string currenterror, ref string dbParams, ref string javascript, ref string repname, ref string reptitle, ref bool run, ref QueryBuilderControl QueryBuilderControl1, Type type)
        {
            HttpContext context = HttpContext.Current;
            reptitle = context.Request["reporttitle"] ?? "";
            repname = context.Request["det"];
            run = false;
            string sql = QueryBuilderControl1.QueryBuilder.SQL;

            currenterror = Check(sql, reptitle);
            if (currenterror != "")
            {
                javascript = "alert(" + JsonConvert.SerializeObject(currenterror) + ");";
                return;
            }

            if (repname != null && General.IsReport(repname) && DB.ExecuteDataset("SELECT Reportquery FROM tsysreports WHERE Reportquery = @reportquery", DB.NewDBParameter("@reportquery", repname)).Rows.Count > 0)
            {
                Store(repname, sql, false);
                DB.ExecuteNonQuery("UPDATE tsysreports SET Reporttitle = @title, LastChanged = GETDATE(), ChangedBy = @user WHERE Reportquery = @reportquery",
                    DB.NewDBParameter("@title", reptitle),
                    DB.NewDBParameter("@user", UserName()),
                    DB.NewDBParameter("@reportquery", repname));
                javascript = "$('#lastsaved').text(" + JsonConvert.SerializeObject(DateTime.Now.ToString(User.Current().DateFormat + "-hh:mm")) + "); $('#lastsavedby').text(" + JsonConvert.SerializeObject(UserName()) + ");";
            }
            else
            {
                repname = Create(sql, reptitle);
                // The editor goes on with the saved report.
                javascript = "window.location.href = " + JsonConvert.SerializeObject(General.PathPrefix() + "editreport.aspx?det=" + repname + dbParams) + ";";
            }
        }

        public static void SaveAs(ref QueryBuilderControl QueryBuilderControl1, ref string name)
        {
            string error = Check(QueryBuilderControl1.QueryBuilder.SQL, name ?? "");
            if (error != "")
            {
                ((Page)HttpContext.Current.Handler).ClientScript.RegisterStartupScript(typeof(QuerybuilderReport), "saveas", "alert(" + JsonConvert.SerializeObject(error) + ");", true);
                return;
            }
            string repname = Create(QueryBuilderControl1.QueryBuilder.SQL, name);
            HttpContext.Current.Response.Redirect(General.PathPrefix() + "editreport.aspx?det=" + repname);
        }

        public static void ExecuteQuery(ref string dbParams, ref string javascript, ref string repname, ref string reptitle, ref bool run, ref QueryBuilderControl QueryBuilderControl1, ref string currenterror)
        {
            // Save & Run: the report is saved, then shown with the parameters the editor was opened with.
            dbParams = "";
            foreach (string p in HttpContext.Current.Request.QueryString.Keys)
            {
                if (p != null && (Strings.Left(p, 1) == "@" || Strings.Left(p, 3) == "%40"))
                    dbParams += "&" + HttpUtility.UrlEncode(p) + "=" + HttpUtility.UrlEncode(HttpContext.Current.Request.QueryString[p]);
            }
            SaveQuery(ref currenterror, ref dbParams, ref javascript, ref repname, ref reptitle, ref run, ref QueryBuilderControl1, typeof(QuerybuilderReport));
            if (currenterror != "")
                return;
            run = true;
            javascript = "window.location.href = " + JsonConvert.SerializeObject(General.PathPrefix() + "reporttest.aspx?det=" + repname + dbParams) + ";";
        }

        public static void OnSQLUpdated(object sender, EventArgs e, ref StatusBar statbar)
        {
            // A valid SQL text clears the error the status bar showed.
            statbar.ToolTip = "";
            statbar.CssClass = "";
        }

        public static void OnSQLError(object sender, string sql, string error, string errorToken, Pos errorTokenPos, ref StatusBar statbar)
        {
            statbar.ToolTip = error;
            statbar.CssClass = "error";
        }

        /// <summary>
        /// The page's and the database's checks of a report: its message, or "" when the report can be kept.
        /// </summary>
        static string Check(string sql, string title)
        {
            if (title == "")
                return "This field is required.";
            if (title.Contains("<") || title.Contains(">"))
                return "Title can't contain '<' or '>' .";
            try
            {
                DB.CheckIfReportIsAllowed(sql);
                DB.TestCommand(sql);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "";
        }

        static string Create(string sql, string title)
        {
            string repname = "web50rep" + Guid.NewGuid().ToString("N");
            Store(repname, sql, true);
            DB.ExecuteNonQuery("INSERT INTO tsysreports (Reportquery, Reporttitle, Total, Created, CreatedBy, LastChanged, ChangedBy) VALUES (@reportquery, @title, 0, GETDATE(), @user, GETDATE(), @user)",
                DB.NewDBParameter("@reportquery", repname),
                DB.NewDBParameter("@title", title),
                DB.NewDBParameter("@user", UserName()));
            return repname;
        }

        /// <summary>
        /// Keeps the SQL of a report where DB.GetReportQuery reads it: a view on SQL Server, tsysDBObjects otherwise.
        /// </summary>
        static void Store(string repname, string sql, bool isNew)
        {
            if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer))
                DB.ExecuteNonQuery((isNew ? "CREATE" : "ALTER") + " VIEW [" + repname.Replace("]", "]]") + "] AS " + sql);
            else if (isNew)
                DB.ExecuteNonQuery("INSERT INTO tsysDBObjects (DBobjName, query) VALUES (@name, @query)", DB.NewDBParameter("@name", repname), DB.NewDBParameter("@query", sql));
            else
                DB.ExecuteNonQuery("UPDATE tsysDBObjects SET query = @query WHERE DBobjName = @name", DB.NewDBParameter("@name", repname), DB.NewDBParameter("@query", sql));
        }

        static string UserName()
        {
            return User.Current().UserDomain + "\\" + User.Current().UserName;
        }
    }
}
