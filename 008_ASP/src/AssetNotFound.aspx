<%@ Page Language="C#" AutoEventWireup="true" Inherits="AssetNotFound" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind AssetNotFound.aspx.cs is all that came): the asset pages send an
     asset id that is no asset here (~/asset.master, WS.AssetMaster). --%>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Ralvorix - Asset not found</title>
</head>
<body>
    <h1 id="assetnotfound">Asset not found</h1>
    <p>The asset you are looking for does not exist (anymore). <a href="<%= GARTATRO.General.PathPrefix() %>Assets.aspx">Back to the assets</a></p>
</body>
</html>
