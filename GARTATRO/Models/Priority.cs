using System.Collections.Generic;
using GARTATRO.Enums;
using Newtonsoft.Json;

namespace GARTATRO.Models
{
    /// <summary>
    /// A ticket priority (htblpriorities) with its colour, sort order and translated names.
    /// </summary>
    public class Priority
    {
        private int _PriorityID;
        private string _Name;
        private string _Color;
        private int _SortOrder;
        private Dictionary<Language, string> _NameTranslations;

        public Priority(int priorityId, string priorityName, string color, int sortOrder, Dictionary<Language, string> nameTranslations)
        {
            PriorityID = priorityId;
            Name = priorityName;
            Color = color;
            SortOrder = sortOrder;
            NameTranslations = nameTranslations;
        }

        public int PriorityID
        {
            get { return _PriorityID; }
            set { _PriorityID = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// Same as Name.
        /// </summary>
        [JsonIgnore]
        public string PriorityName
        {
            get { return Name; }
            set { Name = value; }
        }
        public string Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
        public int SortOrder
        {
            get { return _SortOrder; }
            set { _SortOrder = value; }
        }
        public Dictionary<Language, string> NameTranslations
        {
            get { return _NameTranslations; }
            set { _NameTranslations = value; }
        }

        /// <summary>
        /// NameTranslations is shared with the original, not copied.
        /// </summary>
        public Priority Clone()
        {
            return new Priority(PriorityID, Name, Color, SortOrder, NameTranslations);
        }

        /// <summary>
        /// Falls back to Name when there is no translation for the language. When lang is
        /// omitted, the current user's language is used.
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
