/*
 * Login page that gets its settings through ref fields from GARTATRO.WS.Login.Load, then sets the
 * translated texts, pre-fills the name and shows the user picture. Both buttons end in
 * GARTATRO.WS.Login.LoginBtnClick with the text boxes, validator and adminlogin flag.
 */
using System;
using GARTATRO;

public class login : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.Image userpicbox;
    protected System.Web.UI.WebControls.TextBox NameTextBox;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected System.Web.UI.WebControls.TextBox PasswordTextBox;
    protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected System.Web.UI.WebControls.Button LoginButton;
    protected System.Web.UI.WebControls.Button defaultuser;
    protected System.Web.UI.HtmlControls.HtmlForm loginform;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.Login.Load(sender, e, ref adminlogin, ref customlayout, ref previouslogin, ref thisdomain, ref indomain, ref hostname);

        NameTextBox.Attributes.Add("placeholder", GARTATRO.Tr.Do("Username"));
        PasswordTextBox.Attributes.Add("placeholder", GARTATRO.Tr.Do("Password"));
        RequiredFieldValidator1.Text = GARTATRO.Tr.Do("Name not filled in") + "!";
        RequiredFieldValidator1.ErrorMessage = GARTATRO.Tr.Do("Name not filled in") + "!";
        LoginButton.Text = Strings.UCaseFirst(GARTATRO.Tr.Do("Login"));
        defaultuser.Text = GARTATRO.Tr.Do("Built-in Admin");
        CustomValidator1.ErrorMessage = "Invalid login credentials!";
        // Pre-fills only on the first request, only when both name parts are known, and never for
        // the built-in admin\admin pair.
        if (!IsPostBack && previouslogin[0] != null && previouslogin[1] != null && (previouslogin[0] + "\\" + previouslogin[1]) != "admin\\admin")
        {
            NameTextBox.Text = ((thisdomain == previouslogin[0]) ? "" : previouslogin[0] + "\\") + previouslogin[1];
        }
        // Runs on postbacks too; a missing element 3 parses as 0 and a missing element 0 becomes
        // empty.
        userpicbox.ImageUrl = General.GetThumbnail(1, 75, int.Parse(previouslogin[3] ?? "0"), previouslogin[0] ?? "", previouslogin[1], "", false);
    }

    public string[] previouslogin = new string[4];

    protected void LoginButton_OnClick(object sender, System.EventArgs e)
    {
        GARTATRO.WS.Login.LoginBtnClick(sender, e, NameTextBox, PasswordTextBox, CustomValidator1, adminlogin);
    }

    protected void defaultuser_OnClick(object sender, System.EventArgs e)
    {
        // Fills in the admin/admin pair so the same click handler as the login button runs on it.
        NameTextBox.Text = "admin";
        PasswordTextBox.Text = "admin";
        GARTATRO.WS.Login.LoginBtnClick(sender, e, NameTextBox, PasswordTextBox, CustomValidator1, adminlogin);
    }

    public string thisdomain = "";
    public bool indomain = true;
    public string hostname = "";
    public bool adminlogin;
    public System.Data.DataRow customlayout;

}
