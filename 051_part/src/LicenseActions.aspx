<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_LicenseTracking_LicenseActions" EnableViewState="false" EnableEventValidation="false" ValidateRequest="false" %><%@ Import Namespace="System.Data" %><%-- LicenseActions.aspx's markup is lost (its code-behind, 051, calls GARTATRO.CF.LicenseActions.Load): a plain page
     with the popups the licence pages open on a GET (the licence's details as a form, its software, orders, documents
     and SQL servers as tables, the add forms) and the upload form whose controls CF.LicenseActions.AddDoc reads. --%><% string action = (Request["action"] ?? "").ToLower();
   // The document actions have sent their file (and its headers) already: nothing more is written.
   if (action.EndsWith("docfile") && !IsPostBack)
       Response.End();
   Response.CacheControl = "no-cache";
   Response.AddHeader("Pragma", "no-cache");
   Response.Expires = -1;
   string id = HttpUtility.HtmlAttributeEncode(Request["id"] ?? "");
   string to = HttpUtility.HtmlAttributeEncode(Request["to"] ?? "");
   if (!IsPostBack) {
       if ((action == "getinfo" || action == "getosinfo" || action == "getsqlinfo") && Dtresults != null && Dtresults.Rows.Count > 0) { %>
<form class="frmConfigPopup" method="post" action="LicenseActions.aspx?action=<%=action%>&amp;id=<%=id%>">
    <input type="hidden" name="__VIEWSTATE" value=""/>
    <% foreach (DataColumn col in Dtresults.Columns) { if (Licensetypes != null && col.ColumnName.StartsWith("LicenseType") && col.ColumnName != "LicenseTypeComments") continue; %>
    <label><%=HttpUtility.HtmlEncode(col.ColumnName)%></label> <input type="text" name="<%=HttpUtility.HtmlAttributeEncode(col.ColumnName)%>" value="<%=HttpUtility.HtmlAttributeEncode(Dtresults.Rows[0][col].ToString())%>"/><br class="clear"/>
    <% } %>
    <% if (Licensetypes != null) { %>
    <select name="<%=action == "getsqlinfo" ? "LicenseTypeSQL" : "LicenseType"%>">
        <% foreach (DataRow type in Licensetypes.Rows) { %><option value="<%=type["LicenseType"]%>"<%=type["LicenseType"].ToString() == Dtresults.Rows[0]["LicenseType"].ToString() ? " selected=\"selected\"" : ""%>><%=HttpUtility.HtmlEncode(type["LicenseTypeName"].ToString())%></option><% } %>
    </select> <span class="currency"><%=currentsymbol%></span>
    <% } %>
</form>
<%     } else if (Dtresults != null) { %>
<table class="licensedata" data-action="<%=action%>">
    <tr><% foreach (DataColumn col in Dtresults.Columns) { %><th><%=HttpUtility.HtmlEncode(col.ColumnName)%></th><% } %></tr>
    <% foreach (DataRow row in Dtresults.Rows) { %>
    <tr><% foreach (DataColumn col in Dtresults.Columns) { %><td axis="<%=HttpUtility.HtmlAttributeEncode(col.ColumnName)%>"><%=HttpUtility.HtmlEncode(row[col].ToString())%></td><% } %></tr>
    <% } %>
</table>
<%     } else if (action == "addorder") { %>
<form class="frmConfigPopup" method="post" action="LicenseActions.aspx?action=addorder&amp;id=<%=id%>&amp;to=<%=to%>&amp;type=<%=HttpUtility.HtmlAttributeEncode(Request["type"] ?? "")%>">
    <input type="hidden" name="__VIEWSTATE" value=""/>
    <label>Order date</label> <input type="text" name="Orderdate"/><br class="clear"/>
    <label>Number of licenses</label> <input type="text" name="Nrlicenses"/><br class="clear"/>
    <label>Price per license (<%=currentsymbol%>)</label> <input type="text" name="Priceperlicense"/><br class="clear"/>
    <label>Order number</label> <input type="text" name="Ordernumber"/><br class="clear"/>
    <% if (Request["to"] != "sql") { %><label>License key</label> <input type="text" name="Licensekey"/><br class="clear"/><% } %>
    <label>Comments</label> <input type="text" name="Comments"/>
</form>
<%     } else if (action == "addsoftware" || action == "addos" || action == "addsqllicense" || action == "addsqlserver") { %>
<form class="frmConfigPopup" method="post" action="LicenseActions.aspx?action=<%=action%>&amp;id=<%=id%>&amp;to=<%=to%>">
    <input type="hidden" name="__VIEWSTATE" value=""/>
    <input type="text" name="selected"/>
</form>
<%     } else if (action == "adddoc") { %>
<% if (!string.IsNullOrEmpty(Request["error"])) { %><div class="error"><%=HttpUtility.HtmlEncode(Request["error"])%></div><% } %>
<form id="docform" runat="server" enctype="multipart/form-data" class="frmConfigPopup">
    <label>Document</label> <asp:FileUpload ID="fileupload" runat="server" /><br class="clear"/>
    <label>Name</label> <asp:TextBox ID="docname" runat="server" /><br class="clear"/>
    <label>Comments</label> <asp:TextBox ID="doccomment" runat="server" />
</form>
<%     }
   } %>
