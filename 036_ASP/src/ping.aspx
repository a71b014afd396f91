<%@ Page Language="C#" AutoEventWireup="true" Inherits="ping" EnableViewState="false" %>
<%-- The markup of ping.aspx is lost: the page only answers the JSON of GARTATRO.WS.Ping. --%>
