/*
 * Page code-behind that hands all loading to GARTATRO.Widgets.DashBoard.Load, passing its form,
 * page list and two tables, then sets the save button's caption from Tr.Do.
 */
using System;
using System.Data;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ASP;
using GARTATRO;
using GARTATRO.Widgets;

public class DashBoard:BaseControl,IReadOnlySessionState,IRequiresSessionState
{
  /// <summary>
  /// Both tables start empty; Load receives them by ref, so it may replace them.
  /// </summary>
  public DataTable dspages=new DataTable ( );
  public DataTable dsreports=new DataTable ( );
  protected DefaultProfile Profile
  {
    get{return (DefaultProfile) Context.Profile;}
  }

  protected global_asax ApplicationInstance
  {
    get{return (global_asax) Context.ApplicationInstance;}
  }
  protected void Page_Load (object sender,EventArgs e)
  {
    // Because every argument is by ref, the helper can reassign these fields.
    GARTATRO.Widgets.DashBoard.Load (sender,e,ref WidgetForm,ref SelectPage,ref dspages,ref dsreports);
    save.Text=Tr.Do ("Save Settings");
  }
  protected DropDownList SelectPage;
  protected Button save;
  protected HtmlForm WidgetForm;
}
