<%@ Page Language="C#" AutoEventWireup="true" Inherits="widgets_compouoverview_aspx" %>
<%-- The widget writes its own markup (007 CompOUOverview.aspx.cs). --%>
