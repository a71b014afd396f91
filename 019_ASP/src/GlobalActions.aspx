<%@ Page Language="C#" AutoEventWireup="true" CodeFile="GlobalActions.aspx.cs" Inherits="globalactions" EnableViewState="false" ResponseEncoding="utf-8" EnableEventValidation="false" %>
<%@ Import Namespace="GARTATRO" %>
<%@ Import Namespace="GARTATRO.Controllers" %>
<% if (Request["action"] == "shortcutinfo") { %>    
        <b><%=Tr.Do("Keyboard shortcuts")%>:</b><br class="clear"/>
        <table class="configtable" style="margin-left: 50px;">
            <thead><tr><th><%=Tr.Do("Key")%></th><th><%=Tr.Do("Purpose")%></th></tr></thead>
            <tbody>
                <% lock (GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.HDShortcut)) { %>
                <% foreach(GARTATRO.Models.HDShortcut dr in HDShortcutController.GetClonedCachedShortcuts().Values) { %>
                    <% if (dr.ShortcutID != (int)GARTATRO.Enums.HDShortcuts.RemoveFile && dr.ShortcutID != (int)GARTATRO.Enums.HDShortcuts.AddFile || GARTATRO.User.Current().IsAgent()) { %>
                        <tr><td style="text-align: center;"><%=dr.Key%></td><td><%=HttpUtility.HtmlEncode(dr.GetEffectTranslation(null))%><% if (dr.ShortcutID == (int)GARTATRO.Enums.HDShortcuts.Save || dr.ShortcutID == (int)GARTATRO.Enums.HDShortcuts.AddFile) { %> *<% } %></td></tr>
                    <% } %>
                <% } %>
                <% } %>
                <tr><td style="text-align: center;">Ctrl + Enter</td><td><%=Tr.Do("Send note")%>*</td></tr>
            </tbody>
        </table><br class="clear"/><br /><i style="font-size: 11px; margin-left: 50px;">* <%=Tr.Do("Only work on single ticket page")%></i>
    </form>
<% } %>
