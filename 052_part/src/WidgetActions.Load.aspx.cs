using System;

/// <summary>
/// The actions of ~/configuration/Widgets/WidgetActions.aspx (the add-widget form is its markup, 052): a post is
/// handed to GARTATRO.Widgets.WidgetActions.
/// </summary>
public partial class configuration_Widgets_WidgetActions
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.Widgets.WidgetActions.Load();
    }
}
