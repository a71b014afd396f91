<%@ Page Language="C#" AutoEventWireup="true" CodeFile="WebrolesChanges.aspx.cs" Inherits="WebrolesChanges" EnableViewState="false" %>

<script runat="server">
</script>

<p>
    Welcome to Ralvorix 6.0!
</p>
<p>
    You'll notice we've made some changes to website permissions. 
    A single field, located <a href="<%=LS.General.PathPrefix()%>configuration/WebUsers/" target="_blank">here</a>, now controls basic access to the Ralvorix web console. 
    In addition, <a href="<%=LS.General.PathPrefix()%>userrolematrix.aspx?tabid=10" target="_blank"> the web table</a>has been altered to allow users to access their account information and freeware scan results. 
