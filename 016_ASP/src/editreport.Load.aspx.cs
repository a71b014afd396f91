using System;
using System.Web.UI.HtmlControls;

/// <summary>
/// The report editor ~/editreport.aspx?det=REPORT (no det: a new report): the controls the generated page (016) fills
/// and its load, WS.EditReport (title, last saved, the way back). The SQL text is held by the query builder control
/// QueryBuilder1 (~/QueryBuilderReport.ascx, 042), which saves and runs it.
/// </summary>
public partial class editreport : System.Web.SessionState.IRequiresSessionState
{
    protected HtmlHead Head1;
    protected HtmlGenericControl Body1;
    protected HtmlForm serverform;
    protected ASP.querybuilderreport_ascx QueryBuilder1;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.EditReport.Load(sender, e, ref reporttitle, ref lastsaved, ref lastsavedby, out prevlink, ref showTitle, ref QueryBuilder1.SQL);
    }
}
