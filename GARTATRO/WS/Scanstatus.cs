using System;
using System.Data;
using System.Web;

namespace GARTATRO.WS
{
    /// <summary>
    /// Loader of ~/scanstatus.aspx: the scan queue as the status icon shows it. With ?AssetID=N it is that asset's
    /// rescan (tsysscanqueue, type 2): being scanned, its place in its server's queue, or its scan server down;
    /// without it, the whole queue: a target being scanned, the number waiting, or every scan server down.
    /// </summary>
    public class Scanstatus
    {
        public static void Load(object sender, EventArgs e, ref bool Inprogress, ref int Placeinqueue, ref bool Serverdown)
        {
            HttpContext context = HttpContext.Current;
            int assetid;
            if (int.TryParse(context.Request["AssetID"], out assetid))
            {
                DataTable queued = DB.ExecuteDataset("SELECT QueueID, Servername, Inprocess FROM tsysscanqueue WHERE Scantarget = @target AND Type = 2", DB.NewDBParameter("@target", assetid.ToString()));
                object server = DB.ExecuteScalar("SELECT Scanserver FROM tblAssets WHERE AssetID = @assetid", DB.NewDBParameter("@assetid", assetid));
                if (queued.Rows.Count > 0)
                    server = queued.Rows[0]["Servername"];
                Serverdown = General.ServiceDown(server == null ? "" : server.ToString());
                if (queued.Rows.Count == 0)
                    return;
                Inprogress = Convert.ToBoolean(queued.Rows[0]["Inprocess"]);
                if (!Inprogress)
                    Placeinqueue = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysscanqueue WHERE Servername = @server AND Inprocess = 0 AND QueueID <= @id",
                        DB.NewDBParameter("@server", queued.Rows[0]["Servername"]), DB.NewDBParameter("@id", queued.Rows[0]["QueueID"])));
                return;
            }
            Serverdown = true;
            foreach (DataRow row in DB.ExecuteDataset("SELECT Servername FROM tsysASServers").Rows)
                Serverdown = Serverdown && General.ServiceDown(row["Servername"].ToString());
            Inprogress = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysscanqueue WHERE Inprocess = 1")) > 0;
            Placeinqueue = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysscanqueue WHERE Inprocess = 0"));
        }
    }
}
