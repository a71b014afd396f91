<%@ Page Language="C#" AutoEventWireup="true" Inherits="PrintPreview" EnableViewState="false" %>
<%@ Import Namespace="System.Data" %>
<%-- The page's markup is lost (its code-behind PrintPreview.aspx.cs is all that came): a plain print page of a
     location (?AssetID=&type=location, as asset.master's print link opens it): its name, description and last seen
     time, and the assets placed on it at their positions, each with its last user and the users related to it. --%>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Ralvorix - Print preview</title>
</head>
<body onload="window.print();">
    <% if (assetdata.Rows.Count > 0) { %>
    <h1 id="printname"><%= HttpUtility.HtmlEncode(assetdata.Rows[0]["AssetName"]) %></h1>
    <p id="printdescription"><%= HttpUtility.HtmlEncode(assetdata.Rows[0]["Description"]) %></p>
    <p id="printlastseen"><%= assetdata.Rows[0]["LastSeen"] is DateTime ? ((DateTime)assetdata.Rows[0]["LastSeen"]).ToString(GARTATRO.User.Current().DateFormatTime) : "" %></p>
    <div id="map" data-offset="<%= relationoffset %>" style="position: relative;">
        <% foreach (DataRow child in childassets.Rows) { %>
        <div class="printasset" data-asset="<%= child["AssetID"] %>" style="position: absolute; left: <%= child["posX"] %>px; top: <%= child["posY"] %>px;">
            <img src="<%= GARTATRO.General.PathPrefix() %>images/<%= HttpUtility.HtmlEncode(child["Icon"]) %>" width="16" height="16" alt="" />
            <span class="printassetname"><%= HttpUtility.HtmlEncode(child["AssetName"]) %></span>
            <% if (child["Username"].ToString() != "") { %><span class="lastlogon"><%= HttpUtility.HtmlEncode(child["Displayname"]) %></span><% } %>
            <% foreach (DataRow user in ((DataTable)child["relations"]).Rows) { %><span class="locrelation"><%= HttpUtility.HtmlEncode(user["Displayname"]) %></span><% } %>
        </div>
        <% } %>
    </div>
    <% } %>
</body>
</html>
