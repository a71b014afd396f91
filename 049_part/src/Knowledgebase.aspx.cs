/*
 * Serves a knowledgebase page by checking access twice: in PreInit it sends visitors to the login
 * page if they are not authenticated and have no custom-auth web-user session, and it gives
 * non-agents the client master page. On load, it sends everyone back to the helpdesk if the setup
 * row disables the knowledgebase or limits it to agents; otherwise a shared loader fills the
 * public fields.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;
using System.IO;
using System.Data;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.Models;

public partial class Knowledgebase : GARTATRO.NoViewStatePage
{
    public Dictionary<int, KBArticle> kbData = new Dictionary<int, KBArticle>();
    public Dictionary<int, KBCategory> kbcategories;
    public int maxkbarticles;

    public FileInfo[] files;
    public DataRow hdlook;

    protected void Page_PreInit(object sender, EventArgs e)
    {
        var context = HttpContext.Current;
        if (!context.User.Identity.IsAuthenticated &&
            (context.Session["Webuser"] == null || GARTATRO.User.Current().CustomAuth == false))
        {
            // The login return is set to the current URL before redirecting, and
            // Response.Redirect(string) ends the response, so the later lines are skipped.
            GARTATRO.WS.HelpdeskActions.SetLoginReturn(context.Request.Url.AbsoluteUri);
            context.Response.Redirect(GARTATRO.General.PathPrefix() + "login.aspx");
        }
        GARTATRO.User.Current().CheckUserWebsiteAccess();

        // ASP.NET only accepts a MasterPageFile change during PreInit, so this step cannot move to
        // Page_Load.
        if (!GARTATRO.User.Current().IsAgent())
            ((System.Web.UI.Page)System.Web.HttpContext.Current.Handler).Master.MasterPageFile = General.PathPrefix() + "helpdesk/Client.master";
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Boolean.Parse throws if a flag's text is not a boolean literal.
        DataRow setup = ((DataTable)Application["hdsetup"]).Rows[0];
        if (!Boolean.Parse(setup["kbenabled"].ToString()) ||
            (!GARTATRO.User.Current().IsAgent() && Boolean.Parse(setup["kbagentonly"].ToString())))
        {
            Response.Redirect(General.PathPrefix() + "helpdesk");
        }

        // The fields are passed by ref, so the loader assigns them.
        GARTATRO.WS.HelpdeskKnowledgebase.Load(sender, e, ref kbData, ref kbcategories, ref files, ref maxkbarticles, ref hdlook);
    }
}
