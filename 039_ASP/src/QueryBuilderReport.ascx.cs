/*
 * User control that holds no logic of its own: each page and grid event goes to the matching
 * GARTATRO.WS.QueryBuilderReport method, together with the markup controls that method needs. Init
 * gets the query builder, and paging gets the grid, the javascript holder and the asset id hidden
 * field.
 */
using ActiveDatabaseSoftware.ActiveQueryBuilder;
using ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control;
using System;
using System.Data.OleDb;
using System.Web.UI;

public partial class QueryBuilderReport : System.Web.UI.UserControl, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.QueryBuilderReport.Load(sender, e);
    }

    protected void Row_DataBound(object sender, GridViewRowEventArgs e)
    {
        GARTATRO.WS.QueryBuilderReport.RowDataBound(sender, e, assetid_hf);
    }

    protected void DataGrid_OnPageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        GARTATRO.WS.QueryBuilderReport.GridOnPageIndexChanging(sender, e, DataGrid1, javascript, assetid_hf);
    }

    protected void Page_Init(object sender, EventArgs e)
    {
        GARTATRO.WS.QueryBuilderReport.Init(sender, e, QueryBuilderControl1);
    }
}
