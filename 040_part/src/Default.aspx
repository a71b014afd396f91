<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_Asset_Groups_Default" EnableViewState="false" %>
<%@ Import Namespace="System.Data" %>
<%-- The markup of configuration/AssetGroups/Default.aspx is lost (its code-behind came): a plain page with the lists
     that GARTATRO.CF.AssetGroups.Load fills; a group's assets come from ../Assetgroups/GetGroupCurrent.aspx?GID=. --%>
<!DOCTYPE html>
<html>
<head runat="server"><title>Ralvorix - Asset groups</title></head>
<body>
    <h1>Asset groups</h1>
    <% foreach (var list in new[] { new { Id = "assetgroups", Title = "Static groups", Rows = Assetgroups }, new { Id = "standardgroups", Title = "Built-in groups", Rows = Assetstandardgroups }, new { Id = "dynamicgroups", Title = "Dynamic groups", Rows = AssetgroupsDynamic } }) { %>
    <h2><%= list.Title %></h2>
    <table id="<%= list.Id %>" class="configtable">
        <tr><th>Group</th><th>Assets</th></tr>
        <% foreach (DataRow row in list.Rows.Rows) { %>
        <tr><td><a href="<%= GARTATRO.General.PathPrefix() %>configuration/Assetgroups/GetGroupCurrent.aspx?GID=<%= row["AssetGroupID"] %>" data-group="<%= row["AssetGroupID"] %>"><%= HttpUtility.HtmlEncode(row["AssetGroup"].ToString()) %></a></td><td><%= row["Total"] %></td></tr>
        <% } %>
    </table>
    <% } %>
    <h2>IP locations</h2>
    <table id="iplocations" class="configtable">
        <tr><th>Location</th><th>Assets</th></tr>
        <% foreach (DataRow row in IprangeLocations.Rows) { %><tr><td><%= HttpUtility.HtmlEncode(row["IPLocation"].ToString()) %></td><td><%= row["Total"] %></td></tr><% } %>
    </table>
    <select id="assettypes"><% foreach (DataRow row in Assettypes.Rows) { %><option><%= HttpUtility.HtmlEncode(row["AssetTypename"].ToString()) %></option><% } %></select>
    <p id="scanserver">Scanned from: <%= HttpUtility.HtmlEncode(servername) %></p>
</body>
</html>
