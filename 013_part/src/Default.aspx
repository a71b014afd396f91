<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_HelpdeskUsers_Default" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind Default.aspx.cs is all that came): the teams with their ticket types, the agents and clients (WS.HelpdeskUsers.Users, 100 a page), the web roles with their members and the old web roles that WS.HelpdeskUsers.Load gives. --%>
<!DOCTYPE html>
<html>
<head><title>Users</title></head>
<body>
    <table id="tblteams">
<% foreach (System.Data.DataRow team in DsTeams.Rows) { %>
        <tr data-id="<%= team["teamid"] %>"><td><%= HttpUtility.HtmlEncode(team["teamname"]) %></td><td><%= HttpUtility.HtmlEncode(team["color"]) %></td><td><%= HttpUtility.HtmlEncode(team["typename"]) %></td></tr>
<% } %>
    </table>
    <table id="tblusers" data-count="<%= count %>">
<% foreach (System.Data.DataRow user in DsUser.Rows) { %>
        <tr data-id="<%= user["userid"] %>" data-agentid="<%= user["agentid"] %>"><td><%= HttpUtility.HtmlEncode(user["name"]) %></td><td><%= HttpUtility.HtmlEncode(user["emails"]) %></td><td><%= HttpUtility.HtmlEncode(user["userdomain"] + "\\" + user["username"]) %></td><td><%= user["agentid"] == DBNull.Value ? "Client" : "Agent" %></td><td><%= user["teams"] %></td></tr>
<% } %>
    </table>
<% for (int i = 0; i * 100 < count; i++) { %><a href="?page=<%= i %>"><%= i + 1 %></a> <% } %>
    <table id="tblpermissions">
<% foreach (var role in DsRoles.Values) { %>
        <tr data-id="<%= role.RoleID %>"><td><%= HttpUtility.HtmlEncode(role.Name) %></td><td><%= HttpUtility.HtmlEncode(string.Join(", ", role.Members)) %></td></tr>
<% } %>
    </table>
    <table id="oldwebroles">
<% foreach (System.Data.DataRow role in OldWebroles.Rows) { %>
        <tr><td><%= HttpUtility.HtmlEncode(role["AuthID"]) %></td></tr>
<% } %>
    </table>
</body>
</html>
