using System.Collections.Generic;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    /// <summary>
    /// A ticket text template (htbltemplates) in its category, with translated names and texts.
    /// </summary>
    public class Template
    {
        private int _TemplateID;
        private string _Name;
        private string _Text;
        private TemplateCategory _Category;
        private Dictionary<Language, string> _NameTranslations;
        private Dictionary<Language, string> _TextTranslations;

        public Template(int templateId, string name, string text, TemplateCategory category, Dictionary<Language, string> nameTranslations, Dictionary<Language, string> textTranslations)
        {
            TemplateID = templateId;
            Name = name;
            Text = text;
            Category = category;
            NameTranslations = nameTranslations;
            TextTranslations = textTranslations;
        }

        public int TemplateID
        {
            get { return _TemplateID; }
            set { _TemplateID = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        public TemplateCategory Category
        {
            get { return _Category; }
            set { _Category = value; }
        }
        public Dictionary<Language, string> NameTranslations
        {
            get { return _NameTranslations; }
            set { _NameTranslations = value; }
        }
        public Dictionary<Language, string> TextTranslations
        {
            get { return _TextTranslations; }
            set { _TextTranslations = value; }
        }

        /// <summary>
        /// The category and the translation dictionaries are shared with the original.
        /// </summary>
        public Template Clone()
        {
            return new Template(TemplateID, Name, Text, Category, NameTranslations, TextTranslations);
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

        /// <summary>
        /// Falls back to Text when there is no translation for the language.
        /// </summary>
        public string GetTextTranslation(Language? lang = null)
        {
            Language actualLang = (lang ?? User.Current().Lang);
            if (TextTranslations.ContainsKey(actualLang))
                return TextTranslations[actualLang];
            return this.Text;
        }
    }
}
