using System.Collections.Generic;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    /// <summary>
    /// A ticket source (htblsource): name, icon, description and their translations.
    /// </summary>
    public class HDSource
    {
        private int _SourceID;
        private string _Name;
        private string _Icon;
        private string _Description;
        private Dictionary<Language, string> _NameTranslations;
        private Dictionary<Language, string> _DescriptionTranslations;

        public HDSource(int sourceId, string name, string icon, string description, Dictionary<Language, string> nameTranslations, Dictionary<Language, string> descriptionTranslations)
        {
            SourceID = sourceId;
            Name = name;
            Icon = icon;
            Description = description;
            NameTranslations = nameTranslations;
            DescriptionTranslations = descriptionTranslations;
        }

        public int SourceID
        {
            get { return _SourceID; }
            set { _SourceID = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public Dictionary<Language, string> NameTranslations
        {
            get { return _NameTranslations; }
            set { _NameTranslations = value; }
        }
        public Dictionary<Language, string> DescriptionTranslations
        {
            get { return _DescriptionTranslations; }
            set { _DescriptionTranslations = value; }
        }

        /// <summary>
        /// The translation dictionaries are shared with the original, not copied.
        /// </summary>
        public HDSource Clone()
        {
            return new HDSource(SourceID, Name, Icon, Description, NameTranslations, DescriptionTranslations);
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
