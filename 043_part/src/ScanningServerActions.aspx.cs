/*
 * Code-behind for the scanning server actions page. After the role check, Load fills the lookup
 * tables and the current server and domain controller rows by ref, and Action keeps the request's
 * action value.
 */
using System;
using System.Data;
using GARTATRO.CF;

public partial class Scanning_ScanningMethods_ScanningServerActions : GARTATRO.NoViewStatePage
{
  public string Action;
  public DataTable AssetTypes;
  public DataTable assetGroups;
  public DataTable Reports;
  public DataRow CurrentInformation;
  public DataTable OUFilters;
  public DataTable SiteFilters;
  public DataRow CurrentDomainController;

  protected void Page_Load(object sender, EventArgs e)
  {
    GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets);
    GARTATRO.CF.ScanningServerActions.Load(ref AssetTypes, ref assetGroups, ref Reports, ref CurrentInformation, ref OUFilters, ref SiteFilters, ref CurrentDomainController);
    // The Request indexer searches several request collections and gives null when "action" is
    // absent.
    Action = Request["action"];
  }
}
