<%@ Page Language="C#" AutoEventWireup="true" Inherits="LastAssets" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %><%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
%>
    <div style="margin: 2px;">
        <table border="0" cellspacing="1" cellpadding="0">
            <% foreach (System.Data.DataRow row in dt.Rows) { %>  <tr>
                    <td align="left" valign="top" class="stippel"><img src="images/<% if ((int)row["assettype"] == -1) { %><%: row["compimage"] %><% } else { %><%: row["AssetTypeIcon10"] %><% } %>" width="10" height="10" hspace="3" vspace="2" /></td>

                    <td align="left" valign="top" class="stippel"><a class="popup" rel="<%: row["AssetID"] %>" href="<%= GARTATRO.General.PathPrefix() %>Asset.aspx?AssetID=<%: row["AssetID"] %>"><%: row["AssetName"] %></a><br />
                    </td>
   
                    <td align="left" valign="top" class="stippel"><% try { %>&nbsp;<span class="sml"><%= ((DateTime)row["lasttime"]).ToString(GARTATRO.User.Current().DateFormatTime) %></span><% } catch { } %></td>
                </tr>
    
            <% } %> 
        </table>
    </div>
    <%= AutoRefresh(30) %>
