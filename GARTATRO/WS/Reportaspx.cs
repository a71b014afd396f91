using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using GARTATRO.WS.Exclude;

namespace GARTATRO.WS
{
    /// <summary>
    /// The report viewer: ~/reporttest.aspx?det=REPORT[&amp;@param=value...] (Report_Load fills the page's fields: the
    /// report's title, the address its rows are read from, ...) and ~/reportjson.aspx?det=... (JSON_Load writes the
    /// rows as JSON). det is a report (web50rep..., SQL in tsysDBObjects, title in tsysreports), "all" (the list of
    /// reports), "changes" (the recent changes of &amp;page, web50hist...), "dynamicGroup" (the members of the dynamic group
    /// &amp;@assetgroupid, as the export reads them) or another named query; parameters of the
    /// report are the query string's keys that start with @.
    /// </summary>
    public static class Reportaspx
    {
        public static void Report_Load(object sender, EventArgs e, out string url, out string title, out string reportname, out string dbparams, out bool isreadonly, out DataTable dschanges, out DataTable ScanServers, out int licensedAssets)
        {
            HttpContext context = HttpContext.Current;
            WebUser user = User.Current();

            reportname = context.Request["det"] ?? "all";
            title = Title(reportname);

            // The report's parameters travel on with the address of its rows and of its editor.
            dbparams = "";
            foreach (string p in context.Request.QueryString.Keys)
            {
                if (p != null && (Strings.Left(p, 1) == "@" || Strings.Left(p, 3) == "%40"))
                    dbparams += "&" + HttpUtility.UrlEncode(p) + "=" + HttpUtility.UrlEncode(context.Request.QueryString[p]);
            }
            url = General.PathPrefix() + "reportjson.aspx?det=" + HttpUtility.UrlEncode(reportname) + dbparams;

            // Only reports can be changed in the report editor, and only by users who may edit reports.
            isreadonly = !General.IsReport(reportname) || !user.IsInRole(Enums.Permission.EditReports);

            string error;
            dschanges = reportname == "changes" ? DB.ExecuteObject("web50hist" + (context.Request["page"] ?? "Software"), out error, true) : new DataTable();
            ScanServers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername", true);
            licensedAssets = user.License.Assets;
        }

        public static void JSON_Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            context.Response.Expires = -1;
            context.Response.AddHeader("Pragma", "no-cache");
            context.Response.CacheControl = "no-cache";
            context.Response.ContentType = "application/json";

            var jso = new JsReturnObject();
            string det = context.Request["det"] ?? "all";
            string error = "";
            var detparams = new List<IDbDataParameter>();
            foreach (string p in context.Request.QueryString.Keys)
            {
                if (p != null && Strings.Left(p, 1) == "@")
                    detparams.Add(DB.NewDBParameter(p, context.Request.QueryString[p]));
            }

            DataTable table;
            if (det == "all")
                table = DB.ExecuteDataset("SELECT Reportquery, Reporttitle, Total, Created, CreatedBy, LastChanged, ChangedBy FROM tsysreports ORDER BY Reporttitle", true);
            else if (det == "changes")
                table = DB.ExecuteObject("web50hist" + (context.Request["page"] ?? "Software"), out error, true, detparams.ToArray());
            else if (det.ToLower() == "dynamicgroup")
                table = DynamicGroup.Querybuilder(context.Request["@assetgroupID"]);
            else if (General.IsReport(det))
                table = DB.ExecuteReport(det, out error, true, detparams.ToArray());
            else
                table = DB.ExecuteObject(det, out error, true, detparams.ToArray());

            if (!string.IsNullOrEmpty(error))
            {
                jso.Error = true;
                jso.Emsg = error;
            }
            else
            {
                foreach (DataRow row in table.Rows)
                    jso.AddedRows.Add(row.ItemArray.Select(v => v is DateTime ? ((DateTime)v).ToString(User.Current().DateFormat + " HH:mm:ss") : v.ToString()).ToArray());
                jso.ReturnValues["columns"] = table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
                jso.ReturnValues["total"] = table.Rows.Count;
                jso.ReturnValue = Title(det);
                if (General.IsReport(det))
                    DB.UpdateReportTotal(det, table.Rows.Count);
            }
            context.Response.Write(jso.GetJson());
        }

        /// <summary>
        /// The title of a report as tsysreports names it; "all" and "changes" have titles of their own, and a query that
        /// is no saved report takes the title the request gives.
        /// </summary>
        static string Title(string det)
        {
            HttpContext context = HttpContext.Current;
            if (det == "all")
                return "All reports";
            if (det == "changes")
                return "Recent " + (context.Request["page"] ?? "Software") + " Changes";
            object title = DB.ExecuteScalar("SELECT Reporttitle FROM tsysreports WHERE Reportquery = @reportquery", DB.NewDBParameter("@reportquery", det));
            return title == null || title == DBNull.Value ? (context.Request["title"] ?? "UNNAMED REPORT") : title.ToString();
        }
    }
}
