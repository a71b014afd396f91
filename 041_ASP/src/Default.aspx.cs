/*
 * Guards this configuration page with a permission check for EditConfiguration on the current
 * user, then hands the load event to HelpdeskSetupActions.LoadZoneDays. Each weekday has a
 * checkbox and two text inputs, plus a hidden zone id and the form. Declaring
 * IReadOnlySessionState gives the page read-only session access.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;

using GARTATRO;
using GARTATRO.CF;

public partial class configuration_HelpdeskSetup_ShowDays : NoViewStatePage, IReadOnlySessionState, IRequiresSessionState
{
    #region ProtectedMembers
    /// <summary>
    /// Monday's checkbox and its two inputs; every later day repeats this three-control pattern
    /// with its own prefix.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBox chMon;
    protected System.Web.UI.HtmlControls.HtmlInputText txtMon;
    protected System.Web.UI.HtmlControls.HtmlInputText txtMon2;
    protected System.Web.UI.WebControls.CheckBox chTue;
    protected System.Web.UI.HtmlControls.HtmlInputText txtTue;
    protected System.Web.UI.HtmlControls.HtmlInputText txtTue2;
    protected System.Web.UI.WebControls.CheckBox chWed;
    protected System.Web.UI.HtmlControls.HtmlInputText txtWed;
    protected System.Web.UI.HtmlControls.HtmlInputText txtWed2;
    protected System.Web.UI.WebControls.CheckBox chThu;
    protected System.Web.UI.HtmlControls.HtmlInputText txtThu;
    protected System.Web.UI.HtmlControls.HtmlInputText txtThu2;
    protected System.Web.UI.WebControls.CheckBox chFri;
    protected System.Web.UI.HtmlControls.HtmlInputText txtFri;
    protected System.Web.UI.HtmlControls.HtmlInputText txtFri2;
    protected System.Web.UI.WebControls.CheckBox chSat;
    protected System.Web.UI.HtmlControls.HtmlInputText txtSat;
    protected System.Web.UI.HtmlControls.HtmlInputText txtSat2;
    protected System.Web.UI.WebControls.CheckBox chSun;
    protected System.Web.UI.HtmlControls.HtmlInputText txtSun;
    protected System.Web.UI.HtmlControls.HtmlInputText txtSun2;
    protected System.Web.UI.WebControls.HiddenField zoneid;
    protected System.Web.UI.HtmlControls.HtmlForm frmEditZoneDays;
    #endregion ProtectedMembers

    /// <summary>
    /// Casts the context profile to DefaultProfile, so the getter throws if the profile is another
    /// type.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Casts the running application instance to the global_asax type.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs first so the permission check comes ahead of any zone data work.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        // Forwards the page's own sender and event arguments unchanged.
        HelpdeskSetupActions.LoadZoneDays(sender, e);
    }
}
