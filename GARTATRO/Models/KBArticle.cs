/*
 * Holds one knowledge base article in one of two shapes. The full constructor fills the stored
 * details, while the short one sets only the category, id, texts, highlight fields and
 * translations. Clone goes through the full constructor and copies the two highlight fields
 * afterwards, so either shape survives a copy. The translation getters return the text for a
 * language and fall back to the untranslated Name or Message.
 */
using System;
using System.Collections.Generic;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    /// <summary>
    /// A knowledge base article (htblknowledgebase) in its category, with translated names and
    /// messages. The short form (most recent articles) also carries the highlighted text.
    /// </summary>
    public class KBArticle
    {
        private int _KBArticleID;
        private string _Message;
        private int _AttachementID;
        private string _Name;
        private string _Type;
        private int _SortOrder;
        private DateTime _Added;
        /// <summary>
        /// Held by reference; Clone passes the same category object, so changes made through a
        /// clone's Category show on the original.
        /// </summary>
        private KBCategory _Category;
        private string _Replacement;
        private string _ReplacementName;
        /// <summary>
        /// Only the short constructor or a direct property set fills the two highlight fields; the
        /// full constructor leaves them null.
        /// </summary>
        private string _Highlight;
        private string _HighlightName;
        private Dictionary<Language, string> _NameTranslations;
        private Dictionary<Language, string> _MessageTranslations;
        private DateTime _Altered;
        private int _CreatedBy;
        private int _AlteredBy;

        /// <summary>
        /// Assigns the fifteen arguments through their properties without checks; Highlight and
        /// HighlightName are not among them and stay null.
        /// </summary>
        public KBArticle(int kbArticleId, string message, int attachementId, string name, string type, int sortOrder, DateTime added, KBCategory category, string replacement, string replacementName, Dictionary<Language, string> nameTranslations, Dictionary<Language, string> messageTranslations, DateTime altered, int createdBy, int alteredBy)
        {
            KBArticleID = kbArticleId;
            Message = message;
            AttachementID = attachementId;
            Name = name;
            Type = type;
            SortOrder = sortOrder;
            Added = added;
            Category = category;
            Replacement = replacement;
            ReplacementName = replacementName;
            NameTranslations = nameTranslations;
            MessageTranslations = messageTranslations;
            Altered = altered;
            CreatedBy = createdBy;
            AlteredBy = alteredBy;
        }

        /// <summary>
        /// Leaves every member it does not take at its default. AttachementID, SortOrder, CreatedBy
        /// and AlteredBy are 0; Type, Replacement and ReplacementName are null; Added and Altered
        /// are DateTime.MinValue.
        /// </summary>
        public KBArticle(KBCategory category, int kbArticleId, string message, string name, string highlight, string highlightName, Dictionary<Language, string> nameTranslations, Dictionary<Language, string> messageTranslations)
        {
            Category = category;
            KBArticleID = kbArticleId;
            Message = message;
            Name = name;
            Highlight = highlight;
            HighlightName = highlightName;
            NameTranslations = nameTranslations;
            MessageTranslations = messageTranslations;
        }

        public int KBArticleID
        {
            get { return _KBArticleID; }
            set { _KBArticleID = value; }
        }
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }
        public int AttachementID
        {
            get { return _AttachementID; }
            set { _AttachementID = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public int SortOrder
        {
            get { return _SortOrder; }
            set { _SortOrder = value; }
        }
        public DateTime Added
        {
            get { return _Added; }
            set { _Added = value; }
        }
        public KBCategory Category
        {
            get { return _Category; }
            set { _Category = value; }
        }
        public string Replacement
        {
            get { return _Replacement; }
            set { _Replacement = value; }
        }
        public string ReplacementName
        {
            get { return _ReplacementName; }
            set { _ReplacementName = value; }
        }
        public string Highlight
        {
            get { return _Highlight; }
            set { _Highlight = value; }
        }
        public string HighlightName
        {
            get { return _HighlightName; }
            set { _HighlightName = value; }
        }
        public Dictionary<Language, string> NameTranslations
        {
            get { return _NameTranslations; }
            set { _NameTranslations = value; }
        }
        public Dictionary<Language, string> MessageTranslations
        {
            get { return _MessageTranslations; }
            set { _MessageTranslations = value; }
        }
        public DateTime Altered
        {
            get { return _Altered; }
            set { _Altered = value; }
        }
        public int CreatedBy
        {
            get { return _CreatedBy; }
            set { _CreatedBy = value; }
        }
        public int AlteredBy
        {
            get { return _AlteredBy; }
            set { _AlteredBy = value; }
        }

        /// <summary>
        /// Field by field copy; the category and the translation dictionaries are shared.
        /// </summary>
        public KBArticle Clone()
        {
            // The full constructor is used even for a short-form article, so the defaults of the
            // members it lacks (0, null, DateTime.MinValue) are copied as they are.
            KBArticle clone = new KBArticle(KBArticleID, Message, AttachementID, Name, Type, SortOrder, Added, Category, Replacement, ReplacementName, NameTranslations, MessageTranslations, Altered, CreatedBy, AlteredBy);
            // Needed because the full constructor takes no highlight arguments; without these two
            // lines a clone would lose the highlighted text.
            clone.Highlight = Highlight;
            clone.HighlightName = HighlightName;
            return clone;
        }

        /// <summary>
        /// Falls back to Name when there is no translation for the language. When lang is omitted,
        /// the current user's language is used.
        /// </summary>
        public string GetNameTranslation(Language? lang = null)
        {
            // User.Current() runs only when lang is null. Example: if NameTranslations has no
            // entry for the resolved language, Name is returned, while an entry holding empty text
            // is returned as it is.
            Language actualLang = (lang ?? User.Current().Lang);
            // NameTranslations must not be null, since ContainsKey is called on it directly; both
            // constructors pass it straight through, so both shapes need a dictionary.
            if (NameTranslations.ContainsKey(actualLang))
                return NameTranslations[actualLang];
            return this.Name;
        }

        /// <summary>
        /// Falls back to Message when there is no translation for the language.
        /// </summary>
        public string GetMessageTranslation(Language? lang = null)
        {
            // Chooses the language the same way as GetNameTranslation; MessageTranslations must
            // likewise be non-null.
            Language actualLang = (lang ?? User.Current().Lang);
            if (MessageTranslations.ContainsKey(actualLang))
                return MessageTranslations[actualLang];
            return this.Message;
        }
    }
}
