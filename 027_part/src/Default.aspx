<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_HelpdeskLook_Default" EnableViewState="false" %>
<%-- The page's markup is lost (its code-behinds, 027 and 060, are all that came): a plain form with the look
     (Application["hdlook"]) and the installed fonts that the code-behind reads; each change goes to
     HelpdeskLookActions.aspx?action=editlook (CF.HelpdeskLookActions). --%>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Helpdesk look</title>
    <script type="text/javascript">
        function editlook(id, value, description) {
            var x = new XMLHttpRequest();
            x.open("POST", "HelpdeskLookActions.aspx", false);
            x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            x.send("action=editlook&id=" + encodeURIComponent(id) + "&color=" + encodeURIComponent(value) + "&description=" + encodeURIComponent(description || ""));
            document.getElementById("lookresult").innerHTML = x.responseText;
        }
        function closeIframe(r) { document.getElementById("logoframe").src = "about:blank"; location.reload(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <% System.Data.DataRow row = look.Rows[0]; %>
    <table id="hdlook">
        <tr><td>Name helpdesk</td><td><input type="text" id="name" value="<%= HttpUtility.HtmlAttributeEncode(row["name"].ToString()) %>" onchange="editlook(this.id, this.value)" /></td></tr>
        <% foreach (string c in new string[] { "showname", "nameshadow", "customheader" }) { %>
        <tr><td><%= c %></td><td><input type="checkbox" id="<%= c %>" <%= GARTATRO.Utils.FixDbNull<bool>(row[c]) ? "checked=\"checked\"" : "" %> onclick="editlook(this.id, this.checked ? '1' : '0', this.id)" /></td></tr>
        <% } %>
        <tr><td>Background</td><td>
            <input type="radio" name="singlebg" value="0" <%= GARTATRO.Utils.FixDbNull<bool>(row["singlebg"]) ? "" : "checked=\"checked\"" %> onclick="editlook('singlebg', '0')" />Gradient
            <input type="radio" name="singlebg" value="1" <%= GARTATRO.Utils.FixDbNull<bool>(row["singlebg"]) ? "checked=\"checked\"" : "" %> onclick="editlook('singlebg', '1')" />Single color</td></tr>
        <% foreach (string c in new string[] { "colorbg", "colorgradient1", "colorgradient2", "colortext", "tabcolor", "tabtext", "selectedtabcolor", "selectedtabtext" }) { %>
        <tr><td><%= c %></td><td><input type="text" id="<%= c %>" value="<%= HttpUtility.HtmlAttributeEncode(row[c].ToString()) %>" onchange="editlook(this.id, this.value)" /></td></tr>
        <% } %>
        <tr><td>Text font</td><td><select id="font" onchange="editlook(this.id, this.value)">
            <% foreach (System.Drawing.FontFamily f in fontFamilies) { %><option<%= f.Name == row["font"].ToString() ? " selected=\"selected\"" : "" %>><%= HttpUtility.HtmlEncode(f.Name) %></option><% } %>
            <% if (Array.Find(fontFamilies, f => f.Name == row["font"].ToString()) == null) { %><option selected="selected"><%= HttpUtility.HtmlEncode(row["font"].ToString()) %></option><% } %>
        </select></td></tr>
    </table>
    <div id="lookresult"></div>
    <a href="HelpdeskLookActions.aspx?action=hdlogo" target="logoframe">Upload logo</a>
    <a href="javascript:void(0)" onclick="var x = new XMLHttpRequest(); x.open('POST', 'HelpdeskLookActions.aspx', false); x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded'); x.send('action=deletelogo'); document.getElementById('lookresult').innerHTML = x.responseText;">Delete logo</a>
    <a href="HeaderExample.aspx" target="logoframe">Header example</a>
    <iframe id="logoframe" name="logoframe"></iframe>
    </form>
</body>
</html>
