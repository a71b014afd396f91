<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_GroupOverview" %>
<%-- The widget writes its own markup (034 GroupOverview.aspx.cs) and answers ?Action=getdynamicgroupcount (006 GroupOverview.aspx.cs). --%>
