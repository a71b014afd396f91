/*
 * Page that requires session state and hands its load event to GARTATRO.WS.CompileCheck.Load.
 */
using ActiveDatabaseSoftware.ActiveQueryBuilder;
using System;

public class Compilecheck : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.CompileCheck.Load();
    }

}
