using System.Data;

namespace GARTATRO.CF
{
    /// <summary>
    /// The licence lists of ~/Software/licenses/WindowsLicenses.aspx and SQLLicenses.aspx, read by their
    /// markup's row loops (OS licences: OS, OSLicenseidID; SQL server groups: Name, LicenseID).
    /// </summary>
    public static class LicenseTracking
    {
        public static void LoadWindowsLicences(ref DataTable tbloslicenses)
        {
            tbloslicenses = DB.ExecuteDataset("SELECT OSLicenseidID, OS FROM tblOsLicenses ORDER BY OS");
        }

        public static void LoadSQLLicences(ref DataTable tblSQLLicenses)
        {
            tblSQLLicenses = DB.ExecuteDataset("SELECT LicenseID, Name FROM tblSqlLicenses ORDER BY Name");
        }
    }
}
