<%@ Page Language="C#" MasterPageFile="~/configuration/config-master.master" AutoEventWireup="true" Inherits="hdconfig_HelpdeskLicenses_HelpdeskLicensesActions" CodeFile="HelpdeskLicensesActions.aspx.cs" EnableSessionState="ReadOnly" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="Server">
    <form id="Form1" runat="server">
    </form>
    <form id="Form2" runat="server">
    </form>
    <form id="Form3" runat="server">
    </form>
    <form id="Form4" runat="server">
    </form>
</asp:Content>
