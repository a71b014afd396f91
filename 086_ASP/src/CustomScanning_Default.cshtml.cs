/*
 * Loads three custom-scanning configuration tables into public fields on the first request, after
 * a permission check, so the page markup can read them. ConvertChecked turns stored boolean text
 * into a checkbox attribute.
 */
using System;
using System.Data;
using System.Web.Hosting;

public partial class Scanning_CustomScanning_Default : GARTATRO.NoViewStatePage
{    
    public DataTable TsysFiles;
    public DataTable TsysRegistry;
    public DataTable Tsyseventignore;    

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        
        // On postbacks no query runs, so the three table fields stay null.
        if (!IsPostBack)
        {  
            TsysFiles = GARTATRO.DB.ExecuteDataset("SELECT * FROM tsysFiles");      
            TsysFiles.Columns.Add("decodedname",typeof(string));
            foreach (DataRow row in TsysFiles.Rows)
            {
                // Collapses known folder tokens to a bare percent sign, e.g. "%windir%\a.exe"
                // becomes "%\a.exe".
                row["decodedname"] = row["Searchfile"].ToString().Replace("%windir%","%").Replace("%programfiles%","%").Replace("%programfiles(x86)%","%");
            }
            TsysRegistry = GARTATRO.DB.ExecuteDataset("SELECT * FROM tsysRegistry");
            Tsyseventignore = GARTATRO.DB.ExecuteDataset("SELECT * FROM tsyseventignore");
        }
    }

    public string ConvertChecked(string s)
    {
        // Throws on any text other than "true" or "false" (case-insensitive) and on null.
        bool b = Boolean.Parse(s);
        if (b)
        {
            return "checked='checked'";
        }
        else
        {
            return "";
        }
    }
}
