<%@ Page Language="C#" AutoEventWireup="true" CodeFile="UserpagesActions.aspx.cs" Inherits="Configuration_UserPages_UserpagesActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.IO" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    if (!IsPostBack && Request["action"] == "adduseraction") { %>
<form id="Form1" runat="server" class="frmConfigPopup">
    
    <label style="width:80px;">Description: </label>
    <asp:TextBox ID="Description" runat="server" CssClass="required" style="width:240px;"></asp:TextBox>
    <br class="clear" />
    <label style="width:80px;">Action: </label>
    <asp:TextBox ID="aAction" runat="server" CssClass="required" style="width:240px;"></asp:TextBox>
    <br class="clear" />

    <label style="width:80px;">Icon: </label>
    
    <select title="Icon" name="Icon" style="width:240px;">
    <%
        DirectoryInfo d = new DirectoryInfo(Server.MapPath("~/actions"));
        FileInfo[] files = d.GetFiles();
        foreach (FileInfo f in files)
        {
            if (f.Name != "Thumbs.db")
            { %>

        <option value="<%: f.Name %>" <% if (f.Name == "action.gif") { %> selected="selected" <% } %> ><%: f.Name %></option>
    <% }} %>
	                                
	                               
    </select>

    <br class="clear" />
    <label style="width:80px;">Sort order: </label>
    <asp:TextBox ID="Sortorder" runat="server" CssClass="required digits" Text="1000" style="width:60px;"></asp:TextBox>
    <br class="clear" />
        <asp:CheckBox ID="Enabled" runat="server" Text="Enabled" Checked="true" />
        <br class="clear"/>
        <asp:CheckBox ID="Confirmation" runat="server" Text="Ask for confirmation" />
        <br class="clear"/>
        <asp:CheckBox ID="Advanced" runat="server" Text="Advanced action" />
</form>
<% } else if (!IsPostBack && Request["action"] == "actallowedadminadd") { %>
<form id="Form2" runat="server" class="frmConfigPopup">
    
    <label  style="width:140px;">Domain or Computer: </label>
    <asp:TextBox ID="Domain" runat="server" CssClass="required" style="width:240px;"></asp:TextBox>
    <br class="clear" />
    <label  style="width:140px;">Administrator account: </label>
    <asp:TextBox ID="AdminName" runat="server" CssClass="required" style="width:240px;"></asp:TextBox>
    <br class="clear" />




</form>
   

<% } %>
