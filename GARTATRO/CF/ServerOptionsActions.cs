/*
 * Answers the server options AJAX request that checks a scanning server's stored proxy password
 * against the application's current credential encryption hash, writing the answer as JSON.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data;
using System.DirectoryServices;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using System.Web.UI.WebControls;

/// <summary>
/// Handle AJAX calls for server options
/// </summary>
namespace GARTATRO.CF
{
    public class ServerOptionsActions
    {
        public ServerOptionsActions()
        {

        }

        public static void Load(object sender, EventArgs e)
        {
            HttpContext m_Context = System.Web.HttpContext.Current;

            // A missing action makes ToLower throw on null. The match ignores case, and an action
            // other than testproxypasshash writes nothing to the response.
            switch (m_Context.Request["action"].ToLower())
            {
                case "testproxypasshash":
                    TestProxyPasswordHash();
                    break;
            }
        }

        private static void TestProxyPasswordHash()
        {
            Page m_Page = (Page)System.Web.HttpContext.Current.Handler;

            HttpContext m_Context = System.Web.HttpContext.Current;
            JsReturnObject m_JsReturnObject = new JsReturnObject();

            try
            {
                string server = m_Context.Request["server"];

                DataTable proxy = DB.ExecuteDataset("SELECT ProxyPasswordKeyHash, proxyPassword, enableProxy FROM tsysASServers WHERE Servername = @p1", DB.NewDBParameter("@p1", server));

                // Emsg is '1' when the proxy is disabled, when no password is stored, or when the
                // stored key hash equals the hash of the application's CredentialEncryption;
                // otherwise it is '0'. An unknown server makes Rows[0] throw, which leads to the
                // catch.
                if (!((bool)proxy.Rows[0]["enableProxy"]) || (proxy.Rows[0]["proxyPassword"].ToString() == "" || proxy.Rows[0]["ProxyPasswordKeyHash"].ToString() == ((CredentialEncryption)m_Context.Application["CredentialEncryption"]).credentialEncryptionHash.ToString()))
                {
                    m_JsReturnObject.Emsg = "1";
                }
                else
                {
                    m_JsReturnObject.Emsg = "0";
                }
            }
            catch (Exception ex)
            {
                m_JsReturnObject.Error = true;
                m_JsReturnObject.Emsg = ex.Message;

                // The exact-type comparison logs every exception except a plain CustomException,
                // including classes derived from CustomException.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
            }

            m_Page.Response.Write(m_JsReturnObject.GetJson());
        }
    }
}
