/*
 * Exposes a shared list of icon image file names as a public static array on this page class.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class configuration_Widgets_WidgetActions : System.Web.UI.Page
{
    /// <summary>
    /// One static array serves every request; its order is the listed order, so toolbox.png is
    /// index 0 and timer.png is index 15.
    /// </summary>
    public static string[] Icons = new string[] {
      "toolbox.png",          "check-hardware.png",       "check-network.png",                    
        "check-port-audit.png", "check-security.png",       "check-software.png",       "check-updates.png",                        
        "document.png",         "folder-open.png",          "folder.png",  "inventory-reports.png",   "management-reports.png",            
        "page-code.png",        "reporting-management.png", "table-import.png", "timer.png"
        };
}
