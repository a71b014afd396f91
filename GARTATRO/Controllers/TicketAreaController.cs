using System.Collections.Generic;
using System.Data;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// The areas of the helpdesk: for each ticket type, the teams that handle it
    /// (htbltickettypeteams).
    /// </summary>
    public class TicketAreaController
    {
        /// <summary>
        /// Ticket type id to the ids of its teams; a type without teams is not listed.
        /// </summary>
        public static Dictionary<int, List<int>> GetTicketAreas()
        {
            var areas = new Dictionary<int, List<int>>();
            foreach (DataRow row in DB.ExecuteDataset("SELECT tickettypeid, teamid FROM htbltickettypeteams", true).Rows)
            {
                int typeID = Utils.FixDbNull<int>(row["tickettypeid"]);
                if (!areas.ContainsKey(typeID))
                    areas.Add(typeID, new List<int>());
                areas[typeID].Add(Utils.FixDbNull<int>(row["teamid"]));
            }
            return areas;
        }
    }
}
