<%@ Page Language="C#" AutoEventWireup="true" Inherits="ViewPage" MasterPageFile="~/helpdesk/helpdesk.master" EnableViewState="false" %>
<%-- The helpdesk home (~/helpdesk/Default.aspx), where login.aspx sends users without asset management. Its markup is
     lost: a plain page over the dashboard's code-behind ViewPage (064), whose Page_Load runs CF.HelpdeskDefault.Load.
     An agent gets the helpdesk tabs (Helpdesk = 1), the tab's layout and widgets and the list of widgets to add; a
     client their tickets, the recent changes, the ticket types, and the last knowledgebase articles when the
     knowledgebase is open to them. As the other helpdesk pages, PreInit puts a client under Client.master. --%>
<script runat="server">
    protected void Page_PreInit(object sender, EventArgs e)
    {
        GARTATRO.WS.HelpdeskActions2.HdPagePreInit(this);
    }
</script>
<asp:Content ID="hdhead" ContentPlaceHolderID="helpdeskhead" runat="server">
</asp:Content>
<asp:Content ID="hdcontent" ContentPlaceHolderID="helpdeskcontent" runat="server">
<% if (GARTATRO.User.Current().IsAgent()) { %>
    <ul id="tabs">
    <% foreach (System.Data.DataRow tab in dsTabs.Rows) { %>
        <li id="tab<%= tab["TabID"] %>"<% if (tab["TabID"].ToString() == tabID.ToString()) { %> class="selected"<% } %>><a href="<%= GARTATRO.General.PathPrefix() %>helpdesk/Default.aspx?tabID=<%= tab["TabID"] %>"><%= HttpUtility.HtmlEncode(tab["TabName"]) %></a></li>
    <% } %>
    </ul>
    <div id="pageHeader" runat="server"></div>
    <asp:RadioButtonList ID="template" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" />
        <asp:ListItem Value="5" /><asp:ListItem Value="6" /><asp:ListItem Value="7" /><asp:ListItem Value="8" />
    </asp:RadioButtonList>
    <asp:DataList ID="listDiv" runat="server">
        <ItemTemplate><a href="#" class="addwidget" id="widget<%# Eval("ControlID") %>"><img src="<%# GARTATRO.General.PathPrefix() + Eval("Icon") %>" width="16" height="16" alt="" /> <%# Eval("ControlName") %></a></ItemTemplate>
    </asp:DataList>
    <div id="mainWidgets" runat="server"></div>
    <script type="text/javascript">
        var tabID = <%= tabID %>, numberOfWidgets = <%= NumberOfWidgets %>;
        $(function () {
<%= Loadertext %>
        });
    </script>
<% } else { %>
    <h2><%= GARTATRO.Tr.Do("My tickets") %></h2>
    <ul id="mytickets">
    <% foreach (string[] t in mytickets.AddedRows) { %>
        <li><img src="<%= GARTATRO.General.PathPrefix() %>helpdesk/icons/<%= t[4] %>" width="16" height="16" alt="" /> <a href="<%= GARTATRO.General.PathPrefix() %>helpdesk/ticket.aspx?tid=<%= t[0] %>">#<%= t[0] %>: <%= t[1] %></a> <span style="<%= t[3] %>"><%= HttpUtility.HtmlEncode(t[2]) %></span> <%= t[6] %></li>
    <% } %>
    </ul>
    <h2><%= GARTATRO.Tr.Do("Recent changes") %></h2>
    <ul id="recentchanges">
    <% foreach (string[] c in recentchanges.AddedRows) { %>
        <li><%= c[2] %> <a href="<%= GARTATRO.General.PathPrefix() %>helpdesk/ticket.aspx?tid=<%= c[9] %>">#<%= c[9] %>: <%= c[10] %></a> <%= c[1] %> <%= HttpUtility.HtmlEncode(c[3]) %></li>
    <% } %>
    </ul>
    <h2><%= GARTATRO.Tr.Do("New ticket") %></h2>
    <ul id="tickettypes">
    <% var shown = new System.Collections.Generic.List<string>(); foreach (System.Data.DataRow type in clienttickettypes.Rows) { if (shown.Contains(type["tid"].ToString())) continue; shown.Add(type["tid"].ToString()); %>
        <li><a href="<%= GARTATRO.General.PathPrefix() %>helpdesk/NewTicket.aspx"><img src="<%= GARTATRO.General.PathPrefix() %>helpdesk/icons/<%= GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Icon, type["tid"].ToString()) %>" width="16" height="16" alt="" /> <%= HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, type["tid"].ToString())) %></a> (<%= type["total"] %>)</li>
    <% } %>
    </ul>
    <div id="tickettypeicons" style="display:none"><% foreach (System.Data.DataRow icon in tickettypeicons.Rows) { %><img src="<%= GARTATRO.General.PathPrefix() %>helpdesk/icons/<%= icon["icon"] %>" alt="" /><% } %></div>
    <% if (kbenabled) { %>
    <h2><%= GARTATRO.Tr.Do("Knowledgebase") %></h2>
    <ul id="lastkb">
    <% foreach (GARTATRO.Models.KBArticle article in lastkb.Values) { %>
        <li><a href="<%= GARTATRO.General.PathPrefix() %>Knowledgebase/Default.aspx?kbid=<%= article.KBArticleID %>"><%= HttpUtility.HtmlEncode(article.GetNameTranslation()) %></a></li>
    <% } %>
    </ul>
    <% } %>
<% } %>
</asp:Content>
