<%@ Page Language="C#" AutoEventWireup="true" Inherits="helpdesk_HDFirstrun" %>
<!DOCTYPE html>
<html>
<head><meta id="master_xuaCompatibleMeta" runat="server" http-equiv="X-UA-Compatible" content="IE=edge" /><title>Helpdesk first run</title></head>
<body>
    <a href="<%= GARTATRO.General.PathPrefix() %>helpdesk/HelpdeskActions2.aspx?action=hdfirstrun">Helpdesk first run setup</a>
</body>
</html>
