<%@ Page Language="C#" AutoEventWireup="true" Inherits="Configuration_AssetMapping_Default" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind Default.aspx.cs is all that came): the asset types (TsysAssetTypes) with
     their icons, the built-in ones (Lockeditems) locked; the popups and the device mappings come from
     AssetMappingActions.aspx and getJson.aspx. --%>
<!DOCTYPE html>
<html>
<head><title>Asset mapping</title></head>
<body>
    <a href="AssetMappingActions.aspx?action=addassettype">Add asset type</a> <a href="AssetMappingActions.aspx?action=adddevice">Add device mapping</a>
    <table id="tblassettypes">
<% foreach (System.Data.DataRow type in TsysAssetTypes.Rows) { %>
        <tr data-id="<%= type["AssetType"] %>"<%= Array.IndexOf(Lockeditems, Convert.ToInt32(type["AssetType"])) >= 0 ? " class=\"lock\"" : "" %>><td><%= HttpUtility.HtmlEncode(type["AssetTypename"]) %></td><td><%= HttpUtility.HtmlEncode(type["AssetTypeIcon10"]) %></td><td><%= HttpUtility.HtmlEncode(type["AssetTypeIcon16"]) %></td><td><%= HttpUtility.HtmlEncode(type["AssetTypeIcon48"]) %></td></tr>
<% } %>
    </table>
</body>
</html>
