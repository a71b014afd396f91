/*
 * Tracks the signed-in WebUser of each ASP.NET session. Create stores a new WebUser both in
 * Session["Webuser"] and in the cached WebUsers dictionary keyed by session ID, and Current reads
 * it back from that dictionary.
 */
namespace GARTATRO
{
    using GARTATRO.Controllers;
    using GARTATRO.Enums;
    using GARTATRO.Exceptions;
    using GARTATRO.Models;
    using System.Collections.Generic;
    using System.Web;
    
    public class User
    {
        public static WebUser Current()
        {
            // If the session, its user or the cache entry is missing, an authenticated request has
            // its login session rebuilt by WS.Global.UpdateLoginSession before the lookup below.
            // Otherwise the current URL is saved as the return address and LogoutException is
            // thrown.
            if (((HttpContext.Current.Session == null) || (HttpContext.Current.Session["Webuser"] == null)) || !((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers)).ContainsKey(HttpContext.Current.Session.SessionID))
            {
                if (HttpContext.Current.User.Identity.IsAuthenticated)
                {
                    WS.Global.UpdateLoginSession(null, null, null);
                }
                else
                {
                    if (HttpContext.Current.Session != null)
                    {
                        WS.HelpdeskActions.SetLoginReturn(HttpContext.Current.Request.Url.AbsoluteUri);
                    }
                    throw new LogoutException("You have been logged out.");
                }
            }
            return ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[HttpContext.Current.Session.SessionID];
        }

        public static void Create()
        {
            if (HttpContext.Current.Session["Webuser"] == null)
            {
                WebUser user = new WebUser();
                HttpContext.Current.Session["Webuser"] = user;
                Dictionary<string, WebUser> webUsers = (Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers);
                // Writes to the shared dictionary are serialized on the lock_runningSessions
                // application object.
                lock (HttpContext.Current.Application["lock_runningSessions"])
                {
                    webUsers[HttpContext.Current.Session.SessionID] = user;
                }
            }
        }
    }
}
