using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using GARTATRO;

/// <summary>
/// Code-behind of the all-reports widget (~/Widgets/AllReports.aspx, generated class in 006): the reports of
/// tsysreports by title, with a search box. Its settings (the list's height and whether reports without rows are
/// listed) are saved in the widget's State.
/// </summary>
public class Widgets_AllReports : BaseControl, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm WidgetForm;
    protected Button save;
    public DataTable reports;
    public int height = 300;
    public bool empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
        WidgetForm.Action = FormAction;
        if (IsSaveState())
        {
            // A height that is no number throws here and the old settings stay.
            State = new XElement("bc.State", new XElement("height", int.Parse(Request["height"])), new XElement("empty", Request["empty"] != null));
            SaveState();
        }
        else
        {
            LoadState();
        }
        if (State != null)
        {
            if (State.Element("height") != null) height = int.Parse(State.Element("height").Value);
            if (State.Element("empty") != null) empty = bool.Parse(State.Element("empty").Value);
        }
        // Total is the number of rows the report gave when it last ran.
        reports = DB.ExecuteDataset("SELECT Reportquery, Reporttitle FROM tsysreports" + (empty ? "" : " WHERE Total > 0") + " ORDER BY Reporttitle", true);
        save.Text = Tr.Do("Save Settings");
    }
}
