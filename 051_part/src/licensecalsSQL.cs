/*
 * Serves the SQL Server license compliance page. On load it checks the current user's EditLicenses
 * permission, then fills three public tables from the database: computers, license types and
 * missing licenses. Typed Profile and ApplicationInstance properties cast the matching Context
 * objects.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Web.Security;
using System.Web.UI.WebControls;

public class licensecalsSQL : GARTATRO.NoViewStatePage {

/// <summary>
/// The cast throws InvalidCastException if the context profile is not a DefaultProfile.
/// </summary>
protected System.Web.Profile.DefaultProfile Profile { 
        get { 
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); 
        } 
    }
    
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    public System.Data.DataTable dscomputers;
    public System.Data.DataTable licenseTypes;
    public System.Data.DataTable missingLicenses;

    protected void Page_Load(object sender, System.EventArgs e) {

        GARTATRO.Enums.Permission permission = GARTATRO.Enums.Permission.EditLicenses;
        // The permission check comes before the queries, so it runs first.
        GARTATRO.User.Current().CheckRoleRedirect(permission);

        // Computers and missing licenses come from database objects called by name, while license
        // types come from the inline query below.
        dscomputers = GARTATRO.DB.ExecuteObject("web50SQLlicenses", true);
        licenseTypes = GARTATRO.DB.ExecuteDataset("SELECT LicenseType, LicenseTypeName FROM tsysSqlLicenseTypes ORDER BY LicenseType ASC", true);
        missingLicenses = GARTATRO.DB.ExecuteObject("web50SQLLicensesMissing", true);

        Page.Header.Title = "SQL Server license compliance | Software";
    }
}
