/*
 * On load, checks the current user, then lets GARTATRO.Widgets.FollowUp.Load fill the form, title,
 * options, ticket table, height and report fields by reference, and finally labels the save button
 * with translated text.
 */
using System;
using System.Data;
using System.Web;

public class Widgets_FollowUp : GARTATRO.BaseControl
{
    #region Fields

    protected System.Web.UI.WebControls.Button save;
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;
    public DataTable tickets;
    public string title = "Follow ups";
    public string options;
    public int height;
    public int report = 1;

    #endregion Fields

    #region Methods

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();

        // Load widget information.
        GARTATRO.Widgets.FollowUp.Load(sender, e, ref WidgetForm, ref title, ref options, ref tickets, ref height, ref report);

        save.Text = GARTATRO.Tr.Do("Save Settings");
    }
    #endregion Methods
}
