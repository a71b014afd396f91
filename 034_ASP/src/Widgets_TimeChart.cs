/*
 * Code-behind for a time-chart widget control. On load it checks the user, fills the chart-type
 * radio list and legend-position dropdown with translated items, and sets the checkbox captions.
 * It then passes all of its chart fields and input controls by reference to
 * GARTATRO.Widgets.TimeChart.Load, which can assign any of them. Finally it labels the save
 * button.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.ApplicationServices;
using System.Web.Security;

/// <summary>
/// IReadOnlySessionState gives this handler session access in read-only mode.
/// </summary>
public class Widgets_TimeChart : GARTATRO.BaseControl, IReadOnlySessionState, IRequiresSessionState
{
    public string Chartoptions;
    /// <summary>
    /// Passed by reference to TimeChart.Load, which may replace it.
    /// </summary>
    public Dictionary<string, Dictionary<string, double>> Data;
    public List<string> Chartdata;
    public string Error;
    public int Height;
    public string MyCount;
    public string MyUrl;
    public string Charttypeselected;
    public string Legendposition;
    public bool Showdata;
    public bool Showlegend;
    public string Title;
    protected RadioButtonList charttype;
    protected DropDownList report;
    protected CheckBox chkAverages;
    protected CheckBox chkTotals;
    protected CheckBox chkShowlegend;
    protected DropDownList drplegendposition;
    protected TextBox txtheight;
    protected Button save;
    protected HtmlForm WidgetForm;
    public DateTime startdate;
    public DateTime enddate;
    public GARTATRO.Widgets.TimeChart.TimeRange timeRange;
    public int LabelAngle;

    /// <summary>
    /// Defaults that apply until TimeChart.Load changes them: a 300 height and empty option and
    /// error strings.
    /// </summary>
    public Widgets_TimeChart()
    {
        Height = 300;
        Chartoptions = "";
        Error = "";
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The check runs before any control is filled or data loaded.
        GARTATRO.User.Current().CheckAgentRedirect();
        // Item text holds raw img markup followed by the translated label; the values "Column" and
        // "Line" are what a selection returns.
        this.charttype.Items.Add(new ListItem("<img src=\"images/chart_column.png\" width=\"16\" height=\"16\" /> " + GARTATRO.Tr.Do("Column"), "Column"));
        this.charttype.Items.Add(new ListItem("<img src=\"images/chart_line.png\" width=\"16\" height=\"16\" /> " + GARTATRO.Tr.Do("Line"), "Line"));
        this.chkAverages.Text = GARTATRO.Tr.Do("Show Average Results");
        this.chkTotals.Text = GARTATRO.Tr.Do("Show Totals");
        this.chkShowlegend.Text = GARTATRO.Tr.Do("Show legend");
        // Values are compass codes: nw, n, ne, e, se, s, sw, w, one per translated position label.
        this.drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Top-Left"), "nw"));
        this.drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Top"), "n"));
        this.drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Top-Right"), "ne"));
        this.drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Right"), "e"));
        this.drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Bottom-Right"), "se"));
        this.drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Bottom"), "s"));
        this.drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Bottom-Left"), "sw"));
        this.drplegendposition.Items.Add(new ListItem(GARTATRO.Tr.Do("Left"), "w"));
        // Every argument is passed by ref, so Load can read and assign the public fields and
        // replace the control references. The list items above are already in place when it runs.
        GARTATRO.Widgets.TimeChart.Load(ref this.WidgetForm, ref this.MyCount, ref this.MyUrl, ref this.Chartoptions,
            ref this.Charttypeselected, ref this.Data, ref this.Error, ref this.Height,
            ref this.Legendposition, ref this.Showdata, ref this.Showlegend, ref this.Title,
            ref this.chkShowlegend, ref this.drplegendposition, ref this.report, ref this.txtheight, ref this.charttype,
            ref this.startdate, ref this.enddate, ref this.timeRange, ref this.chkAverages, ref this.chkTotals, ref this.LabelAngle);
        // Set after Load, so this caption is the one that ends up on the button.
        this.save.Text = GARTATRO.Tr.Do("Save Settings");
    }

    /// <summary>
    /// A direct cast, so an application instance of another type throws InvalidCastException.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
}
