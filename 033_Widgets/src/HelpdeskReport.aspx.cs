/*
 * Code-behind for a widget page: on each load it sets the save button's caption, calls a check on
 * the current user, and then hands its controls and public fields to a shared loader in the
 * GARTATRO.Widgets namespace.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;


public partial class Widgets_HelpdeskReport : GARTATRO.BaseControl
{
    protected System.Web.UI.WebControls.DropDownList report;
    protected System.Web.UI.WebControls.TextBox txtheight;
    protected System.Web.UI.WebControls.TextBox txtTop;
    protected System.Web.UI.WebControls.Button save;
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;
    public int count;
    public System.Data.DataTable dschanges;
    public bool hasassetid;
    public bool hasthestate;
    public string height;
    /// <summary>
    /// Starts empty, so a load that sets no error leaves it blank.
    /// </summary>
    public string errormessage = "";
    public System.Data.DataTable result;
    public string title;
    public int top;

    protected void Page_Load(object sender, EventArgs e)
    {
        save.Text = Tr.Do("Save Settings");
        User.Current().CheckAgentRedirect();
        // Every argument is passed by ref, so the loader can replace these fields and controls,
        // and the page keeps whatever it assigns.
        GARTATRO.Widgets.HelpdeskReport.Load(sender, e, ref WidgetForm, ref count, ref dschanges, ref errormessage, ref hasassetid, ref hasthestate, ref height, 
	ref result, ref title, ref report, ref txtheight, ref txtTop, ref top);            
    }
}
