<%@ Page Language="C#" AutoEventWireup="True"  codeFile="NewTicket.aspx.cs" Inherits="helpdesk_NewTicket" MasterPageFile="~/helpdesk/helpdesk.master" Title="New ticket - Ralvorix" EnableViewState="False" EnableEventValidation="false" %>

<asp:Content ContentPlaceHolderID="helpdeskhead" runat="server">
</asp:Content>
<asp:Content ContentPlaceHolderID="helpdeskcontent" runat="Server">

</asp:Content>
