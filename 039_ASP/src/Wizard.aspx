<%@ Page Language="C#" AutoEventWireup="true" Inherits="Wizard" %>
<!DOCTYPE html>
<html>
<head><title>First run wizard</title></head>
<body>
<form id="frmwizard" runat="server" action="firstrun.aspx">
    <p>Server: <%= HttpUtility.HtmlEncode(ServerName) %> (<%= HttpUtility.HtmlEncode(NetbiosName) %>), signed in as <%= HttpUtility.HtmlEncode(Currentuser) %></p>
    <p><asp:CheckBox ID="ScanDom" runat="server" /> Scan domain <asp:Label ID="lblDomain" runat="server" /></p>
    <p><asp:CheckBox ID="ScanIP" runat="server" /> Scan IP range <asp:TextBox ID="IPstart" runat="server" /> - <asp:TextBox ID="IPend" runat="server" /></p>
    <p>Windows password: <asp:TextBox ID="WinPass" runat="server" TextMode="Password" /></p>
    <p>SNMP community: <asp:TextBox ID="SNMPcom" runat="server" /></p>
    <p>SSH: <asp:TextBox ID="SSHUsername" runat="server" /> <asp:TextBox ID="SSHPass" runat="server" TextMode="Password" /></p>
    <p>VMware: <asp:TextBox ID="VMwareUsername" runat="server" /> <asp:TextBox ID="VMwarePass" runat="server" TextMode="Password" /></p>
    <asp:RadioButtonList ID="dateformat" runat="server">
        <asp:ListItem Value="dd/MM/yyyy" Selected="True">dd/MM/yyyy</asp:ListItem>
        <asp:ListItem Value="MM/dd/yyyy">MM/dd/yyyy</asp:ListItem>
        <asp:ListItem Value="yyyy-MM-dd">yyyy-MM-dd</asp:ListItem>
    </asp:RadioButtonList>
    <input type="submit" value="Finish" />
</form>
</body>
</html>
