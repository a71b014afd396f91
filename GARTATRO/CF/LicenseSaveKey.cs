using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    /// <summary>
    /// The main license key (configuration/LicenseSaveKey.aspx and LicenseController): shows the
    /// stored key and saves a new one only when the license's own test accepts it.
    /// </summary>
    public static class LicenseSaveKey
    {
        /// <summary>
        /// A first load fills the key box with the stored key; a postback saves the posted key and
        /// writes the JSON result.
        /// </summary>
        public static void Load(ref TextBox licensekey)
        {
            Page page = (Page)HttpContext.Current.Handler;
            if (!page.IsPostBack)
            {
                licensekey.Text = Properties.Settings.Default.licensekey;
                return;
            }

            JsReturnObject jret = new JsReturnObject();
            try
            {
                AddKey();
                ConfigLog.Write(2, "Added new license key. (Your Ralvorix license).", User.Current());
                User.Current().License.Refresh();
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);
                jret.Error = true;
                jret.Emsg = ex.Message;
            }
            page.Response.Write(jret.GetJson());
        }

        /// <summary>
        /// Stores the posted "licensekey" as the main key in the site's configuration, after
        /// License.TestLicense has found it valid; any other status throws and nothing is stored.
        /// </summary>
        internal static void AddKey()
        {
            string key = HttpContext.Current.Request["licensekey"];

            License test = new License(true);
            test.TestLicense(key);
            if (test.Status == LicenseStatus.Banned)
                throw new CustomException("Blocked key.");
            if (test.Status == LicenseStatus.ExpiredKey)
                throw new CustomException("Expired key.");
            if (test.Status != LicenseStatus.ValidKey)
                throw new CustomException("Invalid key.");

            System.Configuration.Configuration config = WebConfigurationManager.OpenWebConfiguration("~");
            config.AppSettings.Settings.Remove("licensekey");
            config.AppSettings.Settings.Add("licensekey", key);
            config.Save();
        }
    }
}
