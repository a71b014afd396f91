using System.Collections.Generic;

// The translations popup of the configuration pages (links with class "alteritemlanguages", data-type and data-id),
// whose page is lost: the first GET shows one row a language with the item's texts in the columns CF.HdConfigActions
// names (langdata, cols); the postback saves them (fields lang<n>, lang<n>x, lang<n>xx) and answers with JSON.
public partial class configuration_HdConfigActions : GARTATRO.NoViewStatePage
{
    public Dictionary<int, string[]> langdata = new Dictionary<int, string[]>();
    public List<string> cols = new List<string>();

    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.CF.HdConfigActions.Load(sender, e, ref langdata, ref cols);
    }
}
