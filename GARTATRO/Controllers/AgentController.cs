/*
 * Builds the in-memory set of helpdesk agents from the database and maintains that set in the
 * shared agent cache. Agent rows are read with profile fields that fall back to directory (AD)
 * user data when the local value is empty. Each row is then combined with the agent's teams into
 * an Agent object, keyed by agent ID. The public methods read the cached dictionary, or change it
 * after an agent is edited or deleted and then raise the AgentOptions update. License counting
 * compares active agents against the current user's licensed agent count.
 */
using System.Collections.Generic;
using System.Data;
using GARTATRO.Enums;
using GARTATRO.Models;



namespace GARTATRO.Controllers
{
    public class AgentController
    {
        #region DB


        internal static DataTable LoadAgents()
        {
            // Each of email, name, company, department and upn takes the local user value unless
            // it is empty or NULL, in which case the matching tblADusers column is used. The LEFT
            // JOIN means that column is NULL when no AD user has the same domain and username. A
            // NULL active flag is returned as false, and rows are ordered by the resolved name.
            DataTable tbl = DB.ExecuteDataset(@"SELECT TOP 10000 htblagents.agentid, htblagents.userid, CASE WHEN htblagents.active IS NULL THEN CAST(0 AS BIT) ELSE htblagents.active END AS active, htblusers.username, htblusers.userdomain, 
                                                                    CASE WHEN htblusers.email = '' OR htblusers.email IS NULL THEN tblADusers.Email ELSE htblusers.email END AS email, htblusers.img, 
                                                                    CASE WHEN htblusers.name = '' OR htblusers.name IS NULL THEN tblADusers.Displayname ELSE htblusers.name END AS name,
                                                                    CASE WHEN htblusers.company = '' OR htblusers.company IS NULL THEN tblADusers.Company ELSE htblusers.company END AS company, 
                                                                    CASE WHEN htblusers.department = '' OR htblusers.department IS NULL THEN tblADusers.Department ELSE htblusers.department END AS department,
                                                                    htblusers.address, htblusers.telephone, htblusers.mobile, htblusers.info, 
                                                                    CASE WHEN htblusers.upn = '' OR htblusers.upn IS NULL THEN tblADusers.UPN ELSE htblusers.upn END AS upn
                                                                    FROM htblagents JOIN htblusers ON htblagents.userid = htblusers.userid 
                                                                    LEFT JOIN tblADusers ON tblADusers.Userdomain = htblusers.userdomain AND tblADusers.Username = htblusers.username
                                                                    ORDER BY CASE WHEN htblusers.name = '' OR htblusers.name IS NULL THEN tblADusers.Displayname ELSE htblusers.name END", true);

            return tbl;
        }

        internal static DataTable LoadAgentTeams(int agentID)
        {
            // Returns one row per team linked to the agent through htblagentteam. An agent with no
            // links gives an empty table.
            DataTable tbl = DB.ExecuteDataset(@"SELECT htblteams.teamid, htblteams.teamname, htblteams.color 
                                               FROM htblagentteam 
                                               JOIN htblteams on htblteams.teamid = htblagentteam.teamid 
                                               WHERE agentid=@agentID", true, 
                                               DB.NewDBParameter("@agentID", agentID));
            return tbl;
        }

        internal static DataTable LoadDisabledAgents()
        {
            // Selects every column of agents flagged disabledbysystem, oldest agent ID first.
            DataTable tbl = DB.ExecuteDataset("SELECT * FROM htblagents WHERE disabledbysystem = 1 ORDER BY agentid ASC");

            return tbl;
        }
        #endregion

        public static int GetNumberOfUsedAgents()
        {
            // Only rows with active = 1 are counted, so agents whose flag is NULL or 0 do not use
            // a license.
            return (int)DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents WHERE active = 1");
        }

        public static int GetNumberOfAvailableAgents()
        {
            // Can go negative: with 10 licensed agents and 12 active ones this returns -2.
            return User.Current().License.LicensedAgents - GetNumberOfUsedAgents();
        }


        #region Parsers

        internal static Agent ParseAgent(DataRow agnt, DataTable agnttms, bool usecustomdisplayname)
        {
            // Teams are resolved by ID through TeamController, not built from the columns of the
            // team table. IDs for which GetTeam returns null are skipped. A repeated team ID is
            // added once. A null team table gives the agent an empty team dictionary.
            Team tm;
            Dictionary<int, Team> myTeams = new Dictionary<int, Team>();
            if (agnttms != null)
            {
                foreach (DataRow tmm in agnttms.Rows)
                {
                    tm = TeamController.GetTeam((int)tmm["teamid"], usecustomdisplayname);
                    if (tm != null)
                    {
                        if (!myTeams.ContainsKey(tm.TeamID))
                        {
                            myTeams.Add(tm.TeamID, tm);
                        }
                    }
                }
            }

            // The column values are passed in the order the Agent constructor expects, so the name
            // and upn columns must stay at their positions in this argument list.
            Agent ag = new Agent(Utils.FixDbNull<int>(agnt["agentid"]), Utils.FixDbNull<bool>(agnt["active"]),
                Utils.FixDbNull<int>(agnt["userid"]), Utils.FixDbNull<string>(agnt["name"]), Utils.FixDbNull<string>(agnt["img"]),
                Utils.FixDbNull<string>(agnt["userdomain"]), Utils.FixDbNull<string>(agnt["username"]),
                Utils.FixDbNull<string>(agnt["email"]), Utils.FixDbNull<string>(agnt["company"]), Utils.FixDbNull<string>(agnt["department"]),
                Utils.FixDbNull<string>(agnt["address"]), Utils.FixDbNull<string>(agnt["telephone"]),
                Utils.FixDbNull<string>(agnt["mobile"]), Utils.FixDbNull<string>(agnt["info"]), Utils.FixDbNull<string>(agnt["upn"]), myTeams);
            return ag;
        }

        #endregion


        internal static Dictionary<int, Agent> LoadAgentsWithTeams(bool usecustomdisplayname)
        {
            // Runs one extra team query per agent row. An agent ID that appears twice keeps the
            // agent parsed from its first row.
            DataTable ctbl = LoadAgents();//the table containing the agents wo teams
            Dictionary<int, Agent> myAgents = new Dictionary<int, Agent>();

            Agent mag;
            foreach (DataRow tl in ctbl.Rows)
            {
                DataTable agntst = AgentController.LoadAgentTeams((int)tl["agentid"]);
                mag = ParseAgent(tl, agntst, usecustomdisplayname);
                if (!myAgents.ContainsKey(mag.AgentID))
                {
                    myAgents.Add(mag.AgentID, mag);
                }
            }

            return myAgents;
        }


        public static Dictionary<int, Agent> GetClonedCachedAgents()
        {
            // Builds a new dictionary from Clone() of each cached agent rather than handing out
            // the cached instances. When the cache holds no agents, the result is empty.
            Dictionary<int, Agent> readonlyagents = (Dictionary<int, Agent>)CacheController.GetFromCache(CacheItem.Agent);
            Dictionary<int, Agent> clonedagents = new Dictionary<int, Agent>();
            if (readonlyagents != null)
            {
                foreach (Agent agent in readonlyagents.Values)
                {
                    clonedagents.Add(agent.AgentID, agent.Clone());
                }
            }
            return clonedagents;
        }

        public static Dictionary<int, Agent> GetCachedAgents()
        {
            // Returns the cached dictionary itself, so callers that change it change the shared
            // cache entry. When nothing is cached, a new empty dictionary is returned, and it is
            // not stored.
            Dictionary<int, Agent> myAgents = (Dictionary<int, Agent>)CacheController.GetFromCache(CacheItem.Agent) ?? new Dictionary<int, Agent>();
            return myAgents;
        }

        public static Agent GetCachedAgent(int agentID)
        {
            Dictionary<int, Agent> myAgents = GetCachedAgents();
            if (myAgents.ContainsKey(agentID))
            {
                return myAgents[agentID];
            }
            return null;
        }

        public static Dictionary<int, Agent> UpdateAgent(int id)
        {
            Dictionary<int, Agent> myAgents = GetCachedAgents();
            // Uses the same column list and AD fallbacks as LoadAgents, limited to the one agent.
            DataTable ctbl = DB.ExecuteDataset(@"SELECT TOP 10000 htblagents.agentid, htblagents.userid, CASE WHEN htblagents.active IS NULL THEN CAST(0 AS BIT) ELSE htblagents.active END AS active, htblusers.username, htblusers.userdomain, 
                                                CASE WHEN htblusers.email = '' OR htblusers.email IS NULL THEN tblADusers.Email ELSE htblusers.email END AS email, htblusers.img, 
                                                CASE WHEN htblusers.name = '' OR htblusers.name IS NULL THEN tblADusers.Displayname ELSE htblusers.name END AS name,
                                                CASE WHEN htblusers.company = '' OR htblusers.company IS NULL THEN tblADusers.Company ELSE htblusers.company END AS company, 
                                                CASE WHEN htblusers.department = '' OR htblusers.department IS NULL THEN tblADusers.Department ELSE htblusers.department END AS department,
                                                htblusers.address, htblusers.telephone, htblusers.mobile, htblusers.info,
                                                CASE WHEN htblusers.upn = '' OR htblusers.upn IS NULL THEN tblADusers.UPN ELSE htblusers.upn END AS upn
                                                FROM htblagents JOIN htblusers ON htblagents.userid = htblusers.userid 
                                                LEFT JOIN tblADusers ON tblADusers.Userdomain = htblusers.userdomain AND tblADusers.Username = htblusers.username 
                                                WHERE htblagents.agentid = @p1",
                true, DB.NewDBParameter("@p1", id));

            // The agent's entry in the dictionary is replaced or added. When no row matches, any
            // existing entry for that ID is left as it is. If the cache was empty, the returned
            // dictionary holds only this agent.
            if (ctbl.Rows.Count > 0)
            {
                DataTable agntst = AgentController.LoadAgentTeams(id);
                myAgents[id] = ParseAgent(ctbl.Rows[0], agntst, true);
            }
            // The AgentOptions update is raised whether or not the agent was found.
            UpdateController.Update(UpdateItem.AgentOptions);
            return myAgents;
        }

        public static Dictionary<int, Agent> DeleteAgent(int id)
        {
            // An absent cache item is loaded from the database, so the stored result is complete.
            Dictionary<int, Agent> myAgents = (Dictionary<int, Agent>)CacheController.GetFromCache(CacheItem.Agent) ?? LoadAgentsWithTeams(true);
            if (myAgents.ContainsKey(id))
            {
                // Removing an ID that is not present leaves the dictionary unchanged, and the
                // AgentOptions update below is still raised.
                myAgents.Remove(id);
            }
            UpdateController.Update(UpdateItem.AgentOptions);
            return myAgents;
        }
    }
}
