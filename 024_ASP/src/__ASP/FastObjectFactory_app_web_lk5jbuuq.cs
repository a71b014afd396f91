/*
 * Provides one parameterless factory method for each of eleven script pages, and each method
 * builds a new instance of its page class. Every method has the same shape: it takes no arguments
 * and returns the page as a plain object, so any caller can treat the methods the same way no
 * matter which page class they build. The class keeps no state and shares nothing between calls.
 */
namespace __ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.UI;
    using System.Web.Security;
    
    internal class FastObjectFactory_app_web_lk5jbuuq {
        
        /// <summary>
        /// The private constructor blocks instantiation, so the class is only a holder for its
        /// static methods.
        /// </summary>
        private FastObjectFactory_app_web_lk5jbuuq() {
        }
        
        private static object Create_ASP_js_tickets_js_aspx() {
            // Each call returns a fresh page, so no instance is shared between callers.
            return new ASP.js_tickets_js_aspx();
        }
        
        private static object Create_ASP_js_jquery_multifile_js_aspx() {
            return new ASP.js_jquery_multifile_js_aspx();
        }
        
        private static object Create_ASP_js_configtable_js_aspx() {
            return new ASP.js_configtable_js_aspx();
        }
        
        private static object Create_ASP_js_jquery_blockui_js_aspx() {
            return new ASP.js_jquery_blockui_js_aspx();
        }
        
        private static object Create_ASP_js_client_master_js_aspx() {
            return new ASP.js_client_master_js_aspx();
        }
        
        private static object Create_ASP_js_jquery_ui_timepicker_addon_js_aspx() {
            return new ASP.js_jquery_ui_timepicker_addon_js_aspx();
        }
        
        private static object Create_ASP_js_jquery_ui_datepicker_variable_js_aspx() {
            return new ASP.js_jquery_ui_datepicker_variable_js_aspx();
        }
        
        private static object Create_ASP_js_ticket_js_aspx() {
            return new ASP.js_ticket_js_aspx();
        }
        
        private static object Create_ASP_js_bootstrap_select_js_aspx() {
            return new ASP.js_bootstrap_select_js_aspx();
        }
        
        private static object Create_ASP_js_jquery_validate_1_11_1_js_aspx() {
            return new ASP.js_jquery_validate_1_11_1_js_aspx();
        }
        
        private static object Create_ASP_js_ralvorix_js_aspx() {
            return new ASP.js_ralvorix_js_aspx();
        }
    }
}
