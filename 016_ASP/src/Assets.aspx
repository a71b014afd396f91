<%@ Page Language="C#" AutoEventWireup="true" Inherits="Assets" EnableViewState="false" %>
<%@ Import Namespace="System.Data" %>
<%-- The page's markup is lost (its code-behind Assets.aspx.cs is all that came): a plain page with the filters and
     counts that GARTATRO.WS.Assets.Load fills; the rows of the list come from AssetActions.aspx?action=getassets. --%>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Ralvorix - Assets</title>
</head>
<body>
    <form id="assetsform" runat="server">
        <h1>Assets</h1>
        <div id="assetcount">Assets: <%= licensedAssets %><% if (GARTATRO.User.Current().License.AboveAssetLimit(licensedAssets)) { %> <span class="warning">License maximum Assets exceeded</span><% } %></div>
        <% if (showMassEditInfo) { %><div id="masseditinfo">Select several assets to edit them at once.</div><% } %>
        <table id="assettypes">
            <tr><th>Type</th><th>Total</th></tr>
            <% foreach (DataRow row in CustomTypesTable.Rows) { %>
            <tr><td data-type="<%= row["AssetType"] %>"><%= HttpUtility.HtmlEncode(row["AssetTypename"].ToString()) %></td><td><%= row["Total"] %></td></tr>
            <% } %>
        </table>
        <select id="state" name="state">
            <% foreach (DataRow row in states.Rows) { %><option value="<%= row["State"] %>"><%= HttpUtility.HtmlEncode(row["Statename"].ToString()) %></option><% } %>
        </select>
        <select id="assettype" name="assettype">
            <% foreach (DataRow row in assettypes.Rows) { %><option value="<%= row["AssetType"] %>"><%= HttpUtility.HtmlEncode(row["AssetTypename"].ToString()) %></option><% } %>
        </select>
        <% if (multipleScanservers) { %>
        <select id="scanserver" name="scanserver">
            <% foreach (DataRow row in scanservers.Rows) { %><option><%= HttpUtility.HtmlEncode(row["Servername"].ToString()) %></option><% } %>
        </select>
        <% } %>
        <table id="assetlist"><thead><tr><th>Name</th><th>Domain</th><th>Type</th><th>State</th><th>OU</th><th>IP address</th><th>Model</th><th>Manufacturer</th><th>OS</th></tr></thead><tbody></tbody></table>
    </form>
    <script type="text/javascript">
        // The rows of the list: AssetActions.aspx?action=getassets (s3 is the state, the other s0..s8 are LIKE filters).
        function loadAssets() {
            var x = new XMLHttpRequest();
            x.open('GET', 'AssetActions.aspx?action=getassets&top=1000&page=1&orderby=2&s3=' + document.getElementById('state').value);
            x.onload = function () {
                var r = JSON.parse(x.responseText), body = document.querySelector('#assetlist tbody');
                body.innerHTML = '';
                for (var i = 0; i < r.AddedRows.length; i++) {
                    var a = r.AddedRows[i], tr = '<tr><td><a href="asset.aspx?AssetID=' + a[0] + '">' + a[2] + '</a></td>';
                    for (var j = 3; j < a.length; j++) tr += '<td>' + a[j] + '</td>';
                    body.innerHTML += tr + '</tr>';
                }
            };
            x.send();
        }
        document.getElementById('state').onchange = loadAssets;
        loadAssets();
    </script>
</body>
</html>
