<%@ Page Language="C#" AutoEventWireup="true" Inherits="Configuration_updateConfig" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind UpdateConfig.aspx.cs is all that came): what an update has to take into
     account, as CF.UpdateConfig gives it (the scanning servers and their versions, more than one server, custom reports). --%>
<!DOCTYPE html>
<html>
<head><title>Update</title></head>
<body>
    <table id="tblscanservers">
<% foreach (System.Data.DataRow server in scanservers.Rows) { %>
        <tr><td><%= HttpUtility.HtmlEncode(server["Servername"]) %></td><td><%= HttpUtility.HtmlEncode(server["version"]) %></td></tr>
<% } %>
    </table>
<% if (multipleServers) { %>
    <p id="multipleservers">You have more than one scanning server: update each of them.</p>
<% } %>
<% if (customReports) { %>
    <p id="customreports">You have custom reports: check them after the update.</p>
<% } %>
</body>
</html>
