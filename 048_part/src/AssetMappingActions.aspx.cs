/*
 * Handles asset mapping action requests by running the EditConfiguration role check before the
 * shared action loader.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;

public partial class configuration_Authorization_AuthorActions : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        // Passes on the page's own sender and event arguments unchanged.
        GARTATRO.CF.AssetmappingActions.Load(sender, e);
    }
}
