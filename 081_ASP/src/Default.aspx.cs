/*
 * Checks the current user's website access on load, then fills the public relationTypes field.
 */
using System;
using System.Web;
using System.Data;
using System.Web.Security;
using GARTATRO;
using GARTATRO.Enums;

public partial class configuration_RelationalMapping_Default : NoViewStatePage
{
    public DataTable relationTypes;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Passed by ref, so the load call can assign the field itself.
        GARTATRO.CF.RelationalMapping.Load(ref relationTypes);
    }
}
