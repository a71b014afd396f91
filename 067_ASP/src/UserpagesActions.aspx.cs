/*
 * Code-behind for a configuration form whose declared controls hold description, action, sort
 * order, domain, admin name and enabled, confirmation and advanced flags. Page_Load runs the
 * EditConfiguration role check, then passes its sender and event arguments on to
 * GARTATRO.CF.UserpagesActions.Load.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using ASP;
using GARTATRO;
using GARTATRO.Enums;

public partial class Configuration_UserPages_UserpagesActions : NoViewStatePage
{
    protected TextBox Description;
    protected TextBox aAction;
    protected TextBox Sortorder;
    protected CheckBox Enabled;
    protected CheckBox Confirmation;
    protected CheckBox Advanced;
    protected HtmlForm Form1;
    protected TextBox Domain;
    protected TextBox AdminName;
    protected HtmlForm Form2;

    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected new global_asax ApplicationInstance
    {
        get { return (global_asax)Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);
        // Runs only after the role check call has returned, so that check always comes first.
        GARTATRO.CF.UserpagesActions.Load(sender, e);
    }
}
