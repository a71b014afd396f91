<%@ Page Language="C#" AutoEventWireup="true" Inherits="Scanning_ScanningMethods_ServerOptionsActions" EnableViewState="false" %>
<%-- The scanning server options actions: CF.ServerOptionsActions.Load answers testproxypasshash with JSON. --%>
