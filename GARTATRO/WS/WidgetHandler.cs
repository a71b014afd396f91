/*
 * Answers AJAX requests from the widget dashboard, working on tabs (tsysWebTabs) and the widgets
 * placed on them (tsysWebTabControls). Each static method reads its inputs from the query string
 * or form and writes a plain-text or JSON reply to the response. Tab ownership comes from the
 * session WebUser's PageID. Global tabs are shared, and each user's order for them is kept apart
 * in tsysWebUsersGlobalTabs.
 */
namespace GARTATRO.WS
{
    using System.Data;
    using System;
    using System.Text;
    using System.IO;
    using System.Globalization;


    using GARTATRO;
    using GARTATRO.WS.Exclude;
    using System.Web;

    /// <summary>
    /// Widgethandler
    /// </summary>
    public partial class WidgetHandler
    {
        
        /// <summary>
        /// Deletes a tab only if it belongs to the caller's page, then replies with the ID of the
        /// first remaining own or global tab by sort order. It writes nothing when none are left.
        /// </summary>
        public static void DeleteTabs(HttpContext context)
        {
            int TabID = int.Parse(context.Request.QueryString["tabID"]);
            DataTable tabs;
            int pageID =
                   int.Parse(((WebUser)context.Session["Webuser"]).PageID.ToString(CultureInfo.InvariantCulture));


            // delete the tab
            DB.ExecuteNonQuery("delete from tsyswebtabs where tabid=@tabid and PageID=@pageid", DB.NewDBParameter("@tabid", TabID),
                DB.NewDBParameter("@pageid", pageID));

            // get other tabs
            tabs = DB.ExecuteDataset("SELECT * FROM tsysWebTabs where PageID=@pageid OR GlobalTabs = 1 ORDER BY Sortorder",
                DB.NewDBParameter("@pageid", pageID));

            if (tabs.Rows.Count > 0)
            {
                // If the first column of that row holds 0, the reply is "0" rather than the TabID.
                if (tabs.Rows[0][0].Equals(0))
                {
                    context.Response.Write("0");
                    return;
                }

                context.Response.Write(tabs.Rows[0]["TabID"].ToString());
            }
        }

        /// <summary>
        /// New tabs are created with TemplateID 6, which SetPageTemplate treats as three columns.
        /// The reply is the new identity value.
        /// </summary>
        public static void AddTabs(HttpContext context)
        {
            int pageID =
                        int.Parse(((WebUser)context.Session["Webuser"]).PageID.ToString(CultureInfo.InvariantCulture));
            // insert a new ID
            string tabName = context.Request.QueryString["tabName"];
            var newTabId = 0;
            DB.ExecuteInsert("INSERT INTO tsyswebTabs (TabName,PageID, TemplateID) VALUES (@tabName,@pageid,6)",
                        out newTabId,
                        DB.NewDBParameter("@tabName", tabName),
                        DB.NewDBParameter("@pageid", pageID));


            // return the new tab ID

            context.Response.Write(
                newTabId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The query "ID" is a TabControlID, so this removes one placed widget instance, not the
        /// widget definition.
        /// </summary>
        public static void DeleteWidgets(HttpContext context)
        {
            // The ITPortalID is the TabControlID
            int ITPortalID = int.Parse(context.Request.QueryString["ID"]);
            DB.ExecuteNonQuery("delete from tsysWebTabControls where TabControlID=@tabid",
                    DB.NewDBParameter("@tabid", ITPortalID));
        }

        public static void SaveTemplate(HttpContext context)
        {
            StringBuilder build = new StringBuilder();
            StringBuilder buildColumn = new StringBuilder();
            StringBuilder buildColumn2 = new StringBuilder();
            int TabID = int.Parse(context.Request.QueryString["pageID"]);
            int templateID = int.Parse(context.Request.QueryString["templateID"]);

            // Switching to template 1 moves widgets out of column 3 into column 2. RowID is bumped
            // first because the second update changes ColumnID, after which the ColumnID=3 filter
            // would match nothing.
            if (templateID == 1)
            {
                buildColumn.AppendFormat(
                    "UPDATE tsysWebTabControls SET RowID=RowID+ 1 WHERE  TabID={0} AND ColumnID=3",
                    TabID);
                DB.ExecuteNonQuery(buildColumn.ToString());

                buildColumn2.AppendFormat(
                    "UPDATE tsysWebTabControls SET ColumnID=2 WHERE TabID={0} AND ColumnID=3",
                    TabID);
                DB.ExecuteNonQuery(buildColumn2.ToString());
            }

            build.AppendFormat(
                    "update tsysWebTabs set templateID={0} where tabid={1}",
                    templateID, TabID);
            DB.ExecuteNonQuery(build.ToString());
        }

        /// <summary>
        /// Stores a dragged widget's new row and column; row and column are passed on as the posted
        /// strings.
        /// </summary>
        public static void Sort(HttpContext context)
        {

            StringBuilder build = new StringBuilder();
            int ID = int.Parse(context.Request.QueryString["ID"]);
            string row = context.Request.QueryString["row"];
            string column = context.Request.QueryString["column"];

            build.Append("update tsysWebTabControls set RowID=@row , ColumnID=@column where TabControlID=@id");
            DB.ExecuteNonQuery(build.ToString(),
                DB.NewDBParameter("@row", row),
                DB.NewDBParameter("@column", column),
                DB.NewDBParameter("@id", ID));

        }

        /// <summary>
        /// Here ID is a ControlID from tsysWebControls. The widget is placed in row 1 of the given
        /// column only if its file exists on disk.
        /// </summary>
        public static void GetWidgets(HttpContext context)
        {
            int ID = int.Parse(context.Request.QueryString["ID"]);
            int tabID = int.Parse(context.Request.QueryString["tabID"]);
            string column = context.Request.QueryString["column"];
            DataTable controls = DB.ExecuteDataset("select * from tsysWebControls where ControlID=@controlID",
                    DB.NewDBParameter("@controlID", ID));
            if (controls.Rows.Count > 0)
            {
                string path = General.PathPrefix() + Strings.StripLeftSlash(controls.Rows[0]["Path"].ToString());

                if (File.Exists(context.Server.MapPath(path)))
                {
                    var TabControlID = 0;
                    DB.ExecuteInsert("insert into tsyswebTabControls(TabID,ControlID,ColumnID,RowID) values(@TabID,@ControlID,@ColumnID,1)",
                        out TabControlID,
                        DB.NewDBParameter("@TabID", tabID),
                        DB.NewDBParameter("@ControlID", ID),
                        DB.NewDBParameter("@ColumnID", column));

                    // The reply is pipe-separated: new TabControlID, control name, icon path,
                    // lowercase CanEdit flag, and control path.
                    context.Response.Write(
                        "" +
                        TabControlID.ToString(CultureInfo.InvariantCulture) + '|' +
                        controls.Rows[0]["ControlName"] + '|' +
                        General.PathPrefix() + Strings.StripLeftSlash(controls.Rows[0]["Icon"].ToString())
                        +
                        '|' + controls.Rows[0]["CanEdit"].ToString().ToLower() + '|' +
                        General.PathPrefix() + Strings.StripLeftSlash(controls.Rows[0]["Path"].ToString()));
                }
                else
                {
                    context.Response.Write("error");
                }
            }
            else
            {
                // Three reply shapes tell the client what happened: the pipe list above, "error"
                // when the widget file is missing, and this text when no control has that ID.
                context.Response.Write("0 | No Widget found");
            }
        }

        /// <summary>
        /// Saves a new tab order from a comma-separated list of tab IDs, replying with JSON either
        /// holding an "ok" row or the error message.
        /// </summary>
        public static void ChangeTabOrder(HttpContext context)
        {
            JsReturnObject jsro = new JsReturnObject();

            try
            {
                string order = context.Request["order"];

                string[] tabs = order.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                DataTable globaltabs = DB.ExecuteDataset("SELECT tabID FROM tsysWebTabs WHERE GlobalTabs = 1");
                // The dictionary is used only as a lookup set of global tab IDs, kept as strings
                // to match the split values.
                var globaltabnames = new System.Collections.Generic.Dictionary<string, int>();

                foreach (DataRow drglobaltab in globaltabs.Rows)
                {
                    globaltabnames.Add(drglobaltab["tabid"].ToString(), 0);
                }

                // The caller's previous global-tab order is removed first, so the inserts below
                // rebuild it from scratch without duplicates.
                DB.ExecuteNonQuery("DELETE FROM tsysWebUsersGlobalTabs WHERE PageID = @p3",
                    DB.NewDBParameter("@p3", ((WebUser)context.Session["Webuser"]).PageID));
                int counter = 0;

                // One counter numbers both kinds of tab in posted order. For "5,2,9" with only 2
                // global, tab 5 gets Sortorder 0 in tsysWebTabs, tab 2 gets 1 in the per-user
                // table, and tab 9 gets 2.
                foreach (string tabNumber in tabs)
                {
                    if (globaltabnames.ContainsKey(tabNumber))
                    {
                        DB.ExecuteNonQuery("INSERT tsysWebUsersGlobalTabs (Sortorder, TabID, PageID) VALUES (@p1,@p2,@p3)",
                        DB.NewDBParameter("@p1", counter++),
                        DB.NewDBParameter("@p2", tabNumber),
                        DB.NewDBParameter("@p3", ((WebUser)context.Session["Webuser"]).PageID));
                    }
                    else
                    {
                        DB.ExecuteNonQuery("UPDATE tsysWebTabs SET Sortorder = @p1 WHERE TabID = @p2", DB.NewDBParameter("@p1", counter++),
                        DB.NewDBParameter("@p2", tabNumber));
                    }
                    
                }

                jsro.AddedRows.Add(new[] { "ok" });
            }
            catch (Exception ex)
            {
                // The exact type is compared, so only CustomException itself skips the log file;
                // its subclasses and all other errors are logged.
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }

                jsro.Error = true;
                jsro.Emsg = ex.Message;
            }

            context.Response.Write(jsro.GetJson());
        }
    }
}
