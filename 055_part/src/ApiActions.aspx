<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_Api_ApiActions" EnableViewState="false" EnableEventValidation="false" %><%--
The page's markup is lost (its code-behind ApiActions.aspx.cs is all that came, with its two forms Form3 and Form4): the
popups that add ("addapikey") and edit ("editapikey") an API key, as the helpdesk licences page renders the same forms
(015 HelpdeskLicensesActions.2.aspx.cs); their postback and "deleteapikey" go to WS.ApiKeys. --%><%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    if (!IsPostBack && Request["action"] == "addapikey") { %>
<form id="Form3" runat="server" class="frmConfigPopup">
        <table>
            <tr>
                <td><label>Description: </label></td>
                <td><input type="text" id="description" name="description" style="width: 360px;" class="required"/></td>
            </tr>
            <tr>
                <td><label>Key: </label></td>
                <td><input type="password" id="apikey" name="apikey" class="required" spellcheck="false"/></td>
            </tr>
        </table>
</form>
<% } else if (!IsPostBack && Request["action"] == "editapikey") { %>
<form id="Form4" runat="server" class="frmConfigPopup">
        <table>
            <tr>
                <td><label>Description: </label></td>
                <td><input type="text" id="description" name="description" style="width: 360px;" class="required" value="<%: GARTATRO.DB.ExecuteScalar("SELECT description FROM tsysApiKeys WHERE keyid=@id", GARTATRO.DB.NewDBParameter("@id", Request["id"])) %>"/></td>
            </tr>
            <tr>
                <td><label>Key: </label></td>
                <td><input type="password" id="apikey" name="apikey" class="required" spellcheck="false" value="<%: GARTATRO.DB.ExecuteScalar("SELECT [key] FROM tsysApiKeys WHERE keyid=@id", GARTATRO.DB.NewDBParameter("@id", Request["id"])) %>"/></td>
            </tr>
        </table>
</form>
<% } %>
