/*
 * Builds the settings form of an iframe widget for users with website access. A shared loader
 * fills the form and the url, height, title, URL list and daily flag through ref, and the button
 * label is then translated.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;

public class Widgets_Site : BaseControl, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// These defaults stay in effect unless the loader replaces them through its ref parameters.
    /// </summary>
    public string url = "", title = "Iframe";
    public int height = 300;
    public string[] URLs = new string[7];
    public bool dailyURL = false;

    protected Button save;
    protected HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before any settings are loaded.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
        GARTATRO.Widgets.Iframe.Load(sender, e, ref WidgetForm, ref url, ref height, ref title, ref URLs, ref dailyURL);
        save.Text = GARTATRO.Tr.Do("Save Settings");
    }
}
