using System;
using System.Xml.Linq;

/// <summary>
/// The note widget's loading and saving (the code-behind note.aspx.cs only builds and renders the text box): the
/// note is kept in the box's State; the widget's form posts txtnote with save.
/// </summary>
public partial class Controls_note
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
        WidgetForm.Action = FormAction;
        if (IsSaveState())
        {
            State = new XElement("bc.State", new XElement("note", Request.Form["txtnote"] ?? ""));
            SaveState();
        }
        else
        {
            LoadState();
        }
        txtnote.Text = State != null && State.Element("note") != null ? State.Element("note").Value : "";
    }
}
