<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_LicenseSaveKey" CodeFile="LicenseSaveKey.aspx.cs" ValidateRequest="false" %>

<% if (!IsPostBack) {%>
    <form class="frmConfigPopup" runat="server">
       <asp:TextBox ID="licensekey" runat="server" class="required" spellcheck="false"
            TextMode="MultiLine" Width="700px" Height="150px" style="width: 700px; height: 150px;"></asp:TextBox>
   </form>
<%}%>
