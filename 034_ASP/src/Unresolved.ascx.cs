/*
 * Sets up the unresolved-tickets widget for agents. The agent check runs first; then a shared
 * loader gets the form, the two checkboxes, the height input, the title and the ticket table by
 * ref, and the save button label is translated.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;

public class Widgets_Unresolved : BaseControl, System.Web.SessionState.IRequiresSessionState
{
    public DataTable tickets;
    public string title;

    /// <summary>
    /// These controls are passed to the loader, which reads and sets the widget's options through
    /// them.
    /// </summary>
    protected HtmlInputCheckBox initial;
    protected HtmlInputCheckBox resolved;
    protected HtmlInputText slawidgetheight;
    protected Button save;
    protected HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();
        GARTATRO.Widgets.Unresolved.Load(sender, e, ref WidgetForm, ref initial, ref resolved, ref title, ref tickets, ref slawidgetheight);
        save.Text = GARTATRO.Tr.Do("Save Settings");
    }
}
