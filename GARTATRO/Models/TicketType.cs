/*
 * Describes a ticket type loaded from htbltickettypes. The constructor copies every value into a
 * backing field, and each public property reads and writes one field. TypeName and Active are
 * worked out from Name and Enabled and carry JsonIgnore, so they are not serialised. Clone gives a
 * copy whose custom fields can be changed on their own while its translations are shared.
 * GetNameTranslation picks the name for a language, with Name as the fallback.
 */
using System.Collections.Generic;
using GARTATRO.Enums;
using Newtonsoft.Json;

namespace GARTATRO.Models
{
    /// <summary>
    /// A ticket type (htbltickettypes) with its custom fields, the options of the new-ticket form
    /// and translated names.
    /// </summary>
    public class TicketType
    {
        private int _TicketTypeID;
        private string _Name;
        private string _Color;
        private string _Icon;
        private int _Dept;
        private int _ReplacementID;
        private bool _Enabled;
        private bool _IgnoreDefaultState;
        /// <summary>
        /// Keyed by int, and Clone keeps each key as it is. The values are the only part of this
        /// type that Clone copies.
        /// </summary>
        private Dictionary<int, HDCustomField> _CustomFields;
        private int _Initialdescription;
        private int _Extraticketoptions;
        private bool _TimeWorked;
        private bool _Initialpriority;
        private bool _Addccusers;
        private Dictionary<Language, string> _NameTranslations;

        /// <summary>
        /// Each dictionary passed in is stored as the same reference, so a caller that keeps it and
        /// changes it also changes this type.
        /// </summary>
        public TicketType(int ticketTypeId, string name, string color, string icon, int dept, int replacementId, bool enabled, bool ignoreDefaultState,
            Dictionary<int, HDCustomField> customFields, int initialdescription, int extraticketoptions, bool timeWorked, bool initialpriority, bool addccusers,
            Dictionary<Language, string> nameTranslations)
        {
            TicketTypeID = ticketTypeId;
            Name = name;
            Color = color;
            Icon = icon;
            Dept = dept;
            ReplacementID = replacementId;
            Enabled = enabled;
            IgnoreDefaultState = ignoreDefaultState;
            CustomFields = customFields;
            Initialdescription = initialdescription;
            Extraticketoptions = extraticketoptions;
            TimeWorked = timeWorked;
            Initialpriority = initialpriority;
            Addccusers = addccusers;
            NameTranslations = nameTranslations;
        }

        public int TicketTypeID
        {
            get { return _TicketTypeID; }
            set { _TicketTypeID = value; }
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
        public string TypeName
        {
            // Reads and writes the same _Name as Name, so setting either one changes both.
            // JsonIgnore keeps the name from appearing twice in JSON.
            get { return Name; }
            set { Name = value; }
        }
        public string Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        /// <summary>
        /// htbltickettypes.agentid; 0 for none.
        /// </summary>
        public int Dept
        {
            get { return _Dept; }
            set { _Dept = value; }
        }
        public int ReplacementID
        {
            get { return _ReplacementID; }
            set { _ReplacementID = value; }
        }
        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }
        /// <summary>
        /// "1" when the type is enabled, else "0".
        /// </summary>
        [JsonIgnore]
        public string Active
        {
            // Has no setter: change Enabled to flip it. For example, Enabled false gives "0".
            get { return Enabled ? "1" : "0"; }
        }
        public bool IgnoreDefaultState
        {
            get { return _IgnoreDefaultState; }
            set { _IgnoreDefaultState = value; }
        }
        public Dictionary<int, HDCustomField> CustomFields
        {
            get { return _CustomFields; }
            set { _CustomFields = value; }
        }
        /// <summary>
        /// 1: the description is required on a new ticket; 3: the description comes first.
        /// </summary>
        public int Initialdescription
        {
            get { return _Initialdescription; }
            set { _Initialdescription = value; }
        }
        /// <summary>
        /// 1: extra options shown to everyone; 2: to agents only.
        /// </summary>
        public int Extraticketoptions
        {
            get { return _Extraticketoptions; }
            set { _Extraticketoptions = value; }
        }
        public bool TimeWorked
        {
            get { return _TimeWorked; }
            set { _TimeWorked = value; }
        }
        public bool Initialpriority
        {
            get { return _Initialpriority; }
            set { _Initialpriority = value; }
        }
        public bool Addccusers
        {
            get { return _Addccusers; }
            set { _Addccusers = value; }
        }
        public Dictionary<Language, string> NameTranslations
        {
            get { return _NameTranslations; }
            set { _NameTranslations = value; }
        }

        /// <summary>
        /// The custom fields are cloned one by one into a new dictionary; NameTranslations is
        /// shared with the original.
        /// </summary>
        public TicketType Clone()
        {
            // A null CustomFields stays null in the copy; it is not turned into an empty
            // dictionary.
            Dictionary<int, HDCustomField> customFields = null;
            if (CustomFields != null)
            {
                customFields = new Dictionary<int, HDCustomField>();
                // Every value must be non-null, because its own Clone is called. The key is
                // reused, so the new dictionary has the same entries under the same ids.
                foreach (KeyValuePair<int, HDCustomField> field in CustomFields)
                    customFields.Add(field.Key, field.Value.Clone());
            }
            // The arguments must follow the constructor's parameter order. Several of them share a
            // type (int Dept, ReplacementID, Initialdescription, Extraticketoptions; bool
            // TimeWorked, Initialpriority, Addccusers), so swapping two of them would still
            // compile.
            return new TicketType(TicketTypeID, Name, Color, Icon, Dept, ReplacementID, Enabled, IgnoreDefaultState, customFields,
                Initialdescription, Extraticketoptions, TimeWorked, Initialpriority, Addccusers, NameTranslations);
        }

        /// <summary>
        /// Falls back to Name when there is no translation for the language. When lang is omitted,
        /// the current user's language is used.
        /// </summary>
        public string GetNameTranslation(Language? lang = null)
        {
            // Passing a language skips the call to User.Current.
            Language actualLang = (lang ?? User.Current().Lang);
            // NameTranslations must not be null here. For example, with only a German entry and
            // English asked for, the lookup misses and Name is returned.
            if (NameTranslations.ContainsKey(actualLang))
                return NameTranslations[actualLang];
            return this.Name;
        }
    }
}
