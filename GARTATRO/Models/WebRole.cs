using System.Collections.Generic;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    /// <summary>
    /// A web role (tsysRoles) with its permissions (tsysRolePermissions) and members
    /// (tsysRoleMembers).
    /// </summary>
    public class WebRole
    {
        private int _RoleID;
        private string _Name;
        private List<Permission> _Permissions;
        private List<string> _Members;

        public WebRole(int roleId, string name, List<Permission> permissions, List<string> members)
        {
            RoleID = roleId;
            Name = name;
            Permissions = permissions;
            Members = members;
        }

        public int RoleID
        {
            get { return _RoleID; }
            set { _RoleID = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public List<Permission> Permissions
        {
            get { return _Permissions; }
            set { _Permissions = value; }
        }
        public List<string> Members
        {
            get { return _Members; }
            set { _Members = value; }
        }

        /// <summary>
        /// The lists are copied, so the clone can be changed without touching the cache.
        /// </summary>
        public WebRole Clone()
        {
            return new WebRole(RoleID, Name, new List<Permission>(Permissions), new List<string>(Members));
        }
    }
}
