/*
 * Uptime page that checks the uptime permission and reads display settings from the query string.
 * GARTATRO.CF.AssetUptime.Load then fills the page's public uptime fields through ref arguments.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using GARTATRO;

public partial class AssetUptime : GARTATRO.NoViewStatePage
{

    public int[] DsMinutesOn = { 0, 0, 0, 0, 0, 0, 0 };
    /// <summary>
    /// Seven rows of 360 slots each.
    /// </summary>
    public int[,] DsUptimeData = new int[7, 360]; //Uptime data per day
    public List<KeyValuePair<string, DateTime>> DsDateList = new List<KeyValuePair<string, DateTime>>();//checked dates
    public int[] averageDaysOn = { 0, 0, 0, 0, 0, 0, 0 };
    public int minutesPerPixel = 1;
    public int heightCalendarrows = 15;
    public int weekdays = 0;
    public int weekdaysontotal = 0;
    public bool daysbefore = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessUptimeInformation);
        
        // Parse throws when minpix or height is absent or non-numeric, and a missing lastseen
        // throws on ToString, so all three parameters are required.
        minutesPerPixel = Int32.Parse(Request["minpix"]);
        heightCalendarrows = Int32.Parse(Request["height"]);
        String lastSeen = Request["lastseen"].ToString();

        GARTATRO.CF.AssetUptime.Load(sender, e, ref DsUptimeData, ref DsMinutesOn, ref DsDateList, minutesPerPixel, lastSeen, ref averageDaysOn, ref weekdays, ref weekdaysontotal, ref daysbefore);
        
    }
}
