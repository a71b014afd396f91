<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_HelpdeskLook_HeaderExample" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind is all that came): the helpdesk header drawn from the look
     (hdheader = Application["hdlook"]) and the logo file (hdlogo) that the code-behind reads. --%>
<% System.Data.DataRow h = hdheader.Rows[0]; bool single = GARTATRO.Utils.FixDbNull<bool>(h["singlebg"]); %>
<!DOCTYPE html>
<html>
<head>
    <title>Header example</title>
</head>
<body>
    <div id="header" style="font-family: <%= HttpUtility.HtmlAttributeEncode(h["font"].ToString()) %>; color: <%= HttpUtility.HtmlAttributeEncode(h["colortext"].ToString()) %>; background: <%= single ? HttpUtility.HtmlAttributeEncode(h["colorbg"].ToString()) : "linear-gradient(" + HttpUtility.HtmlAttributeEncode(h["colorgradient1"].ToString()) + ", " + HttpUtility.HtmlAttributeEncode(h["colorgradient2"].ToString()) + ")" %>">
        <% if (hdlogo != "") { %><img id="hdlogo" src="../../helpdesk/logo/<%= HttpUtility.UrlPathEncode(hdlogo) %>" alt="" /><% } %>
        <% if (GARTATRO.Utils.FixDbNull<bool>(h["showname"])) { %><span id="hdname" style="<%= GARTATRO.Utils.FixDbNull<bool>(h["nameshadow"]) ? "text-shadow: 1px 1px 2px #000" : "" %>"><%= HttpUtility.HtmlEncode(h["name"].ToString()) %></span><% } %>
        <div id="tabs">
            <span class="tab selected" style="background: <%= HttpUtility.HtmlAttributeEncode(h["selectedtabcolor"].ToString()) %>; color: <%= HttpUtility.HtmlAttributeEncode(h["selectedtabtext"].ToString()) %>">Tickets</span>
            <span class="tab" style="background: <%= HttpUtility.HtmlAttributeEncode(h["tabcolor"].ToString()) %>; color: <%= HttpUtility.HtmlAttributeEncode(h["tabtext"].ToString()) %>">Knowledgebase</span>
        </div>
    </div>
</body>
</html>
