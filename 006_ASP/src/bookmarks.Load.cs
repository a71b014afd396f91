using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

/// <summary>
/// The bookmarks widget's code (its code-behind bookmarks.aspx.cs came empty): the bookmarks are kept in the box's
/// State as bookmark elements (title, link). The form posts the rows as title1/link1 ... up to nrBookmarks; a row
/// removed in the form is missing from the post and is dropped.
/// </summary>
public partial class Controls_bookmarks
{
    protected HtmlForm WidgetForm;
    protected HiddenField nrBookmarks;
    protected Button save;
    public XElement bookmarks;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
        WidgetForm.Action = FormAction;
        if (IsSaveState())
        {
            State = new XElement("bc.State");
            int rows;
            int.TryParse(Request.Form["nrBookmarks"], out rows);
            for (int i = 1; i <= rows; i++)
            {
                if (Request.Form["title" + i] == null)
                    continue;
                State.Add(new XElement("bookmark", new XElement("title", Request.Form["title" + i]), new XElement("link", Request.Form["link" + i] ?? "")));
            }
            SaveState();
        }
        else
        {
            LoadState();
        }
        bookmarks = State ?? new XElement("bc.State");
        // The form's script counts on from the rows shown (title1 ... titleN).
        nrBookmarks.Value = System.Linq.Enumerable.Count(bookmarks.Elements()).ToString();
        save.Text = GARTATRO.Tr.Do("Save Settings");
    }
}
