<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_securityadvisory" EnableViewState="false" EnableEventValidation="false" %>
<%-- The security advisories: the first MyCount items of the feed at MyUrl (a setting pointed at a file of the site), read
     on the server. 069's markup of this widget fetched the feed in the browser through an outside service. --%>
<div class="dragbox-content" style="padding:2px;">
<% string feedtitle; System.Data.DataTable items = null;
   try { items = GARTATRO.Widgets.Feed.Read(MyUrl, int.Parse(MyCount), out feedtitle); } catch { feedtitle = null; } %>
    <div id="RSSfeed<%= TabControlID %>">
<% if (items == null) { %><span style="color:Red;">There was an error loading this feed.</span><% } else { %>
        <div class="widgettitle"><%: feedtitle %></div>
        <ol style="color:black; font-size:12px; list-style-type:none; padding: 0; margin:0;">
            <% foreach (System.Data.DataRow item in items.Rows) { %><li style="float:none; height: 32px;"><img src="<%= GARTATRO.General.PathPrefix() %>images/small-exclamation.png" border="0" align="middle"><span style="padding-left:2px;"><a href="<%: item["link"] %>"><%: item["title"] %></a></span></li><% } %>
        </ol>
<% } %>
    </div>
    <%= AutoRefresh(7200) %>
</div>
