/*
 * Runs as a widget control: on each load it first runs the current user's agent check, then hands
 * the form and its fields to a shared loader, and last sets the save button's label.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;




using GARTATRO;
  public class Widgets_FollowUp : BaseControl, System.Web.SessionState.IRequiresSessionState
  {
   protected System.Web.UI.WebControls.Button save;
   protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;

    protected System.Web.Profile.DefaultProfile Profile
    {
      get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
      get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    public String title = "Follow ups";
    public DataTable tickets;
    public String options;
    public Int32 height;
    public Int32 report = 1;

    protected void Page_Load(object sender, EventArgs e)
    {
      GARTATRO.User.Current().CheckAgentRedirect();
      // Passing by ref lets the loader replace title, report and the other fields, so the defaults
      // above hold only if it leaves them unchanged.
      GARTATRO.Widgets.FollowUp.Load(sender, e, ref this.WidgetForm, ref this.title, ref this.options, ref this.tickets, ref this.height, ref this.report);

	  save.Text = Tr.Do("Save Settings");
    }
  }
