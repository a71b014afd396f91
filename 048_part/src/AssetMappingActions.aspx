<%@ Page Inherits="configuration_Authorization_AuthorActions"  CodeFile="AssetMappingActions.aspx.cs" %>
<% Response.CacheControl = "no-cache";
   Response.AddHeader("Pragma", "no-cache");
   Response.Expires = -1;
   if(Request["action"] == "adddevice" && IsPostBack == false) { %>
<form id="Addevice" runat="server" class="frmConfigPopup" >
    <label style="width:80px;">Snmp OID: </label>
    <asp:TextBox runat="server" type="text" ID="OID" CssClass="required" style="width:240px;" />
    <br class="clear" />
    <label style="width:80px;">Devicetype: </label>
    <asp:DropDownList runat="server" ID="assetType" style="width:240px;" />
    <br class="clear"/>
    <label style="width:80px;">Model: </label>
    <asp:TextBox runat="server" type="text" ID="model" CssClass="required" style="width:240px;" />

</form>

<%} else if(Request["action"] == "addassettype" && !IsPostBack) {%>
<form id="Form1" runat="server" class="frmConfigPopup" >
        <label style="width:80px;">Name: </label>
        <asp:TextBox runat="server" type="text" ID="name" CssClass="required" />
        <br class="clear" />
        <label style="width:80px;">Icon 10x10: </label>
        <asp:TextBox runat="server" type="text" ID="icon10" value="network10.png"  CssClass="required" />
        <br class="clear"/>
        <label style="width:80px;">Icon 16x16: </label>
        <asp:TextBox runat="server" type="text" ID="icon16" value="network16.png"  CssClass="required" />
         <br class="clear"/>
        <label style="width:80px;">Icon 48x48: </label>
        <asp:TextBox runat="server" type="text" ID="icon48" value="network48.png"  CssClass="required" />



    </form>
    
 
<% } %>
