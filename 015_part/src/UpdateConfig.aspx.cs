/*
 * Checks the EditConfiguration permission, then has a shared UpdateConfig routine set three public
 * fields by reference.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
using System.Data;

public partial class Configuration_updateConfig : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Starts as an empty table, and the by-ref load call may fill it or replace it outright.
    /// </summary>
    public DataTable scanservers = new DataTable();
    public bool multipleServers;
    public bool customReports;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.CF.UpdateConfig.Load(ref scanservers, ref multipleServers, ref customReports);
    }
}
