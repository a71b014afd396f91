using System;
using System.Data;

/// <summary>
/// ~/deployment/ScheduleActions.aspx, whose markup and code are lost: DeploymentSchedules.aspx executes it in
/// place with action=loadSchedules and action=loadConfigServers, and the markup prints the list it loads.
/// </summary>
public partial class deployment_ScheduleActions : GARTATRO.NoViewStatePage
{
    public DataTable Schedules;
    public DataTable ConfigServers;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Deployment);
        switch (Request["action"])
        {
            case "loadSchedules":
                Schedules = GARTATRO.CF.DeploymentActions.LoadSchedules();
                break;
            case "loadConfigServers":
                ConfigServers = GARTATRO.CF.DeploymentActions.LoadConfigServers();
                break;
        }
    }
}
