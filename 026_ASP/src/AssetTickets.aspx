<%@ Page Title="" Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="true" CodeFile="AssetTickets.aspx.cs" Inherits="AssetTickets" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" ValidateRequest="true" %>
<asp:Content ID="Content1" ContentPlaceHolderID="assethead" runat="Server">
    <script src="<%= ResolveUrl("~/js/sorttable.js?" + GARTATRO.General.GetWebversion(false)) %>" type="text/javascript"></script>
</asp:Content>

<asp:Content ID="Content2" ContentPlaceHolderID="assetdetail" runat="Server">
    <script>
        try { sorttable.makeSortable($("#ticketstable")[0]); } catch (e) { }
    </script>
    <table id="ticketstable" border="0" cellpadding="2" cellspacing="0" >
        <tbody>
            <% foreach (System.Data.DataRow row in DsTickets.Rows) { %>
                <tr>
                    <td class="lef"><img src="<%= GARTATRO.General.PathPrefix() %>images/startnew16.png"/></td>
                    <td class="lef" style="white-space: nowrap;"><%= ((DateTime)row["date"]).ToString(GARTATRO.User.Current().DateFormatTime) %></td>
                    <td class="lef" style="white-space: nowrap;">
                        <a class="popup" rel="hdi||<%: row["ticketid"] %>" href="<%= GARTATRO.General.PathPrefix() %>helpdesk/ticket.aspx?tid=<%: row["ticketid"] %>"><%: row["subject"] %></a>
                    </td>
                    <td class="lef" style="white-space: nowrap; color:"><img align="absbottom" alt="" src="<%= GARTATRO.General.PathPrefix() %>helpdesk/icons/<%: row["icon"] %>"/>&nbsp;<%: row["typename"] %></td>
                    <td class="lef" style="white-space: nowrap;"><span style="border-radius: 6px; padding: 2px 5px; background-color: <%: row["color"] %>; font-weight: bold; color: white; box-shadow: 2px 2px 6px #bbb; margin: 0px 6px 6px 0px;"><%: row["statename"] %></span></td>
                    <td class="lef" style="white-space: nowrap;">
                    <% if (row["hduserdomain"].ToString() != ".." || row["hdusername"].ToString() != "Unauthenticated") { %>
                        <a style="color: #0084B4;" class="popup" rel="u||<%: HttpUtility.UrlEncode(row["hduserdomain"].ToString()) %>||<%: HttpUtility.UrlEncode(row["hdusername"].ToString()) %>" href="<%= GARTATRO.General.PathPrefix() %>user.aspx?username=<%: row["hdusername"] %>&amp;userdomain=<%: row["hduserdomain"] %>"><%: row["name"] %></a>
                    <% } else { %>
                        <span>Built-in Admin</span>
                    <% } %>
                    </td>
                    <td class="lef" style="width: 100%;"></td>
                </tr>    
            <% } %>
        </tbody>
    </table>
</asp:Content>
