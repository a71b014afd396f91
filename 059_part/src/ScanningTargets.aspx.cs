/*
 * Code-behind for an ASP.NET page whose public fields are filled by reference in Page_Load, plus a
 * helper that turns boolean text into a checkbox attribute.
 */
using GARTATRO;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Scanning_ScanningMethods_ScanningTargets : System.Web.UI.Page {
    public string Scanserver;
    public DataTable Targets;
    public int enabled, type, page, amount;
    public string target, description;
    public int selected;
    protected void Page_Load(object sender, EventArgs e) {        
        // Passing every field by ref lets the loader assign all values the page exposes.
        CF.ScanningTargets.Load(sender, e, ref Scanserver, ref Targets, ref enabled, ref type, ref target, ref description, ref selected, ref page, ref amount);
    }

    public string ConvertChecked(string s) {
        bool tmp = false;
        try {
            // Null or unparsable text such as "yes" throws, the exception is swallowed, and the
            // value stays false, so the method returns an empty string.
            tmp = bool.Parse(s);
        }
        catch { }
        if (tmp) return "checked='checked'";
        else return "";
    }
}
