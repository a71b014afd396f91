using System;
using System.Data;
using System.Web;

namespace GARTATRO.WS
{
    /// <summary>
    /// firstrun.aspx: the setup of a new install. The main master sends a session here while
    /// tsysconfig.Firstrun is set; a plain request goes on to the wizard (Wizard.aspx), whose form
    /// posts back here. The scanning targets chosen in it go to the first scanning server
    /// (tsysIPScanRanges, tsysASDomains), the date format to the user's web settings, the flag is
    /// cleared and the first scans are shown (firstrunscan.aspx).
    /// </summary>
    public static class FirstRun
    {
        public static void Load()
        {
            HttpContext current = HttpContext.Current;
            General.CheckWebsiteAccess();
            if (!(bool)DB.ExecuteDataset("SELECT Firstrun FROM tsysconfig", true).Rows[0][0])
            {
                User.Current().SessionObjects["firstrun"] = "OK";
                current.Response.Redirect(General.PathPrefix() + "Default.aspx");
                return;
            }
            if (current.Request.HttpMethod != "POST")
            {
                current.Response.Redirect(General.PathPrefix() + "Wizard.aspx");
                return;
            }
            DataTable servers = DB.ExecuteDataset("SELECT TOP 1 Servername FROM tsysASServers");
            object servername = servers.Rows.Count > 0 ? servers.Rows[0]["Servername"] : DBNull.Value;
            if (current.Request["ScanIP"] == "on")
            {
                DB.ExecuteNonQuery("INSERT INTO tsysIPScanRanges(Servername,Ipstart,Ipend,Enabled,Description) VALUES(@p1,@p2,@p3,1,@p4)",
                    DB.NewDBParameter("@p1", servername),
                    DB.NewDBParameter("@p2", current.Request["IPstart"].Trim()),
                    DB.NewDBParameter("@p3", current.Request["IPend"].Trim()),
                    DB.NewDBParameter("@p4", "First run"));
            }
            if (current.Request["ScanDom"] == "on" && NetUtil.IsInDomain())
            {
                DB.ExecuteNonQuery("INSERT INTO tsysASDomains(Servername, Domainname, Netbiosname, Description, Enabled) VALUES(@p1,@p2,@p3,@Description,1)",
                    DB.NewDBParameter("@p1", servername),
                    DB.NewDBParameter("@p2", NetUtil.OurDomain()),
                    DB.NewDBParameter("@p3", NetUtil.GetDomain()),
                    DB.NewDBParameter("@Description", "First run"));
            }
            if (!string.IsNullOrEmpty(current.Request["dateformat"]))
            {
                DB.ExecuteNonQuery("UPDATE tsysWebUsers SET DateFormat = @p1 WHERE PageID = @p2",
                    DB.NewDBParameter("@p1", current.Request["dateformat"]),
                    DB.NewDBParameter("@p2", User.Current().PageID));
                User.Current().DateFormat = "";
            }
            DB.ExecuteNonQuery("UPDATE tsysconfig SET Firstrun = 0");
            User.Current().SessionObjects["firstrun"] = "OK";
            current.Response.Redirect(General.PathPrefix() + "firstrunscan.aspx");
        }
    }
}
