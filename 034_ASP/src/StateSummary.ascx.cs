/*
 * Sets up a state-summary widget for agents. Page_Load fills the report dropdown with four
 * translated choices whose values run from "1" to "4". It then hands the form, dropdown, hidden
 * excluded-states field and the result and state fields to a shared loader by ref.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;

public class Widgets_StateSummary : BaseControl
{
    public DataTable result;
    public string title;
    public DataTable states;
    public DataTable allstates;
    public string statesstr;

    /// <summary>
    /// The form controls that the loader reads and fills.
    /// </summary>
    protected DropDownList report;
    protected Button save;
    protected HiddenField excludestates;
    protected HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();
        save.Text = GARTATRO.Tr.Do("Save Settings");
        // The options are added before the loader runs, so it receives a list that is already
        // filled.
        report.Items.Add(new ListItem(GARTATRO.Tr.Do("State by Agent"), "1"));
        report.Items.Add(new ListItem(GARTATRO.Tr.Do("State by Ticket Priority"), "2"));
        report.Items.Add(new ListItem(GARTATRO.Tr.Do("State by Ticket Type"), "3"));
        report.Items.Add(new ListItem(GARTATRO.Tr.Do("State by Ticket Source"), "4"));
        // Because of ref, the loader can replace result, title, states, allstates and statesstr,
        // which the markup then reads.
        GARTATRO.Widgets.StateSummary.Load(sender, e, ref WidgetForm, ref result, ref title, ref report, ref states, ref excludestates, ref allstates, ref statesstr);
    }
}
