/*
 * Prepares data for a configuration page. After the current user's EditConfiguration role check,
 * Page_Load fills the public fields with every row of tsysadmins and tsysuseractions and the files
 * in the application's actions folder, for the page markup to read; ConvertChecked maps a stored
 * boolean string to a checkbox attribute.
 */
using System;
using System.Data;
using System.IO;
using System.Web.Profile;

using ASP;
using GARTATRO;
using GARTATRO.Enums;

public partial class Configuration_UserPages_Default : NoViewStatePage
{
    public FileInfo[] Iconlist;
    public DataTable Tsysadmins;
    public DataTable Tsysuseractions;

    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected new global_asax ApplicationInstance
    {
        get { return (global_asax)Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);

        this.Tsysadmins = DB.ExecuteDataset("SELECT * FROM tsysadmins");
        this.Tsysuseractions = DB.ExecuteDataset("SELECT * FROM tsysuseractions");
        DirectoryInfo d = new DirectoryInfo(Server.MapPath("~/actions"));
        this.Iconlist = d.GetFiles();
    }

    public string ConvertChecked(string s)
    {
        bool g = false;
        // TryParse ignores case, so "True" gives the attribute, while null, empty or "yes" fail,
        // leave g false and give an empty string.
        bool.TryParse(s, out g);
        if (g == true)
        {
            return "checked='checked'";
        }
        return "";
    }
}
