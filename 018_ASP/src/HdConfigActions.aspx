<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_HdConfigActions" ValidateRequest="false" %>
<% if (!IsPostBack) { %>
<form class="frmConfigPopup" method="post" action="HdConfigActions.aspx?type=<%=HttpUtility.UrlEncode(Request["type"])%>&amp;id=<%=HttpUtility.UrlEncode(Request["id"])%>">
    <input type="hidden" name="__VIEWSTATE" value=""/>
    <table>
        <tr><th>Language</th><% foreach (string col in cols) { if (col != "dummy") { %><th><%=HttpUtility.HtmlEncode(col)%></th><% } } %></tr>
<% foreach (GARTATRO.Enums.Language lan in System.Enum.GetValues(typeof(GARTATRO.Enums.Language))) {
       string[] texts = langdata.ContainsKey((int)lan) ? langdata[(int)lan] : new string[cols.Count];
       string[] suffix = { "", "x", "xx" }; %>
        <tr><td><%=lan%></td><% for (int i = 0; i < cols.Count; i++) { if (cols[i] == "dummy") continue; %><td><input type="text" name="lang<%=(int)lan%><%=suffix[i]%>" value="<%=HttpUtility.HtmlEncode(i < texts.Length ? texts[i] : "")%>"/></td><% } %></tr>
<% } %>
    </table>
</form>
<% } %>
