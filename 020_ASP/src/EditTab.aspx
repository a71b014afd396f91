<%@ Page Language="C#" AutoEventWireup="true" CodeFile="EditTab.aspx.cs" Inherits="EditTab" ResponseEncoding="utf-8" EnableViewState="false" ValidateRequest="false" %>
<% if (!IsPostBack) { %>
    <form id="form1" runat="server" target="frmwidget" action="post">
    <div>
  
                  <asp:Label runat="server" Text="Tab name:"></asp:Label>
      <asp:TextBox ID="txtTabs" runat="server" CssClass="txtTabs"></asp:TextBox>
      <asp:HiddenField ID="txtTabID" runat="server" />   
      <br />
      <br/>
      <a href="#" class="btn" id="btnDeleteTab" onclick="DeleteTab(this);return false;"><img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" /> Delete this tab</a>
      <br /> <br />
      <asp:Panel ID="globalConfig" runat="server" Visible="False"><label><asp:CheckBox ID="isGlobal" runat="server" /> Global Tab (Visible for all users)</label></asp:Panel>
    </div>
    </form>

    <% } %>
