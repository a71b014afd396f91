/*
 * Holds a private constructor and a static method that returns a new
 * fullcalendar_fullcalendar_js_aspx page.
 */
namespace __ASP {
    internal class FastObjectFactory_app_web_saibvl1a {
        
        private FastObjectFactory_app_web_saibvl1a() {
        }

        private static object Create_ASP_fullcalendar_fullcalendar_js_aspx()
        {
            return new global::ASP.fullcalendar_fullcalendar_js_aspx();
        }
    }
}
