using System;
using System.Net.NetworkInformation;
using System.Web;
using GARTATRO.WS.Exclude;

namespace GARTATRO.WS
{
    /// <summary>
    /// Loader of ~/ping.aspx?ip=ADDRESS: pings the address (an asset's IP address or name) once from the web server
    /// and answers as JSON: the reply time, or the code's message when the address is missing or does not answer.
    /// </summary>
    public class Ping
    {
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            User.Current().CheckUserWebsiteAccess();
            context.Response.CacheControl = "no-cache";
            context.Response.Expires = -1;
            JsReturnObject jsreturn = new JsReturnObject();
            try
            {
                string address = context.Request["ip"];
                if (string.IsNullOrEmpty(address))
                    throw new GARTATRO.Exceptions.CustomException("No address given.");
                using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping())
                {
                    PingReply reply = ping.Send(address, 2000);
                    if (reply.Status != IPStatus.Success)
                        throw new GARTATRO.Exceptions.CustomException("No reply from " + address + ".");
                    jsreturn.Emsg = "Reply from " + reply.Address + ": time=" + reply.RoundtripTime + "ms";
                    jsreturn.ReturnValue = reply.RoundtripTime;
                }
            }
            catch (Exception ex)
            {
                jsreturn.Error = true;
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                    jsreturn.Emsg = "No reply from " + context.Request["ip"] + ".";
                }
                else
                    jsreturn.Emsg = ex.Message;
            }
            context.Response.ContentType = "application/json";
            context.Response.Write(jsreturn.GetJson());
        }
    }
}
