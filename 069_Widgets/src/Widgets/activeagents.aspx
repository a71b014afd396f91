<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_ActiveAgents" EnableViewState="false" EnableEventValidation="false" %>
<%-- The widget's markup is lost (its code-behind activeagents.aspx.cs is all that came): the agents of my teams
     signed in now. --%>
<div class="dragbox-content">
    <table id="agentsTbl<%= TabControlID %>" style="width: 100%;">
        <% foreach (System.Data.DataRow row in ActiveAgents.Rows) { %><tr>
            <td class="stippel"><span class="popup" rel="hdu||<%: row["userid"] %>"><%: row["name"] %></span></td>
        </tr><% } %>
    </table>
    <% if (ActiveAgents.Rows.Count == 0) { %><%= GARTATRO.Tr.Do("No agents active", true) %>.<% } %>
    <%= AutoRefresh(50) %>
</div>
