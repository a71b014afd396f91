<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_HelpdeskReport" EnableViewState="false" EnableEventValidation="false" %>
<%-- The widget's markup is lost (its code-behind HelpdeskReport.aspx.cs is all that came): the settings form
     GARTATRO.Widgets.HelpdeskReport reads (report, txtheight, txtTop, save) and the report's first rows. --%>
<form id="WidgetForm" runat="server">
    <div class="editpanel">
        <asp:DropDownList ID="report" runat="server" />
        <asp:TextBox ID="txtheight" runat="server" />
        <asp:TextBox ID="txtTop" runat="server" />
        <asp:Button ID="save" runat="server" CssClass="widgetssavebutton" />
    </div>
</form>
<div class="dragbox-content" style="height: <%: height == "auto" ? "auto" : height + "px" %>; overflow-y: auto;">
<% if (errormessage != "") { %><span class="rred"><%: errormessage %></span><% } else { %>
    <div class="widgettitle"><%: title %> (<%: result.Rows.Count %>/<%: count %>)</div>
    <table class="reporttable" width="100%" cellpadding="0" cellspacing="0">
        <tr><% foreach (System.Data.DataColumn c in result.Columns) { %><th><%: c.ColumnName %></th><% } %></tr>
        <% foreach (System.Data.DataRow r in result.Rows) { %><tr><% foreach (object v in r.ItemArray) { %><td><%: v %></td><% } %></tr><% } %>
    </table>
<% } %>
</div>
