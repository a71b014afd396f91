using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using GARTATRO;

/// <summary>
/// Code-behind of the RSS widget (~/Widgets/RSS.aspx; generated class in 007, its code-behind was lost): the feed's
/// address, the number of items shown, the refresh time (seconds) and the layout (1 with pictures, 2 titles only) are
/// the settings, kept in the box's State; the widget's script reads the feed at MyUrl (URL-encoded) and shows MyCount
/// items in layout llayout.
/// </summary>
public class Controls_RssReader : BaseControl, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm WidgetForm;
    protected TextBox FeedUrl;
    protected DropDownList FeedCount;
    protected TextBox refresh;
    protected DropDownList layout;
    protected Button save;
    public string MyUrl = "";
    public string MyCount = "5";
    public string llayout = "2";

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
        WidgetForm.Action = FormAction;
        layout.Items.Add(new ListItem(Tr.Do("Pictures and text"), "1"));
        layout.Items.Add(new ListItem(Tr.Do("Text only"), "2"));
        save.Text = Tr.Do("Save Settings");

        string url = "", seconds = "3600";
        if (IsSaveState())
        {
            // A count or refresh time that is no number throws here, before anything is saved.
            State = new XElement("bc.State", new XElement("url", (Request["FeedUrl"] ?? "").Trim()), new XElement("count", int.Parse(Request["FeedCount"])),
                new XElement("refresh", int.Parse(Request["refresh"])), new XElement("layout", Request["layout"] == "1" ? "1" : "2"));
            SaveState();
        }
        else
        {
            LoadState();
        }
        if (State != null)
        {
            url = State.Element("url").Value;
            MyCount = State.Element("count").Value;
            seconds = State.Element("refresh").Value;
            llayout = State.Element("layout").Value;
        }
        MyUrl = HttpUtility.UrlEncode(url);
        FeedUrl.Text = url;
        FeedCount.SelectedValue = MyCount;
        refresh.Text = seconds;
        layout.SelectedValue = llayout;
    }
}
