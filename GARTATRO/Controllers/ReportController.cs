/*
 * Builds HDReport objects from htblreports, each with its titles per Language from
 * htblreportsLang, and keeps the cached report dictionary in step. GetReports loads every report
 * and issues one language query per report through GetReportLanguageTable. UpdateReport reloads a
 * single id the same way, and DeleteReport only drops the id from the dictionary. Both start from
 * the dictionary cached under CacheItem.HDReport, or a new empty one when nothing is cached, and
 * return it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Loads helpdesk reports (htblreports) and their translated titles (htblreportsLang) for the
    /// application cache.
    /// </summary>
    public class ReportController
    {
        internal static DataTable GetReportLanguageTable(int reportID)
        {
            return DB.ExecuteDataset(@"SELECT [language], title FROM htblreportsLang WHERE reportid = @id ORDER BY [language]",
                true, DB.NewDBParameter("@id", reportID));
        }

        /// <summary>
        /// Blank or null titles are left out of the translations.
        /// </summary>
        internal static HDReport CreateReport(DataRow row, DataTable langRecords)
        {
            var titles = new Dictionary<Language, string>();
            foreach (DataRow lang in langRecords.Rows)
            {
                // A language met twice keeps the title of its later row.
                if (lang["title"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)lang["title"]))
                    titles[(Language)lang["language"]] = (string)lang["title"];
            }
            return new HDReport(Utils.FixDbNull<int>(row["reportid"]), Utils.FixDbNull<string>(row["title"]), titles);
        }

        internal static Dictionary<int, HDReport> GetReports()
        {
            var reports = new Dictionary<int, HDReport>();
            foreach (DataRow row in DB.ExecuteDataset("SELECT reportid, title FROM htblreports ORDER BY reportid", true).Rows)
            {
                // The id is read straight from the row so its titles can be fetched before the
                // HDReport exists.
                HDReport report = CreateReport(row, GetReportLanguageTable((int)row["reportid"]));
                // A reportid met twice keeps its first report.
                if (!reports.ContainsKey(report.ReportID))
                    reports.Add(report.ReportID, report);
            }
            return reports;
        }

        /// <summary>
        /// Reloads one report into the cached dictionary; a report no longer in the database
        /// leaves the cache as it was.
        /// </summary>
        public static Dictionary<int, HDReport> UpdateReport(int id)
        {
            var reports = (Dictionary<int, HDReport>)CacheController.GetFromCache(CacheItem.HDReport) ?? new Dictionary<int, HDReport>();
            DataTable dt = DB.ExecuteDataset("SELECT reportid, title FROM htblreports WHERE reportid = @p1", true, DB.NewDBParameter("@p1", id));
            // When the id is gone from htblreports the dictionary comes back unchanged; an id not
            // yet cached is added.
            if (dt.Rows.Count > 0)
                reports[id] = CreateReport(dt.Rows[0], GetReportLanguageTable(id));
            return reports;
        }

        public static Dictionary<int, HDReport> DeleteReport(int id)
        {
            var reports = (Dictionary<int, HDReport>)CacheController.GetFromCache(CacheItem.HDReport) ?? new Dictionary<int, HDReport>();
            // Touches only the dictionary, not the database.
            if (reports.ContainsKey(id))
                reports.Remove(id);
            return reports;
        }
    }
}
