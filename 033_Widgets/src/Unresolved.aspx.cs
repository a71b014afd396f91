/*
 * Page load for a widget: after a check on the current user, a shared loader fills the form
 * controls, title and ticket table by reference, and then the save button gets its translated
 * label.
 */
using System;
using System.Web;
using System.Data;
using System.Web.UI;

public partial class Widgets_Unresolved : GARTATRO.BaseControl
{
    public DataTable tickets;
    public string title;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();
        // The ticket table is assigned here through ref, so this call must come before the loop
        // reads its rows.
        GARTATRO.Widgets.Unresolved.Load(sender, e, ref WidgetForm, ref initial, ref resolved, ref title, ref tickets, ref slawidgetheight);
        save.Text = GARTATRO.Tr.Do("Save Settings");

        TimeSpan currentSpan;
        int timelapseDirection;

        foreach (DataRow row in tickets.Rows)
        {
            currentSpan = (DateTime)row["slatime"] - DateTime.Parse("1900-01-01 00:00:00.000");
            timelapseDirection = currentSpan.Ticks >= 0 ? 1 : -1; 
        }

    }
}
