<%@ page language="C#" autoeventwireup="true" CodeFile="WidgetActions.aspx.cs" inherits="configuration_Widgets_WidgetActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    if(!IsPostBack && Request["action"] == "addWidget")
    {
%>
<form runat="server" class="frmConfigPopup">
  <select name="icon">
  <% foreach(string i in Icons) 
    {
  %>
          <option value="<%= HttpUtility.HtmlEncode(i)  %>"><%= HttpUtility.HtmlEncode(i) %></option>
          <%
    }%>
    </select>
<p class="infoBox"><img class="pngicon" src="<%= GARTATRO.General.PathPrefix() %>images/lightbulb.png">&nbsp;Widgets must be placed in the /WidgetsCustom folder.</p>
  </form>
<% } %>
