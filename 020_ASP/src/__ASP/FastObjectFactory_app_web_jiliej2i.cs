#pragma warning disable 1591

namespace __ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// FastObjectFactory class.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class FastObjectFactory_app_web_jiliej2i {
        
        /// <summary>
        /// The constructor is private and empty, so code outside the class cannot create instances.
        /// </summary>
        private FastObjectFactory_app_web_jiliej2i() {
        }
        
        /// <summary>
        /// Fast object creation
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static object Create_ASP_edittab_aspx() {
            // Returns object rather than the page type, so every factory method shares one
            // argument-free signature.
            return new global::ASP.edittab_aspx();
        }

        /// <summary>
        /// Fast object creation
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static object Create_ASP_freeware_aspx() {
            return new global::ASP.freeware_aspx();
        }

        /// <summary>
        /// Fast object creation
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static object Create_ASP_autosuggest_aspx() {
            return new global::ASP.autosuggest_aspx();
        }

        /// <summary>
        /// Fast object creation
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static object Create_ASP_scanstatus_aspx() {
            return new global::ASP.scanstatus_aspx();
        }

        /// <summary>
        /// Fast object creation
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static object Create_ASP_assetactions_aspx() {
            return new global::ASP.assetactions_aspx();
        }

        /// <summary>
        /// Fast object creation
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static object Create_ASP_scannedpc_aspx() {
            // Each call yields a new scannedpc_aspx, whose constructor fills that type's static
            // resource fields only on the first call.
            return new global::ASP.scannedpc_aspx();
        }

        /// <summary>
        /// Fast object creation
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static object Create_ASP_webroleschanges_aspx() {
            return new global::ASP.webroleschanges_aspx();
        }

        /// <summary>
        /// Fast object creation
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static object Create_ASP_rescan_aspx() {
            return new global::ASP.rescan_aspx();
        }

        /// <summary>
        /// Fast object creation
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static object Create_ASP_useractions_aspx() {
            // The global:: prefix binds these names to the root ASP namespace even though this
            // file sits in __ASP.
            return new global::ASP.useractions_aspx();
        }
    }
}
