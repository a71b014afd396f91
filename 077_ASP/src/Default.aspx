<%@ Page Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" Inherits="Configuration_Emailalerts_Default" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%-- The page's markup is lost (its code-behind Default.aspx.cs is all that came): the mail reports, the event-log
     alerts with their filters, the mail groups, the send schedules and the mail settings that CF.EmailAlerts.Load
     gives; Emailactions.aspx adds each. --%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server"><title>Configuration | Email alerts</title></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<div class="configbartop">Mail reports</div>
<a href="Emailactions.aspx?action=addmailreport">Add mail report</a>
<table id="mailreports">
    <tr><th>Report</th><th>Mail group</th></tr>
    <% foreach (System.Data.DataRow row in Reports.Rows) { %>
    <tr><td><%= HttpUtility.HtmlEncode(row["Reporttitle"]) %></td><td><%= HttpUtility.HtmlEncode(row["Mailgroup"]) %></td></tr>
    <% } %>
</table>
<table id="reportschedules">
    <tr><th>Day</th><th>Time</th><th>Enabled</th></tr>
    <% foreach (System.Data.DataRow row in ReportSchedules.Rows) { %>
    <tr><td><%= HttpUtility.HtmlEncode(row["Weekday"]) %></td><td><%= HttpUtility.HtmlEncode(row["Sendtime"]) %></td><td><input type="checkbox" disabled="disabled" <%= ConvertChecked(row["Enabled"].ToString()) %>/></td></tr>
    <% } %>
</table>
<div class="configbar">Event log alerts</div>
<a href="Emailactions.aspx?action=addeventlogalert">Add event log alert</a>
<table id="eventalerts">
    <tr><th>Alert</th><th>Event type</th><th>Mail group</th><th>Enabled</th><th>Filter</th></tr>
    <% foreach (System.Data.DataRow row in TsysEventAlerts.Rows) { %>
    <tr><td><%= HttpUtility.HtmlEncode(row["Alertname"]) %></td><td><%= HttpUtility.HtmlEncode(row["Eventtype"]) %></td><td><%= HttpUtility.HtmlEncode(row["Mailgroup"]) %></td>
        <td><input type="checkbox" disabled="disabled" <%= ConvertChecked(row["Enabled"].ToString()) %>/></td>
        <td><%= HttpUtility.HtmlEncode(row["Filter"]) %> <a href="Emailactions.aspx?action=addfilter&amp;AlertID=<%= row["AlertID"] %>">Add filter</a></td></tr>
    <% } %>
</table>
<div class="configbar">Mail groups</div>
<a href="Emailactions.aspx?action=addmailgroup">Add mail group</a>
<table id="mailgroups">
    <tr><th>Mail group</th><th>Members</th><th></th></tr>
    <% foreach (System.Data.DataRow row in Mailgroups.Rows) { %>
    <tr><td><%= HttpUtility.HtmlEncode(row["Mailgroup"]) %></td><td><%= HttpUtility.HtmlEncode(row["Members"]) %></td><td><%= GetImgRep(row["Reports"].ToString()) %><%= GetImgAl(row["Alerts"].ToString()) %></td></tr>
    <% } %>
</table>
<div class="configbar">Mail settings</div>
<table id="mailconfig">
    <tr><td>Sending server:</td><td><select name="Scanserver"><% foreach (System.Data.DataRow row in Servers.Rows) { %><option <%= row["Servername"].ToString() == Scanserver ? "selected=\"selected\"" : "" %>><%= HttpUtility.HtmlEncode(row["Servername"]) %></option><% } %></select></td></tr>
    <% if (MailConfig.Rows.Count > 0) { %>
    <tr><td>SMTP server:</td><td><%= HttpUtility.HtmlEncode(MailConfig.Rows[0]["SMTPServer"]) %>:<%= HttpUtility.HtmlEncode(MailConfig.Rows[0]["SMTPPort"]) %></td></tr>
    <tr><td>From:</td><td><%= HttpUtility.HtmlEncode(MailConfig.Rows[0]["Fromaddress"]) %></td></tr>
    <% } %>
</table>
</asp:Content>
