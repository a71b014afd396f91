<%@ Page Language="C#" AutoEventWireup="true" Inherits="deployment_ScheduleActions" EnableViewState="false" EnableEventValidation="false" %>
<%-- The page's markup and code-behind are lost; DeploymentSchedules.aspx executes it for its two lists:
     action=loadSchedules (the deployment schedules) and action=loadConfigServers (the servers that deploy). --%>
<% if (Schedules != null) { %>
<table id="schedules" class="normaltable">
    <tr><th>Schedule</th><th>Package</th><th>Type</th><th>Start</th><th>Enabled</th></tr>
    <% foreach (System.Data.DataRow row in Schedules.Rows) { %>
    <tr><td><%= HttpUtility.HtmlEncode(row["ScheduleName"]) %></td><td><%= HttpUtility.HtmlEncode(row["PackageName"]) %></td>
        <td><%= HttpUtility.HtmlEncode(row["ScheduleType"]) %></td>
        <td><%= row["StartDate"] == DBNull.Value ? "" : HttpUtility.HtmlEncode(((DateTime)row["StartDate"]).ToString(GARTATRO.User.Current().DateFormatTime)) %></td>
        <td><%= Convert.ToBoolean(row["Enabled"]) ? "Yes" : "No" %></td></tr>
    <% } %>
</table>
<% if (Schedules.Rows.Count == 0) { %><div class="noresults">No schedules.</div><% } %>
<% } %>
<% if (ConfigServers != null) { %>
<table id="configservers" class="normaltable">
    <tr><th>Server</th><th>Version</th><th>Deployments at once</th></tr>
    <% foreach (System.Data.DataRow row in ConfigServers.Rows) { %>
    <tr><td><%= HttpUtility.HtmlEncode(row["Servername"]) %></td><td><%= HttpUtility.HtmlEncode(row["version"]) %></td>
        <td><%= HttpUtility.HtmlEncode(row["MaxDeployments"]) %></td></tr>
    <% } %>
</table>
<% if (ConfigServers.Rows.Count == 0) { %><div class="noresults">No scanning servers.</div><% } %>
<% } %>
