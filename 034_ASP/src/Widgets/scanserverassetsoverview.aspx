<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_scanserverassetsoverview" %>
<%-- The widget writes its own markup (034 scanserverassetsoverview.aspx.cs). --%>
