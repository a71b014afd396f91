/*
 * Checks the current user's website-access permission on load, then passes the form, the dropdown,
 * the text boxes and the public fields by reference to OneReport.Load so that call can assign
 * them. Finally it sets the save button's caption through Tr.Do.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
using System.Data.SqlClient;
using GARTATRO.Widgets;

public class Controls_onereport : BaseControl, System.Web.SessionState.IRequiresSessionState
{
    protected DropDownList report;
    protected TextBox txtheight;
    protected TextBox txtTop;
    protected Button save;
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;

    public int count;
    public string errormessage = "";

    public System.Data.DataTable dschanges;

    public bool hasassetid;
    public bool hasthestate;

    public string height;
    public DataTable result;

    public string title;

    public int top;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
        // Because every argument is passed by ref, Load can replace the fields and control
        // references themselves, not just read them.
        GARTATRO.Widgets.OneReport.Load(sender, e,ref WidgetForm,ref count, ref dschanges, ref errormessage, ref hasassetid, ref hasthestate, ref height, ref result, ref title, ref this.report, ref this.txtheight, ref this.txtTop, ref top);
    
        // The save button is not among Load's arguments.
        save.Text = Tr.Do("Save Settings");
    }
}
