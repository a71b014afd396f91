<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_TicketTransfer_TicketTransferActions" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind TicketTransferActions.aspx.cs, a role check, is all that came). --%>
