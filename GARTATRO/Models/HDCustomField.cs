/*
 * Carries one custom field's definition together with its per-ticket value, its option values and
 * its translated names and labels. The constructor fills every member through its property, Clone
 * builds a second object from the current values, and the two translation getters pick the text
 * for a language. They read the current user's language only when none is passed. Nothing is
 * checked on the way in, so a null translation dictionary is accepted here and only fails when a
 * getter calls ContainsKey on it.
 */
using System.Collections.Generic;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    /// <summary>
    /// A helpdesk custom field (htblcustomfields), as it stands on a ticket type
    /// (htbltickettypecustomfield) or on a ticket (Data), with its values and translations.
    /// </summary>
    public class HDCustomField
    {
        private int _HDCustomFieldID;
        private string _Name;
        private CustomFieldType _Type;
        private string _LabelText;
        private bool _Editable;
        private bool _ShowInTicketlist;
        private string _Data;
        private int _TypeCustomFieldID;
        /// <summary>
        /// A byte, so the order index can only hold 0 to 255, and an int must be narrowed by the
        /// caller before it can be passed to the constructor.
        /// </summary>
        private byte _OrderIndex;
        private bool _Linked;
        private bool _Required;
        private bool _RequiredOnClosing;
        private bool _AgentsOnly;
        private int _ParentID;
        /// <summary>
        /// Keyed by an int and held by reference, so later changes to the dictionary that was
        /// passed in, or to a clone's, show here too.
        /// </summary>
        private Dictionary<int, CustomFieldValue> _Values;
        /// <summary>
        /// Must be non-null for GetNameTranslation, which calls ContainsKey on it without a check;
        /// the same holds for the label dictionary below and GetLabelTextTranslation.
        /// </summary>
        private Dictionary<Language, string> _NameTranslations;
        private Dictionary<Language, string> _LabelTextTranslations;

        /// <summary>
        /// Assigns each argument through its property in parameter order; the setters only store
        /// the value, so there is no validation, no defaulting and no copying of the dictionaries.
        /// </summary>
        public HDCustomField(int hdCustomFieldId, string name, CustomFieldType type, string labelText, bool editable, bool showInTicketlist, string data,
            int typeCustomFieldId, byte orderIndex, bool linked, bool required, bool requiredOnClosing, bool agentsOnly, int parentId,
            Dictionary<int, CustomFieldValue> values, Dictionary<Language, string> nameTranslations, Dictionary<Language, string> labelTextTranslations)
        {
            HDCustomFieldID = hdCustomFieldId;
            Name = name;
            Type = type;
            LabelText = labelText;
            Editable = editable;
            ShowInTicketlist = showInTicketlist;
            Data = data;
            TypeCustomFieldID = typeCustomFieldId;
            OrderIndex = orderIndex;
            Linked = linked;
            Required = required;
            RequiredOnClosing = requiredOnClosing;
            AgentsOnly = agentsOnly;
            ParentID = parentId;
            Values = values;
            NameTranslations = nameTranslations;
            LabelTextTranslations = labelTextTranslations;
        }

        public int HDCustomFieldID
        {
            get { return _HDCustomFieldID; }
            set { _HDCustomFieldID = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public CustomFieldType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public string LabelText
        {
            get { return _LabelText; }
            set { _LabelText = value; }
        }
        public bool Editable
        {
            get { return _Editable; }
            set { _Editable = value; }
        }
        public bool ShowInTicketlist
        {
            get { return _ShowInTicketlist; }
            set { _ShowInTicketlist = value; }
        }
        /// <summary>
        /// The value stored on a ticket (htblticketcustomfield.data); empty for a field read
        /// without a ticket.
        /// </summary>
        public string Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
        public int TypeCustomFieldID
        {
            get { return _TypeCustomFieldID; }
            set { _TypeCustomFieldID = value; }
        }
        public byte OrderIndex
        {
            get { return _OrderIndex; }
            set { _OrderIndex = value; }
        }
        public bool Linked
        {
            get { return _Linked; }
            set { _Linked = value; }
        }
        /// <summary>
        /// Required when a ticket is created (requiredOnCreation).
        /// </summary>
        public bool Required
        {
            get { return _Required; }
            set { _Required = value; }
        }
        public bool RequiredOnClosing
        {
            get { return _RequiredOnClosing; }
            set { _RequiredOnClosing = value; }
        }
        public bool AgentsOnly
        {
            get { return _AgentsOnly; }
            set { _AgentsOnly = value; }
        }
        public int ParentID
        {
            get { return _ParentID; }
            set { _ParentID = value; }
        }
        public Dictionary<int, CustomFieldValue> Values
        {
            get { return _Values; }
            set { _Values = value; }
        }
        public Dictionary<Language, string> NameTranslations
        {
            get { return _NameTranslations; }
            set { _NameTranslations = value; }
        }
        public Dictionary<Language, string> LabelTextTranslations
        {
            get { return _LabelTextTranslations; }
            set { _LabelTextTranslations = value; }
        }

        /// <summary>
        /// Shallow copy: Values and the translation dictionaries are shared with the original.
        /// </summary>
        public HDCustomField Clone()
        {
            // The ints, bools, enum and byte are copied by value and strings are immutable, so
            // reassigning any of these on the clone leaves the original alone; adding to or
            // removing from Values on either object changes both.
            return new HDCustomField(HDCustomFieldID, Name, Type, LabelText, Editable, ShowInTicketlist, Data, TypeCustomFieldID, OrderIndex, Linked,
                Required, RequiredOnClosing, AgentsOnly, ParentID, Values, NameTranslations, LabelTextTranslations);
        }

        /// <summary>
        /// Falls back to Name when there is no translation for the language. When lang is omitted,
        /// the current user's language is used.
        /// </summary>
        public string GetNameTranslation(Language? lang = null)
        {
            // User.Current() is only reached when lang is null, so callers that pass a language do
            // not depend on a current user. Example: with NameTranslations holding one language
            // and lang set to another, the lookup misses and Name is returned.
            Language actualLang = (lang ?? User.Current().Lang);
            // Only a missing key falls back; an entry that holds null or empty text is returned as
            // it is.
            if (NameTranslations.ContainsKey(actualLang))
                return NameTranslations[actualLang];
            return this.Name;
        }

        /// <summary>
        /// Falls back to LabelText when there is no translation for the language.
        /// </summary>
        public string GetLabelTextTranslation(Language? lang = null)
        {
            // Resolves the language the same way as GetNameTranslation, then looks it up in
            // LabelTextTranslations instead.
            Language actualLang = (lang ?? User.Current().Lang);
            if (LabelTextTranslations.ContainsKey(actualLang))
                return LabelTextTranslations[actualLang];
            return this.LabelText;
        }
    }
}
