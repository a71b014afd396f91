<%@ Page Language="C#" MasterPageFile="~/Scanning/Scanning.master" AutoEventWireup="true" Inherits="Scanning_ScanningMethods_ScanServer" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind ScanServer.aspx.cs is all that came): one scanning server's exclusions, filters, report targets and preferred domain controllers (CF.ScanningMethods.Load). --%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server"><title>Scanning server</title></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div id="servers"><% foreach (System.Data.DataRow s in Servers.Rows) { %><a href="ScanServer.aspx?Server=<%= HttpUtility.UrlEncode(s["Servername"].ToString()) %>"><%= HttpUtility.HtmlEncode(s["Servername"]) %></a> <% } %></div>
    <h2 id="scanserver"><%= HttpUtility.HtmlEncode(Scanserver) %></h2>
    <div id="licensedAssets"><%= licensedAssets %></div>
    <table id="tblIpExclude"><% foreach (System.Data.DataRow r in IpExclude.Rows) { %><tr><td><%= HttpUtility.HtmlEncode(r["IPaddress"]) %></td><td><%= HttpUtility.HtmlEncode(r["Comment"]) %></td></tr><% } %></table>
    <table id="tblDonotscan"><% foreach (System.Data.DataRow r in Donotscan.Rows) { %><tr><td><%= HttpUtility.HtmlEncode(r["AssetName"]) %></td><td><%= HttpUtility.HtmlEncode(r["Comment"]) %></td></tr><% } %></table>
    <table id="tblExcludeDomain"><% foreach (System.Data.DataRow r in ExcludeDomain.Rows) { %><tr><td><%= HttpUtility.HtmlEncode(r["DomainName"]) %></td><td><%= HttpUtility.HtmlEncode(r["Comment"]) %></td></tr><% } %></table>
    <table id="tblExcludeType"><% foreach (System.Data.DataRow r in ExcludeType.Rows) { %><tr><td><%= HttpUtility.HtmlEncode(r["AssetTypename"]) %></td></tr><% } %></table>
    <table id="tblEventIgnore"><% foreach (System.Data.DataRow r in EventIgnore.Rows) { %><tr><td><%= HttpUtility.HtmlEncode(r["Sourcename"]) %></td><td><%= HttpUtility.HtmlEncode(r["Eventcode"]) %></td></tr><% } %></table>
    <table id="tblReportScan"><% foreach (System.Data.DataRow r in ReportScan.Rows) { %><tr><td><%= HttpUtility.HtmlEncode(r["Reporttitle"]) %></td></tr><% } %></table>
    <table id="tblOUfilter"><% foreach (System.Data.DataRow r in OUfilter.Rows) { %><tr><td><%= HttpUtility.HtmlEncode(r["OU"]) %></td></tr><% } %></table>
    <table id="tblSitefilter"><% foreach (System.Data.DataRow r in Sitefilter.Rows) { %><tr><td><%= HttpUtility.HtmlEncode(r["Sitename"]) %></td></tr><% } %></table>
    <table id="tblDomainControllers"><% foreach (System.Data.DataRow r in DomainControllers.Rows) { %><tr data-id="<%= r["DomainControllerID"] %>"><td><%= HttpUtility.HtmlEncode(r["DomainControllerDns"]) %></td><td><%= HttpUtility.HtmlEncode(r["DomainNetbios"]) %></td></tr><% } %></table>
</asp:Content>
