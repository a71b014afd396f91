/*
 * Code-behind for the dashboard page: on load, it passes its form, drop-down list and two data
 * tables to an external load routine, then sets the save button's caption.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using GARTATRO;

public class DashBoard : BaseControl, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Both tables start empty and are passed by reference in Page_Load, so the callee may replace
    /// these instances.
    /// </summary>
    public DataTable dspages = new DataTable();
    public DataTable dsreports = new DataTable();
    /// <summary>
    /// The cast throws InvalidCastException if the context's profile is not a DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)(Context.ApplicationInstance);
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Passing by reference lets the callee assign new objects to these fields.
        GARTATRO.Widgets.DashBoard.Load(sender, e, ref WidgetForm, ref SelectPage, ref dspages, ref dsreports);
        // Runs on every request, postbacks included, after the delegated load.
        save.Text = Tr.Do("Save Settings");
    }
    protected System.Web.UI.WebControls.DropDownList SelectPage;
    protected System.Web.UI.WebControls.Button save;
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;
}
