<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserSettings" EnableViewState="false" EnableEventValidation="false" %>
<%-- The page's markup is lost (only its loader GARTATRO.WS.Usersettings came): a plain page with the fields
     the loader reads. The first form saves the settings, the second (action=agentmails) the e-mails. --%>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Ralvorix - Settings</title>
</head>
<body>
    <h1>Settings of <span id="webusername"><%= HttpUtility.HtmlEncode(webusername) %></span></h1>
    <form id="settingsform" runat="server">
        <p>Date format:
            <select name="dateformat">
                <option value="1"<%= dateformat == "dd/MM/yyyy" ? " selected=\"selected\"" : "" %>>dd/MM/yyyy</option>
                <option value="2"<%= dateformat == "MM/dd/yyyy" ? " selected=\"selected\"" : "" %>>MM/dd/yyyy</option>
                <option value="3"<%= dateformat == "yyyy-MM-dd" ? " selected=\"selected\"" : "" %>>yyyy-MM-dd</option>
            </select></p>
        <p>Language:
            <select name="language">
            <% foreach (GARTATRO.Models.LanguageModel l in GARTATRO.Controllers.TranslationController.GetAllLanguages().Values) { if (l.Enabled || l.Id == (int)lang) { %>
                <option value="<%= l.Id %>"<%= l.Id == (int)lang ? " selected=\"selected\"" : "" %>><%= HttpUtility.HtmlEncode(l.Name) %></option>
            <% } } %>
            </select></p>
        <p>First day of the week:
            <select name="firstdayoftheweek">
            <% for (int d = 0; d < 7; d++) { %>
                <option value="<%= d %>"<%= d == GARTATRO.User.Current().Firstdayofweek ? " selected=\"selected\"" : "" %>><%= (DayOfWeek)d %></option>
            <% } %>
            </select></p>
        <p>Sort ascending:
            <select name="sortascending">
                <option value="0"<%= GARTATRO.User.Current().SortAscending ? "" : " selected=\"selected\"" %>>No</option>
                <option value="1"<%= GARTATRO.User.Current().SortAscending ? " selected=\"selected\"" : "" %>>Yes</option>
            </select></p>
        <% if (GARTATRO.User.Current().IsAgent()) { %>
        <p>Tickets sort: <input type="text" name="ticketssort" value="<%= HttpUtility.HtmlAttributeEncode(GARTATRO.User.Current().TicketsSort) %>" /></p>
        <% } %>
        <input type="submit" value="Save" />
    </form>
    <form id="mailsform" method="post" action="UserSettings.aspx">
        <input type="hidden" name="__VIEWSTATE" value="" />
        <input type="hidden" name="action" value="agentmails" />
        <% if (agconf != null && agconf.Rows.Count > 0) { foreach (string[] f in new[] { new[] { "emailoncreation", "E-mail me when a ticket is created" },
               new[] { "emailonassigned", "E-mail me when a ticket is assigned to me" }, new[] { "emailonteamchange", "E-mail me when a ticket moves to my team" },
               new[] { "emailonagentupdate", "E-mail me when an agent updates my ticket" }, new[] { "emailonclientupdate", "E-mail me when a user updates my ticket" },
               new[] { "emailonstatechange", "E-mail me when the state of my ticket changes" }, new[] { "emailonmyupdate", "E-mail me my own updates" },
               new[] { "shortcuts", "Show the shortcuts" } }) { if (f[0] != "shortcuts" || (hdSettings != null && (bool)hdSettings.Rows[0]["shortcuts"])) { %>
        <p><label><input type="checkbox" name="<%= f[0] %>"<%= (bool)agconf.Rows[0][f[0]] ? " checked=\"checked\"" : "" %> /> <%= f[1] %></label></p>
        <% } } } %>
        <p><label><input type="checkbox" name="NoMailAsUser"<%= GARTATRO.User.Current().NoMailAsUser ? " checked=\"checked\"" : "" %> /> Send me no e-mails as a user</label></p>
        <input type="submit" value="Save" />
    </form>
</body>
</html>
