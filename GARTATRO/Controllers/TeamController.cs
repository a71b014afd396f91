/*
 * Builds Team objects from the htblteams table and its language, agent-link and ticket-type
 * tables, and keeps a cached dictionary of them keyed by team id. GetAllTeams or GetSingleTeam
 * supply the base row, GetTeamTicketTypes, GetTeamLang and GetTeamAgents supply the related
 * tables, and the row-based GetTeam combines them into one Team. GetTeams runs that sequence for
 * every row, and the id-based GetTeam runs it for one id after first trying the cached dictionary.
 * UpdateTeam and DeleteTeam change the cached dictionary in place and return it, while
 * GetClonedCachedTeams copies it under the team lock object held in the cache.
 */
using GARTATRO.Enums;
using GARTATRO.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// TeamController.
    /// </summary>
    public class TeamController
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TeamController"/> class.
        /// </summary>
        public TeamController()
        {
        }

        #endregion Constructors

        #region Internal methods

        /// <summary>
        /// Gets all teams.
        /// </summary>
        /// <returns>DataTable.</returns>
        internal static DataTable GetAllTeams()
        {
            // Rows are sorted by the default team name, so GetTeams builds its teams in name
            // order; the resulting Dictionary itself does not promise to keep that order.
            String sql = "SELECT htblteams.teamid, htblteams.color, htblteams.img, htblteams.teamname " +
                                "FROM htblteams " +
                                "ORDER BY teamname";

            DataTable dtCurrent = DB.ExecuteDataset(sql);
            return dtCurrent;
        }

        /// <summary>
        /// Gets the single team.
        /// </summary>
        /// <param name="teamID">The team identifier.</param>
        /// <returns>DataRow.</returns>
        internal static DataRow GetSingleTeam(int teamID)
        {
            // Selects the same four columns as GetAllTeams, so the row can be passed straight to
            // the row-based GetTeam.
            String sql = "SELECT htblteams.teamid, htblteams.color, htblteams.img, htblteams.teamname " +
                                "FROM htblteams " +
                                "WHERE teamid = @teamid";

            DataTable dtCurrent = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@teamid", teamID));

            // An unknown id yields no rows, and the caller gets null instead of an exception; if
            // several rows match, only the first is returned.
            if (dtCurrent.Rows.Count > 0)
            {
                return dtCurrent.Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the team lang.
        /// </summary>
        /// <param name="teamID">The team identifier.</param>
        /// <returns>DataTable.</returns>
        internal static DataTable GetTeamLang(int teamID)
        {
            // Returns one row per translated team name, ordered by language; GetTeam turns these
            // rows into its per-language name dictionary.
            String sql = "SELECT [language] , teamname " +
                                "FROM htblteamsLang " +
                                "WHERE  teamid = @id " +
                                "ORDER BY [language]";
            return DB.ExecuteDataset(sql, true, DB.NewDBParameter("@id", teamID));
        }

        /// <summary>
        /// Gets the team agents.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>DataTable.</returns>
        internal static DataTable GetTeamAgents(int id)
        {
            // SELECT * returns the team columns together with every htblagentteam column, one row
            // per agent link; GetTeam reads only agentid and webroleid from these rows.
            String sql = "SELECT * FROM htblteams " +
                                    "JOIN htblagentteam ON htblagentteam.teamid = htblteams.teamid " +
                                    "WHERE htblteams.teamid = @id";
            return DB.ExecuteDataset(sql, true, DB.NewDBParameter("@id", id));
        }

        /// <summary>
        /// Gets the team.
        /// </summary>
        /// <param name="dr">The dr.</param>
        /// <param name="ticketTypes">The ticket types.</param>
        /// <param name="dtxLang">The dtx language.</param>
        /// <param name="dtxAgents">The dtx agents.</param>
        /// <returns>Team.</returns>
        internal static Team GetTeam(DataRow dr, List<TicketType> ticketTypes, DataTable dtxLang, DataTable dtxAgents)
        {
            // allAgents collects each linked agent once, and teamSupervisors is the subset picked
            // out by the role test below.
            Dictionary<int, Agent> allAgents;
            Dictionary<Language, string> teamNames = new Dictionary<Language, string>();

            foreach (DataRow row in dtxLang.Rows)
            {
                // Null or blank names are skipped, so such a language gets no entry in teamNames;
                // a second non-blank row for the same language would make Add throw.
                if (row["teamname"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)row["teamname"]))
                {
                    // The language column is unboxed straight to the Language enum, so it must
                    // hold a value of that enum's underlying type.
                    teamNames.Add((Language)row["language"], (string)row["teamname"]);
                }
            }

            allAgents = new Dictionary<int, Agent>();
            var teamSupervisors = new Dictionary<int, Agent>();
            // A null agent table gives a team with empty agent and supervisor dictionaries instead
            // of failing.
            if (dtxAgents != null)
            {
                foreach (DataRow row in dtxAgents.Rows)
                {
                    // An agent linked by more than one row is added only once, from its first row.
                    if (!allAgents.ContainsKey((int)row["agentid"]))
                    {
                        // Agents are looked up by id through AgentController's cache; the Team
                        // holds whatever that call returns for each id.
                        allAgents.Add((int)row["agentid"], AgentController.GetCachedAgent((int)row["agentid"]));
                    }
                    // Agents with webroleid 2 are also listed as supervisors, once per agent.
                    if ((int)row["webroleid"] == 2 && !teamSupervisors.ContainsKey((int)row["agentid"]))
                    {
                        teamSupervisors.Add((int)row["agentid"], AgentController.GetCachedAgent((int)row["agentid"]));
                    }
                }
            }
            // Base fields are read through FixDbNull, while the ticket types, names and agents
            // come from the arguments, so the caller decides what related data the team receives.
            Team team = new Team(Utils.FixDbNull<int>(dr["teamid"]),
                                         Utils.FixDbNull<string>(dr["teamname"]),
                                         Utils.FixDbNull<string>(dr["img"]),
                                         teamNames, Utils.FixDbNull<string>(dr["color"]), ticketTypes, allAgents, teamSupervisors);

            return team;
        }

        /// <summary>
        /// Gets the team.
        /// </summary>
        /// <param name="teamID">The team identifier.</param>
        /// <param name="getFromCache">if set to <c>true</c> [get from cache].</param>
        /// <returns>Team.</returns>
        internal static Team GetTeam(int teamID, bool getFromCache)
        {
            // When getFromCache is false, or the cache has no entry, the team is rebuilt from the
            // database; the rebuilt team is not written back to the cache here.
            Team team = null;

            if (getFromCache)
            {
                team = TeamController.GetCachedTeam(teamID);
            }
            if (team == null)
            {
                DataRow dr = GetSingleTeam(teamID);
                // An id absent from htblteams leaves team null, and null is returned.
                if (dr != null)
                {
                    // The same three related loads as in GetTeams run here, each as its own query.
                    List<TicketType> ticketTypes = TeamController.GetTeamTicketTypes(Utils.FixDbNull<int>(dr["teamid"]));
                    DataTable dtxLang = GetTeamLang((int)dr["teamid"]);
                    DataTable dtxAgents = GetTeamAgents((int)dr["teamid"]);
                    team = TeamController.GetTeam(dr, ticketTypes, dtxLang, dtxAgents);
                }
            }

            return team;
        }

        /// <summary>
        /// Gets all teams.
        /// </summary>
        /// <returns>Dictionary&lt;System.Int32, Team&gt;.</returns>
        internal static Dictionary<int, Team> GetTeams()
        {
            // Each team row triggers three more queries in this class (ticket types, names,
            // agents): for 10 teams that is 1 + 10 × 3 = 31 calls to ExecuteDataset.
            DataTable dt = TeamController.GetAllTeams();
            Dictionary<int, Team> teams = new Dictionary<int, Team>();
            foreach (DataRow dr in dt.Rows)
            {
                List<TicketType> ticketTypes = TeamController.GetTeamTicketTypes(Utils.FixDbNull<int>(dr["teamid"]));
                DataTable dtxLang = GetTeamLang((int)dr["teamid"]);
                DataTable dtxAgents = GetTeamAgents((int)dr["teamid"]);
                Team team = TeamController.GetTeam(dr, ticketTypes, dtxLang, dtxAgents);

                // A repeated teamid keeps the first team built and drops the later ones.
                if (!teams.ContainsKey(team.TeamID))
                {
                    teams.Add(team.TeamID, team);
                }
            }
            return teams;
        }

        #endregion Internal methods

        #region Private methods

        /// <summary>
        /// Gets the team ticket types.
        /// </summary>
        /// <param name="teamID">The team identifier.</param>
        /// <returns>List&lt;TicketType&gt;.</returns>
        private static List<TicketType> GetTeamTicketTypes(int teamID)
        {
            // The CASE on replacementid turns a type that points to itself into NULL, and the CASE
            // on enabled reports 'false' when the row has no team link; the WHERE on teamid keeps
            // only types linked to the given team.
            String sql = "SELECT htbltickettypes.tickettypeid, htbltickettypes.typename, htbltickettypes.icon, htbltickettypes.agentid, htbltickettypesLang.typename AS typenamex, CASE WHEN htbltickettypes.replacementid = htbltickettypes.tickettypeid THEN NULL ELSE htbltickettypes.replacementid END AS replacementid, htbltickettypes.timeworked,\r\n                                htbltickettypesLang.language, CASE WHEN htbltickettypeteams.teamid IS NULL THEN 'false' ELSE htbltickettypes.enabled END AS enabled, htbltickettypes.ignoredefaultstate, \r\n                                htbltickettypes.initialdescription, htbltickettypes.extraticketoptions, htbltickettypes.initialpriority, htbltickettypes.addccusers FROM htbltickettypes LEFT JOIN htbltickettypesLang ON \r\n                                htbltickettypes.tickettypeid = htbltickettypesLang.tickettypeid LEFT JOIN htbltickettypeteams ON htbltickettypeteams.tickettypeid = htbltickettypes.tickettypeid WHERE teamid = @id";


            DataTable dtxTypes = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@id", teamID));

            List<TicketType> ticketTypes = new List<TicketType>();
            HashSet<int> seenTypeIds = new HashSet<int>();
            TicketType ticType;

            foreach (DataRow dr in dtxTypes.Rows)
            {
                // HashSet.Add returns false for an id already seen, so the extra language rows of
                // a type are skipped before any cache or database lookup.
                if (!seenTypeIds.Add((int)dr["tickettypeid"]))
                {
                    continue;
                }
                // A cached ticket type is preferred; only on a miss are its custom fields and
                // translations loaded and a new TicketType built from this row.
                ticType = TicketTypeController.GetCachedTicketType((int)dr["tickettypeid"]);

                if (ticType == null)
                {
                    Dictionary<int, HDCustomField> ctx;

                    ctx = HDCustomFieldController.LoadAllHDCustomFieldsFromDataBase((int)dr["tickettypeid"]);
                    DataTable dtxLang = TicketTypeController.GetAllTicketTypeLang((int)dr["tickettypeid"]);

                    // The row passed here is the first joined row for the type, so its language
                    // and typenamex come from that row alone; the new type is not added to any
                    // cache by this method.
                    ticType = TicketTypeController.GetTicketType(dr, ctx, dtxLang);
                }

                // One entry is added per ticket type. The join to htbltickettypesLang can return
                // several rows for the same type, one per language; only the first is used.
                ticketTypes.Add(ticType);
            }

            // With no linked types, the list is empty, not null.
            return ticketTypes;
        }

        #endregion Private methods

        #region Cache

        /// <summary>
        /// Gets a clone of the cached teams dictionary.
        /// </summary>
        /// <returns>Dictionary&lt;System.Int32, LS.Models.Team&gt;.</returns>
        public static Dictionary<Int32, Team> GetClonedCachedTeams()
        {
            // A missing cache entry leaves obs null, and an empty dictionary is returned.
            Dictionary<Int32, Team> obs = (Dictionary<Int32, Team>)CacheController.GetFromCache(CacheItem.Team);
            Dictionary<Int32, Team> newObs = new Dictionary<Int32, Team>();
            if (obs != null)
            {
                // The copy is made while holding the team lock object from the cache, and each
                // value placed in the copy is the result of Clone rather than the cached instance.
                lock (CacheController.GetFromCache(CacheItem.Teams_lock))
                {
                    foreach (var team in obs.Values)
                    {
                        // Keys come from each team's TeamID rather than from the cached keys, so
                        // two cached teams with the same TeamID would make Add throw.
                        newObs.Add(team.TeamID, team.Clone());
                    }
                }
            }
            return newObs;
        }

        /// <summary>
        /// Gets the cached teams.
        /// </summary>
        /// <returns>Dictionary&lt;System.Int32, Team&gt;.</returns>
        public static Dictionary<Int32, Team> GetCachedTeams()
        {
            // When the cache has no entry, a new empty dictionary is returned, and this method
            // does not store it in the cache.
            Dictionary<Int32, Team> obs = (Dictionary<Int32, Team>)CacheController.GetFromCache(CacheItem.Team) ?? new Dictionary<int, Team>();
            return obs;
        }

        /// <summary>
        /// Gets the cached team.
        /// </summary>
        /// <param name="teamID">The team identifier.</param>
        /// <returns>Team.</returns>
        public static Team GetCachedTeam(int teamID)
        {
            Dictionary<Int32, Team> obs = GetCachedTeams();
            // Returns null for an id that is not cached, which lets the id-based GetTeam fall back
            // to the database.
            if (obs.ContainsKey(teamID))
            {
                return obs[teamID];
            }

            return null;
        }

        /// <summary>
        /// Updates the cached teams.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>Dictionary&lt;System.Int32, LS.Models.Team&gt;.</returns>
        public static Dictionary<Int32, Team> UpdateTeam(int id)
        {
            // The dictionary taken from the cache is changed in place and then returned.
            Dictionary<Int32, Team> obs = (Dictionary<Int32, Team>)CacheController.GetFromCache(CacheItem.Team);

            String sql = "SELECT htblteams.teamid, htblteams.color, htblteams.img, htblteams.teamname FROM htblteams " +
                                                "WHERE teamid = @p1";

            DataTable dtCurrent = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@p1", id));

            // If the team no longer exists in htblteams, the cached entry is left as it was.
            if (dtCurrent.Rows.Count > 0)
            {
                List<TicketType> ticketTypes = TeamController.GetTeamTicketTypes(Utils.FixDbNull<int>(id));

                DataTable dtxLang = GetTeamLang(id);
                // The indexer either replaces the existing entry or adds a new one. The agent table
                // is loaded so the rebuilt team keeps its agents and supervisors.
                DataTable dtxAgents = GetTeamAgents(id);
                obs[id] = TeamController.GetTeam(dtCurrent.Rows[0], ticketTypes, dtxLang, dtxAgents);
            }

            return obs;
        }

        /// <summary>
        /// Deletes the team from the cache.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>Dictionary&lt;System.Int32, LS.Models.Team&gt;.</returns>
        public static Dictionary<Int32, Team> DeleteTeam(int id)
        {
            Dictionary<Int32, Team> obs = (Dictionary<Int32, Team>)CacheController.GetFromCache(CacheItem.Team);
            // An id that is not cached is ignored, and the dictionary is returned unchanged.
            if (obs.ContainsKey(id))
            {
                obs.Remove(id);
            }
            return obs;
        }

        #endregion Cache
    }
}
