<%@ Page Language="C#" AutoEventWireup="true" Inherits="Scanning_ScanningMethods_IpRangeSchedule" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind IpRangeSchedule.aspx.cs is all that came): the schedule of one scanning target (CF.ScanningServerActions.LoadSchedule; type=IPrange&IprangeID, AssetGroup&AssetGroupScanID, Adsischedule, userschedule or EventlogScan&ScheduleID): the days it is scanned on and at what time. --%>
<!DOCTYPE html>
<html>
<head><title>Schedule</title></head>
<body>
    <table id="schedule">
<% string[] days = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };
   if (SchedInformation != null && SchedInformation.Table.Columns.Contains("Day1")) {
       for (int i = 1; i <= 7; i++) { %>
        <tr><td><%= days[i - 1] %></td><td><%= SchedInformation["Day" + i].ToString() == "True" ? "yes" : "no" %></td><td><%= HttpUtility.HtmlEncode(SchedInformation["Day" + i + "time"]) %></td></tr>
<%     }
   } else if (SchedInformation != null && SchedInformation.Table.Columns.Contains("EveryX")) { %>
        <tr><td>Every</td><td><%= HttpUtility.HtmlEncode(SchedInformation["EveryXvalue"]) %></td><td><%= HttpUtility.HtmlEncode(SchedInformation["EveryX"]) %></td></tr>
<% } %>
    </table>
<% if (SchedInformation != null && SchedInformation.Table.Columns.Contains("Recurring") && SchedInformation["Recurring"].ToString() == "True") { %>    <div id="recurring">Every <%= HttpUtility.HtmlEncode(SchedInformation["Waittime"]) %> <%= SchedInformation["Minutes"].ToString() == "True" ? "minutes" : "hours" %></div>
<% } %>
</body>
</html>
