<%@ Page Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="true" Inherits="location" EnableViewState="false" %>
<%@ Import Namespace="System.Data" %>
<%-- The page's markup is lost (its code-behind location.aspx.cs is all that came): a plain tab with the location
     (assetdata) and the assets placed on its map (childassets, at posX/posY, with their users) that
     GARTATRO.WS.Asset.LoadLocation reads; relationoffset is where the map scrolls to. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="assethead" Runat="Server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="assetdetail" Runat="Server">
    <% if (assetdata.Rows.Count == 0) { %>
    <p id="nolocation">This asset is not placed in a location.</p>
    <% } else { %>
    <h2 id="locationname"><a href="<%= GARTATRO.General.PathPrefix() %>asset.aspx?AssetID=<%= assetdata.Rows[0]["AssetID"] %>"><%= HttpUtility.HtmlEncode(assetdata.Rows[0]["AssetName"]) %></a></h2>
    <p><%= HttpUtility.HtmlEncode(assetdata.Rows[0]["Description"]) %></p>
    <div id="map" data-offset="<%= HttpUtility.HtmlAttributeEncode(relationoffset) %>" style="position: relative;">
        <% foreach (DataRow child in childassets.Rows) { %>
        <div class="assetpin" data-relation="<%= child["RelationID"] %>" style="position: absolute; left: <%= child["posX"] %>px; top: <%= child["posY"] %>px;">
            <a href="<%= GARTATRO.General.PathPrefix() %>asset.aspx?AssetID=<%= child["AssetID"] %>"><%= HttpUtility.HtmlEncode(child["AssetName"]) %></a>
            <% foreach (DataRow user in ((DataTable)child["relations"]).Rows) { %><span class="locrelation"><%= HttpUtility.HtmlEncode(user["Displayname"]) %></span><% } %>
        </div>
        <% } %>
    </div>
    <% } %>
</asp:Content>
