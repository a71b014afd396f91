/*
 * Fills the page's public setup tables with a single load call once the current user passes a
 * permission check. ConvertChecked turns a boolean string into a checked attribute.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Linq;
using System.Data.SqlClient;

public partial class configuration_HelpdeskEmail_Default : GARTATRO.NoViewStatePage
{
    public DataTable DsEmailAccounts;
    public DataRow DsSetup;
    public DataTable DsFilters;
    public DataTable DsTemplates;
    public DataTable DsTemplatesIncoming;
    public DataTable DsRules;
    public DataTable DsAutomaticClose;
    public DataTable scanservers;
    public bool hasherror = false;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        // All out values are set by this one call, so the fields are null and hasherror is false
        // until Page_Load runs.
        GARTATRO.WS.HelpdeskEmail.Load(out DsEmailAccounts, out DsSetup, out DsFilters, out DsTemplates, out DsTemplatesIncoming, out DsRules, out DsAutomaticClose, out scanservers, out hasherror);
    }

    public string ConvertChecked(string s)
    {
        // Boolean.Parse ignores case, so "True" and "false" both work. Any other text throws
        // FormatException, and null throws ArgumentNullException.
        Boolean b = Boolean.Parse(s);
        if (b)
        {
            return "checked='checked'";
        }
        else
        {
            return "";
        }
    }
}
