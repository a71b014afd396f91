<%@ Page Language="C#" AutoEventWireup="true" Inherits="Controls_ralvorixnews" EnableViewState="false" EnableEventValidation="false" %>
<%-- The widget's markup is lost (its code-behind ralvorixnews.aspx.cs is all that came): the first MyCount items of the
     product news feed at MyUrl (a setting pointed at a file of the site), read on the server. --%>
<form id="WidgetForm" runat="server"></form>
<div class="dragbox-content" style="padding:2px;">
<% string feedtitle; System.Data.DataTable items = null;
   try { items = GARTATRO.Widgets.Feed.Read(HttpUtility.UrlDecode(MyUrl), int.Parse(MyCount), out feedtitle); } catch { feedtitle = null; } %>
<% if (items == null) { %><span style="color:Red;"><%= GARTATRO.Tr.Do("There was an error loading this feed", true) %>.</span><% } else { %>
    <div class="widgettitle"><%: feedtitle %></div>
    <ol style="list-style-type:none; padding: 0; margin:0;">
        <% foreach (System.Data.DataRow item in items.Rows) { %><li class="layout<%: llayout %>"><a target="_blank" href="<%: item["link"] %>"><%: item["title"] %></a></li><% } %>
    </ol>
<% } %>
</div>
<%= AutoRefresh(7200) %>
