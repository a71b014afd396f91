<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_TimeChart" EnableViewState="false" EnableEventValidation="false" %>
<%-- The widget's markup is lost (its code-behind Widgets_TimeChart.cs is all that came; 034 TimeChart.aspx.cs is another
     build that renders it inline from a base that exists nowhere): the settings form GARTATRO.Widgets.TimeChart reads and
     the hours of each series for each day or month of the time range, as a table. --%>
<div class="dragbox-content" id="widget<%= TabControlID %>">
<form id="WidgetForm" runat="server">
    <div class="editpanel">
        <asp:RadioButtonList ID="charttype" runat="server" RepeatDirection="Horizontal" />
        <asp:DropDownList ID="report" runat="server" />
        <asp:TextBox ID="txtheight" runat="server" />
        <asp:CheckBox ID="chkShowlegend" runat="server" />
        <asp:DropDownList ID="drplegendposition" runat="server" />
        <asp:CheckBox ID="chkAverages" runat="server" />
        <asp:CheckBox ID="chkTotals" runat="server" />
        <input type="radio" name="rangeType" value="standard"<%= timeRange != GARTATRO.Widgets.TimeChart.TimeRange.None ? " checked=\"checked\"" : "" %> />
        <select name="standardTimeRange"><% foreach (GARTATRO.Widgets.TimeChart.TimeRange r in Enum.GetValues(typeof(GARTATRO.Widgets.TimeChart.TimeRange))) { if (r == GARTATRO.Widgets.TimeChart.TimeRange.None) continue; %>
            <option value="<%= (int)r %>"<%= r == timeRange ? " selected=\"selected\"" : "" %>><%: r %></option><% } %>
        </select>
        <input type="radio" name="rangeType" value="custom"<%= timeRange == GARTATRO.Widgets.TimeChart.TimeRange.None ? " checked=\"checked\"" : "" %> />
        <input name="startdate" value="<%= startdate == DateTime.MinValue ? "" : startdate.ToString(GARTATRO.User.Current().DateFormat) %>" />-<input name="enddate" value="<%= enddate == DateTime.MinValue ? "" : enddate.ToString(GARTATRO.User.Current().DateFormat) %>" />
        <asp:Button ID="save" runat="server" CssClass="widgetssavebutton" />
    </div>
</form>
<% if (Error != "") { %><span class="rred"><%: Error %></span><% } %>
<% if (Data.Count > 0) { %>
    <div class="widgettitle"><%: Title %></div>
    <table class="reporttable" id="timechart<%= TabControlID %>" style="height: <%= Height %>px;">
        <tr><th></th><% foreach (string label in System.Linq.Enumerable.First(Data.Values).Keys) { %><th><%: label %></th><% } %></tr>
        <% foreach (var series in Data) { %><tr><td><%: series.Key %></td><% foreach (double hours in series.Value.Values) { %><td><%= hours.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) %></td><% } %></tr><% } %>
    </table>
<% } %>
</div>
