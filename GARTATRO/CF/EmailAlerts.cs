using System;
using System.Data;

/// <summary>
/// Email alerts overview (~/configuration/Emailalerts/Default.aspx)
/// </summary>
namespace GARTATRO.CF
{
    public static class EmailAlerts
    {
        /// <summary>
        /// The event-log alerts (one row per filter, Filter empty for an alert without one), the mailed reports,
        /// the mail groups (with whether they get reports and alerts), the scanning servers, the one that sends
        /// the mails (Scanserver), the send schedules of the mail reports and the mail settings.
        /// </summary>
        public static void Load(ref DataTable TsysEventAlerts, ref DataTable Reports, ref DataTable Mailgroups, ref DataTable Servers, ref string Scanserver, ref DataTable ReportSchedules, ref DataTable MailConfig)
        {
            TsysEventAlerts = DB.ExecuteDataset("SELECT tsysEventAlerts.AlertID, tsysEventAlerts.Alertname, tsysEventAlerts.Mailgroup, " +
                "CASE tsysEventAlerts.Eventtype WHEN 1 THEN 'Error' WHEN 2 THEN 'Warning' WHEN 4 THEN 'Information' WHEN 8 THEN 'Audit success' WHEN 16 THEN 'Audit failure' ELSE '' END AS Eventtype, " +
                "tsysEventAlerts.Enabled, tsysEventfilter.FilterID, tsysEventfilter.Filter FROM tsysEventAlerts " +
                "LEFT OUTER JOIN tsysEventfilter ON tsysEventfilter.AlertID = tsysEventAlerts.AlertID ORDER BY tsysEventAlerts.Alertname, tsysEventfilter.Filter");
            Reports = DB.ExecuteDataset("SELECT tsysReportMails.ReportMailID, tsysReportMails.Reportquery, tsysreports.Reporttitle, tsysReportMails.Mailgroup FROM tsysReportMails " +
                "LEFT OUTER JOIN tsysreports ON tsysreports.Reportquery = tsysReportMails.Reportquery ORDER BY tsysReportMails.Mailgroup, tsysreports.Reporttitle");
            Mailgroups = DB.ExecuteDataset("SELECT Mailgroup, Members, " +
                "CASE WHEN EXISTS (SELECT ReportMailID FROM tsysReportMails WHERE tsysReportMails.Mailgroup = tsysMailgroups.Mailgroup) THEN 'True' ELSE 'False' END AS Reports, " +
                "CASE WHEN EXISTS (SELECT AlertID FROM tsysEventAlerts WHERE tsysEventAlerts.Mailgroup = tsysMailgroups.Mailgroup) THEN 'True' ELSE 'False' END AS Alerts " +
                "FROM tsysMailgroups ORDER BY tsysMailgroups.Mailgroup");
            Servers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            ReportSchedules = DB.ExecuteDataset("SELECT ScheduleID, Weekday, Sendtime, Enabled FROM tsysReportSchedules ORDER BY ScheduleID");
            MailConfig = DB.ExecuteDataset("SELECT Servername, SMTPServer, SMTPPort, Fromaddress FROM tsysMailConfig");
            if (MailConfig.Rows.Count > 0)
            {
                Scanserver = MailConfig.Rows[0]["Servername"].ToString();
            }
        }
    }
}
