/*
 * Page_Load first runs a site-wide access check, then turns away users who have neither the
 * asset-management permission nor agent status. It then passes the form, the chart's public fields
 * and the settings controls by reference to GARTATRO.Widgets.Chart.Load, which may assign any of
 * them, and sets the save button's translated caption.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Controls_chart : GARTATRO.BaseControl
{
    public string MyCount;
    public string MyUrl;
    public List<string> chartdata;
    public string charttypeselected;
    public System.Data.DataTable data;
    public string legend;
    public string legendposition;
    public bool showdata;
    public bool showlegend;
    public string ticks;
    public string title;
    /// <summary>
    /// These defaults of empty options, empty error and a height of 300 stand unless Load
    /// overwrites them.
    /// </summary>
    public string chartoptions = "";
    public string error = "";
    public int height = 300;
    /// <summary>
    /// Both properties hide base members by casting the current context's objects, so a different
    /// runtime type throws InvalidCastException.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
    protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.General.CheckWebsiteAccess();
        // A redirect happens only when both tests fail; Response.Redirect(string) ends the
        // response, so Load is not reached after it.
        if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) && !GARTATRO.User.Current().IsAgent())
            Response.Redirect(GARTATRO.General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + GARTATRO.WebUser.GetPermissionDescription(GARTATRO.Enums.Permission.AccessAssetManagement) + "%20or%20Agent%20Permissions");

        // Passing by ref lets Load replace each field or control reference.
        GARTATRO.Widgets.Chart.Load(ref WidgetForm, ref MyCount, ref MyUrl, ref chartdata, ref chartoptions, ref charttypeselected, ref data, ref error, ref height, ref legend, ref legendposition, ref showdata, ref showlegend, ref ticks, ref title, ref chkdatatable, ref chkShowlegend, ref drplegendposition, ref report, ref txtheight, ref charttype, ref tabledata, ref txtshowtop);
        save.Text = GARTATRO.Tr.Do("Save Settings");

    }


    protected System.Web.UI.WebControls.RadioButtonList charttype;
    protected System.Web.UI.WebControls.DropDownList report;
    protected System.Web.UI.WebControls.TextBox txtshowtop;
    protected System.Web.UI.WebControls.TextBox txtheight;
    protected System.Web.UI.WebControls.CheckBox chkdatatable;
    protected System.Web.UI.WebControls.CheckBox chkShowlegend;
    protected System.Web.UI.WebControls.DropDownList drplegendposition;
    protected System.Web.UI.WebControls.Button save;
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;
    protected System.Web.UI.WebControls.DataGrid tabledata;
}
