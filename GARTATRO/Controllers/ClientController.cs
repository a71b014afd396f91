using System.Collections.Generic;
using System.Data;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Loads helpdesk users (htblusers) into the client cache keyed by userid and keeps single
    /// entries of it current.
    /// </summary>
    public class ClientController
    {
        // Same columns and directory fallbacks as the agent query, for every user.
        private const string ClientQuery = @"SELECT htblusers.userid, htblusers.username, htblusers.userdomain, htblusers.img,
                                CASE WHEN htblusers.email = '' OR htblusers.email IS NULL THEN tblADusers.Email ELSE htblusers.email END AS email,
                                CASE WHEN htblusers.name = '' OR htblusers.name IS NULL THEN tblADusers.Displayname ELSE htblusers.name END AS name,
                                CASE WHEN htblusers.company = '' OR htblusers.company IS NULL THEN tblADusers.Company ELSE htblusers.company END AS company,
                                CASE WHEN htblusers.department = '' OR htblusers.department IS NULL THEN tblADusers.Department ELSE htblusers.department END AS department,
                                htblusers.address, htblusers.telephone, htblusers.mobile, htblusers.info,
                                CASE WHEN htblusers.upn = '' OR htblusers.upn IS NULL THEN tblADusers.UPN ELSE htblusers.upn END AS upn
                                FROM htblusers
                                LEFT JOIN tblADusers ON tblADusers.Userdomain = htblusers.userdomain AND tblADusers.Username = htblusers.username";

        internal static Client ParseClient(DataRow row)
        {
            return new Client(Utils.FixDbNull<int>(row["userid"]), Utils.FixDbNull<string>(row["name"]), Utils.FixDbNull<string>(row["img"]),
                Utils.FixDbNull<string>(row["userdomain"]), Utils.FixDbNull<string>(row["username"]), Utils.FixDbNull<string>(row["email"]),
                Utils.FixDbNull<string>(row["company"]), Utils.FixDbNull<string>(row["department"]), Utils.FixDbNull<string>(row["address"]),
                Utils.FixDbNull<string>(row["telephone"]), Utils.FixDbNull<string>(row["mobile"]), Utils.FixDbNull<string>(row["info"]),
                Utils.FixDbNull<string>(row["upn"]));
        }

        /// <summary>
        /// Every user, keyed by userid; a userid that repeats keeps its first row.
        /// </summary>
        internal static Dictionary<int, Client> GetClients()
        {
            var clients = new Dictionary<int, Client>();
            foreach (DataRow row in DB.ExecuteDataset(ClientQuery, true).Rows)
            {
                Client client = ParseClient(row);
                if (!clients.ContainsKey(client.ClientID))
                    clients.Add(client.ClientID, client);
            }
            return clients;
        }

        /// <summary>
        /// Copies of the cached clients; an empty cache gives an empty dictionary.
        /// </summary>
        public static Dictionary<int, Client> GetClonedCachedClients()
        {
            var cached = (Dictionary<int, Client>)CacheController.GetFromCache(CacheItem.Client);
            var cloned = new Dictionary<int, Client>();
            if (cached != null)
            {
                foreach (Client client in cached.Values)
                    cloned.Add(client.ClientID, client.Clone());
            }
            return cloned;
        }

        /// <summary>
        /// The cached dictionary itself, not a copy. An empty cache gives a new empty dictionary.
        /// </summary>
        public static Dictionary<int, Client> GetCachedClients()
        {
            return (Dictionary<int, Client>)CacheController.GetFromCache(CacheItem.Client) ?? new Dictionary<int, Client>();
        }

        /// <summary>
        /// Null when the user is not cached.
        /// </summary>
        public static Client GetCachedClient(int clientID)
        {
            var clients = GetCachedClients();
            return clients.ContainsKey(clientID) ? clients[clientID] : null;
        }

        /// <summary>
        /// Reloads one user into the cached dictionary (adding or replacing it) and returns the
        /// dictionary. A user no longer in the database leaves the cache as it was.
        /// </summary>
        public static Dictionary<int, Client> UpdateClient(int id)
        {
            var clients = GetCachedClients();
            DataTable dt = DB.ExecuteDataset(ClientQuery + " WHERE htblusers.userid = @p1", true, DB.NewDBParameter("@p1", id));
            if (dt.Rows.Count > 0)
                clients[id] = ParseClient(dt.Rows[0]);
            return clients;
        }

        /// <summary>
        /// Puts a new user into the cache; the same as UpdateClient.
        /// </summary>
        public static Dictionary<int, Client> AddClient(int id)
        {
            return UpdateClient(id);
        }

        public static Dictionary<int, Client> DeleteClient(int id)
        {
            var clients = GetCachedClients();
            if (clients.ContainsKey(id))
                clients.Remove(id);
            return clients;
        }
    }
}
