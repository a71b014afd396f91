<%@ Page Language="C#" AutoEventWireup="true" Inherits="Configuration_Emailalerts_Emailactions" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%-- The page's markup is lost (its code-behind and designer are all that came): the add forms of the email
     alerts by action (the designer's forms Form1 = mail group, frmaddmailreport, frmAddeventlogalert, frmAddfilter);
     each posts back to this page with the same action, and CF.Emailactions.Load saves it and answers JSON. --%>
<% string action = Request["action"]; %>
<% if (action == "addmailgroup") { %>
<form id="Form1" method="post" action="Emailactions.aspx?action=addmailgroup">
    <label for="Mailgroup">Mail group:</label> <input type="text" id="Mailgroup" name="Mailgroup"/>
    <label for="Members">Members (addresses separated by ;):</label> <input type="text" id="Members" name="Members"/>
</form>
<% } else if (action == "addmailreport") { %>
<form id="frmaddmailreport" method="post" action="Emailactions.aspx?action=addmailreport">
    <input type="hidden" name="selected" id="selected"/> <a href="Mailreports.aspx" id="choosereports">Choose reports</a>
    <label for="Mailgroup">Mail group:</label>
    <select id="Mailgroup" name="Mailgroup"><% foreach (System.Data.DataRow row in Result.Rows) { %><option><%= HttpUtility.HtmlEncode(row["Mailgroup"]) %></option><% } %></select>
</form>
<% } else if (action == "addeventlogalert") { %>
<form id="frmAddeventlogalert" method="post" action="Emailactions.aspx?action=addeventlogalert">
    <label for="Alertname">Alert:</label> <input type="text" id="Alertname" name="Alertname"/>
    <label for="Eventtype">Event type:</label>
    <select id="Eventtype" name="Eventtype"><option value="1">Error</option><option value="2">Warning</option><option value="4">Information</option><option value="8">Audit success</option><option value="16">Audit failure</option></select>
    <label for="Mailgroup">Mail group:</label>
    <select id="Mailgroup" name="Mailgroup"><% foreach (System.Data.DataRow row in Result.Rows) { %><option><%= HttpUtility.HtmlEncode(row["Mailgroup"]) %></option><% } %></select>
</form>
<% } else if (action == "addfilter") { %>
<form id="frmAddfilter" method="post" action="Emailactions.aspx?action=addfilter">
    <input type="hidden" name="AlertID" value="<%= AlertID %>"/>
    <ul id="alertfilters"><% foreach (System.Data.DataRow row in Result.Rows) { %><li><%= HttpUtility.HtmlEncode(row["Filter"]) %></li><% } %></ul>
    <label for="Filter">Filter:</label> <input type="text" id="Filter" name="Filter"/>
</form>
<% } %>
