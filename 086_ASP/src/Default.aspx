<%@ Page Language="C#" MasterPageFile="~/Scanning/Scanning.master" AutoEventWireup="true" Inherits="Scanning_CustomScanning_Default" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind CustomScanning_Default.cshtml.cs is all that came): the files and registry keys the scanning service looks for, and the ignored events; added through CustomScanningActions.aspx. --%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server"><title>Custom scanning</title></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <a href="CustomScanningActions.aspx?action=frmaddTsysfiles">Add file</a> <a href="CustomScanningActions.aspx?action=frmaddTsysregistry">Add registry key</a>
    <table id="Tsysfiles">
<% foreach (System.Data.DataRow f in TsysFiles.Rows) { %>
        <tr data-id="<%= f["FileID"] %>"><td><input type="checkbox" disabled="disabled" <%= ConvertChecked(f["Enabled"].ToString()) %>/></td><td><%= HttpUtility.HtmlEncode(f["decodedname"]) %></td><td><a href="CustomScanningActions.aspx?action=delTsysfiles&amp;id=<%= f["FileID"] %>">delete</a></td></tr>
<% } %>
    </table>
    <table id="Tsysregistry">
<% foreach (System.Data.DataRow r in TsysRegistry.Rows) { %>
        <tr data-id="<%= r["RegID"] %>"><td><input type="checkbox" disabled="disabled" <%= ConvertChecked(r["Enabled"].ToString()) %>/></td><td><%= HttpUtility.HtmlEncode(r["Rootkey"] + "\\" + r["Regpath"]) %></td><td><%= HttpUtility.HtmlEncode(r["Regvalue"]) %></td><td><a href="CustomScanningActions.aspx?action=delTsysregistry&amp;id=<%= r["RegID"] %>">delete</a></td></tr>
<% } %>
    </table>
    <table id="Tsyseventignore">
<% foreach (System.Data.DataRow r in Tsyseventignore.Rows) { %>
        <tr data-id="<%= r["IgnoreID"] %>"><td><%= HttpUtility.HtmlEncode(r["Sourcename"]) %></td><td><%= HttpUtility.HtmlEncode(r["Eventcode"]) %></td><td><%= HttpUtility.HtmlEncode(r["Comment"]) %></td></tr>
<% } %>
    </table>
</asp:Content>
