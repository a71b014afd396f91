/*
 * On each load, checks the current user against EditConfiguration, then passes the sender and
 * event arguments to TranslationActions.Load.
 */
using System;

public partial class configuration_Translations_TranslationsActions : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.CF.TranslationActions.Load(sender, e);
    }
}
