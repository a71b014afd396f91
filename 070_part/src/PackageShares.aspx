<%@ Page Language="C#" MasterPageFile="~/deployment/Deployment.master" AutoEventWireup="true" Inherits="deployment_PackageShares" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%-- The page's markup is lost (its code-behind PackageShares.aspx.cs is all that came): the default package share
     with its credentials, the share of each IP location and the location setting that CF.PackageShares.Load
     gives; main.master's form posts them back with action=savepackageshares, which answers JSON. --%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server"><title>Deployment | Package shares</title></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<div class="configbartop">Package shares</div>
<% if (hasherror) { %><div class="hasherror">The password of the default share was saved with another encryption key: enter it again.</div><% } %>
<input type="hidden" name="action" value="savepackageshares"/>
<table>
    <tr><td><label for="share">Default share:</label></td><td><input type="text" id="share" name="share" style="width: 300px" value="<%= HttpUtility.HtmlEncode(PackageShare["Share"]) %>"/></td></tr>
    <tr><td><label for="username">Username:</label></td><td><input type="text" id="username" name="username" style="width: 300px" value="<%= HttpUtility.HtmlEncode(PackageShare["Username"]) %>"/></td></tr>
    <tr><td><label for="password">Password:</label></td><td><input type="password" id="password" name="password" autocomplete="off" style="width: 300px" <% if (PackageShare["HasPassword"].ToString() == "1") { %>onfocus="this.value='';" value="*****"<% } %>/></td></tr>
    <tr><td colspan="2"><input type="checkbox" id="bylocation" name="bylocation" <%= Convert.ToBoolean(Settings["PackageShareByLocation"]) ? "checked=\"checked\"" : "" %>/><label for="bylocation">Use the share of the asset's IP location when it has one</label></td></tr>
</table>
<div class="configbar">IP locations</div>
<table id="locationshares">
    <tr><th>IP location</th><th>Share</th></tr>
    <% foreach (System.Data.DataRow row in IprangeLocations.Rows) { %>
    <tr><td><%= HttpUtility.HtmlEncode(row["IPLocation"]) %></td><td><input type="text" name="share_<%= row["LocationID"] %>" style="width: 300px" value="<%= HttpUtility.HtmlEncode(row["Share"]) %>"/></td></tr>
    <% } %>
</table>
<input type="submit" value="Save"/>
</asp:Content>
