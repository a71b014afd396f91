<%@ Page Language="C#" AutoEventWireup="true" Inherits="GARTATRO.NoViewStatePage" EnableViewState="false" %><%-- The page is lost (the code links
     ~/export.aspx?export=csv|xml|xls&det=...): a plain page that runs GARTATRO.General.Export, which writes the file itself. --%><script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
        GARTATRO.General.Export();
    }
</script>