<%@ Page Language="C#" AutoEventWireup="true" Inherits="Configuration_EditCredentials" CodeFile="EditCredentials.aspx.cs" ValidateRequest="true" %>

<%if(!IsPostBack){%>
    <img id="CredImage" runat="server" src="#" />


 <form id="frmEditCredentials" action="#" runat="server" title="Add new Action">
     <input type="hidden" name="CredID" id="txtCredID" runat="server" />
    <label id="lblType" for="name" runat="server">Type: </label>
    <br />
    <div class="ui-helper-clearfix"></div>
    <label for="name">Name: </label>
    <input type="text" name="name" id="name" runat="server" />
    <br />
    <div class="ui-helper-clearfix"></div>
    <label for="login">Login: </label>
    <input type="text" name="login" id="login" runat="server" />
    <br />
    <div class="ui-helper-clearfix"></div>
    
    
    <a href="#" class="ChangePassword" rel="password1" id="A1">Change password</a>
   
     <br />

     <div id="PnlPassword" style="visibility:hidden;">
        <label for="name">password: </label>
        <input name="name" id="password2" runat="server" />
        <input name="name" id="password1" runat="server" />
        <a href="#" class="togglePasswordMode" rel="password1" id="ScanSSHLink">Show password</a>
    <br />
    </div>

<div id="FrmValError">
		</div>
        
        

        
</form> 

<%}%>
