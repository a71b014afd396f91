/*
 * Answers widget requests chosen by the "action" request value. getreporttotal returns counts for
 * the reports on a homepage page, and addWidget registers a custom widget file. Each handler
 * writes one JsReturnObject as JSON directly to the current response.
 */
using System.Data;
using System.Web;
using System.Xml.Serialization;
using GARTATRO;
using GARTATRO.WS.Exclude;
using GARTATRO.Controllers;

namespace GARTATRO.Widgets
{
    public static class WidgetActions
    {
        public static void Load()
        {
            var response = HttpContext.Current;

            // Requests with no action or an unknown one get no output. addWidget does nothing
            // unless the request is a POST.
            if (response.Request["action"] != null)
            {
                switch (response.Request["action"])
                {
                    case "getreporttotal":
                        GetTotal();
                        break;
                    case "addWidget":
                        if (response.Request.HttpMethod == "POST")
                            AddWidget();
                        break;
                }
            }
        }

        /// <summary>
        /// The add-widget form of ~/configuration/Widgets/WidgetActions.aspx: a custom widget (a page the admin put in
        /// the /WidgetsCustom folder) joins the list of widgets that can be added to a tab (tsysWebControls), with its
        /// name and the icon picked; the JSON answer holds its ControlID.
        /// </summary>
        private static void AddWidget()
        {
            var response = HttpContext.Current;
            var jso = new JsReturnObject();
            string name = (response.Request["name"] ?? "").Trim();
            // GetFileName keeps only the last segment, so the stored path always sits directly
            // under WidgetsCustom; "a/b/c.ascx" becomes "WidgetsCustom/c.ascx".
            string path = "WidgetsCustom/" + System.IO.Path.GetFileName(response.Request["path"] ?? "");

            // A blank name or a file absent under the site prefix yields an error instead of an
            // insert.
            if (name == "" || !System.IO.File.Exists(response.Server.MapPath(General.PathPrefix() + path)))
            {
                jso.Error = true;
                jso.Emsg = "Widgets must be placed in the /WidgetsCustom folder.";
            }
            else
            {
                int controlId;
                // The icon is stored under images/. CanEdit, Preload and NoHelpdesk all start at
                // 0.
                DB.ExecuteInsert("INSERT INTO tsysWebControls (ControlName, Path, Icon, CanEdit, Preload, NoHelpdesk) VALUES (@name, @path, @icon, 0, 0, 0)",
                    out controlId,
                    DB.NewDBParameter("@name", name),
                    DB.NewDBParameter("@path", path),
                    DB.NewDBParameter("@icon", "images/" + (response.Request["icon"] ?? "")));
                jso.ReturnValue = controlId;
            }

            response.Response.Write(jso.GetJson());
        }

        private static void GetTotal()
        {
            var response = HttpContext.Current;
            var jso = new JsReturnObject();

            string query;

            // int.Parse throws when page is missing or not numeric.
            int page = int.Parse(response.Request["page"]);
            // The join keeps only homepage queries that match a stored report, which supplies each
            // one's title.
            DataTable tblview = DB.ExecuteDataset("SELECT  HomepageQuery,tsysreports.Reporttitle,Priority, Showcolor FROM  tsysreportpages INNER JOIN tsysreports ON tsysreports.Reportquery = tsysreportpages.HomepageQuery WHERE PageID = @page", true, DB.NewDBParameter("@page", page));
            foreach (DataRow rows in tblview.Rows)
            {
                query = rows["HomepageQuery"].ToString();
                string error;
                int count = DB.GetReportTotal(query, out error, true);

                // Each report adds one array holding query, count, title, priority and colour, in
                // that order.
                jso.AddedRows.Add(new string[] { query, count.ToString(), rows["Reporttitle"].ToString(), rows["Priority"].ToString(), rows["Showcolor"].ToString() });
            }

            response.Response.Write(jso.GetJson());
        }
    }
}
