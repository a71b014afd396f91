/*
 * Dispatches license requests by the action query value to LicenseController. Adding and editing a
 * key run only on postback, so on a first load of those actions nothing is called, while deletekey
 * runs on any request. A missing or unknown action matches no case and does nothing.
 */
using System;
using System.Web.UI;
using System.Web;
using GARTATRO.Controllers;

namespace GARTATRO.CF
{
    public class HelpdeskLicensesActions
    {
        public HelpdeskLicensesActions()
        {
        }

        public static void Load(object sender, EventArgs e)
        {
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            switch (context.Request["action"])
            {
                case "addagentlicense":
                    if (page.IsPostBack)
                    {
                        // Add new license code when submitted
                        LicenseController.AddLicenseKey();
                    }
                    break;

                case "editagentlicense":
                    if (page.IsPostBack)
                    {
                        // Edit license when submitted
                        LicenseController.EditLicenseKey();
                    }
                    break;

                case "deletekey":
                    // Delete license
                    LicenseController.DeleteLicenseKey();
                    break;
            }
        }
    }
}
