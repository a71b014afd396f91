#pragma warning disable 1591

public partial class QueryBuilderReport {

    /// <summary>
    /// dBobjName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField dBobjName;

    /// <summary>
    /// ScriptManager1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::System.Web.UI.ScriptManager ScriptManager1;

    /// <summary>
    /// QueryBuilderControl1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.QueryBuilderControl QueryBuilderControl1;

    /// <summary>
    /// SubQueryNavigationBar1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SubQueryNavigationBar SubQueryNavigationBar1;

    /// <summary>
    /// Canvas1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Canvas Canvas1;

    /// <summary>
    /// Grid1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Grid Grid1;

    /// <summary>
    /// statbar control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.StatusBar statbar;

    /// <summary>
    /// UpdatePanel1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;

    /// <summary>
    /// Save control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button Save;

    /// <summary>
    /// Execute control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button Execute;

    /// <summary>
    /// SaveAs control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button SaveAs;

    /// <summary>
    /// SQLEditor1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SqlEditor SQLEditor1;

    /// <summary>
    /// ObjectTree1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.ObjectTree ObjectTree1;
}

#pragma warning restore 1591
