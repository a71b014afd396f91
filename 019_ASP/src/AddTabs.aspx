<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddTabs" ResponseEncoding="utf-8" EnableViewState="false" %>
<%-- The markup of ~/AddTabs.aspx is lost: a plain form with the controls its code-behind (019) declares, as ~/EditTab.aspx has them. --%>
<% if (!IsPostBack) { %>
    <form id="form1" runat="server">
    <div>
      <asp:Label runat="server" Text="Tab name:"></asp:Label>
      <asp:TextBox ID="txtTabs" runat="server" CssClass="txtTabs"></asp:TextBox>
      <br /><br />
      <asp:Panel ID="globalConfig" runat="server" Visible="False"><label><asp:CheckBox ID="isGlobal" runat="server" /> Global Tab (Visible for all users)</label></asp:Panel>
    </div>
    </form>
<% } %>
