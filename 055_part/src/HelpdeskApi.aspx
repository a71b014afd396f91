<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_Api_HelpdeskApi" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind apiactions.2.aspx.cs is all that came): the API keys (apikeys, tsysApiKeys)
     with the links to ApiActions.aspx that add, edit and delete them. --%>
<!DOCTYPE html>
<html>
<head><title>API</title></head>
<body>
    <a href="ApiActions.aspx?action=addapikey">Add API key</a>
    <table id="tblapikeys">
<% foreach (System.Data.DataRow key in apikeys.Rows) { %>
        <tr data-id="<%= key["keyid"] %>"><td><%= HttpUtility.HtmlEncode(key["description"]) %></td><td><a href="ApiActions.aspx?action=editapikey&amp;id=<%= key["keyid"] %>">Edit</a></td><td><a href="ApiActions.aspx?action=deleteapikey&amp;id=<%= key["keyid"] %>">Delete</a></td></tr>
<% } %>
    </table>
</body>
</html>
