<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserActions" EnableViewState="false" EnableEventValidation="false" %>
<%-- The markup of UserActions.aspx is lost (its code-behind and GARTATRO.WS.UserActions came): a plain page with the
     two popup forms the loader reads, delete a directory user and upload a user picture (FileText); the other
     actions (saveuser, savehduser, logout) answer from the loader alone. --%>
<% if (!IsPostBack && Request["action"] == "deleteuser") { %>
<form id="frmDeleteUser" runat="server" class="frmConfigPopup">
    <p>Are you sure you want to delete this user?</p>
</form>
<% } else if (!IsPostBack && Request["action"] == "imgupload") { %>
<form id="frmUploadImg" runat="server" method="post" enctype="multipart/form-data" class="frmConfigPopup">
    <asp:FileUpload ID="FileText" runat="server" accept=".jpg, .gif, .bmp, .png" />
    <span style="color: red;"><%= Server.HtmlEncode(Request["error"]) %></span>
    <asp:Button ID="btnOK" runat="server" Text="Upload" />
</form>
<% } %>
