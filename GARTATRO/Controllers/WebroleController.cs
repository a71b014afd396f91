using System;
using System.Data;
using System.Collections.Generic;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Loads web roles with their permissions and members, and keeps the cached dictionary of them
    /// current.
    /// </summary>
    public class WebroleController
    {
        #region Queries
        internal static DataTable GetAllDataRows()
        {
            DataTable dt = DB.ExecuteDataset(@"SELECT RoleID, Name FROM tsysRoles ORDER BY Name", true);

            return dt;
        }

        internal static List<Permission> GetAllPermissions(int roleID)
        {
            List<Permission> permissions = new List<Permission>();
            DataTable dt = DB.ExecuteDataset("SELECT PermissionID FROM tsysRolePermissions WHERE RoleID = @roleid", true, DB.NewDBParameter("@roleid", roleID));
            foreach (DataRow dr in dt.Rows)
                permissions.Add((Permission)(int.Parse(dr["PermissionID"].ToString())));

            return permissions;
        }

        internal static List<string> GetAllMembers(int roleID)
        {
            List<string> members = new List<string>();
            DataTable dt = DB.ExecuteDataset("SELECT Member FROM tsysRoleMembers WHERE RoleID = @roleid", true, DB.NewDBParameter("@roleid", roleID));
            foreach (DataRow dr in dt.Rows)
                members.Add(dr["Member"].ToString().Trim());

            return members;
        }

        internal static WebRole GetWebRole(DataRow rowData, List<Permission> permissions, List<string> members)
        {
            WebRole role = new WebRole(Utils.FixDbNull<int>(rowData["RoleID"]), Utils.FixDbNull<string>(rowData["name"]), permissions, members);
            return role;
        }

        /// <summary>
        /// Each role costs two more queries, so loading N roles runs 2N+1 queries.
        /// </summary>
        internal static Dictionary<int, WebRole> GetWebRoles()
        {
            DataTable dt = GetAllDataRows();

            Dictionary<int, WebRole> roles = new Dictionary<int, WebRole>();

            foreach (DataRow dr in dt.Rows)
            {
                List<Permission> permissions = GetAllPermissions((int)dr["RoleID"]);
                List<string> members = GetAllMembers((int)dr["RoleID"]);
                WebRole role = GetWebRole(dr, permissions, members);

                if (!roles.ContainsKey(role.RoleID))
                {
                    roles.Add(role.RoleID, role);
                }
            }
            return roles;
        }
        #endregion

        #region Cache
        /// <summary>
        /// Get a webrole object from the cache. If there are any pending changes in the database this method will return the old data until the cache has been refreshed.
        /// Changes made to an object will not be saved automaticly, a save/commit operation must be issued.
        /// Because the cache is automaticly updated you must make sure you clone (Complete deep copy) the object else you can change the object without knowledge of the application.
        /// </summary>
        /// <returns>A dictionary, key is webrole id, value is a webrole object.</returns>
        public static Dictionary<int, WebRole> GetCachedWebRoles()
        {
            // This makes a fresh dictionary of clones, so callers may change what they get. Like
            // the ticket types, this copy is taken under a lock.
            Dictionary<int, WebRole> WebRoles = ((Dictionary<int, WebRole>)CacheController.GetFromCache(CacheItem.WebRoles));
            Dictionary<int, WebRole> retDict = new Dictionary<int, WebRole>();
            if (WebRoles != null)
            {
                lock (WebRoles)
                {
                    foreach (WebRole type in WebRoles.Values)
                    {
                        retDict.Add(type.RoleID, type.Clone());
                    }
                }
            }
            return retDict;
        }

        /// <summary>
        /// Get a WebRole object from the cache. If there are any pending changes in the database this method will return the old data until the cache has been refreshed.
        /// Changes made to an object will not be saved automaticly, a save/commit operation must be issued.
        /// Because the cache is automaticly updated you must make sure you clone (Complete deep copy) the object else you can change the object without knowledge of the application.
        /// </summary>
        /// <returns>A webrole object.</returns>
        public static WebRole GetCachedWebRole(int RoleID)
        {
            Dictionary<int, WebRole> WebRoles = GetCachedWebRoles();

            if (WebRoles.ContainsKey(RoleID))
            {
                return WebRoles[RoleID];
            }

            return null;
        }

        /// <summary>
        /// Update WebRole
        /// </summary>
        public static Dictionary<int, WebRole> UpdateWebRole(int RoleID)
        {
            // The shared cached dictionary is changed in place. It throws if the cache entry is
            // missing, and a role deleted from the database stays in the cache.
            Dictionary<int, WebRole> Roles = ((Dictionary<int, WebRole>)CacheController.GetFromCache(CacheItem.WebRoles));
            DataTable dt = DB.ExecuteDataset("SELECT RoleID, Name FROM tsysRoles WHERE RoleID = @roleid", true, DB.NewDBParameter("@roleid", RoleID));           

            if (dt.Rows.Count > 0)
            {
                List<Permission> permissions = GetAllPermissions((int)dt.Rows[0]["RoleID"]);
                List<string> members = GetAllMembers((int)dt.Rows[0]["RoleID"]);
                WebRole role = GetWebRole(dt.Rows[0], permissions, members);
                lock (Roles)
                {
                    Roles[RoleID] = role;
                }
            }

            return Roles;
        }

        /// <summary>
        /// Delete WebRole from cache.
        /// </summary>
        public static Dictionary<int, WebRole> DeleteWebrole(int id)
        {
            Dictionary<int, WebRole> Roles = ((Dictionary<int, WebRole>)CacheController.GetFromCache(CacheItem.WebRoles));
            // This removes the entry from the shared cached dictionary. It throws if the cache
            // entry is missing.
            lock (Roles)
            {
                if (Roles.ContainsKey(id)) Roles.Remove(id);
            }
            return Roles;
        }

        #endregion
    }
}
