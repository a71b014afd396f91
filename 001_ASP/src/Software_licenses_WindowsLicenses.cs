/*
 * Shows Windows license data only to users holding the license-editing permission: on load it
 * checks the current user's role, then has the license tracker fill the public Tbloslicenses
 * table.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    ///Software_licenses_WindowsLicenses_aspx 的 WindowsLicenses 類別。
    ///</summary>
    public class Software_licenses_WindowsLicenses : global::GARTATRO.NoViewStatePage, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Tbloslicenses 欄位。
        /// </summary>
        public global::System.Data.DataTable Tbloslicenses;
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The role check comes before loading so no license data is read ahead of the
            // permission check.
            GARTATRO.User.Current().CheckRoleRedirect((GARTATRO.Enums.Permission.EditLicenses));
            
            // Passed by ref so the loader can assign a new table to the field, which starts out
            // null here.
            GARTATRO.CF.LicenseTracking.LoadWindowsLicences(ref this.Tbloslicenses);
        }
        
        /// <summary>
        ///Profile 屬性。
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        ///ApplicationInstance 屬性。
        /// </summary>
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}

#pragma warning restore 1591
