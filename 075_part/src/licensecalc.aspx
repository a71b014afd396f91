<%@ Page Language="C#" AutoEventWireup="true" Inherits="licensecalc" MasterPageFile="~/Software/Software.master" EnableViewState="false" %>
<%@ Import Namespace="System.Data" %>
<%-- licensecalc.aspx's markup is lost (its code-behind, 075, reads the named query web50softwarelicenses): a plain table
     of each licensed title's installations on active assets against the licences bought. --%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server" />
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<div class="configbar">Software license compliance
    <a class="btn" href="<%=GARTATRO.General.PathPrefix()%>exportlicenses.aspx?type=software">Export to Excel</a></div>
<table id="tblsoftwarelicenses" class="licensecalc">
    <tr><% foreach (DataColumn col in dscomputers.Columns) { if (col.ColumnName != "LicenseidID") { %><th><%=HttpUtility.HtmlEncode(col.ColumnName)%></th><% } } %></tr>
    <% foreach (DataRow row in dscomputers.Rows) { %>
    <tr data-id="<%=row["LicenseidID"]%>" class="<%=Convert.ToInt32(row["Available"]) < 0 ? "notcompliant" : "compliant"%>"><% foreach (DataColumn col in dscomputers.Columns) { if (col.ColumnName != "LicenseidID") { %><td><%=HttpUtility.HtmlEncode(row[col].ToString())%></td><% } } %></tr>
    <% } %>
</table>
</asp:Content>
