/*
 * Code-behind for the scan server page. After the role check, one ScanningMethods.Load call fills
 * the page's public fields by ref: the server name, every filter and exclusion table, the domain
 * controllers and the licensed asset count. GetType maps a numeric scan type code to a label.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO.CF;

public partial class Scanning_ScanningMethods_ScanServer : GARTATRO.NoViewStatePage
{
  public DataTable IpExclude;
  public DataTable OUfilter;
  public string Scanserver;
  public DataTable ServerDetails;
  public DataTable Servers;
  public DataTable Sitefilter;
  public DataTable Donotscan;
  public DataTable ExcludeDomain;
  public DataTable ReportScan;
  public DataTable ExcludeType;
  public DataTable EventIgnore;
  public int licensedAssets;
  public DataTable DomainControllers;

  protected void Page_Load(object sender, EventArgs e)
  {
   GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets);
   // Load can assign fields that start as null or zero only because each one is passed by ref.
   GARTATRO.CF.ScanningMethods.Load(ref Scanserver, ref ServerDetails, ref OUfilter, ref Sitefilter, ref IpExclude, ref Donotscan, ref ExcludeDomain, ref Servers, ref ReportScan, ref ExcludeType, ref EventIgnore, ref licensedAssets, ref DomainControllers);
 }

  /// <summary>
  /// Compares the string form, so int 2 and "2" both give "SNMP". Codes 2 and 5 share that label,
  /// anything outside 1 to 6 gives "error", and a null argument throws on ToString.
  /// </summary>
  public string GetType(object type)
  {
    switch (type.ToString())
    {
      case "1":
        return "Windows";
      case "2":
        return "SNMP";
      case "3":
        return "SSH";
      case "4":
        return "VMware";
      case "5":
        return "SNMP";
      case "6":
        return "SSHCertificate";
      default:
        return "error";
    }
  }
}
