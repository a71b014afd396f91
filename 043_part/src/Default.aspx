<%@ Page Language="C#" MasterPageFile="~/Scanning/Scanning.master" AutoEventWireup="true" Inherits="Scanning_ScanningMethods_ScanServer" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind Default.aspx.cs is all that came, a piece of Scanning_ScanningMethods_ScanServer): the scanning servers and the chosen one's active scanning settings (Page_PreRender), set through ScanningServerActions.aspx?action=editASsettings. --%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server"><title>Scanning methods</title></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <table id="tblServers"><% foreach (System.Data.DataRow s in ServerDetails.Rows) { %><tr><td><a href="ScanServer.aspx?Server=<%= HttpUtility.UrlEncode(s["Servername"].ToString()) %>"><%= HttpUtility.HtmlEncode(s["Servername"]) %></a></td><td><%= HttpUtility.HtmlEncode(s["version"]) %></td><td><%= HttpUtility.HtmlEncode(s["Servicelastpolled"]) %></td></tr><% } %></table>
    <div id="activescanning" data-server="<%= HttpUtility.HtmlAttributeEncode(Scanserver) %>">
        <span id="minTime"><%= ActiveScanningMinimumRescanTimedays %> days <%= ActiveScanningMinimumRescanTimehours %> hours</span>
        <span id="maxTime"><%= ActiveScanningMaximumRescanTimedays %> days <%= ActiveScanningMaximumRescanTimehours %> hours</span>
        <span id="interval"><%= ActiveScanningMinutes %> minutes</span>
    </div>
    <div id="licensedAssets"><%= licensedAssets %></div>
</asp:Content>
