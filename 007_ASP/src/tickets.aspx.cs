/*
 * Page code behind for a tickets widget: it checks site access, sends users who have neither
 * asset-management permission nor agent status to the no-access page, and otherwise hands its form
 * and settings fields to GARTATRO.Widgets.Tickets.Load.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;
public partial class Widgets_Tickets : BaseControl
{
    public DataTable data;
    public string title = "My tickets";
    /// <summary>
    /// Passed by ref to Load together with title and data, so Load may replace these defaults.
    /// </summary>
    public string type = "1";        

    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();
        if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) && !GARTATRO.User.Current().IsAgent())
        {
            // Response.Redirect with only a URL ends the response, so denied users never reach the
            // widget load below.
            Response.Redirect(GARTATRO.General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + GARTATRO.WebUser.GetPermissionDescription(GARTATRO.Enums.Permission.AccessAssetManagement) + "%20or%20Agent%20Permissions");
        }
        GARTATRO.Widgets.Tickets.Load(sender, e, ref WidgetForm, ref title, ref type, ref data);
        save.Text = Tr.Do("Save Settings");
    }
    /// <summary>
    /// Hides the inherited member with a typed cast of the current context's instance.
    /// </summary>
    protected new global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected new global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
}
