<%@ Page Language="C#" EnableViewState="false" %>
<%-- Lost altogether (neither markup nor code came): the include that ~/configrep.aspx runs with its query string
     (Server.Execute) to write the asset's description. --%>
<% System.Data.DataTable asset = GARTATRO.DB.ExecuteDataset("SELECT Description FROM tblAssets WHERE AssetID = @assetid", GARTATRO.DB.NewDBParameter("@assetid", Request["AssetID"])); %>
<% if (asset.Rows.Count > 0) { %><span id="incdescription"><%= HttpUtility.HtmlEncode(asset.Rows[0]["Description"]) %></span><% } %>
