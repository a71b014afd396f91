<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_HelpdeskUsers_Default" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind Default.aspx.cs is all that came): the teams with their ticket types, the web roles with their members and the old web roles that WS.HelpdeskUsers.Load gives. --%>
<!DOCTYPE html>
<html>
<head><title>Users</title></head>
<body>
    <table id="tblteams">
<% foreach (System.Data.DataRow team in DsTeams.Rows) { %>
        <tr data-id="<%= team["teamid"] %>"><td><%= HttpUtility.HtmlEncode(team["teamname"]) %></td><td><%= HttpUtility.HtmlEncode(team["color"]) %></td><td><%= HttpUtility.HtmlEncode(team["typename"]) %></td></tr>
<% } %>
    </table>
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
