<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_StateSummary" EnableViewState="false" EnableEventValidation="false" %>
<%-- The widget's markup is lost (its code-behind StateSummary.ascx.cs is all that came): the settings form
     GARTATRO.Widgets.StateSummary reads (report, excludestates, save) and the tickets by state for each row. --%>
<form id="WidgetForm" runat="server">
    <asp:DropDownList ID="report" runat="server" />
    <asp:HiddenField ID="excludestates" runat="server" />
    <asp:Button ID="save" runat="server" CssClass="widgetssavebutton" />
</form>
<div class="dragbox-content">
    <div class="widgettitle"><%: title %></div>
    <table class="widget2table" width="100%" border="0" cellpadding="0" cellspacing="0">
        <tr><th></th><% foreach (System.Data.DataRow s in states.Rows) { %><th style="<%= s["color"] %>"><%: s["statename"] %></th><% } %></tr>
        <% foreach (System.Data.DataRow r in result.Rows) { %><tr>
            <td align="left"><%: r["uname"] %></td><td><%: r["statename"] %></td><td align="right"><%: r["Total"] %></td>
        </tr><% } %>
    </table>
</div>
