/*
 * Translations configuration page: each load checks the current user against EditConfiguration,
 * then stores TranslationController.GetAllLanguages in the public Languages field, keyed by int.
 */
using System;
using GARTATRO;
using GARTATRO.Controllers;

public partial class configuration_Translations_Default : GARTATRO.NoViewStatePage
{

    public System.Collections.Generic.Dictionary<int, GARTATRO.Models.LanguageModel> Languages;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        Languages = TranslationController.GetAllLanguages();
    }

}
