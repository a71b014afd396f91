<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_Credentials_credentialsactions" EnableViewState="false" EnableEventValidation="false" %>
<%-- The page's markup is lost (its code-behind credentialsactions.aspx.cs is all that came): the credential popups whose posts CF.Credentialsactions.Load runs (addcred, editcred, editglobal, importcredentials) and the controls it reads (login, lblLogin, lblPassword, FileText). A stored password is never written back: the edit form shows ***** in its place. --%>
<% if (!IsPostBack && Request["action"] == "addcred") { %>
<form id="frmNewCredentials" runat="server" method="post" class="frmConfigPopup">
    <table>
        <tr><td>Name</td><td><input type="text" name="name" class="required"/></td></tr>
        <tr><td>Type</td><td><select name="type"><option value="1">Windows</option><option value="2">SNMP(v1/v2)</option><option value="3">SSH</option><option value="4">VMware</option><option value="5">SNMP(v3)</option></select></td></tr>
        <tr><td>Username</td><td><input type="text" name="login"/></td></tr>
        <tr><td>Password</td><td><input type="password" name="password"/></td></tr>
    </table>
</form>
<% } else if (!IsPostBack && Request["action"] == "editcred" && Credentials != null && Credentials.Rows.Count > 0) { %>
<form id="frmEditCredentials" runat="server" method="post" class="frmConfigPopup">
    <input type="hidden" name="id" value="<%= Credentials.Rows[0]["CredID"] %>"/>
    <input type="hidden" name="credtype" value="<%= Credentials.Rows[0]["Credtype"] %>"/>
    <table>
        <tr><td>Name</td><td><input type="text" name="name" value="<%= HttpUtility.HtmlAttributeEncode(Credentials.Rows[0]["Credname"].ToString()) %>"/></td></tr>
        <tr><td>Username</td><td><input type="text" name="login" value="<%= HttpUtility.HtmlAttributeEncode(Credentials.Rows[0]["Username"].ToString()) %>"/></td></tr>
        <tr><td>Password</td><td><input type="password" name="password" value="*****"/></td></tr>
    </table>
</form>
<% } %>
<% if (!IsPostBack && Request["action"] == "editglobal") { %>
<form id="Form1" runat="server" method="post" class="frmConfigPopup">
    <table>
        <tr><td><span id="lblLogin" runat="server">Username:</span></td><td><input type="text" id="login" name="login" runat="server"/></td></tr>
        <tr><td><span id="lblPassword" runat="server">Password:</span></td><td><input type="password" name="password1" value="*****"/></td></tr>
    </table>
</form>
<% } %>
<% if (!IsPostBack && Request["action"] == "loadimportcredentials" || IsPostBack && Request.QueryString["action"] == "importcredentials") { %>
<form id="importForm" runat="server" method="post" enctype="multipart/form-data" class="frmConfigPopup">
    CSV file: <asp:FileUpload ID="FileText" runat="server"/>
</form>
<% } %>
