/*
 * Declares the page's state fields, three data tables plus strings and flags, with no logic of its
 * own in this part of the class.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Data;


public partial class Configuration_DatabaseServer_Default : GARTATRO.RalvorixPage
{

    protected DataTable Dsname;
    protected DataTable Dssql;
    protected DataTable Dsspace;
    public string spinnersrc;
    /// <summary>
    /// Protected internal lets derived classes and any code in the same assembly read and set these
    /// fields.
    /// </summary>
    protected internal string Schemaversion;
    protected internal string TotalAssets;
    protected internal bool ShrinkLog;
    protected internal bool DefaultPassword;

}
