<%@ Page Language="C#" AutoEventWireup="true" Inherits="login" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind login.aspx.cs is all that came): this is a plain form
     with the controls that the code-behind declares and GARTATRO.WS.Login reads. --%>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Ralvorix - Login</title>
</head>
<body>
    <form id="loginform" runat="server">
        <div id="login">
            <asp:Image ID="userpicbox" runat="server" />
            <div>
                <asp:TextBox ID="NameTextBox" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="NameTextBox" Display="None" />
            </div>
            <div>
                <asp:TextBox ID="PasswordTextBox" runat="server" TextMode="Password" />
                <asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
            </div>
            <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
            <div id="loginerror"><%= HttpUtility.HtmlEncode(Session["loginerror"]) %></div>
            <asp:Button ID="LoginButton" runat="server" OnClick="LoginButton_OnClick" />
            <% if (adminlogin) { %><asp:Button ID="defaultuser" runat="server" OnClick="defaultuser_OnClick" /><% } %>
        </div>
    </form>
</body>
</html>
