using System.Collections.Generic;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    /// <summary>
    /// A helpdesk news item (htblnews) with its type, text, description and their translations.
    /// </summary>
    public class News
    {
        private int _NewsID;
        private int _Type;
        private string _Text;
        private string _Description;
        private bool _Enabled;
        private Dictionary<Language, string> _DescriptionTranslations;
        private Dictionary<Language, string> _TextTranslations;

        public News(int newsId, int type, string text, string description, bool enabled, Dictionary<Language, string> descriptionTranslations, Dictionary<Language, string> textTranslations)
        {
            NewsID = newsId;
            Type = type;
            Text = text;
            Description = description;
            Enabled = enabled;
            DescriptionTranslations = descriptionTranslations;
            TextTranslations = textTranslations;
        }

        public int NewsID
        {
            get { return _NewsID; }
            set { _NewsID = value; }
        }
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }
        public Dictionary<Language, string> DescriptionTranslations
        {
            get { return _DescriptionTranslations; }
            set { _DescriptionTranslations = value; }
        }
        public Dictionary<Language, string> TextTranslations
        {
            get { return _TextTranslations; }
            set { _TextTranslations = value; }
        }

        /// <summary>
        /// The translation dictionaries are shared with the original, not copied.
        /// </summary>
        public News Clone()
        {
            return new News(NewsID, Type, Text, Description, Enabled, DescriptionTranslations, TextTranslations);
        }

        /// <summary>
        /// Falls back to Text when there is no translation for the language. When lang is omitted,
        /// the current user's language is used.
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
