/*
 * Loads the scanning server list and the latest error log entries of one server for display.
 */
using System;
using System.Web;
using System.Data;
using System.Runtime.Caching;
using System.DirectoryServices;
using System.Web.Caching;
using System.Web.UI;

/// <summary>
/// Error log of a scanning server
/// </summary>
namespace GARTATRO.CF
{
    public static class ServerLog
    {
        public static void Load(ref DataTable servers, ref string scanserver, ref DataTable result)
        {
            HttpContext m_Context = System.Web.HttpContext.Current;

            //populate servers
            servers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            scanserver = m_Context.Request["Server"];

            //default server
            if (scanserver == null)
            {
                // Without a Server value, the first server by name is shown; an empty server table
                // makes Rows[0] throw.
                scanserver = servers.Rows[0]["Servername"].ToString();
            }

            // Returns at most 1000 entries, newest first by Errorid. Errortype 5 gets
            // 'evinformationsm.png' and every other type gets 'everrorsm.png'. The inner join
            // drops errors whose type has no tsyserrortype row.
            result = DB.ExecuteDataset("SELECT top 1000 " +
              "CASE tsyserrors.errortype WHEN 5 THEN " + "'evinformationsm.png' " + "ELSE " + "'everrorsm.png' END AS icon, " +
              "tsyserrortype.Errorname AS Type, tsyserrors.Errormsg AS [Message], tsyserrors.Added FROM tsyserrors " +

              "INNER JOIN tsyserrortype ON tsyserrors.Errortype = tsyserrortype.ErrorType " +

              "WHERE Scanserver=@scanserver " +

              "ORDER BY tsyserrors.Errorid DESC", DB.NewDBParameter("@scanserver", scanserver));
        }
    }
}
