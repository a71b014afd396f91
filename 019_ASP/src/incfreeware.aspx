<%@ Page Language="C#" AutoEventWireup="false" Inherits="incfreeware" EnableViewState="false" EnableEventValidation="false" %>
<%-- The page's markup is lost (its code-behind incfreeware.aspx.cs is all that came): the licence notice that
     freeware.aspx and the pages behind a paid edition (DeploymentSchedules.aspx) execute in place. --%>
<div class="freewarenotice">
    This feature is not included in your license: <b><%= HttpUtility.HtmlEncode(GARTATRO.User.Current().License.DisplayName) %></b>.
    It needs a paid Ralvorix license.
</div>
