<%@ Page Language="C#" AutoEventWireup="true" Inherits="GARTATRO.NoViewStatePage" EnableViewState="false" EnableEventValidation="false" %>
<%-- The page of software authorization (GARTATRO.CF.AuthorActions, whose links name AuthorActions.aspx; the code-behind
     class named for this page, configuration_Authorization_AuthorActions in 048, holds asset mapping's actions
     instead): getsoftware (the titles found on assets, paged as JSON), savesoftware and toggleapproved. --%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditLicenses);
        GARTATRO.CF.AuthorActions.Load(sender, e);
    }
</script>
