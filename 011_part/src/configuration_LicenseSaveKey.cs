/*
 * Serves a session-enabled web page: each load checks that the current user holds the
 * EditConfiguration permission, then hands the licensekey text box by reference to
 * GARTATRO.CF.LicenseSaveKey.Load.
 */
using System.Resources;
using System.Web;
using System.Web.Caching;
using System.Web.Compilation;
using System.Web.Handlers;
using System.Web.Hosting;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

    using System;

public class configuration_LicenseSaveKey : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState {

    protected System.Web.UI.WebControls.TextBox licensekey;

    protected void Page_Load(object sender, System.EventArgs e) {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        // Passing by ref lets the callee replace the licensekey field itself, not just its
        // contents.
        GARTATRO.CF.LicenseSaveKey.Load(ref licensekey);
    }

    /// <summary>
    /// Casts the request's profile to the typed default profile.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
