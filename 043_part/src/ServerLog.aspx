<%@ Page Language="C#" MasterPageFile="~/Scanning/Scanning.master" AutoEventWireup="true" Inherits="Scanning_ScanningMethods_ServerLog" EnableViewState="false" %>
<%-- The scan server log: the scanning servers, and the chosen one's messages (CF.ServerLog.Load), newest first. --%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server"><title>Scan server log</title></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div id="servers"><% foreach (System.Data.DataRow s in Servers.Rows) { %><a href="ServerLog.aspx?Server=<%= HttpUtility.UrlEncode(s["Servername"].ToString()) %>"><%= HttpUtility.HtmlEncode(s["Servername"]) %></a> <% } %></div>
    <table id="serverlog" data-server="<%= HttpUtility.HtmlAttributeEncode(Scanserver) %>">
<% foreach (System.Data.DataRow r in Result.Rows) { %>
        <tr><td><img src="<%= GARTATRO.General.PathPrefix() %>images/<%= r["icon"] %>" alt=""/></td><td><%= HttpUtility.HtmlEncode(r["Type"]) %></td><td><%= HttpUtility.HtmlEncode(r["Message"]) %></td><td><%= HttpUtility.HtmlEncode(r["Added"]) %></td></tr>
<% } %>
    </table>
</asp:Content>
