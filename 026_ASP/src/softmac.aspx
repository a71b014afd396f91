<%@ Page Language="C#" AutoEventWireup="false" Inherits="softmac" EnableViewState="false" %>
<%-- The page's markup is lost: its code-behind softmac.aspx.cs builds the page on ~/asset.master itself. --%>
