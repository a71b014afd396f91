<%@ Page Language="C#" MasterPageFile="~/Scanning/Scanning.master" AutoEventWireup="true" Inherits="scanning_Credentials_Default" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind Default.aspx.cs is all that came): the scanning credentials with their type and in-use flag, the global credentials, and the credential mappings (CF.Credentials.Load). Passwords are never shown. --%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server"><title>Scanning credentials</title></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<% if (hasherror) { %>    <div id="hasherror">Some credentials were stored with another encryption key: enter their passwords again.</div>
<% } %>
    <table id="tblcredentials">
<% foreach (System.Data.DataRow c in Credentials.Rows) { %>
        <tr data-id="<%= c["CredID"] %>"><td><%= HttpUtility.HtmlEncode(c["Credname"]) %></td><td><%= CheckLoginAssigned(c["Username"].ToString()) %></td><td><%= GetType(c["Credtype"], c["Flags"].ToString()) %></td><td><%= InUse(Convert.ToInt32(c["CredID"])) ? "in use" : "not used" %></td><td><a href="credentialsactions.aspx?action=editcred&amp;id=<%= c["CredID"] %>">edit</a></td></tr>
<% } %>
    </table>
    <table id="tblglobalcredentials">
<% foreach (System.Data.DataRow c in Globalcredentials.Rows) { %>
        <tr><td><%= HttpUtility.HtmlEncode(c["Credname"]) %></td><td><%= CheckLoginAssigned(c["Username"].ToString()) %></td><td><%= GetType(c["Credtype"], c["Flags"].ToString()) %></td></tr>
<% } %>
    </table>
    <table id="tblmappings">
<% foreach (System.Data.DataRow m in CredentialMappings.Rows) { %>
        <tr><td><%= HttpUtility.HtmlEncode(m["type"]) %></td><td><%= HttpUtility.HtmlEncode(m["mapping"]) %></td><td><%= HttpUtility.HtmlEncode(m["Credname"]) %></td><td><%= m["Priority"] %></td></tr>
<% } %>
    </table>
</asp:Content>
