<%@ Page Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="true" Inherits="events" EnableViewState="false" %>
<%@ Import Namespace="System.Data" %>
<%-- The page's markup is lost (its code-behind events.aspx.cs is all that came): a plain tab with the source filter
     the code-behind fills and the page of the asset's event log entries it reads (reclength from start). --%>
<asp:Content ID="Content1" ContentPlaceHolderID="assethead" Runat="Server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="assetdetail" Runat="Server">
    <asp:DropDownList ID="source" runat="server" />
    <table id="events" class="assetdetails">
        <tr><th>Time</th><th>Source</th><th>Event</th><th>Type</th><th>Message</th></tr>
        <% foreach (DataRow row in DsEvents.Rows) { %>
        <tr><td><%= row["TimeGenerated"] is DateTime ? ((DateTime)row["TimeGenerated"]).ToString(GARTATRO.User.Current().DateFormatTime) : "" %></td><td><%= HttpUtility.HtmlEncode(row["Sourcename"]) %></td><td><%= row["Eventcode"] %></td><td><%= row["Eventtype"] %></td><td><%= HttpUtility.HtmlEncode(row["Message"]) %></td></tr>
        <% } %>
    </table>
    <% if (start > 0) { %><a id="previous" href="events.aspx?AssetID=<%= HttpUtility.UrlEncode(Request["AssetID"]) %>&amp;source=<%= HttpUtility.UrlEncode(recsource) %>&amp;start=<%= Math.Max(0, start - reclength) %>">Previous</a><% } %>
    <% if (DsEvents.Rows.Count == reclength) { %><a id="next" href="events.aspx?AssetID=<%= HttpUtility.UrlEncode(Request["AssetID"]) %>&amp;source=<%= HttpUtility.UrlEncode(recsource) %>&amp;start=<%= start + reclength %>">Next</a><% } %>
</asp:Content>
