/*
 * Code-behind that runs the AccessScanningTargets role check, then has
 * ScanningServerActions.LoadSchedule fill the public schedule row.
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

public partial class Scanning_ScanningMethods_IpRangeSchedule : GARTATRO.NoViewStatePage
{
  public DataRow SchedInformation;

  protected void Page_Load(object sender, EventArgs e)
  {
    GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets);
    // SchedInformation goes by ref, so LoadSchedule can assign the page's row directly.
    GARTATRO.CF.ScanningServerActions.LoadSchedule(sender, e, ref SchedInformation);
  }
}
