using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>
/// The agent tracker widget's controls (its markup and designer file are lost; AgentTracker.aspx.cs uses them), as
/// the plain markup ~/Widgets/AgentTracker.aspx declares them.
/// </summary>
public partial class Widgets_AgentTracker
{
    protected HtmlForm WidgetForm;
    protected DropDownList selectteams;
    protected DropDownList selectagent;
    protected DropDownList selectagent2;
    protected DropDownList selectreport;
    protected RadioButtonList charttype;
    protected CheckBox chkdatatable;
    protected CheckBox chkShowlegend;
    protected DropDownList drplegendposition;
    protected TextBox txtrange1;
    protected TextBox txtrange2;
    protected CheckBox chkagentdata;
    protected DropDownList rangeselect;
    protected RadioButton rangeTypeAT1;
    protected RadioButton rangeTypeAT2;
    protected Button save;
}
