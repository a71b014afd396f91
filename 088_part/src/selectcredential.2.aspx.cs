/*
 * Holds three static DataTables that every instance of this partial page class shares.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

public partial class Configuration_Credentials_SelectCredential
{
    public static DataTable Result;
    public static DataTable IPranges;
    public static DataTable ScanServers;
}
