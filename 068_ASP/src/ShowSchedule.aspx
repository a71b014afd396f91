<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_DatabaseReplication_ShowSchedule" CodeFile="ShowSchedule.aspx.cs" Title="" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%@ Import Namespace="System.Data" %>
  <% Response.CacheControl = "no-cache"; 
	 Response.AddHeader("Pragma", "no-cache"); 
	 Response.Expires = -1; %>
	 <% var CurrentUser = GARTATRO.User.Current(); %>
<% CurrentUser.CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets); %> 
<%--Define timepicker--%>  

<script type="text/javascript">
    $('.time').LSTimePicker();
</script>
<style type="text/css">
     .scanschedule td{ border: none;}
</style>

<form id="frmEditIpRangeSchedule" runat="server"> 
  </form>
