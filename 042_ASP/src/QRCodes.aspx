<%@ Page Language="C#" AutoEventWireup="true" Inherits="qrcodes" EnableViewState="false" %>
<%-- The markup of QRCodes.aspx is lost: the page only writes the QR image (or a zip of them) through
     GARTATRO.General.QRCodes / QRCodesSingle. --%>
