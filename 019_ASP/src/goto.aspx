<%@ Page Language="C#" AutoEventWireup="true" Inherits="Gotopage" EnableViewState="false" %>
<%-- The markup of goto.aspx is lost: the page only redirects (GARTATRO.WS.Goto through General.ProcessSearch). --%>
