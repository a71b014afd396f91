<%@ Page Language="C#" AutoEventWireup="true" Inherits="Knowledgebase" MasterPageFile="~/helpdesk/helpdesk.master" EnableViewState="false" %>
<%@ Import Namespace="System.Linq" %>
<%-- The page's markup is lost (its code-behind Knowledgebase.aspx.cs is all that came): the categories
     the user may see with their article counts, the articles that GARTATRO.WS.HelpdeskKnowledgebase.Load
     picked (catid, kbid or srch) and, for one article, its text and files. --%>
<asp:Content ID="kbhead" ContentPlaceHolderID="helpdeskhead" runat="server">
    <link href="<%= GARTATRO.General.PathPrefix() %>css/Knowledgebase.css.aspx" rel="stylesheet" type="text/css" />
</asp:Content>
<asp:Content ID="kbcontent" ContentPlaceHolderID="helpdeskcontent" runat="server">
    <table id="kbcategories">
<% foreach (var cat in kbcategories.Values) { %>
        <tr><td><span class="kbmenudot" style="background-color: <%= HttpUtility.HtmlEncode(cat.Color) %>;"></span></td>
            <td><a href="<%= GARTATRO.General.PathPrefix() %>Knowledgebase/Default.aspx?catid=<%= cat.KBCatergoryID %>"><%= HttpUtility.HtmlEncode(cat.GetNameTranslation()) %></a>&nbsp;<span class="lgr">(<%= cat.ArticleCount %>)</span></td></tr>
<% } %>
    </table>
    <ul id="kbarticles">
<% if (kbData != null) foreach (var article in kbData.Values) { %>
        <li><a href="<%= GARTATRO.General.PathPrefix() %>Knowledgebase/Default.aspx?kbid=<%= article.KBArticleID %>"><%= HttpUtility.HtmlEncode((GARTATRO.Controllers.KBArticleController.GetCachedArticle(article.KBArticleID) ?? article).GetNameTranslation()) %></a>
            <% if (!string.IsNullOrEmpty(article.Highlight)) { %><div class="kbhighlight"><%= HttpUtility.HtmlEncode(article.Highlight) %></div><% } %></li>
<% } %>
    </ul>
<% if (Request["kbid"] != null && kbData != null && kbData.Count == 1) { %>
    <div id="kbmess"><%= kbData.Values.First().GetMessageTranslation() %></div>
    <ul id="kbfiles">
<%     if (files != null) foreach (var file in files) { %>
        <li><a href="<%= GARTATRO.General.PathPrefix() %>Knowledgebase/KnowledgebasePageActions.aspx?action=getkbfile&amp;file=<%= HttpUtility.UrlEncode(file.Name) %>"><%= HttpUtility.HtmlEncode(file.Name) %></a></li>
<%     } %>
    </ul>
<% } %>
</asp:Content>
