<%@ Page Inherits="Configuration_AssetMapping_getJson" CodeFile="getJson.aspx.cs" %>
<% Response.CacheControl = "no-cache";
   Response.AddHeader("Pragma", "no-cache");
   Response.Expires = -1;
%>
