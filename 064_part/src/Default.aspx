<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" Inherits="ViewPage" EnableViewState="false" %>
<%-- The main page (dashboard) inside main.master. Its markup is lost (its code-behind ViewPage, 064, is all that
     came): a plain page with the controls that the code-behind declares, the user's tabs (main.master's dsTabs, from
     WS.MainMaster.Init), the list of widgets that can be added, the tab's layout (template) and its widgets, and the
     script that loads the widgets (CF.HelpdeskDefault fills them). --%>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
    <div id="body" runat="server">
        <ul id="tabs">
        <% if (Master.dsTabs != null) foreach (System.Data.DataRow tab in Master.dsTabs.Rows) { %>
            <li id="tab<%= tab["TabID"] %>"<% if (tab["TabID"].ToString() == tabID.ToString()) { %> class="selected"<% } %>><a href="<%= GARTATRO.General.PathPrefix() %>Default.aspx?tabID=<%= tab["TabID"] %>"><%= HttpUtility.HtmlEncode(tab["TabName"]) %></a></li>
        <% } %>
        </ul>
        <div id="pageHeader" runat="server"></div>
        <div id="Div1" runat="server">
            <asp:RadioButtonList ID="template" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" />
                <asp:ListItem Value="5" /><asp:ListItem Value="6" /><asp:ListItem Value="7" /><asp:ListItem Value="8" />
            </asp:RadioButtonList>
            <asp:DataList ID="listDiv" runat="server">
                <ItemTemplate><a href="#" class="addwidget" id="widget<%# Eval("ControlID") %>"><img src="<%# GARTATRO.General.PathPrefix() + Eval("Icon") %>" width="16" height="16" alt="" /> <%# Eval("ControlName") %></a></ItemTemplate>
            </asp:DataList>
            <div id="mainWidgets" runat="server"></div>
        </div>
    </div>
    <script type="text/javascript">
        var tabID = <%= tabID %>, numberOfWidgets = <%= NumberOfWidgets %>;
        $(function () {
<%= Loadertext %>
        });
    </script>
</asp:Content>
