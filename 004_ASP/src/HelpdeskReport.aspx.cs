/*
 * Code-behind for a helpdesk report widget: on each load it sets the save button's caption, runs
 * the current user's agent redirect check, then hands the form, settings controls and result
 * fields to GARTATRO.Widgets.HelpdeskReport.Load by reference, so that method can assign them.
 */
using GARTATRO;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public class Widgets_HelpdeskReport : BaseControl
{
    
   /// <summary>
   /// Casts the context profile to the typed default profile; the cast throws if the runtime
   /// profile is of another type.
   /// </summary>
   protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected new ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, EventArgs e)
    {
        this.save.Text = Tr.Do("Save Settings");
        GARTATRO.User.Current().CheckAgentRedirect();
        GARTATRO.Widgets.HelpdeskReport.Load(sender, e, ref WidgetForm, ref count, ref dschanges, ref errormessage, ref hasassetid, ref hasthestate, ref height, ref result, ref title, ref report, ref txtheight, ref txtTop, ref top);
    }
    
    public int count;
    
    public DataTable dschanges;
    
    public bool hasassetid;
    
    public bool hasthestate;
    
    public string height;
    
    public DataTable result;
    
    public string title;
    
    public int top;
    
    /// <summary>
    /// Starts non-null, so it holds a string even if Load never assigns it.
    /// </summary>
    public string errormessage = "";

    protected System.Web.UI.WebControls.DropDownList report;

    protected System.Web.UI.WebControls.TextBox txtheight;

    protected System.Web.UI.WebControls.TextBox txtTop;

    protected System.Web.UI.WebControls.Button save;

    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;
}
