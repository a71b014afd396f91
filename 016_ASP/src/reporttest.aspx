<%@ Page Language="C#" AutoEventWireup="true" Inherits="reporttest" ResponseEncoding="utf-8" EnableViewState="false" %>
<%-- The markup of ~/reporttest.aspx is lost: a plain page with the fields its code-behind (016) fills. The report's
     rows are read by the page's script from url (~/reportjson.aspx), which is not rewritten. --%>
<!DOCTYPE html>
<html>
<head><title><%= HttpUtility.HtmlEncode(title) %> | Ralvorix</title></head>
<body>
    <h1 id="reporttitle"><%= HttpUtility.HtmlEncode(title) %></h1>
    <% if (!isreadonly) { %><a id="editreport" href="<%= GARTATRO.General.PathPrefix() %>editreport.aspx?det=<%= HttpUtility.UrlEncode(reportname) %><%= HttpUtility.HtmlAttributeEncode(dbparams) %>">Edit report</a><% } %>
    <table id="report" data-report="<%= HttpUtility.HtmlAttributeEncode(reportname) %>" data-url="<%= HttpUtility.HtmlAttributeEncode(url) %>" data-licensedassets="<%= licensedAssets %>"></table>
</body>
</html>
