using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Data;
using System.Web;
using System.IO;
using GARTATRO.Models;
using GARTATRO.Enums;


namespace GARTATRO.Controllers
{
    /// <summary>
    /// The Translation controller manages all translations.
    /// </summary>
    public static class TranslationController
    {

        #region language
        /// <summary>
        /// A distionary containing all available LanguageModels
        /// </summary>
        /// <returns>Returns a dictionary containing all available LanguageModels identified by their ID</returns>
        public static Dictionary<int, LanguageModel> GetAllLanguages()
        {
            // Enabled languages are listed first and then ordered by id. Duplicate LanguageId
            // values would make ToDictionary throw.
            DataTable dt = DB.ExecuteDataset(@"SELECT LanguageId, Name, EnglishName, LanguageCode,Supported, Enabled FROM tsysLanguages ORDER BY Enabled DESC, LanguageId ASC", true);
            // The two GetAllLanguages overloads serve as the row-to-model selector and the key
            // selector.
            return dt.Rows.Cast<DataRow>().Select(GetAllLanguages).ToDictionary(GetAllLanguages);
        }

        /// <summary>
        /// Get the current default language.
        /// </summary>
        /// <returns>A LanguageModel containing the current default language.</returns>
        public static LanguageModel GetDefaultLanguage()
        {
            // This expects a TsysConfig row whose DefaultLanguage matches an existing language. If
            // there is none, Rows[0] throws.
            DataTable rTbl = DB.ExecuteDataset(@"SELECT TOP 1 tsysLanguages.LanguageId, tsysLanguages.Name, tsysLanguages.EnglishName, tsysLanguages.LanguageCode,tsysLanguages.Supported, tsysLanguages.Enabled 
                                            FROM tsysLanguages
                                            INNER JOIN TsysConfig ON tsysLanguages.LanguageId = TsysConfig.DefaultLanguage", true);

            LanguageModel rTbLanguage;

            rTbLanguage = new LanguageModel();
            rTbLanguage.Code = Utils.FixDbNull<string>(rTbl.Rows[0]["LanguageCode"]);
            rTbLanguage.Id = Utils.FixDbNull<int>(rTbl.Rows[0]["LanguageId"]);
            rTbLanguage.Name = Utils.FixDbNull<string>(rTbl.Rows[0]["Name"]);
            rTbLanguage.EnglishName = Utils.FixDbNull<string>(rTbl.Rows[0]["EnglishName"]);
            rTbLanguage.Enabled = Utils.FixDbNull<Boolean>(rTbl.Rows[0]["Enabled"]);
            rTbLanguage.Supported = Utils.FixDbNull<Boolean>(rTbl.Rows[0]["Supported"]);

            return rTbLanguage;
        }

        #endregion

        #region Translation

        /// <summary>
        /// Get the language file using the given languagecode as a datatable
        /// </summary>
        /// <param name="languageCode">The code for the language that needs to be fetched, ex. ENG</param>
        /// <returns>Returns a datatable containing the contents of the requested language file</returns>
        public static DataTable GetTranslationsByLanguage(string languageCode)
        {
            // Each row holds Key, which is URL-encoded; Value, which is the HTML-encoded English
            // text; and Translation, which is the HTML-encoded text from the file. The rows are
            // sorted by Value at the end.
            DataTable dtTranslations = new DataTable();

            // Define columns for Translation table.
            dtTranslations.Columns.Add("Key");
            dtTranslations.Columns.Add("Value");
            dtTranslations.Columns.Add("Translation");

            // The file path is built straight from languageCode, so the code must be a plain
            // language code.
            string name = string.Format("/lang_{0}.cfg", languageCode); //Get language name
            var oShortKeys = new Hashtable(); //Storage for currently filled keys
            
            //Check if Language file exists.
            if (File.Exists(HttpContext.Current.Server.MapPath("~/lang/") + name))
            {
                //Translations language file.
                using (StreamReader sr = new StreamReader(HttpContext.Current.Server.MapPath("~/lang/") + name))
                {
                    String sKeyValue;

                    //Keep reading till End of File.
                    while ((sKeyValue = sr.ReadLine()) != null)
                    {
                        //Create array of Key (line) and Value (translation) separated by Tab.
                        string[] aKeyValue = sKeyValue.Split('\t');

                        // A line needs at least a key before the first tab. A line with no tab has
                        // no aKeyValue[1], so reading it throws, and the catch below logs that.
                        if (!aKeyValue.IsNullOrEmpty() && !string.IsNullOrEmpty(aKeyValue[0]))
                        {
                            //only add to shortkeys if the language is not English.
                            if (languageCode != "ENG") {
                                try
                                {
                                    // The Hashtable throws on a duplicate key in the file, and the
                                    // empty catch ignores it so the first key seen stays.
                                    oShortKeys.Add(aKeyValue[0], "");
                                }
                                catch { }
                            }                          
                                                
                            try
                            {
                                //Get translations found with Key.
                                string translation = ((Tr.Translation)((Hashtable)HttpContext.Current.Application["Translations"])[aKeyValue[0]]).Trans[Convert.ToInt32(Language.Eng)];
                                translation = HttpUtility.HtmlEncode(translation);

                                //Create a new  row.
                                DataRow dr = dtTranslations.NewRow();

                                if (translation != null)
                                {
                                    // Text with a leading or trailing space is wrapped in green
                                    // quote marks so the spaces can be seen in the editor. The
                                    // marks are added after encoding so that they render as HTML.
                                    if (translation.StartsWith(" ") || translation.EndsWith(" "))
                                    {
                                        translation = "<span style='color: green; font-weight: bold'>\"</span>" + translation + "<span style='color: green; font-weight: bold'>\"</span>";
                                    }

                                    dr["Key"] = HttpUtility.UrlEncode(aKeyValue[0]);
                                    dr["Value"] = translation;
                                    dr["Translation"] = HttpUtility.HtmlEncode(aKeyValue[1]);

                                    dtTranslations.Rows.Add(dr);
                                }
                            }
                            catch (Exception err)
                            {
                                ErrorLogging.LogToFile(err, string.Format("Read key '{0}' from {1} .", aKeyValue[0], name));
                            }
                        }
                    }

                    //Close Streamreader.
                    sr.Close();

                    //If not English check for new keys
                    if (languageCode != "ENG")
                    {
                        foreach (string key in ((Hashtable)HttpContext.Current.Application["Translations"]).Keys)
                        {
                            if (!oShortKeys.ContainsKey(key))
                            {
                                //Should we save the new keys?
                                if (HttpContext.Current.Application["AddLanguage"].ToString() == "1")
                                {
                                    //Appends a New Line To the File.
                                    using (StreamWriter stw = new StreamWriter(HttpContext.Current.Server.MapPath("~/lang/") + string.Format("/lang_{0}.cfg", languageCode), true, Encoding.UTF8))
                                    {
                                        stw.WriteLine(key + "\t");
                                        stw.Close();
                                    }
                                }

                                string value = key;

                                DataRow drNew = dtTranslations.NewRow();
                                drNew["Key"] = HttpUtility.UrlEncode(key);
                                drNew["Value"] = HttpUtility.HtmlEncode(value);
                                drNew["Translation"] = "";

                                dtTranslations.Rows.Add(drNew);
                            }

                        }
                    }
                }
            }
            else
            {
                foreach (string key in ((Hashtable)HttpContext.Current.Application["Translations"]).Keys)
                {
                    DataRow dr = dtTranslations.NewRow();
                    dr["Key"] = HttpUtility.UrlEncode(key);
                    dr["Value"] = HttpUtility.HtmlEncode(key);
                    dr["Translation"] = "";

                    dtTranslations.Rows.Add(dr);
                }
            }

            // CopyToDataTable throws on an empty sequence, so an empty Translations table makes
            // this method throw.
            dtTranslations = dtTranslations.AsEnumerable().OrderBy(row => row["Value"]).CopyToDataTable<DataRow>();

            return dtTranslations;
        }

        /// <summary>
        /// Updates the table [tsysLanguages]
        /// Language models stored in cache are updated.
        /// </summary>
        /// <param name="languageCode">The code for the language. Ex: ENG</param>
        /// <param name="languageEnabled">The enbaled property that is stored in the database, true or false.</param>
        public static void UpdateLanguage(string languageCode, string languageEnabled)
        {
            string query = "UPDATE [tsysLanguages] SET Enabled=@parenabled WHERE LanguageCode=@parlanguagecode";
            // Boolean.Parse accepts only "true" or "false" in any case. Anything else throws
            // before the update runs. The value is stored as 1 or 0.
            DB.ExecuteNonQuery(query
                , DB.NewDBParameter("@parenabled", Convert.ToInt32(Boolean.Parse(languageEnabled)))
                , DB.NewDBParameter("@parlanguagecode", languageCode));

            //Refresh the Language cache.
            List<CacheItem> cacheItem = new List<CacheItem>();
            cacheItem.Add(CacheItem.Languages);
            CacheController.FillCache(cacheItem, true);

            //Increase the language update counter.
            if (Boolean.Parse(languageEnabled))
            {
                SetLanguageUpdate();
            }

            return;
        }

        /// <summary>
        /// Updates the table [TsysConfig]
        /// </summary>
        /// <param name="languageCode">The code for the language. Ex: ENG</param>
        public static void UpdateDefaultLanguage(string languageCode)
        {
            //Get Language ID
            string query = @"SELECT TOP 1 LanguageId FROM tsysLanguages
                                            WHERE tsysLanguages.LanguageCode =@languageCode";

            DataTable rTbl = DB.ExecuteDataset(query, DB.NewDBParameter("@languageCode", languageCode));

            // An unknown language code leaves the table empty, and Rows[0] throws before
            // TsysConfig is touched.
            int iId = Utils.FixDbNull<int>(rTbl.Rows[0]["LanguageId"]);

            //Update Default language
            query = "UPDATE [TsysConfig] SET DefaultLanguage=@languageId";
            DB.ExecuteNonQuery(query, DB.NewDBParameter("@languageId", iId));

            //Refresh the Language cache.
            List<CacheItem> cacheItem = new List<CacheItem>();
            cacheItem.Add(CacheItem.Languages);
            CacheController.FillCache(cacheItem, true);

            //Increase the language update counter.
            SetLanguageUpdate();

            return;
        }

        /// <summary>
        /// Increments the LanguageUpdate counter of the tsysconfig table.
        /// Updates the language configuration application value.
        /// </summary>
        private static void SetLanguageUpdate()
        {
            // The value is incremented in SQL and then read back, so the application value follows
            // the database even when other servers also raise it.
            DB.ExecuteNonQuery("UPDATE TsysConfig SET LanguageUpdate = LanguageUpdate + 1");
            HttpContext.Current.Application["LanguageUpdate"] = Utils.FixDbNull<int>(DB.ExecuteDataset("SELECT LanguageUpdate FROM TsysConfig").Rows[0][0]);
            return;
        }


        /// <summary>
        /// The function used to create a LanguageModel from a DataRow
        /// </summary>
        /// <param name="drRec">The DataRow from a database</param>
        /// <returns>LanguageModel of the data stored in the DataRow</returns>
        private static LanguageModel GetAllLanguages(DataRow drRec)
        {
            LanguageModel objLanguage = new LanguageModel();

            objLanguage.Code = Utils.FixDbNull<string>(drRec["LanguageCode"]);
            objLanguage.Id = Utils.FixDbNull<int>(drRec["LanguageId"]);
            objLanguage.Name = Utils.FixDbNull<string>(drRec["Name"]);
            objLanguage.EnglishName = Utils.FixDbNull<string>(drRec["EnglishName"]);
            objLanguage.Enabled = Utils.FixDbNull<Boolean>(drRec["Enabled"]);
            objLanguage.Supported = Utils.FixDbNull<Boolean>(drRec["Supported"]);
            return objLanguage;
        }

        /// <summary>
        /// The function used to retrieve the LanguageID from a LanguageMode.
        /// </summary>
        /// <param name="language">A language model object</param>
        /// <returns>The ID of the passed object</returns>
        private static int GetAllLanguages(LanguageModel language)
        {
            return language.Id;
        }
        #endregion
    }

    /// <summary>
    /// Builds notifications for tickets that have no agent and that an agent may pick up through
    /// its teams or its ticket types.
    /// </summary>
    public class UnassignedNotificationController
    {
        /// <summary>
        /// Get notifications for the unassigned tickets of the supplied agent.
        /// </summary>
        internal static Dictionary<int, UnassignedNotification> GetUnassignedNotifications(WebUser agent)
        {
            DataTable dt = GetAllDataRows(agent);
            return GetUnassignedNotifications(dt, agent);
        }

        /// <summary>
        /// Get the unassigned notifications based on the supplied datatable.
        /// </summary>
        internal static Dictionary<int, UnassignedNotification> GetUnassignedNotifications(DataTable dt, WebUser agent)
        {
            UnassignedNotification notification;
            var notifications = new Dictionary<int, UnassignedNotification>();

            foreach (DataRow dr in dt.Rows)
            {
                notification = GetUnassignedNotification(dr, agent);
                // A ticket whose priority or type is missing from the cache is dropped. Ticket ids
                // that repeat keep their first row, which is the oldest by date.
                if (notification != null && !notifications.ContainsKey(notification.TicketID))
                {
                    notifications.Add(notification.TicketID, notification);
                }
            }

            return notifications;
        }
        #region  Queries

        /// <summary>
        /// The sql query used to get the data from the database for the supplied agent.
        /// The query only shows unassigned tickets of the agent's teams and tickettypes.
        /// </summary>
        private static DataTable GetAllDataRows(WebUser agent)
        {
            // A ticket matches through a team on the ticket or through a team linked to its type.
            // At most 1000 rows are returned, oldest first. State 1 and spam tickets are left out.
            // The @teamrestriction parameter does not appear in the SQL.
            DataTable dt = DB.ExecuteDataset(@"SELECT DISTINCT TOP 1000 htblticket.ticketid, htblticket.subject, htblticket.date, htbltickettypes.icon,
                                                        htblpriorities.priority, htblticket.tickettypeid FROM htblticket LEFT OUTER JOIN
                                                        htblticketteam ON htblticketteam.ticketid = htblticket.ticketid INNER JOIN
                                                        htblpriorities ON htblticket.priority = htblpriorities.priority INNER JOIN
                                                        htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid 
                                                        WHERE (htblticket.agentid IS NULL) AND
                                                        htblticket.ticketstateid <> 1 AND htblticket.spam <> 1 AND 
                                                        ((htblticketteam.teamid IN (SELECT DISTINCT teamid FROM htblagentteam AS htblagentteam_1 WHERE (agentid = @p1)))
                                                        OR htblticket.tickettypeid IN (SELECT DISTINCT htbltickettypeteams.tickettypeid FROM htbltickettypeteams INNER JOIN 
                                                        htblagentteam ON htblagentteam.teamid = htbltickettypeteams.teamid WHERE htblagentteam.agentid = @p1))
                                                        ORDER BY htblticket.date ASC",
                                                        true, DB.NewDBParameter("@p1", agent.AgentID), DB.NewDBParameter("@teamrestriction", agent.IsInRole(Permission.AccessAllTickets) ? 0 : 1));
            return dt;
        }

        /// <summary>
        /// Convert a datarow into a unnassigned notification.
        /// </summary>
        private static UnassignedNotification GetUnassignedNotification(DataRow dr, WebUser agent)
        {
            Priority notificationPriority = null;
            TicketType notificationType = null;

            // Priorities and types come from the cache, so a type added since the last refresh is
            // not shown yet.
            Dictionary<int, Priority> priorities = PriorityController.GetCachedPriorities();
            if (priorities.ContainsKey((int)dr["priority"])) notificationPriority = priorities[(int)dr["priority"]];

            Dictionary<int, TicketType> ticketTypes = TicketTypeController.GetCachedTicketTypes();
            if (ticketTypes.ContainsKey((int)dr["tickettypeid"])) notificationType = ticketTypes[(int)dr["tickettypeid"]];

            if(notificationPriority != null && notificationType != null)
            {
                // The subject is HTML-encoded here, but the type name translation is not.
                UnassignedNotification notification = new UnassignedNotification(Utils.FixDbNull<int>(dr["ticketid"]), HttpUtility.HtmlEncode(Utils.FixDbNull<string>(dr["subject"])), Utils.FixDbNull<DateTime>(dr["date"]), notificationPriority, notificationType, Utils.FixDbNull<string>(dr["icon"]), notificationType.GetNameTranslation(agent.Lang));
                return notification;
            }

            return null;
        }
        #endregion
    }
}
