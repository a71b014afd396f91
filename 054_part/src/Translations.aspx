<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_Translations_Default" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behind Translations.aspx.cs is all that came): the languages (Languages) with
     their state; a language's texts and every change go to TranslationsActions.aspx (CF.TranslationActions). --%>
<!DOCTYPE html>
<html>
<head><title>Translations</title></head>
<body>
    <table id="tbllanguages">
<% foreach (var language in Languages.Values) { %>
        <tr data-code="<%= HttpUtility.HtmlEncode(language.Code) %>"><td><%= HttpUtility.HtmlEncode(language.Name) %></td><td><%= HttpUtility.HtmlEncode(language.EnglishName) %></td><td><%= language.Enabled ? "Enabled" : "Disabled" %></td></tr>
<% } %>
    </table>
</body>
</html>
