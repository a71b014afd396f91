<%@ Page Language="C#" AutoEventWireup="true" Inherits="Rescan" EnableViewState="false" %>
<%-- The markup of Rescan.aspx is lost: the page only answers the JSON of GARTATRO.WS.Rescan. --%>
