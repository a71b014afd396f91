/*
 * Fills a widget page's gauge values into public fields through a shared loader, then labels its
 * save button.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.Widgets;

public class Widgets_Tasks : BaseControl
{
    protected HiddenField hfShowGauges;
    protected HiddenField widgetId;
    protected Button save;
    protected HtmlForm WidgetForm;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();
        // Every value and control goes by ref, so Gauges.Load can assign this page's fields and
        // controls directly instead of returning them.
        Gauges.Load(sender, e, ref WidgetForm, ref angle, ref angleChartTwo, ref assigned, ref intime, ref overtime, ref unassigned, ref allGauges, ref hfShowGauges, ref widgetId);
        save.Text = Tr.Do("Save Settings");
    }

    /// <summary>
    /// These public fields are set here only through the ref arguments in Page_Load; before that
    /// call they keep their default values.
    /// </summary>
    public double angle;
    public double angleChartTwo;
    public int assigned;
    public int intime;
    public double overtime;
    public double unassigned;
    public ArrayList allGauges;
}
