using System.Collections.Generic;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    /// <summary>
    /// A knowledge base category (htblknowledgebasecategories) with its article count, the teams
    /// that see it (team id to edit access) and translated names.
    /// </summary>
    public class KBCategory
    {
        private int _KBCatergoryID;
        private string _Name;
        private int _SortOrder;
        private int _ArticleCount;
        private string _Color;
        private bool _UserAccess;
        private Dictionary<Language, string> _NameTranslations;
        private Dictionary<int, bool> _Teams;

        public KBCategory(int kbCategoryId, string name, int sortOrder, int articleCount, string color, bool userAccess, Dictionary<Language, string> nameTranslations, Dictionary<int, bool> teams)
        {
            KBCatergoryID = kbCategoryId;
            Name = name;
            SortOrder = sortOrder;
            ArticleCount = articleCount;
            Color = color;
            UserAccess = userAccess;
            NameTranslations = nameTranslations;
            Teams = teams;
        }

        public int KBCatergoryID
        {
            get { return _KBCatergoryID; }
            set { _KBCatergoryID = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public int SortOrder
        {
            get { return _SortOrder; }
            set { _SortOrder = value; }
        }
        public int ArticleCount
        {
            get { return _ArticleCount; }
            set { _ArticleCount = value; }
        }
        public string Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
        public bool UserAccess
        {
            get { return _UserAccess; }
            set { _UserAccess = value; }
        }
        public Dictionary<Language, string> NameTranslations
        {
            get { return _NameTranslations; }
            set { _NameTranslations = value; }
        }
        /// <summary>
        /// Team id to edit access.
        /// </summary>
        public Dictionary<int, bool> Teams
        {
            get { return _Teams; }
            set { _Teams = value; }
        }

        /// <summary>
        /// NameTranslations and Teams are shared with the original, not copied.
        /// </summary>
        public KBCategory Clone()
        {
            return new KBCategory(KBCatergoryID, Name, SortOrder, ArticleCount, Color, UserAccess, NameTranslations, Teams);
        }

        /// <summary>
        /// Falls back to Name when there is no translation for the language. When lang is omitted,
        /// the current user's language is used.
        /// </summary>
        public string GetNameTranslation(Language? lang = null)
        {
            Language actualLang = (lang ?? User.Current().Lang);
            if (NameTranslations.ContainsKey(actualLang))
                return NameTranslations[actualLang];
            return this.Name;
        }
    }
}
