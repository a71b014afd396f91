<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_manufactureroverview" %>
<%-- The widget writes its own markup (034 manufac4tureroverview_p.aspx.cs). --%>
