/*
 * Serves the AJAX requests of a software approval grid, picking a handler from the "action"
 * request value. GetSoftware builds the grid page as DataTables-style JSON. The same filter first
 * drives an optional bulk approval update, then a select that counts installations. SaveSoftware
 * applies inline edits of a software name or publisher. ToggleApprovedSoftware sets one row's
 * Approved state. ToggleApprovedHtml draws the clickable approval icon for both the grid rows and
 * the toggle reply, so the client can keep cycling from whatever HTML it last got.
 */
using GARTATRO;
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;

namespace GARTATRO.CF
{
    public static class AuthorActions
    {
        /// <summary>
        /// Entry point for the page; an "action" value other than the three cases, or none at all,
        /// writes nothing to the response.
        /// </summary>
        public static void Load(Object sender, EventArgs e)
        {
            var context = HttpContext.Current;

            switch (context.Request["action"])
            {
                case "getsoftware":
                    GetSoftware();
                    break;
                case "savesoftware":
                    SaveSoftware();
                    break;
                case "toggleapproved":
                    ToggleApprovedSoftware();
                    break;
            }
        }

        private static void ToggleApprovedSoftware()
        {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            int rowID = int.Parse(context.Request["rowid"]);
            // Any "val" other than "deny" or "neutral" means approved (1), so the "accept" rel
            // written by ToggleApprovedHtml also lands here.
            var val = 1;
            if (context.Request["val"] == "deny")
                val = 2;
            if (context.Request["val"] == "neutral")
                val = 0;

            // val can only be 0, 1 or 2, so only a digit is spliced into the SQL; the row id goes
            // in as a parameter.
            var sqla = "UPDATE tblSoftwareUni SET Approved=" + val + " WHERE SoftID=@p1";
            IDbDataParameter[] @params = { DB.NewDBParameter("@p1", rowID) };
            DB.ExecuteNonQuery(sqla, @params);

            // Replies with the icon link for the new state, so the client can swap the clicked
            // link in place.
            page.Response.Write(JSONHelper.ToJSON(ToggleApprovedHtml(val.ToString())));
        }

        /// <summary>
        /// The rel attribute names the next state to request, so clicks cycle through the states.
        /// For example, 0 (New) gives rel 'accept', which the toggle stores as 1. Then 1 gives rel
        /// 'deny', which stores 2. Then 2 gives rel 'neutral', which stores 0.
        /// </summary>
        internal static string ToggleApprovedHtml(string val)
        {
            switch (val)
            {
                case "0":
                    return "<a href='AuthorActions.aspx?action=toggleapproved' rel='accept' class='approvedaction'><img src='" + General.PathPrefix() + "images/neutral.png' title='New'/></a>";
                case "2":
                    return "<a href='AuthorActions.aspx?action=toggleapproved' rel='neutral' class='approvedaction'><img src='" + General.PathPrefix() + "images/nok.png' title='Not approved'/></a>";
                case "1":
                    return "<a href='AuthorActions.aspx?action=toggleapproved' rel='deny' class='approvedaction'><img src='" + General.PathPrefix() + "images/ok.png' title='Approved'/></a>";
            }
            // Reached for any other value, including a NULL Approved column, whose ToString is an
            // empty string.
            return "<a href='AuthorActions.aspx?action=toggleapproved' class='approvedaction'><span style='color: rgb(255, 0, 0);'>error</span>";
        }

        private static void SaveSoftware()
        {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            int rowID = int.Parse(context.Request["rowid"]);
            // The inline edit names the column it edits (SoftwarePublisher or softwareName); a
            // column the request does not name keeps its stored text.
            var softwarepublisher = context.Request["SoftwarePublisher"];
            var softwareName = context.Request["softwareName"];

            var sqla = "UPDATE tblSoftwareUni SET SoftwarePublisher=COALESCE(@p2, SoftwarePublisher),softwareName=COALESCE(@p3, softwareName) WHERE SoftID=@p1";
            IDbDataParameter[] @params = { DB.NewDBParameter("@p1", rowID), DB.NewDBParameter("@p2", (object)softwarepublisher ?? DBNull.Value), DB.NewDBParameter("@p3", (object)softwareName ?? DBNull.Value) };
            DB.ExecuteNonQuery(sqla, @params);

            // Echoes the submitted "value" back HTML-encoded, as the text the inline editor shows
            // once the save is done.
            page.Response.Write(context.Server.HtmlEncode(context.Request["value"]));
        }

        /// <summary>
        /// Reads the paging, sorting and search parameters, may bulk-update Approved for every
        /// matching row, then writes one page of grouped rows plus totals as JSON.
        /// </summary>
        private static void GetSoftware()
        {
            var page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            int limit;
            int recordsShown;
            int recordsTotal;
            string query = "";
            var sb = new StringBuilder();
            // sEcho is echoed unchanged in the reply so the client can match the response to its
            // request.
            var sEcho = int.Parse(context.Request.Params["sEcho"]);

            limit = int.Parse(context.Request.Params["iDisplayLength"]);
            var offset = int.Parse(context.Request.Params["iDisplayStart"]);
            // Each search term is wrapped in % for LIKE, so an empty or absent term becomes "%%",
            // which matches any non-null value.
            var search = "%" + context.Request.Params["sSearch"] + "%";
            // sSearch_1 ends up filtering softwareName through @p11, and sSearch_2 filters
            // SoftwarePublisher through @p12.
            var searchType = '%' + context.Request["sSearch_1"] + '%';
            var searchOS = '%' + context.Request["sSearch_2"] + '%';
            var sortby = "softwareName";

            var dir = context.Request["sSortDir_0"];
            var customwhere = "";
            var customwhere2 = "";
            // Column indexes map to fixed column names, so ORDER BY only ever receives one of
            // these five identifiers; unknown indexes fall back to softwareName.
            switch (context.Request["iSortCol_0"])
            {
                case "0":
                    sortby = "OSType";
                    break;
                case "1":
                    sortby = "softwareName";
                    break;
                case "2":
                    sortby = "SoftwarePublisher";
                    break;
                case "4":
                    sortby = "Approved";
                    break;
                case "3":
                    sortby = "total";
                    break;
                default:
                    sortby = "softwareName";
                    break;
            }
            // Each approval filter ends in AND so that the LIKE conditions appended next complete
            // the clause; any other sSearch_4 value adds no approval filter.
            switch (context.Request["sSearch_4"])
            {
                case "approved":
                    customwhere = " (Approved=1) AND";
                    break;
                case "denied":
                    customwhere = " (Approved=2) AND ";
                    break;
                case "neutral":
                    customwhere = " (Approved=0) AND ";
                    break;
            }

            sb.Clear();
            query += customwhere2;
            query += customwhere;
            // This WHERE body is shared by the bulk UPDATE and the SELECT below, so both touch
            // exactly the same rows.
            query += " ((softwareName LIKE @p1) OR (SoftwarePublisher LIKE @p1))" +
                "AND softwareName LIKE @p11 AND  SoftwarePublisher LIKE @p12  ";

            // Maps the bulk "save" command to an Approved value: approve is 1, deny is 2, unrate
            // is 0.
            var save = 0;
            if (context.Request["save"] == "approve")
            {
                save = 1;
            }
            else if (context.Request["save"] == "deny")
            {
                save = 2;
            }
            else if (context.Request["save"] == "unrate")
            {
                save = 0;
            }
            // The bulk update runs only for the three known commands, and before the select, so
            // the page returned already shows the new states.
            if (context.Request["save"] == "approve" || context.Request["save"] == "deny" || context.Request["save"] == "unrate")
            {
                var sqla = "UPDATE tblSoftwareUni SET Approved=@p20 WHERE " + query;
                IDbDataParameter[] @params = { DB.NewDBParameter("@p1", search), DB.NewDBParameter("@p11", searchType), DB.NewDBParameter("@p12", searchOS), DB.NewDBParameter("@p20", save) };
                DB.ExecuteNonQuery(sqla, @params);
            }

#region Software
            // The INNER JOIN with the COUNT gives "total" as the number of tblSoftware rows per
            // software, and it leaves out software that has no such rows.
            query = "SELECT     tblSoftwareUni.SoftID, tblSoftwareUni.softwareName, tblSoftwareUni.SoftwarePublisher, tblSoftwareUni.Approved, tblSoftwareUni.OSType, tblSoftwareUni.Added, COUNT(tblSoftware.softID) AS total FROM         tblSoftwareUni INNER JOIN tblSoftware ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE " + query;
            query += "Group by tblSoftwareUni.SoftID, tblSoftwareUni.softwareName, tblSoftwareUni.SoftwarePublisher, tblSoftwareUni.Approved, tblSoftwareUni.OSType, tblSoftwareUni.Added ";
            // Only an exact "desc" sorts descending; anything else, including no value, sorts
            // ascending.
            query += dir == "desc" ? " ORDER BY " + sortby + " DESC" : " ORDER BY " + sortby + " ASC";

            DataTable dt;
            // A page length of -1 asks for every row, so the offset and limit are not used.
            if (limit == -1)
            {
                var sqla = query;
                IDbDataParameter[] @params = { DB.NewDBParameter("@p1", search), DB.NewDBParameter("@p11", searchType), DB.NewDBParameter("@p12", searchOS) };
                dt = DB.ExecuteDataset(sqla, @params);
            }
            else
            {
                var sqla = query;
                IDbDataParameter[] @params = { DB.NewDBParameter("@p1", search), DB.NewDBParameter("@p11", searchType), DB.NewDBParameter("@p12", searchOS) };
                dt = DB.ExecuteDataset(sqla, offset, limit, @params);
            }
            // The total is found by running the unpaged grouped query again and counting its rows,
            // one per distinct software entry.
            var sqlb = query;
            IDbDataParameter[] paramsb = { DB.NewDBParameter("@p1", search), DB.NewDBParameter("@p11", searchType), DB.NewDBParameter("@p12", searchOS) };
            var dtcounttemp = DB.ExecuteDataset(sqlb, paramsb);
            recordsTotal = dtcounttemp.Rows.Count;


            sb.Clear();
            var searchHmlt = string.Empty;
            // The displayed count is set to the same figure as the total.
            recordsShown = recordsTotal;
            foreach (DataRow rw in dt.Rows)
	        {
                var swName = rw["Softwarename"].ToString();
                var Baseurl = context.Request.Url.GetLeftPart(UriPartial.Authority) + context.Request.ApplicationPath;
                if (Baseurl.Substring(Baseurl.Length - 1) != "/")
                {
                    Baseurl = Baseurl + "/";
                }
		        // Each row becomes an object keyed by column index "0" to "4", with DT_RowId
		        // carrying SoftID for the row's id. Columns 1 and 2 pass through JSONHelper.ToJSON
		        // instead of being wrapped in literal quotes.
		        sb.Append('{');
                sb.Append("\"DT_RowId\":\"" + rw["SoftID"] + "\",");
                sb.Append("\"0\":\"" + ToHTMLIcon(rw["OSType"].ToString()) + "\",");
		        sb.Append("\"1\":" + JSONHelper.ToJSON("<a href='" + Baseurl + "report.aspx?det=Web50FindsoftwareFull&title=Software:" + HttpUtility.UrlEncode(swName) + "&@soft=" + HttpUtility.UrlEncode(swName) + "'target='_blank'>" + context.Server.HtmlEncode(swName) + "</a>") + ",");
                sb.Append("\"2\":"+ JSONHelper.ToJSON(context.Server.HtmlEncode(rw["SoftwarePublisher"].ToString())) +",");
                sb.Append("\"3\":\"" + rw["total"] + "\",");
		        sb.Append("\"4\":\"" + ToggleApprovedHtml(rw["Approved"].ToString()) + "\"");
		        sb.Append("},");
			}

            searchHmlt = sb.ToString();
            // Every row ends with "},", so dropping the last character removes the trailing comma;
            // an empty result stays an empty string.
            if (searchHmlt.Length > 1)
	        {
                searchHmlt = searchHmlt.Remove(searchHmlt.Length - 1);
            } 
            #endregion

            // Wraps the rows in the reply envelope, so aaData is "[]" when nothing matches.
            sb.Clear();
            sb.Append('{');
            sb.Append("\"sEcho\": ");
            sb.Append(sEcho);
            sb.Append(',');
            sb.Append("\"iTotalRecords\": ");
            sb.Append(recordsTotal);
            sb.Append(',');
            sb.Append("\"iTotalDisplayRecords\": ");
            sb.Append(recordsShown);
            sb.Append(',');
            sb.Append("\"aaData\": [");
            sb.Append(searchHmlt);
            sb.Append("]}");
            searchHmlt = sb.ToString();

            page.Response.Clear();
            page.Response.Write(searchHmlt);
        }

        /// <summary>
        /// Maps the stored OSType code to its icon; any other code, including an empty value,
        /// yields a red error span.
        /// </summary>
        internal static string ToHTMLIcon(string osType)
        {
            string returned;
            switch (osType)
            {
                case "1":
                    returned = "<img src='"+ General.PathPrefix()+"images/Windows16.png' title='Windows'/>";
                    break;
                case "2":
                    returned = "<img src='" + General.PathPrefix() + "images/SNMP16.png' title='SNMP'/>";
                    break;
                case "3":
                    returned = "<img src='" + General.PathPrefix() + "images/SSH16.png' title='SSH'/>";
                    break;
                case "4":
                    returned = "<img src='" + General.PathPrefix() + "images/VMware16.png' title='VMware'/>";
                    break;
                default:
                    returned = "<span style='color: rgb(255, 0, 0);'>error</span>";
                    break;
            }
            return returned;
        }
    }
}
