<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_HelpdeskEmail_Default" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind Default.aspx.cs is all that came): the e-mail accounts, the e-mail settings, filters, templates out and in, dispatching rules, automatic close rules and the scan server that fetches the mail, as WS.HelpdeskEmail.Load gives them; the dialogs are HelpdeskEmailActions.aspx's. --%>
<!DOCTYPE html>
<html>
<head><title>Email</title></head>
<body>
<% if (hasherror) { %>    <div id="hasherror">A stored e-mail password was encrypted with another key: enter it again.</div>
<% } %>    <table id="tblaccounts">
<% foreach (System.Data.DataRow r in DsEmailAccounts.Rows) { %>
        <tr data-id="<%= r["accountid"] %>"><td><%= HttpUtility.HtmlEncode(r["address"]) %></td><td><%= HttpUtility.HtmlEncode(r["displayname"]) %></td><td><%= r["default"] %></td><td><%= r["errorincoming"] %>|<%= r["erroroutgoing"] %></td></tr>
<% } %>
    </table>
    <form id="frmsettings">
        <input type="text" id="emailprefix" value="<%= HttpUtility.HtmlAttributeEncode(DsSetup["emailprefix"].ToString()) %>" />
        <input type="text" id="interfacelinkhostname" value="<%= HttpUtility.HtmlAttributeEncode(DsSetup["interfacelinkhostname"].ToString()) %>" />
        <input type="checkbox" id="allowkblinks" <%= ConvertChecked(DsSetup["allowkblinks"].ToString()) %> />
        <textarea id="accepteddomains"><%= HttpUtility.HtmlEncode(DsSetup["accepteddomains"]) %></textarea>
    </form>
    <table id="tblfilters">
<% foreach (System.Data.DataRow r in DsFilters.Rows) { %>
        <tr data-id="<%= r["filterid"] %>"><td><%= r["type"] %></td><td><%= HttpUtility.HtmlEncode(r["filter"]) %></td></tr>
<% } %>
    </table>
<% foreach (var t in new[] { DsTemplates, DsTemplatesIncoming }) { %>
    <table class="tbltemplates">
<% foreach (System.Data.DataRow r in t.Rows) { %>
        <tr data-id="<%= r["templateid"] %>"><td><%= HttpUtility.HtmlEncode(r["name"]) %></td><td><%= HttpUtility.HtmlEncode(r["subject"]) %></td><td><input type="checkbox" <%= ConvertChecked(r["enabled"].ToString()) %> /></td></tr>
<% } %>
    </table>
<% } %>
    <table id="tblrules">
<% foreach (System.Data.DataRow r in DsRules.Rows) { %>
        <tr data-id="<%= r["ruleid"] %>"><td><%= HttpUtility.HtmlEncode(r["name"]) %></td><td><%= HttpUtility.HtmlEncode(r["description"]) %></td><td><input type="checkbox" <%= ConvertChecked(r["enabled"].ToString()) %> /></td></tr>
<% } %>
    </table>
    <table id="tblautoclose">
<% foreach (System.Data.DataRow r in DsAutomaticClose.Rows) { %>
        <tr data-id="<%= r["autocloseid"] %>"><td><%= r["time1"] %>|<%= r["time2"] %>|<%= r["time3"] %></td><td><%= HttpUtility.HtmlEncode(r["message1"]) %></td></tr>
<% } %>
    </table>
    <select id="mailserver">
<% foreach (System.Data.DataRow r in scanservers.Rows) { %>
        <option <%= ConvertChecked(r["mailserver"].ToString()) == "" ? "" : "selected='selected'" %>><%= HttpUtility.HtmlEncode(r["Servername"]) %></option>
<% } %>
    </select>
</body>
</html>
