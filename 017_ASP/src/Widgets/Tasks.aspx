<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_Tasks" EnableViewState="false" EnableEventValidation="false" %>
<%-- The widget's markup is lost (its code-behind Widgets_Tasks.aspx.cs is all that came): the settings form
     GARTATRO.Widgets.Gauges reads (hfShowGauges, save) and the two gauges' figures. --%>
<form id="WidgetForm" runat="server">
    <asp:HiddenField ID="hfShowGauges" runat="server" />
    <asp:HiddenField ID="widgetId" runat="server" />
    <asp:Button ID="save" runat="server" CssClass="widgetssavebutton" />
</form>
<div class="dragbox-content">
    <% if (allGauges.Contains("sla")) { %><div class="gauge" data-angle="<%= angle.ToString(System.Globalization.CultureInfo.InvariantCulture) %>">
        <%= GARTATRO.Tr.Do("In time") %>: <b><%= intime %></b> <%= GARTATRO.Tr.Do("Overtime") %>: <b><%= overtime %></b></div><% } %>
    <% if (allGauges.Contains("assignment")) { %><div class="gauge" data-angle="<%= angleChartTwo.ToString(System.Globalization.CultureInfo.InvariantCulture) %>">
        <%= GARTATRO.Tr.Do("Assigned") %>: <b><%= assigned %></b> <%= GARTATRO.Tr.Do("Unassigned") %>: <b><%= unassigned %></b></div><% } %>
</div>
