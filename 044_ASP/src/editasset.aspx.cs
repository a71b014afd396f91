/*
 * Handles loading of the asset edit page: it first enforces the edit-data permission, then passes
 * its tables, lists and asset id by reference to a shared loader.
 */
using System;
using System.Web; 
using System.Data;
using System.Data.SqlClient;


    public partial class editasset : GARTATRO.NoViewStatePage
    {
        

        public DataTable DsAllGroups = new DataTable();
        public DataTable DsAssetTypes = new DataTable();
        public DataTable DsGroups = new DataTable();
        public DataTable DsStatelist = new DataTable();
        public DataTable DsScanservers= new DataTable();
        public DataTable DsRelationTypes = new DataTable();
        /// <summary>
        /// Unlike the tables above, these lists start null and get a value only if the loader
        /// assigns one.
        /// </summary>
        public System.Collections.Generic.List<string> DsManufacturers;
        public System.Collections.Generic.List<string> DsModels;

        public int Tel, asid;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Check if the current user has the required permission. If not -> redirect
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);

            // Passing each field by ref lets the loader replace the instances, not just fill them.
            GARTATRO.WS.EditAsset.Load(sender, e, ref DsGroups, ref DsStatelist, ref DsAllGroups, ref DsAssetTypes, ref DsScanservers, ref asid, ref DsRelationTypes, ref DsManufacturers, ref DsModels);
        }
    }
