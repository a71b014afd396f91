<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_scanstatus" %>
<%-- The widget writes its own markup (034 ScanStatus.Render.aspx.cs, loaded by scanstatus.aspx.cs). --%>
