/*
 * Renders an HTML fragment that shows a ticket's current SLA and a form for setting a custom one,
 * writing all markup straight to the given writer. When the request field "one" equals "1", it
 * reads the ticket named by the request field "id" from the database before any markup is written,
 * then shows the SLA name, remaining time and colour. The custom SLA form is written on every
 * call: a name box plus day, hour and minute selects for initial response and for resolve time,
 * each group posting fields suffixed 1 or 2. Visible labels pass through GARTATRO.Tr.Do.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.WebControls.Expressions;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using System.Linq.Expressions;
    using System.Web.UI.WebControls;
    using Newtonsoft.Json.Serialization;
    using Ralvorix;
    using System.Web;
    using System.Web.SessionState;
    using System.Net.Mail;
    using System.Data;
    using System.Data.Common;
    using System.Web.Routing;
    using System.IO.Compression;
    
    
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {

        /// <summary>
        /// Writes the whole fragment in document order; parameterContainer is not read here. The
        /// query result in slas is built first and only read inside the later block that checks the
        /// same "one" condition.
        /// </summary>
        private void __Rendercustomslafrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n");

// Starts empty, so when "one" is not "1" no query runs and the table is never read.
DataTable slas = new DataTable();
// Request[...] searches query string, form, cookies and server variables in turn, so "one" may
// come from any of them.
if (Request["one"] != null && Request["one"]=="1") {
    // The SQL picks the time left by resolvecalc: 0 gives slainitial minus now, otherwise
    // slaresolved minus now. The ticket id goes in as parameter @p1, not as text in the SQL.
    slas = GARTATRO.DB.ExecuteDataset(@"SELECT  htblticket.ticketid, htblticket.ticketstateid, htblticket.sourceid, htblticket.priority, htblticket.fromuserid, htblticket.tickettypeid, htblticket.date, 
                                                        htblticket.agentid, htblusers.department, htblusers.company, GETDATE() AS datenow, CASE WHEN htblticket.resolvecalc = 0 THEN htblticket.slainitial - GETDATE() 
                                                        ELSE htblticket.slaresolved - GETDATE() END AS slatime, htblticket.resolvecalc AS slatype, htblticket.slaname
                                                        FROM htblticket LEFT OUTER JOIN htblusers ON htblusers.userid = htblticket.fromuserid
                                                        WHERE (htblticket.ticketid = @p1)", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
}

            __w.Write(@"
<table cellpadding=""2"" style=""font-family: Arial, Helvetica, sans-serif; font-size: 12px"">
    ");
        // Same test as the query above, so slas holds the query result whenever this block runs.
        if (Request["one"] != null && Request["one"]=="1") {
            __w.Write("\r\n    <tr>\r\n        <td valign=\"top\">\r\n            <label>\r\n                ");
           __w.Write(GARTATRO.Tr.Do("Current SLA")); 
            __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            ");
                // An empty string here means slatime is DBNull, for example when the chosen SLA
                // date column is null. That case, like a missing ticket row, shows "None".
                if (slas.Rows.Count > 0 && slas.Rows[0]["slatime"].ToString() != "") {
                    // SQL Server returns a datetime difference as a datetime counted from
                    // 1900-01-01, so subtracting that base gives the signed time left. Example: 2
                    // h 15 m left arrives as 1900-01-01 02:15 and becomes +02:15:00; 1 h 5 m
                    // overdue arrives as 1899-12-31 22:55 and becomes -01:05:00.
                    TimeSpan tspan = (DateTime)slas.Rows[0]["slatime"] - DateTime.Parse("1900-01-01 00:00:00.000");
                    // A TimeSpan's Days, Hours and Minutes all carry the sign of the whole span,
                    // so multiplying by this factor makes each part non-negative for display and
                    // for the colour test. Zero counts as positive.
                    int isNegative = tspan.Ticks < 0 ? -1 : 1;
                    // Red when overdue, or when under 31 minutes remain in total. Example: 0 d 0 h
                    // 20 m gives red; 0 d 2 h 15 m gives black because hours is 2; 0 d 0 h 0 m
                    // gives red.
                    string color = ((tspan.Days * isNegative == 0) && (tspan.Hours * isNegative == 0) && (tspan.Minutes * isNegative < 31)) || isNegative == -1 ? "#ff0000" : "#000000";
            __w.Write("\r\n            <span title=\" ");
                     // slatype is the resolvecalc column, so bool.Parse expects "True" or "False".
                     // False means the initial response deadline is being timed.
                     __w.Write(bool.Parse(slas.Rows[0]["slatype"].ToString()) == false ? GARTATRO.Tr.Do("Initial response time") : GARTATRO.Tr.Do("Resolve time")); 
            __w.Write("\"\r\n                style=\"color: ");
         __w.Write(color); 
            __w.Write(";\">\r\n                ");
           // The SLA name comes from the database and is HTML-encoded before being written into
           // the page.
           __w.Write(HttpUtility.HtmlEncode(slas.Rows[0]["slaname"])); 
            __w.Write(":&nbsp;<img style=\"margin-right: 5px;\" align=\"absbottom\"\r\n                    alt=\"\" src=\"");
             __w.Write(GARTATRO.General.PathPrefix()); 
            __w.Write("images/");
             // Icon file name follows the same slatype choice as the tooltip: clock_green for
             // initial response, the alarm clock image for resolve.
             __w.Write(bool.Parse(slas.Rows[0]["slatype"].ToString()) == false ? "clock_green" : "alarm-clock-select-remain"); 
            __w.Write(".png\" /><b\r\n                        style=\"margin-right: 2px;\">");
                                               // Example: 1 h 5 m overdue prints "- 0d 1h 5m",
                                               // since every part was made positive above and the
                                               // sign is shown once as a prefix.
                                               __w.Write((isNegative == -1 ? "- " : "") + (tspan.Days * isNegative) + "d " + (tspan.Hours * isNegative) + "h " + (tspan.Minutes * isNegative) + "m"); 
            __w.Write("</b></span>\r\n            ");
                } else {
       // Shown when the ticket row is missing or its SLA time is null.
       __w.Write(GARTATRO.Tr.Do("None")); 
            __w.Write("\r\n            ");
        }
            __w.Write("\r\n        </td>\r\n    </tr>\r\n    ");
        }
            __w.Write(@"
    <tr>
        <td valign=""top"">
            <label>
                ");
           // Everything from here on is written whether or not the current SLA block ran.
           __w.Write(GARTATRO.Tr.Do("Custom SLA")); 
            __w.Write(@":</label>
        </td>
        <td>
            <table>
                <tr>
                    <td>
                        ");
                   __w.Write(GARTATRO.Tr.Do("Name")); 
            // The name box is pre-filled with the translated "Custom SLA" text, so it is never
            // blank on first display.
            __w.Write(":\r\n                    </td>\r\n                    <td>\r\n                        <input type=\"text\" id=\"slaname\" name=\"slaname\" value=\"");
                                                                            __w.Write(GARTATRO.Tr.Do("Custom SLA")); 
            __w.Write(@"""
                            class=""stylish"" style=""width: 198px;"" />
                    </td>
                </tr>
                <tr>
                    <td>
                        ");
                   // Capitalises the first letter of the translated word.
                   __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Hours"))); 
            // Writes a stored static block of UTF-8 page markup from the page's resource by offset
            // and length. The markup between the two labels comes from that block, not from this
            // method.
            base.WriteUTF8ResourceString(__w, 55587, 429, true);
                   __w.Write(GARTATRO.Tr.Do("Initial response time")); 
            __w.Write(@":
                    </td>
                    <td>
                        <div class=""slashuve"">
                            <select id=""sladay1"" name=""sladay1"" class=""selectp"" data-width=""65px"">
                                ");
                           // Offers days 0 to 30; day 1 is pre-selected, so the default initial
                           // response time is one day.
                           for (int i = 0; i < 31; i++) { 
            __w.Write("\r\n                                <option value=\"");
                                         __w.Write(i); 
            __w.Write("\" ");
                                           // The hour and minute selects below mark no option as
                                           // selected, so browsers show their first option, 0.
                                           if (i == 1) { 
            __w.Write("selected=\"selected\" ");
                                                         } 
            __w.Write(">\r\n                                    ");
                               __w.Write(i); 
            __w.Write("</option>\r\n                                ");
                           } 
            __w.Write("\r\n                            </select>\r\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                ");
                           __w.Write(GARTATRO.Tr.Do("days")); 
            __w.Write("\r\n                            </span>\r\n                            <select id=\"slahour1\" name=\"slahour1\" class=\"selectp\" data-width=\"65px\">\r\n                                ");
                           // Hours 0 to 23, so a larger span must be entered as days.
                           for (int i = 0; i < 24; i++) { 
            __w.Write("\r\n                                <option value=\"");
                                         __w.Write(i); 
            __w.Write("\">\r\n                                    ");
                               __w.Write(i); 
            __w.Write("</option>\r\n                                ");
                           } 
            __w.Write("\r\n                            </select>\r\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                ");
                           __w.Write(GARTATRO.Tr.Do("hours")); 
            __w.Write("\r\n                            </span>\r\n                            <select id=\"slaminute1\" name=\"slaminute1\" class=\"selectp\" data-width=\"65px\">\r\n                                ");
                           // Minutes 0 to 59.
                           for (int i = 0; i < 60; i++) { 
            __w.Write("\r\n                                <option value=\"");
                                         __w.Write(i); 
            __w.Write("\">\r\n                                    ");
                               __w.Write(i); 
            __w.Write("</option>\r\n                                ");
                           } 
            __w.Write("\r\n                            </select>\r\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                ");
                           __w.Write(GARTATRO.Tr.Do("minutes")); 
            __w.Write("</span>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td>\r\n                        ");
                   __w.Write(GARTATRO.Tr.Do("Resolve time")); 
            __w.Write(@":
                    </td>
                    <td>
                        <div class=""slashuve"">
                            <select id=""sladay2"" name=""sladay2"" class=""selectp"" data-width=""65px"">
                                ");
                           // Resolve time uses the same ranges and the same default of one day as
                           // initial response, under the field names sladay2, slahour2 and
                           // slaminute2.
                           for (int i = 0; i < 31; i++) { 
            __w.Write("\r\n                                <option value=\"");
                                         __w.Write(i); 
            __w.Write("\" ");
                                           if (i == 1) { 
            __w.Write("selected=\"selected\" ");
                                                         } 
            __w.Write(">\r\n                                    ");
                               __w.Write(i); 
            __w.Write("</option>\r\n                                ");
                           } 
            __w.Write("\r\n                            </select>\r\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                ");
                           __w.Write(GARTATRO.Tr.Do("days")); 
            __w.Write("\r\n                            </span>\r\n                            <select id=\"slahour2\" name=\"slahour2\" class=\"selectp\" data-width=\"65px\">\r\n                                ");
                           for (int i = 0; i < 24; i++) { 
            __w.Write("\r\n                                <option value=\"");
                                         __w.Write(i); 
            __w.Write("\">\r\n                                    ");
                               __w.Write(i); 
            __w.Write("</option>\r\n                                ");
                           } 
            __w.Write("\r\n                            </select>\r\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                ");
                           __w.Write(GARTATRO.Tr.Do("hours")); 
            __w.Write("\r\n                            </span>\r\n                            <select id=\"slaminute2\" name=\"slaminute2\" class=\"selectp\" data-width=\"65px\">\r\n                                ");
                           for (int i = 0; i < 60; i++) { 
            __w.Write("\r\n                                <option value=\"");
                                         __w.Write(i); 
            __w.Write("\">\r\n                                    ");
                               __w.Write(i); 
            __w.Write("</option>\r\n                                ");
                           } 
            __w.Write("\r\n                            </select>\r\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                ");
                           __w.Write(GARTATRO.Tr.Do("minutes")); 
            __w.Write(@"</span>
                        </div>
                    </td>
                </tr>
                <tr>
                    <td>
                        <label style=""font-weight: normal;"" for=""nowdate"">
                            ");
                       // This label is tied by its for attribute to an element with id "nowdate",
                       // which is not written in this method.
                       __w.Write(GARTATRO.Tr.Do("Use now as start date")); 
            // The rest of the fragment, including whatever closes the open tags, comes from this
            // stored resource block. The method returns right after it.
            base.WriteUTF8ResourceString(__w, 56016, 268, true);
        }
    }
}
