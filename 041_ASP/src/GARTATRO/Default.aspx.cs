/*
 * Loads the helpdesk setup screen's data after a permission check, assigning all of it to the
 * page's public fields in one call. ConvertChecked maps a boolean string to an HTML checked
 * attribute.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace GARTATRO
{
    public partial class configuration_HelpdeskSetup_Default : GARTATRO.NoViewStatePage
    {
        public DataTable DsPriorities;
        public DataRow DsSetup;
        public DataTable DsAgentExclusions;
        public DataTable DsOtherExclusions;
        public DataTable DsZones;
        public ReadOnlyCollection<TimeZoneInfo> timezoneinfo;
        public CultureInfo[] cultureInfo;
        public Dictionary<int, GARTATRO.Models.EventType> DicEventTypes;
        public DataTable DsTicketTypes;
        public DataTable DsShownClientRelations;
        public DataTable DsDeadlines;
        public List<string> icons;
        public DataTable DsSLAs;
        public DataRow businesshours;

        protected void Page_Load(object sender, EventArgs e)
        {
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
            // Each field is passed by ref so this single call can assign all fourteen of them.
            GARTATRO.WS.HelpdeskSetup.Load(ref this.DsPriorities, ref this.DsSetup, ref this.DsAgentExclusions, ref this.DsOtherExclusions, ref this.DsZones, ref this.cultureInfo, ref this.timezoneinfo, ref this.DicEventTypes, ref this.DsTicketTypes, ref this.DsShownClientRelations, ref this.DsDeadlines, ref this.icons, ref this.DsSLAs, ref this.businesshours);
        }

        public string ConvertChecked(string s)
        {
            bool b = false;
            // TryParse ignores case, so "TRUE" gives checked. On null, "1" or other unparseable
            // text it leaves b false, so the empty string is returned.
            bool.TryParse(s,out b);
            if (b)
            {
                return "checked='checked'";
            }
            return "";
        }
    }

}
