<%@ Page Language="C#" AutoEventWireup="true" Inherits="GARTATRO.NoViewStatePage" EnableViewState="false" %><%-- The page is lost (only ASP.api_aspx is named, in
     014's FastObjectFactory): a plain page that hands each request to GARTATRO.WS.Api.Load, which writes its JSON itself. --%><script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.Api.Load(sender, e);
    }
</script>
