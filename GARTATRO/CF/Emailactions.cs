/*
 * Serves the email alert add forms: a POST saves the chosen action's input and answers with JSON,
 * any other request loads the data the form shows. Load hands POSTs to Save, writes the returned
 * JsReturnObject as JSON and ends the response. Save sends validation failures back as error
 * messages instead of throwing, so the caller always gets a JSON answer. On other requests Load
 * fills Result and AlertID by reference for the page.
 */
using System;
using System.Data;
using System.Web;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

/// <summary>
/// The add forms of the email alerts (~/configuration/Emailalerts/Emailactions.aspx?action=...)
/// </summary>
namespace GARTATRO.CF
{
    public static class Emailactions
    {
        /// <summary>
        /// A post saves (addmailgroup, addeventlogalert, addfilter, addmailreport) and answers JSON. Otherwise
        /// the form's data: the mail groups for the alert and report forms, and for addfilter the alert
        /// (AlertID) with its filters.
        /// </summary>
        public static void Load(ref DataTable Result, ref int AlertID)
        {
            // Actions not named in the switch leave Result and AlertID as the caller passed them.
            HttpContext context = HttpContext.Current;
            string action = context.Request["action"];
            if (context.Request.HttpMethod == "POST")
            {
                context.Response.Write(Save(context, action).GetJson());
                context.Response.End();
                return;
            }
            switch (action)
            {
                case "addeventlogalert":
                case "addmailreport":
                    Result = DB.ExecuteDataset("SELECT Mailgroup FROM tsysMailgroups ORDER BY Mailgroup");
                    break;
                case "addfilter":
                    // If AlertID is missing or not a number, TryParse sets it to 0, and the query
                    // below looks up filters for AlertID 0.
                    int.TryParse(context.Request["AlertID"], out AlertID);
                    Result = DB.ExecuteDataset("SELECT FilterID, Filter FROM tsysEventfilter WHERE AlertID = @p1 ORDER BY Filter", DB.NewDBParameter("@p1", AlertID));
                    break;
            }
        }

        /// <summary>
        /// Each action validates its input, then inserts rows. An unknown action writes nothing and
        /// returns a JSON object without an error.
        /// </summary>
        private static JsReturnObject Save(HttpContext context, string action)
        {
            JsReturnObject json = new JsReturnObject();
            try
            {
                switch (action)
                {
                    case "addmailgroup":
                        string mailgroup = (context.Request["Mailgroup"] ?? "").Trim();
                        if (mailgroup == "")
                            throw new CustomException("Please enter a name for the mail group.");
                        // Checked before the insert so that a repeated name gets a readable
                        // message instead of a second row.
                        if (Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysMailgroups WHERE Mailgroup = @p1", DB.NewDBParameter("@p1", mailgroup))) > 0)
                            throw new CustomException("This mail group already exists.");
                        DB.ExecuteNonQuery("INSERT INTO tsysMailgroups (Mailgroup, Members) VALUES (@p1, @p2)",
                            DB.NewDBParameter("@p1", mailgroup), DB.NewDBParameter("@p2", (context.Request["Members"] ?? "").Trim()));
                        break;
                    case "addeventlogalert":
                        string alertname = (context.Request["Alertname"] ?? "").Trim();
                        if (alertname == "")
                            throw new CustomException("Please enter a name for the alert.");
                        int alertID;
                        DB.ExecuteInsert("INSERT INTO tsysEventAlerts (Alertname, Mailgroup, Eventtype, Enabled) VALUES (@p1, @p2, @p3, 1)", out alertID,
                            DB.NewDBParameter("@p1", alertname), DB.NewDBParameter("@p2", context.Request["Mailgroup"] ?? ""),
                            DB.NewDBParameter("@p3", Convert.ToInt32(context.Request["Eventtype"])));
                        // Passes the new alert's ID back to the page, for example to add filters
                        // to it next.
                        json.ReturnValue = alertID;
                        break;
                    case "addfilter":
                        string filter = (context.Request["Filter"] ?? "").Trim();
                        if (filter == "")
                            throw new CustomException("Please enter a filter.");
                        DB.ExecuteNonQuery("INSERT INTO tsysEventfilter (AlertID, Filter) VALUES (@p1, @p2)",
                            DB.NewDBParameter("@p1", Convert.ToInt32(context.Request["AlertID"])), DB.NewDBParameter("@p2", filter));
                        break;
                    case "addmailreport":
                        // "selected" holds the report queries picked in Mailreports.aspx, separated by commas.
                        string selected = context.Request["selected"] ?? "";
                        // A value of only commas, such as ",,", passes this check but splits into
                        // no entries, so nothing is inserted and no error is returned.
                        if (selected.Trim() == "")
                            throw new CustomException("Please select a report.");
                        // One row per selected report: "a, b,,c" gives the rows "a", "b" and "c",
                        // each with the same mail group.
                        foreach (string report in selected.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            DB.ExecuteNonQuery("INSERT INTO tsysReportMails (Reportquery, Mailgroup) VALUES (@p1, @p2)",
                                DB.NewDBParameter("@p1", report.Trim()), DB.NewDBParameter("@p2", context.Request["Mailgroup"] ?? ""));
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only plain CustomException messages, which are validation messages for the user,
                // skip the log file. Other exceptions, including types derived from it, are logged
                // before their message is returned.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                json.Error = true;
                json.Emsg = ex.Message;
            }
            return json;
        }
    }
}
