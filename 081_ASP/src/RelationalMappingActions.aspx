<%@ Page Language="C#" AutoEventWireup="true" CodeFile="RelationalMappingActions.aspx.cs" Inherits="configuration_RelationalMapping_RelationalMappingActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%
    GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.System);
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    if (Request["action"] == "addrelationtype" && !IsPostBack)
    { %>
    <form id="Form1" runat="server" class="frmConfigPopup">
        <label style="width:90px;">Name: </label>
        <asp:TextBox type="text" ID="name" runat="server" CssClass="required" />
        <br class="clear" />
         <label style="width:90px;">Reverse Name: </label>
        <asp:TextBox type="text" ID="reversename" runat="server" CssClass="required" />
        <br class="clear" />
        <label style="width:90px;">Icon 10x10: </label>
        <asp:TextBox type="text" ID="icon10" runat="server" value="network10.png" CssClass="required" />
        <br class="clear"/>
        <label style="width:90px;">Icon 16x16: </label>
        <asp:TextBox type="text" ID="icon16" runat="server" value="network16.png" CssClass="required" />
    </form>
<% } %>
