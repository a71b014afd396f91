using System.Collections.Generic;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    /// <summary>
    /// A helpdesk report (htblreports) with its translated titles (htblreportsLang).
    /// </summary>
    public class HDReport
    {
        private int _ReportID;
        private string _Title;
        private Dictionary<Language, string> _TitleTranslations;

        public HDReport(int reportId, string title, Dictionary<Language, string> titleTranslations)
        {
            ReportID = reportId;
            Title = title;
            TitleTranslations = titleTranslations;
        }

        public int ReportID
        {
            get { return _ReportID; }
            set { _ReportID = value; }
        }
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public Dictionary<Language, string> TitleTranslations
        {
            get { return _TitleTranslations; }
            set { _TitleTranslations = value; }
        }

        public HDReport Clone()
        {
            return new HDReport(ReportID, Title, TitleTranslations);
        }

        /// <summary>
        /// Falls back to Title when there is no translation for the language. When lang is
        /// omitted, the current user's language is used.
        /// </summary>
        public string GetTitleTranslation(Language? lang = null)
        {
            Language actualLang = (lang ?? User.Current().Lang);
            if (TitleTranslations.ContainsKey(actualLang))
                return TitleTranslations[actualLang];
            return this.Title;
        }
    }
}
