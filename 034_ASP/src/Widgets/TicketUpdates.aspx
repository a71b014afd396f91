<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_TicketUpdates" EnableViewState="false" EnableEventValidation="false" %>
<%-- The widget's markup and code-behind are lost (only GARTATRO.Widgets.TicketUpdates came): the settings form it reads
     (ticketschangerep, topchanges, save) and the last changed tickets. --%>
<form id="WidgetForm" runat="server">
    <div class="editpanel">
        <asp:DropDownList ID="ticketschangerep" runat="server" />
        <asp:TextBox ID="topchanges" runat="server" />
        <asp:Button ID="save" runat="server" CssClass="widgetssavebutton" />
    </div>
</form>
<div class="dragbox-content">
    <div class="widgettitle"><%: title %></div>
    <table width="100%" cellpadding="0" cellspacing="0">
        <% foreach (System.Data.DataRow t in changes.Rows) { %><tr class="popup" rel="hdi||<%: t["ticketid"] %>">
            <td><a href="<%= GARTATRO.General.PathPrefix() %>helpdesk/ticket.aspx?tid=<%: t["ticketid"] %>">#<%: t["ticketid"] %>: <%: t["subject"] %></a></td>
            <td align="right"><%: ((DateTime)t["updated"]).ToString(GARTATRO.User.Current().DateFormatTime) %></td>
        </tr><% } %>
    </table>
</div>
