<%@ Page Language="C#" AutoEventWireup="true" Inherits="licensecalsSQL" MasterPageFile="~/Software/Software.master" EnableViewState="false" %>
<%@ Import Namespace="System.Data" %>
<%-- licensecalcSQL.aspx's markup is lost (its code-behind licensecalsSQL, 051, reads the named queries web50SQLlicenses
     and web50SQLLicensesMissing and the SQL licence types): plain tables of each server group's servers and licences,
     and of the SQL servers no group covers. --%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server" />
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<div class="configbar">SQL Server license compliance
    <a class="btn" href="<%=GARTATRO.General.PathPrefix()%>exportlicenses.aspx?type=sql">Export to Excel</a></div>
<ul id="sqllicensetypes"><% foreach (DataRow type in licenseTypes.Rows) { %><li data-type="<%=type["LicenseType"]%>"><%=HttpUtility.HtmlEncode(type["LicenseTypeName"].ToString())%></li><% } %></ul>
<table id="tblsqlcompliance" class="licensecalc">
    <tr><% foreach (DataColumn col in dscomputers.Columns) { if (col.ColumnName != "LicenseID" && col.ColumnName != "TypeID") { %><th><%=HttpUtility.HtmlEncode(col.ColumnName)%></th><% } } %></tr>
    <% foreach (DataRow row in dscomputers.Rows) { %>
    <tr data-id="<%=row["LicenseID"]%>"><% foreach (DataColumn col in dscomputers.Columns) { if (col.ColumnName != "LicenseID" && col.ColumnName != "TypeID") { %><td><%=HttpUtility.HtmlEncode(row[col].ToString())%></td><% } } %></tr>
    <% } %>
</table>
<h3>SQL Servers without a license</h3>
<table id="tblsqlmissing" class="licensecalc">
    <tr><th>Asset</th><th>Version</th><th>Edition</th></tr>
    <% foreach (DataRow row in missingLicenses.Rows) { %>
    <tr data-id="<%=row["AssetID"]%>"><td><%=HttpUtility.HtmlEncode(row["AssetName"].ToString())%></td><td><%=HttpUtility.HtmlEncode(row["Version"].ToString())%></td><td><%=HttpUtility.HtmlEncode(row["Edition"].ToString())%></td></tr>
    <% } %>
</table>
</asp:Content>
