/*
 * Fills day, hour and minute fields from the selected scan server's rescan limits and scan
 * interval, which are stored in seconds. Postbacks skip the work.
 */
using System;
using System.Data;
using System.Linq;

public partial class Scanning_ScanningMethods_ScanServer
{
    protected double ActiveScanningMinimumRescanTimedays;
    protected int ActiveScanningMinimumRescanTimehours;
    protected double ActiveScanningMaximumRescanTimedays;
    protected int ActiveScanningMaximumRescanTimehours;
    protected int ActiveScanningMinutes;

    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            DataRow serverDetail = ServerDetails.AsEnumerable().Single(server => (string)server["Servername"] == Scanserver);

            // The cast unboxes the stored value, so the column must hold an int.
            long minRescanTime = serverDetail["ActiveScanningMinRescanTime"] == DBNull.Value ? 72000 : (int)serverDetail["ActiveScanningMinRescanTime"];
            ActiveScanningMinimumRescanTimehours = (int)(minRescanTime % 86400 / 3600);
            // Long division drops the remainder before the double is assigned, so days are always
            // whole: 100000 gives 1.
            ActiveScanningMinimumRescanTimedays = minRescanTime / 86400;

            long maxRescanTime = serverDetail["ActiveScanningMaxRescanTime"] == DBNull.Value ? 172800 : (int)serverDetail["ActiveScanningMaxRescanTime"];
            ActiveScanningMaximumRescanTimehours = (int)(maxRescanTime % 86400 / 3600);
            ActiveScanningMaximumRescanTimedays = maxRescanTime / 86400;

            long interval = serverDetail["ActiveScanningInterval"] == DBNull.Value ? 900 : (int)serverDetail["ActiveScanningInterval"];
            // The default of 900 seconds gives 15 minutes; any leftover seconds are dropped.
            ActiveScanningMinutes = (int)(interval / 60);
        }
    }
}
