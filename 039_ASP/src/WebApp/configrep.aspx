<%@ Page Language="C#" AutoEventWireup="false" Debug="true" EnableSessionState="ReadOnly" ContentType="text/html" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" UICulture="Auto" Culture="Auto:en-US" %>

<%GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Read); %>

<table style="margin-bottom: 10px; width: 100%;" id="DetailsTable">
    <tr>
        <td valign="top">
            <table class="ItemDetails">
                <tr>
                    <td class="SubTitle2" colspan="2"></td>
                </tr>

                <tr>
                    <td class="SubTitle1 AlignEnd" valign="top" style="width: 130px;">
                        <img src="<% = LS.General.PathPrefix() %>images/.png" border="0" width="16" height="16" align="absmiddle" />
                    </td>
                    <td class="Bodytext" valign="top">
                                                                   <%=System.Web.HttpUtility.HtmlEncode(Request["AssetID"])%>
                                                                   <%Server.Execute("incdescription.aspx?" + Request.ServerVariables["QUERY_STRING"]); %>
                    </td>
                </tr>
            </table>
                        <%Server.Execute("inc-comptitel.aspx?" + Request.ServerVariables["QUERY_STRING"]); %>
        </td>
    </tr>
</table>
