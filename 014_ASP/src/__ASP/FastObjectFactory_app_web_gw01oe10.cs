#pragma warning disable 1591

namespace __ASP {
    
    
    /// <summary>
    ///FastObjectFactory_app_web_gw01oe10 class.
    ///
    ///Used by System.Web.Compilation.ObjectFactoryCodeDomTreeGenerator to efficiently create objects that derive from certain classes, without using reflection.
    ///</summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    internal class FastObjectFactory_app_web_gw01oe10 {
        
        /// <summary>
        ///Creates an instance of an internal type, ASP.removetab_aspx
        ///</summary>
        private static object Create_ASP_removetab_aspx() {
            // Each factory method returns a new instance directly, so pages are created without
            // reflection. There is one method per page type in this batch.
            return new ASP.removetab_aspx();
        }
        
        /// <summary>
        ///Creates an instance of an internal type, ASP.configureplugin_aspx
        ///</summary>
        private static object Create_ASP_configureplugin_aspx() {
            return new ASP.configureplugin_aspx();
        }
        
        /// <summary>
        ///Creates an instance of an internal type, ASP.freeware_aspx
        ///</summary>
        private static object Create_ASP_freeware_aspx() {
            return new ASP.freeware_aspx();
        }
        
        /// <summary>
        ///Creates an instance of an internal type, ASP.incstandard_aspx
        ///</summary>
        private static object Create_ASP_incstandard_aspx() {
            return new ASP.incstandard_aspx();
        }
        
        /// <summary>
        ///Creates an instance of an internal type, ASP.api_aspx
        ///</summary>
        private static object Create_ASP_api_aspx() {
            return new ASP.api_aspx();
        }
        
        /// <summary>
        ///Creates an instance of an internal type, ASP._404_aspx
        ///</summary>
        private static object Create_ASP__404_aspx() {
            // The type is named _404_aspx because a C# identifier cannot start with a digit.
            return new ASP._404_aspx();
        }
        
        /// <summary>
        ///Creates an instance of an internal type, ASP.configrep_aspx
        ///</summary>
        private static object Create_ASP_configrep_aspx() {
            return new ASP.configrep_aspx();
        }
        
        /// <summary>
        ///Creates an instance of an internal type, ASP.main_master
        ///</summary>
        private static object Create_ASP_main_master() {
            // The layout type is created here like any page, although it only renders inside pages
            // that use it.
            return new ASP.main_master();
        }
        
        /// <summary>
        ///Creates an instance of an internal type, ASP.invalidcertificate_aspx
        ///</summary>
        private static object Create_ASP_invalidcertificate_aspx() {
            return new ASP.invalidcertificate_aspx();
        }
        
        /// <summary>
        ///Initializes a FastObjectFactory.
        ///</summary>
        private FastObjectFactory_app_web_gw01oe10() {
        }
    }
}

#pragma warning restore 1591
