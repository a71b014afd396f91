<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_HelpdeskLook_HelpdeskLookActions" EnableViewState="false" %><% if (Request["action"] == "hdlogo") { %><%-- The page's markup is lost (its code-behind is all that came): the logo upload form (frmUploadLogo, FileLogo,
     btnOK) that CF.HelpdeskLookActions reads; the JSON actions (editlook, deletelogo) write only their answer. --%>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Helpdesk logo</title>
</head>
<body>
    <form id="frmUploadLogo" runat="server" enctype="multipart/form-data">
        <div id="error"><%= HttpUtility.HtmlEncode(Request["error"]) %></div>
        <asp:FileUpload ID="FileLogo" runat="server" />
        <asp:Button ID="btnOK" runat="server" Text="OK" />
    </form>
</body>
</html><% } %>
