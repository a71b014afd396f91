/*
 * Builds the table of signed-in non-agent users for the active-clients widget. It loads non-agent
 * user rows from the database, then reads the application-wide session dictionary under a lock and
 * keeps one session per domain and accent-stripped username. Each kept session is matched to its
 * database row, and the result is sorted by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using GARTATRO;
using System.Data;
using System.Text;
using System.Globalization;

public partial class Widgets_ActiveClients : BaseControl
{
	public DataTable ActiveClients;

	
	protected void Page_Load(object sender, EventArgs e)
	{
		GARTATRO.User.Current().CheckAgentRedirect();

        Dictionary<string, WebUser> runningSessions2 = new Dictionary<string, WebUser>();

        var users = DB.ExecuteDataset(@"SELECT DISTINCT name, username, userdomain, userid, img
FROM            htblusers AS u
WHERE        (userid NOT IN
                             (SELECT        userid
                               FROM            htblagents)) AND (name <> 'NT AUTHORITY\SYSTEM')");

        foreach (DataRow user in users.Rows)
        {
            // Strips accents from usernames in the table so the filter below can match them
            // against session names stripped the same way.
            user["username"] = RemoveDiacritics(user["username"].ToString());
        }

        bool uniqueUser;

        // The shared session dictionary is read only while holding the application lock; matching
        // runs afterwards on the local copy.
        lock (Application["lock_runningSessions"])
        {
            Dictionary<string, WebUser> runningSessions = (Dictionary<string, WebUser>)Application["runningSessions"];

            foreach (KeyValuePair<string, WebUser> user in runningSessions)
            {
                uniqueUser = true;

                foreach (KeyValuePair<string, WebUser> user2 in runningSessions2)
                {
                    // Sessions count as duplicates when the domains match and the usernames match
                    // once accents are removed; the first one seen is kept.
                    if (user2.Value.UserDomain == user.Value.UserDomain && RemoveDiacritics(user2.Value.UserName) == RemoveDiacritics(user.Value.UserName))
                    {
                        uniqueUser = false;
                        break;
                    }
                }

                if (uniqueUser) runningSessions2.Add(user.Key, user.Value);
            }
        }

        // Clone copies the columns but none of the rows.
        ActiveClients = users.Clone();

        DataRow[] userArray;

        foreach (KeyValuePair<string, WebUser> user in runningSessions2)
        {
            // Single quotes are doubled so that O'Brien becomes 'O''Brien' inside the filter
            // expression.
            string filter = "username = '" + EscapeFilterValue(RemoveDiacritics(user.Value.UserName)) + "' AND userdomain = '" + EscapeFilterValue(user.Value.UserDomain) + "'";
            userArray = users.Select(filter);

            if (userArray.Count() != 0)
            {
                if (ActiveClients.Select(filter).Count() == 0)
                {
                    // Only the first matching row is added, and only once per username and domain.
                    ActiveClients.Rows.Add(userArray[0].ItemArray);
                }
            }
        }

        //Sort on name so accented characters appear correctly
        DataView dv = ActiveClients.DefaultView;
        dv.Sort = "name ASC";
        ActiveClients = dv.ToTable();
    }

    private static string EscapeFilterValue(string value)
    {
        // A null value is returned unchanged.
        return value == null ? value : value.Replace("'", "''");
    }

    public static string RemoveDiacritics(string text)
    {
        // FormD splits é into e plus a combining mark. The mark is a NonSpacingMark and is
        // dropped, and FormC then recomposes what remains.
        var normalizedString = text.Normalize(NormalizationForm.FormD);
        var stringBuilder = new StringBuilder();

        foreach (var c in normalizedString)
        {
            var unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(c);
            if (unicodeCategory != UnicodeCategory.NonSpacingMark)
            {
                stringBuilder.Append(c);
            }
        }

        return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
    }
}
