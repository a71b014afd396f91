<%@ Page Language="C#" AutoEventWireup="true" Inherits="Lastusers" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- The widget's markup is lost (its code-behind lastusers.ascx.cs is all that came): the users last seen on assets. --%>
<div style="margin: 2px;">
    <table border="0" cellspacing="1" cellpadding="0">
        <% foreach (System.Data.DataRow row in dt.Rows) { %><tr>
            <td align="left" valign="top" class="stippel"><a href="<%= GARTATRO.General.PathPrefix() %>user.aspx?username=<%: row["Username"] %>&amp;userdomain=<%: row["Userdomain"] %>"><%: row["Userdomain"] %>\<%: row["Username"] %></a></td>
            <td align="left" valign="top" class="stippel"><a href="<%= GARTATRO.General.PathPrefix() %>Asset.aspx?AssetID=<%: row["AssetID"] %>"><%: row["AssetName"] %></a></td>
        </tr><% } %>
    </table>
</div>
<%= AutoRefresh(30) %>
