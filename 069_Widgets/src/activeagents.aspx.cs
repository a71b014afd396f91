/*
 * Lists the active agents who share a team with the current user and who have a running session.
 * Page_Load queries the agents in the user's teams and strips diacritics from their usernames. It
 * then reads the shared application session dictionary under its lock, keeping one session per
 * domain and normalized username. Each kept session is matched to a query row, and the first match
 * is copied once into ActiveAgents, which ends sorted by name.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using GARTATRO;
using System.Collections.Generic;
using System.Linq;

public partial class Widgets_ActiveAgents : BaseControl
{
    /// <summary>
    /// Same columns as the query result, with one row per agent that has a running session, sorted
    /// by name once Page_Load finishes.
    /// </summary>
    public DataTable ActiveAgents;

    protected void Page_Load(Object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();

        Dictionary<string, WebUser> cleanedActiveSessions = new Dictionary<string, WebUser>();

        // The inner query finds every team the current user (by username and domain) belongs to,
        // and the outer query returns distinct active agents in any of those teams.
        string ActiveAgentsSQLString = ""
        + "SELECT DISTINCT u.name, u.username, u.userdomain, u.userid, u.img " +
        "FROM            htblagents AS a INNER JOIN " +
                         "htblusers AS u ON a.userid = u.userid INNER JOIN " +
                         "htblagentteam AS at ON at.agentid = a.agentid INNER JOIN " +
                         "htblteams AS t ON t.teamid = at.teamid " +
        "WHERE        (a.active = 1) AND (t.teamid IN " +
                             "(SELECT        t.teamid " +
                               "FROM            htblteams AS t INNER JOIN " +
                                                         "htblagentteam AS at ON at.teamid = t.teamid INNER JOIN " +
                                                         "htblagents AS a ON a.agentid = at.agentid INNER JOIN " +
                                                         "htblusers AS u ON u.userid = a.userid " +
                               "WHERE        (u.username = @p1) AND (u.userdomain = @p2))) ";



        DataTable dt = DB.ExecuteDataset(ActiveAgentsSQLString, DB.NewDBParameter("@p1", GARTATRO.User.Current().UserName), DB.NewDBParameter("@p2", GARTATRO.User.Current().UserDomain));
        foreach (DataRow dr in dt.Rows)
        {
            // Normalizing here lets the later Select filters, which normalize the session username
            // too, compare like with like; for example "José" becomes "Jose".
            dr["username"] = RemoveDiacritics(dr["username"].ToString());
        }

        // Iterating inside the lock keeps this loop from overlapping with other code that takes
        // the same lock object.
        lock (Application["lock_runningSessions"])
        {
            Dictionary<string, WebUser> runningSessions = (Dictionary<string, WebUser>)Application["runningSessions"];
            foreach (KeyValuePair<string, WebUser> entry in runningSessions)
            {
                bool innew = true;
                foreach (KeyValuePair<string, WebUser> entrynew in cleanedActiveSessions)
                {
                    // A session is skipped when a kept session already has the same domain and
                    // normalized username, so a user with several sessions counts once.
                    if ((entrynew.Value.UserDomain == entry.Value.UserDomain) && (RemoveDiacritics(entrynew.Value.UserName) == RemoveDiacritics(entry.Value.UserName))) { innew = false; break; }
                }
                if (innew) { cleanedActiveSessions.Add(entry.Key, entry.Value); }
                
            }
        }
        // Clone copies only the schema, so rows are added below one at a time.
        ActiveAgents = dt.Clone();
        foreach (KeyValuePair<string, WebUser> entrynew in cleanedActiveSessions)
        {
            DataRow[] foundRows;
            foundRows = dt.Select("username = '" + EscapeFilterValue(RemoveDiacritics(entrynew.Value.UserName)) + "' AND userdomain = '" + EscapeFilterValue(entrynew.Value.UserDomain) + "'");
            if (foundRows.Count() != 0) 
            {
                if (ActiveAgents.Select("username = '" + EscapeFilterValue(RemoveDiacritics(entrynew.Value.UserName)) + "' AND userdomain = '" + EscapeFilterValue(entrynew.Value.UserDomain) + "'").Count() == 0)
                {
                    ActiveAgents.Rows.Add(foundRows[0].ItemArray);
                }
            }
        }
        // Sorting the view and calling ToTable replaces ActiveAgents with a new table in name
        // order.
        DataView dv = ActiveAgents.DefaultView;
        dv.Sort = "name ASC";
        ActiveAgents = dv.ToTable();
    }
    public static string RemoveDiacritics(string text)
    {
        // FormD splits accented letters into a base letter plus combining marks, and dropping the
        // NonSpacingMark characters before recomposing with FormC leaves only the base letters.
        return string.Concat(
                text.Normalize(NormalizationForm.FormD)
                    .Where(ch => CharUnicodeInfo.GetUnicodeCategory(ch) !=
                                                  UnicodeCategory.NonSpacingMark)
              ).Normalize(NormalizationForm.FormC);
    }

    private static string EscapeFilterValue(string value)
    {
        // Doubling single quotes keeps a name like O'Neil as one literal (O''Neil) inside the
        // DataTable.Select filter string.
        return value == null ? null : value.Replace("'", "''");
    }
}
