<%@ Page Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" Inherits="configuration_DatabaseReplication_Default" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%-- The page's markup is lost (its code-behind is all that came, in 068 and 072): the remote databases and the
     replication schedules that CF.DatabaseReplication.Load gives; RemoteDatabaseActions.aspx adds and edits one. --%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server"><title>Configuration | Database replication</title></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<div class="configbartop">Remote databases</div>
<a href="RemoteDatabaseActions.aspx?action=addRemoteDatabase" id="addremotedatabase">Add remote database</a>
<table id="remotedatabases">
    <tr><th>IP or DNS address</th><th>Port</th><th>Description</th><th>Schedule</th><th>Enabled</th><th></th></tr>
    <% foreach (System.Data.DataRow row in RemoteServers.Rows) { %>
    <tr><td><%= HttpUtility.HtmlEncode(row["IP/DNS"]) %></td><td><%= HttpUtility.HtmlEncode(row["port"]) %></td>
        <td><%= HttpUtility.HtmlEncode(row["Description"]) %></td><td><%= HttpUtility.HtmlEncode(row["ScheduleName"]) %></td>
        <td><input type="checkbox" disabled="disabled" <%= ConvertChecked(row["enabled"].ToString()) %>/></td>
        <td><a href="RemoteDatabaseActions.aspx?action=editRemoteDatabase&amp;id=<%= row["RemoteID"] %>">Edit</a></td></tr>
    <% } %>
</table>
<div class="configbar">Schedules</div>
<table id="replicationschedules">
    <tr><th>Schedule</th><th>Start time</th></tr>
    <% foreach (System.Data.DataRow row in Schedules.Rows) { %>
    <tr><td><a href="ShowSchedule.aspx?id=<%= row["ScheduleID"] %>"><%= HttpUtility.HtmlEncode(row["ScheduleName"]) %></a></td><td><%= HttpUtility.HtmlEncode(row["Starttime"]) %></td></tr>
    <% } %>
</table>
</asp:Content>
