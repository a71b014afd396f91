<%@ Page Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="true" Inherits="softcomp" EnableViewState="false" %>
<%@ Import Namespace="System.Data" %>
<%-- The page's markup is lost (its code-behind softcomp.cs is all that came): a plain tab with the tables that
     GARTATRO.WS.Softcomp.Load fills: the asset's software, product keys and SQL servers. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="assethead" Runat="Server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="assetdetail" Runat="Server">
    <table id="software" class="assetdetails">
        <tr><th>Software</th><th>Version</th><th>Publisher</th><th>Installed</th></tr>
        <% foreach (DataRow row in DsSoftware.Rows) { %>
        <tr><td><a href="<%= GARTATRO.General.PathPrefix() %>report.aspx?det=web50findsoftware&amp;@soft=<%= row["SoftID"] %>"><%= HttpUtility.HtmlEncode(row["softwareName"]) %></a></td><td><%= HttpUtility.HtmlEncode(row["softwareVersion"]) %></td><td><%= HttpUtility.HtmlEncode(row["SoftwarePublisher"]) %></td><td><%= row["Installdate"] is DateTime ? ((DateTime)row["Installdate"]).ToString(GARTATRO.User.Current().DateFormat) : "" %></td></tr>
        <% } %>
    </table>
    <table id="serials" class="assetdetails">
        <tr><th>Product</th><th>Product key</th><th>Product ID</th></tr>
        <% foreach (DataRow row in DsSerials.Rows) { %>
        <tr><td><%= HttpUtility.HtmlEncode(row["Product"]) %></td><td><%= HttpUtility.HtmlEncode(row["ProductKey"]) %></td><td><%= HttpUtility.HtmlEncode(row["ProductID"]) %></td></tr>
        <% } %>
    </table>
    <table id="sqlservers" class="assetdetails">
        <tr><th>SQL server</th><th>Edition</th><th>Version</th></tr>
        <% foreach (DataRow row in DsSqlServer.Rows) { %>
        <tr><td><%= HttpUtility.HtmlEncode(row["serviceName"]) %></td><td><%= HttpUtility.HtmlEncode(row["skuName"]) %></td><td><%= HttpUtility.HtmlEncode(row["displayVersion"]) %></td></tr>
        <% } %>
    </table>
</asp:Content>
