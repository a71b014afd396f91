/*
 * Hosts the Active Query Builder controls for editing reports and hands each event to static
 * methods on GARTATRO.WS.QuerybuilderReport. Page_Load checks the EditReports permission before
 * that setup runs. The save, save-as and execute handlers pass the control, plus this instance's
 * error, parameter, script and report fields, by ref, so the called methods can read and replace
 * them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ActiveDatabaseSoftware.ActiveQueryBuilder;
using ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control;
using System.Data.SqlServerCe;
using Newtonsoft.Json;

public class QueryBuilderReport : System.Web.UI.UserControl
{
    protected HiddenField dBobjName;
    protected ScriptManager ScriptManager1;
    protected QueryBuilderControl QueryBuilderControl1;
    protected SubQueryNavigationBar SubQueryNavigationBar1;
    protected Canvas Canvas1;
    protected Grid Grid1;
    protected StatusBar statbar;
    protected UpdatePanel UpdatePanel1;
    protected Button Save;
    protected Button Execute;
    protected Button SaveAs;
    protected SqlEditor SQLEditor1;
    protected ObjectTree ObjectTree1;
    /// <summary>
    /// repname, reptitle and run are never assigned here; they get values only through the ref
    /// arguments of SaveQuery and ExecuteQuery.
    /// </summary>
    private string repname;
    private string reptitle;
    private bool run;

    /// <summary>
    /// Public fields filled through ref arguments: SQL by the Init call, javascript by the save and
    /// execute calls.
    /// </summary>
    public string SQL = "";
    private string currenterror = "";
    private string dbParams = "";
    public string javascript = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs first, before any query builder setup.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditReports);
        GARTATRO.WS.QuerybuilderReport.Page_Load(sender, e, ref QueryBuilderControl1, ref SQLEditor1);
    }

    public void QueryBuilderControl1_Init(object sender, EventArgs e)
    {
       GARTATRO.WS.QuerybuilderReport.Init(ref QueryBuilderControl1, ref SQL);
    }


    protected void SaveQuery(object sender, EventArgs e)
    {
        // GetType() passes the runtime type of this control along with the ref state.
        GARTATRO.WS.QuerybuilderReport.SaveQuery(ref currenterror, ref dbParams, ref javascript, ref repname, ref reptitle, ref run, ref QueryBuilderControl1, GetType());

    }

    protected void SaveQueryAs(object sender, EventArgs e)
    {
        // Takes the new title from the request; it is null when no reporttitle value was sent.
        string name = Request["reporttitle"];

        GARTATRO.WS.QuerybuilderReport.SaveAs(ref QueryBuilderControl1, ref name);


    }


    protected void ExecuteQuery(object sender, EventArgs e)
    {

        GARTATRO.WS.QuerybuilderReport.ExecuteQuery(ref dbParams, ref javascript, ref repname, ref reptitle, ref run, ref QueryBuilderControl1, ref currenterror);

    }


    protected void QueryBuilderControl1_OnSQLUpdated(object sender, EventArgs e)
    {
        // Passes the status bar by ref so the called method can report the updated SQL there.
        GARTATRO.WS.QuerybuilderReport.OnSQLUpdated(sender, e, ref statbar);


    }

    /// <summary>
    /// Forwards the parser's SQL, error text, failing token and its position so they can be shown
    /// in the status bar.
    /// </summary>
    protected void queryBuilder1_SqlError(object sender, string sql, string error, string errorToken, Pos errorTokenPos)
    {
        GARTATRO.WS.QuerybuilderReport.OnSQLError(sender, sql, error, errorToken, errorTokenPos, ref statbar);


    }
}
