<%@ Page Language="C#" EnableViewState="false" %>
<%-- Lost altogether (neither markup nor code came): the include that ~/configrep.aspx runs with its query string
     (Server.Execute) to write the title of the report, the asset's name, type, domain and IP address. --%>
<% System.Data.DataTable asset = GARTATRO.DB.ExecuteDataset("SELECT tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress, tsysAssetTypes.AssetTypename FROM tblAssets LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssets.AssetID = @assetid", GARTATRO.DB.NewDBParameter("@assetid", Request["AssetID"])); %>
<% if (asset.Rows.Count > 0) { %><h1 id="comptitel"><%= HttpUtility.HtmlEncode(asset.Rows[0]["AssetName"]) %></h1>
<span id="comptype"><%= HttpUtility.HtmlEncode(asset.Rows[0]["AssetTypename"]) %></span> <span id="compdomain"><%= HttpUtility.HtmlEncode(asset.Rows[0]["Domain"]) %></span> <span id="compip"><%= HttpUtility.HtmlEncode(asset.Rows[0]["IPAddress"]) %></span><% } %>
