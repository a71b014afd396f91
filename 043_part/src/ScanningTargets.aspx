<%@ Page Language="C#" MasterPageFile="~/Scanning/Scanning.master" AutoEventWireup="true" Inherits="Scanning_ScanningMethods_ScanningTargets" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind ScanningTargets.aspx.cs is all that came): the scanning targets of one scanning server (CF.ScanningTargets.Load), 100 a page, filtered by enabled (f1), type (f2), target (f3) and description (f4). --%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server"><title>Scanning targets</title></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <form method="get" action="ScanningTargets.aspx">
        <input type="hidden" name="Server" value="<%= HttpUtility.HtmlAttributeEncode(Scanserver) %>"/>
        <input type="text" name="f3" value="<%= HttpUtility.HtmlAttributeEncode(target) %>"/>
        <input type="text" name="f4" value="<%= HttpUtility.HtmlAttributeEncode(description) %>"/>
        <input type="submit" value="Filter"/>
    </form>
    <table id="tblScanningTargets" data-server="<%= HttpUtility.HtmlAttributeEncode(Scanserver) %>" data-count="<%= amount %>">
<% foreach (System.Data.DataRow row in Targets.Rows) { %>
        <tr data-type="<%= row["Targettype"] %>"><td><input type="checkbox" class="checkenabled" <%= ConvertChecked(row["Enabled"].ToString()) %>/></td><td><%= HttpUtility.HtmlEncode(row["stnm"]) %></td><td><%= HttpUtility.HtmlEncode(row["Target"]) %></td><td><%= HttpUtility.HtmlEncode(row["Description"]) %></td><td><%= HttpUtility.HtmlEncode(row["LastScanned"]) %></td><td><%= HttpUtility.HtmlEncode(row["ErrorText"]) %></td><td><%= HttpUtility.HtmlEncode(row["scantime"]) %></td></tr>
<% } %>
    </table>
<% for (int i = 0; i * 100 < amount; i++) { %><a href="?Server=<%= HttpUtility.UrlEncode(Scanserver) %>&amp;page=<%= i %>"><%= i + 1 %></a> <% } %>
</asp:Content>
