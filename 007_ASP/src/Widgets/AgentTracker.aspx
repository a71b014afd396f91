<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_AgentTracker" EnableViewState="false" EnableEventValidation="false" %>
<%-- The widget's markup is lost (its code-behind AgentTracker.aspx.cs is all that came): the settings form
     GARTATRO.Widgets.AgentTracker reads and the figures of each agent picked, with the report's rows. --%>
<form id="WidgetForm" runat="server">
    <div class="editpanel">
        <asp:DropDownList ID="selectteams" runat="server" />
        <asp:DropDownList ID="selectagent" runat="server" />
        <asp:DropDownList ID="selectagent2" runat="server" />
        <asp:DropDownList ID="selectreport" runat="server" />
        <asp:RadioButtonList ID="charttype" runat="server" RepeatDirection="Horizontal" />
        <asp:CheckBox ID="chkdatatable" runat="server" />
        <asp:CheckBox ID="chkShowlegend" runat="server" />
        <asp:DropDownList ID="drplegendposition" runat="server" />
        <asp:CheckBox ID="chkagentdata" runat="server" />
        <asp:RadioButton ID="rangeTypeAT1" runat="server" GroupName="rangeType" />
        <asp:DropDownList ID="rangeselect" runat="server" />
        <asp:RadioButton ID="rangeTypeAT2" runat="server" GroupName="rangeType" />
        <asp:TextBox ID="txtrange1" runat="server" />-<asp:TextBox ID="txtrange2" runat="server" />
        <asp:Button ID="save" runat="server" CssClass="widgetssavebutton" />
    </div>
</form>
<div class="dragbox-content" id="agenttracker<%= TabControlID %>">
<% if (error != "") { %><span class="rred"><%: error %></span><% } %>
    <div class="widgettitle"><%: datestart %> - <%: dateend %></div>
    <% for (int i = 0; i < agentslist.Count; i++) { %>
    <table class="agenttracker" data-agent="<%: agentslist[i] %>">
        <tr><th colspan="2"><%: agentslist[i] %></th></tr>
        <tr><td><%= GARTATRO.Tr.Do("Tickets") %></td><td><%= agentdata[i].Rows.Count %></td></tr>
        <tr><td><%= GARTATRO.Tr.Do("Subscriptions") %></td><td><%= subscriptions[i].Rows.Count %></td></tr>
        <tr><td><%= GARTATRO.Tr.Do("Average work (minutes)") %></td><td><%= avgwork[i] %></td></tr>
        <tr><td><%= GARTATRO.Tr.Do("Most worked on") %></td><td><%: mostworkedon[i].Item1 %> (<%: mostworkedon[i].Item2 %>)</td></tr>
        <tr><td><%= GARTATRO.Tr.Do("Least worked on") %></td><td><%: leastworkedon[i].Item1 %> (<%: leastworkedon[i].Item2 %>)</td></tr>
        <tr><td><%= GARTATRO.Tr.Do("Average response (minutes)") %></td><td><%= avgresponse[i] %></td></tr>
        <tr><td><%= GARTATRO.Tr.Do("Average resolution (minutes)") %></td><td><%= avgresolution[i] %></td></tr>
        <tr><td><%= GARTATRO.Tr.Do("Within SLA") %></td><td><%= slapercentage[i] %>%</td></tr>
        <% foreach (System.Data.DataRow r in tabledata[i].Rows) { %><tr class="reportrow"><td><%: r[0] %></td><td><%: r[1] %></td></tr><% } %>
    </table>
    <% } %>
</div>
