/*
 * Returns the current user's helpdesk cache as JSON after checking that user's website access.
 * Before writing the response, it copies the application-wide index, scan-server and mail-server
 * state into the cache and translates the event reminder text, all under the user's cache lock.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using GARTATRO.WS;
using GARTATRO.WS.Exclude;

public partial class helpdesk_RefreshCache : GARTATRO.NoViewStatePage
{
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)(object)this.Context.Profile;
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected void Page_PreInit(object sender, EventArgs e)
    {
        HelpdeskActions2.HdPagePreInit(this);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        JsHelpdeskCache cache = GARTATRO.User.Current().Cache;
        // The lock is held across both the updates and GetJson, so other code that locks on this
        // object cannot change the cache while it is being serialized.
        lock (GARTATRO.User.Current().Cache_lock)
        {
            // Missing application entries fall back to false or empty lists, so these fields are
            // still set before anything is stored there.
            cache.BuildingIndex = (bool)(Application["BuildingIndex"] ?? false);
            cache.ScanServers = (List<string[]>)(Application["scanserverlist"] ?? new List<string[]>());
            cache.SetMailservers((List<string[]>)(Application["mailservererrors"] ?? new List<string[]>()));
            for (int i = 0; i < cache.EventReminders.Count; i++)
            {
                cache.EventReminders[i].DueString = HelpdeskActions.TranslateEventInfo(cache.EventReminders[i].DueString);
                cache.EventReminders[i].TranslateReminderTypes();
            }
            Response.Write(cache.GetJson());
        }
    }
}
