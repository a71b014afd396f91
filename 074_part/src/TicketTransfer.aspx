<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_TicketTransfer_TicketTransfer" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind TicketTransfer.aspx.cs is all that came): a plain form that sends a CSV
     file of tickets to the ticket import (HelpdeskActions.aspx?action=importtickets, WS.HelpdeskActions.UploadData). --%>
<!DOCTYPE html>
<html>
<head>
    <title>Ralvorix - Ticket import</title>
</head>
<body>
    <form id="importticketsfrm" method="post" enctype="multipart/form-data" action="<%= GARTATRO.General.PathPrefix() %>helpdesk/HelpdeskActions.aspx?action=importtickets">
        <input type="file" id="csvfile" name="csvfile" accept=".csv" />
        <input type="submit" value="Import" />
    </form>
</body>
</html>
