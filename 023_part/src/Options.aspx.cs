using System;
using GARTATRO;

/// <summary>
/// ~/Configuration/DatabaseOptions/Options.aspx, whose markup and code are lost: the database server page calls
/// action=refreshdb (its Refresh link) and, on SQL Server only, action=ShrinkLog (its checkbox).
/// </summary>
public partial class Configuration_DatabaseOptions_Options : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        bool isSqlServer = (bool)Application["IsSqlServer"];
        switch (Request["action"])
        {
            case "refreshdb":
                // SQL Server refreshes its statistics; a SQL Compact file keeps none, so there the page
                // only reloads with the values read again.
                if (isSqlServer)
                {
                    DB.ExecuteNonQuery("EXEC sp_updatestats");
                }
                Response.Write("OK");
                break;
            case "ShrinkLog":
                // Only SQL Server has a log to shrink; the page does not offer it for SQL Compact.
                if (!isSqlServer)
                {
                    Response.Write("The database log can only be shrunk on SQL Server.");
                    break;
                }
                DB.ExecuteNonQuery("UPDATE tsysconfig SET ShrinkLog = @p1", DB.NewDBParameter("@p1", Request["ShrinkLog"] == "true" ? 1 : 0));
                Response.Write("OK");
                break;
        }
    }
}
