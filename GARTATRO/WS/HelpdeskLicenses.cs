/*
 * Prepares license page data by copying the licensed agent table with an added "assigned" column
 * and counting active agents. It then marks which license rows those agents occupy.
 */
using System;
using System.Data;

namespace GARTATRO.WS
{
	public class HelpdeskLicenses
	{
		public HelpdeskLicenses() { }

		#region Web form config events
	    public static void Load(object sender, EventArgs e, ref DataTable agentlicenses,
	        ref DataTable standardlicense, ref bool standardused, ref DataTable apikeys, ref int activeagents)
	    {
	        agentlicenses = User.Current().License.LicensedAgentsData.Copy();
	        agentlicenses.Columns.Add("assigned");

	        var licensesAvailable = 0;

	        var sql = "SELECT COUNT(agentid) FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE (active = 1)";
	        var rows = (Int32)DB.ExecuteScalar(sql, true);
	        activeagents = rows;

	        // The first active agent is counted against the standard license, so rows drops by
	        // one. For example, 4 active agents leave 3 to place.
	        if (rows > 0)
	        {
	            standardused = true;
	            rows--;
	        }
	        else
	        {
	            standardused = false;
	        }

	        foreach (DataRow agentlicense in agentlicenses.Rows)
	        {
	            // Each row offers agentlicensequantity seats. With 3 agents and two rows of 2
	            // seats, both rows get "yes". A row whose first seat stays empty gets "Not in
	            // use", and a quantity of 0 leaves it blank.
	            for (var i = 0; i < int.Parse(agentlicense["agentlicensequantity"].ToString()); i++)
	            {
	                if (licensesAvailable < rows)
	                {
	                    agentlicense["assigned"] = "yes";
	                    licensesAvailable++;
	                }
	                else if (i == 0)
	                {
	                    agentlicense["assigned"] = "<span style=\"color: blue;\">Not in use</span>";
	                }
	            }
	        }
	    }
		#endregion
	}
}
