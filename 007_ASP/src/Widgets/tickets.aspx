<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_Tickets" EnableViewState="false" EnableEventValidation="false" %>
<%-- The widget's markup is lost (its code-behind tickets.aspx.cs and designer are all that came): the settings form
     GARTATRO.Widgets.Tickets reads (type, save) and the open tickets by state. --%>
<form id="WidgetForm" runat="server">
    <select name="type"><option value="1"<%= type == "1" ? " selected=\"selected\"" : "" %>>My assigned tickets</option><option value="2"<%= type == "2" ? " selected=\"selected\"" : "" %>>My teams</option><option value="3"<%= type == "3" ? " selected=\"selected\"" : "" %>>All tickets</option></select>
    <asp:Button ID="save" runat="server" CssClass="widgetssavebutton" />
</form>
<div class="dragbox-content">
    <div class="widgettitle"><%: title %></div>
    <table class="widget2table" width="100%" border="0" cellpadding="0" cellspacing="0">
        <% foreach (System.Data.DataRow d in data.Rows) { %><tr>
            <td align="left"><span style="<%= d["color"] %>"><%: d["statename"] %></span></td>
            <td align="right" width="50"><%: d["amount"] %></td>
        </tr><% } %>
    </table>
</div>
