<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" Inherits="ViewPage" EnableViewState="false" %>
<%-- The main page (dashboard) inside main.master. Its markup is lost (its code-behind ViewPage, 064, is all that
     came): a plain page with the controls that the code-behind declares. The dashboard's widgets come with the
     dashboard area. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
    <div id="body" runat="server">
        <div id="pageHeader" runat="server"></div>
        <div id="Div1" runat="server">
            <asp:RadioButtonList ID="template" runat="server" />
            <asp:DataList ID="listDiv" runat="server" />
            <div id="mainWidgets" runat="server"></div>
        </div>
    </div>
</asp:Content>
