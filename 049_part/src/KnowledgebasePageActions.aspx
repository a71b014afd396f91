<%@ Page Language="C#" AutoEventWireup="true" Inherits="Knowledgebase_KnowledgebasePageActions" EnableViewState="false" %>
<%-- No markup came for this page: its code-behind writes the popup forms and GARTATRO.WS.KnowledgebasePageActions
     answers the posts. --%>
