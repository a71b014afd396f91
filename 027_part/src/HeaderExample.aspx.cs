/*
 * Shows a helpdesk header preview to users allowed to edit configuration, giving the markup the
 * first file name in the site's helpdesk logo folder and a header table from application state.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using GARTATRO;
using System.Web;
using System.Web.UI;

public partial class configuration_HelpdeskLook_HeaderExample : GARTATRO.NoViewStatePage {
    public string hdlogo = "";
    public DataTable hdheader = new DataTable();

    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e) {
        GARTATRO.WebUser user = GARTATRO.User.Current(); user.CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        string path = Server.MapPath("~") + "\\helpdesk\\logo\\";
        DirectoryInfo di = new DirectoryInfo(path);
        try {
            // An empty or missing folder throws here, and the empty catch leaves hdlogo as an
            // empty string.
            hdlogo = di.GetFiles()[0].Name;
        }
        catch { }
        // If nothing is stored under this key, the cast yields null and replaces the initialized
        // empty table.
        hdheader = (DataTable)Application["hdlook"];
    }
}
