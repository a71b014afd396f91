using System;
using System.Data;
using System.Web;
using GARTATRO.WS.Exclude;

namespace GARTATRO.WS
{
    /// <summary>
    /// Loader of ~/Rescan.aspx?AssetID=N: stores a rescan request of the asset in tsysscanqueue (type 2, an asset by
    /// its id, as AssetActions "rescans" queues them) for the asset's scan server, where the scanning service takes it.
    /// Answers as JSON.
    /// </summary>
    public class Rescan
    {
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            context.Response.CacheControl = "no-cache";
            context.Response.Expires = -1;
            JsReturnObject jsreturn = new JsReturnObject();
            try
            {
                int assetid = int.Parse(context.Request["AssetID"]);
                DataTable asset = DB.ExecuteDataset("SELECT Assetname, Scanserver FROM tblAssets WHERE AssetID = @assetid", DB.NewDBParameter("@assetid", assetid));
                if (asset.Rows.Count == 0)
                    throw new GARTATRO.Exceptions.CustomException("Asset not found.");
                string server = asset.Rows[0]["Scanserver"].ToString();
                // An asset that no scan server has scanned yet goes to the first server.
                if (server == "")
                    server = (DB.ExecuteScalar("SELECT Servername FROM tsysASServers ORDER BY Servername") ?? "").ToString();
                if (Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysscanqueue WHERE Scantarget = @target AND Type = 2", DB.NewDBParameter("@target", assetid.ToString()))) == 0)
                    DB.ExecuteNonQuery("INSERT INTO tsysscanqueue (Scantarget, Type, Servername) VALUES(" + assetid + ",2, @server )", DB.NewDBParameter("@server", server));
                jsreturn.Emsg = "Rescan of " + asset.Rows[0]["Assetname"] + " queued on " + server + ".";
            }
            catch (Exception ex)
            {
                jsreturn.Error = true;
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jsreturn.Emsg = ex.Message;
            }
            context.Response.ContentType = "application/json";
            context.Response.Write(jsreturn.GetJson());
        }
    }
}
