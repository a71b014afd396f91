<%@ Page Language="C#" AutoEventWireup="true" Inherits="Thumbnail" EnableViewState="false" %>
<%-- The markup of Thumbnail.aspx is lost: the page only writes the picture of GARTATRO.WS.Thumbnailaspx. --%>
